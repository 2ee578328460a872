/*
 * Starts an Android payment for one of four clover packs through a static Java call. showPay
 * stores the pack index and always pays with the AliPay code. BuyConsumable reads the pack from
 * consumers and passes its fields, the payment code and listenerName to the Java helper's "pay"
 * method. consumers is filled only by initConsumer.
 */
using UnityEngine;

public class PayController_old : MonoBehaviour
{
    /// <summary>
    /// Payment method codes are passed as strings to the Java side.
    /// </summary>
    public static string AliPay = "0";
    public static string WeChatPay = "1";
    public static string QQPay = "2";
    public string listenerName = "IAPPanel";
    public GameObject payPanel;

    // Start is called before the first frame update
    void Start()
    {

    }

    private void initConsumer()
    {
        // The Consumer constructor takes name, desc, price in that order. So the description text
        // goes into name, the product id into desc, and the price string into price.
        consumers = new Consumer[]{
            new Consumer("购买100幸运草。",IAPController.kProductIDConsumable,"6.00"),
            new Consumer("购买200幸运草。(额外赠送30幸运草)",IAPController.kProductIDConsumable_two,"12.00"),
            new Consumer("购买500幸运草。(额外赠送100幸运草)",IAPController.kProductIDConsumable_three,"30.00"),
            new Consumer("购买1000幸运草。(额外赠送300幸运草)",IAPController.kProductIDConsumable_four,"60.00"),
        };
    }

    /// <summary>
    /// index must be 0 to 3, one of the four packs. For example, showPay(1) sends the 200-clover
    /// pack at "12.00" with the AliPay code "0".
    /// </summary>
    public void showPay(int index) {
        selectConsumer = index;
        BuyConsumable(AliPay);
    }

    public void hidePanel()
    {
        if (payPanel)
        {
            payPanel.SetActive(false);
        }
    }

    public void AndroidPayCall(string name, string desc, string price, string pay)
    {
        Debug.LogFormat("pay:{0},{1},{2},{3}", name, desc, price, pay);
        AndroidJavaClass jc = new AndroidJavaClass("cn.bmob.pay.UnityHelper");
        // listenerName is passed with the order details to the Java "pay" method.
        jc.CallStatic("pay", name,
            desc, price, pay, listenerName);
    }


    //初始化订单信息
    Consumer[] consumers;

    private int selectConsumer;
    public void BuyConsumable(string pay)
    {
        // consumers must already be filled, and selectConsumer must be within its bounds, before
        // this runs.
        Consumer consumer = consumers[selectConsumer];
        if (consumer != null)
        {
            AndroidPayCall(consumer.name, consumer.desc, consumer.price, pay);//消耗品支付
        }
    }

    /// <summary>
    /// Holds order details as the strings the Java pay call expects. The price is kept as text,
    /// such as "6.00".
    /// </summary>
    private class Consumer
    {
        public string name;
        public string desc;
        public string price;

        public Consumer(string name, string desc, string price)
        {
            this.name = name;
            this.desc = desc;
            this.price = price;
        }
    }
}
