/*
 * Starts Android payments by calling the activity's Java Pay method with a fixed product entry
 * chosen by index. initButtons prepares the purchase buttons at Start. showPay stores the index,
 * and BuyConsumable looks up that Consumer and hands its fields to AndroidPayCall. showPay acts
 * only on Android when NewIAP.isIappay is true.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;


public class PayController : MonoBehaviour
{
 
   
    public Button[] buttons;

    Consumer[] consumers;

    int selectConsumer;

    public string listenerName="IAPPanel";
    AndroidJavaObject currentActivity;

    NewIAP newIap;
    void Start()
    {
        newIap = GetComponent<NewIAP>();
        if (Application.platform == RuntimePlatform.Android)
        {
            _ = newIap.isIappay;
        }

        initButtons();
    }

    public void initButtons() {

        for (int i = 0; i < buttons.Length; i++)
        {
            Button button = buttons[i];
            // On Android with isIappay, an attached IAPButton component is disabled and the
            // button's listeners are kept. Elsewhere every onClick listener on the button is
            // removed.
            if (Application.platform == RuntimePlatform.Android && newIap.isIappay)
            {
                IAPButton iapButton = button.GetComponent<IAPButton>();

                if (iapButton)
                {
                    iapButton.enabled = false;
                }
            }
            else {
                button.onClick.RemoveAllListeners();
            }
        }
    }

    /// <summary>
    /// Fills the four entries that showPay indices 0 to 3 select. consumers stays null until this
    /// runs, so BuyConsumable depends on it.
    /// </summary>
    void initConsumer() {
        consumers = new Consumer[4];
        consumers[0] = new Consumer(1, "购买100幸运草。", NewIAP.kProductIDConsumable,6);
        consumers[1] = new Consumer(2, "购买200幸运草。(额外赠送30幸运草)", NewIAP.kProductIDConsumable_two, 12);
        consumers[2] = new Consumer(3, "购买500幸运草。(额外赠送100幸运草)", NewIAP.kProductIDConsumable_three, 30);
        consumers[3] = new Consumer(4, "购买1000幸运草。(额外赠送300幸运草)", NewIAP.kProductIDConsumable_four, 60);
    }

    public void showPay(int index) {
        if (Application.platform == RuntimePlatform.Android && newIap.isIappay)
        {
            selectConsumer = index;
            BuyConsumable();
        }
    }

    public void AndroidPayCall(int id, string productId, string name, double price) {
        Debug.LogFormat("pay:{0},{1},{2},{3}", id,name,productId,price);
        // Passes to the Java side, in order: user ID, consumer id, product id, name, price, then
        // listenerName.
        currentActivity.Call("Pay", LoginManager.Instance.GetUserID(), id,productId, name,price, listenerName);
    }

    public void BuyConsumable() {
        Consumer message = consumers[selectConsumer];
        if (message != null) {
            AndroidPayCall(message.id, message.productId, message.name, message.price);
        }
        
    }

    private class Consumer
    {
        public int id;
        public string name;
        public string productId;
        public double price;
        public Consumer(int id, string name, string productId,double price)
        {
            this.id = id;
            this.name = name;
            this.productId = productId;
            this.price = price;
        }
    }


}
