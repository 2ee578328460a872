/*
 * Maps store product ids to in-game rewards and forwards purchase buttons to PayController. The
 * four Buy methods each pass a fixed index, 0 to 3, to PayController.showPay. ProcessPurchase is
 * the static handler that, given a product id, adds the charged amount to XYC_ChongZhiDuoShao,
 * grants XingYunCao through C_pan_XingYunCao and shows notices through C_Client.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Purchasing;


public class IAPController : MonoBehaviour
{

    // General product identifiers for the consumable, non-consumable, and subscription products.
    // Use these handles in the code to reference which product to purchase. Also use these values
    // when defining the Product Identifiers on the store.
    public static string kProductIDConsumable = "com.miraLin.daboss.100XYC";
    public static string kProductIDConsumable_two = "com.miraLin.daboss.200XYC";
    public static string kProductIDConsumable_three = "com.miraLin.daboss.500XYC";
    public static string kProductIDConsumable_four = "com.miraLin.daboss.1000XYC";
    public static string kProductIDNonConsumable = "nonconsumable";
    public static string kProductIDSubscription = "subscription";

    //定义变量
    public CompleteProject.Purchaser purchaser;
    public PayController payController;

    /// <summary>
    /// Both components are looked up on this same GameObject, so PayController must sit alongside
    /// it for the Buy methods to reach showPay.
    /// </summary>
    void Start()
    {
        purchaser = GetComponent<CompleteProject.Purchaser>();
        payController = GetComponent<PayController>();
    }

    /// <summary>
    /// Indices 0 to 3 select PayController's consumer entries in order.
    /// </summary>
    public void BuyConsumable() {

        payController.showPay(0);
    }

    public void BuyConsumable_two()
    {

        payController.showPay(1);
    }
    public void BuyConsumable_three()
    {

        payController.showPay(2);
    }
    public void BuyConsumable_four()
    {

        payController.showPay(3);
    }

    /// <summary>
    /// 处理支付结果
    /// </summary>
    /// <param name="definitionId"></param>
    public static void ProcessPurchase(string definitionId)
    {

        // Each branch adds its charge to XYC_ChongZhiDuoShao and grants base plus bonus. It also
        // grants one extra amount per product, guarded by its XYC_FirstBuy slot, which is set to 1
        // before that grant. For a first buy of the first product, XYC_ChongZhiDuoShao rises by 6
        // and XingYunCao by 120 then 50, 170 in all; repeat buys give 120.
        if (string.Equals(definitionId, IAPController.kProductIDConsumable, StringComparison.Ordinal))//ordy的区分大小写的序号比较
        {
            // 充值过XYC_ChongZhiDuoShao元
            C_Date.Instance.XYC_ChongZhiDuoShao += 6;
            C_pan_XingYunCao.changeXingYunCao(100 + 20);
            C_Client.show_buyXYC(100 + 20);
            // 首次购买额外赠送50%
            if (C_Date.Instance.XYC_FirstBuy[0] == 0)
            {
                C_Date.Instance.XYC_FirstBuy[0] = 1;
                C_pan_XingYunCao.changeXingYunCao(50);
                C_Client.show_littleNews("首次购买100幸运草，额外获得了50%（50）幸运草~");
            }

        }
        else if (string.Equals(definitionId, IAPController.kProductIDConsumable_two, StringComparison.Ordinal))
        {
            // 充值过XYC_ChongZhiDuoShao元
            C_Date.Instance.XYC_ChongZhiDuoShao += 12;

            C_pan_XingYunCao.changeXingYunCao(200 + 60);
            C_Client.show_buyXYC(200 + 60);
            // 首次购买额外赠送50%
            if (C_Date.Instance.XYC_FirstBuy[1] == 0)
            {
                C_Date.Instance.XYC_FirstBuy[1] = 1;
                C_pan_XingYunCao.changeXingYunCao(100);
                C_Client.show_littleNews("首次购买200幸运草，额外获得了50%（100）幸运草~");
            }

        }
        else if (string.Equals(definitionId, IAPController.kProductIDConsumable_three, StringComparison.Ordinal))
        {
            // 充值过XYC_ChongZhiDuoShao元
            C_Date.Instance.XYC_ChongZhiDuoShao += 30;

            C_pan_XingYunCao.changeXingYunCao(500 + 150);
            C_Client.show_buyXYC(500 + 150);
            // Only the two largest products also call C_ShengQi.getAShengQi.
            C_ShengQi.getAShengQi();
            // 首次购买额外赠送50%
            if (C_Date.Instance.XYC_FirstBuy[2] == 0)
            {
                C_Date.Instance.XYC_FirstBuy[2] = 1;
                C_pan_XingYunCao.changeXingYunCao(250);
                C_Client.show_littleNews("首次购买500幸运草，额外获得了50%（250）幸运草~");
            }

        }
        else if (string.Equals(definitionId, IAPController.kProductIDConsumable_four, StringComparison.Ordinal))
        {
            // 充值过XYC_ChongZhiDuoShao元
            C_Date.Instance.XYC_ChongZhiDuoShao += 60;

            C_pan_XingYunCao.changeXingYunCao(1000 + 450);
            C_Client.show_buyXYC(1000 + 450);
            C_ShengQi.getAShengQi();
            // 首次购买额外赠送50%
            if (C_Date.Instance.XYC_FirstBuy[3] == 0)
            {
                C_Date.Instance.XYC_FirstBuy[3] = 1;
                C_pan_XingYunCao.changeXingYunCao(500);
                C_Client.show_littleNews("首次购买1000幸运草，额外获得了50%（500）幸运草~");
            }

        }
        else if (string.Equals (definitionId, kProductIDNonConsumable, StringComparison.Ordinal))
        {
            // The non-consumable and subscription ids only log a pass and grant nothing; any other
            // id logs a failure and changes no state.
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", definitionId));
        }  
        else if (string.Equals (definitionId, kProductIDSubscription, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", definitionId));
        }  
        else 
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", definitionId));
        }  
    }
}
