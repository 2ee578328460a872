/*
 * Turns a completed store purchase into in-game rewards. A Product or a raw product id is matched
 * by exact ordinal comparison against five consumable ids, and each match runs a tier method. Each
 * tier adds to XYC_ChongZhiDuoShao, grants currency through C_pan_XingYunCao and shows it through
 * C_Client; the higher tiers also grant C_ShengQi items. Every tier has a one-time bonus guarded
 * by its own XYC_FirstBuy slot, so the extra amount is paid once per tier.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class NewIAP : MonoBehaviour
{

    public bool isIappay;
    /// <summary>
    /// These ids are compared ordinally in PurchaserSucceed, so a store id must match one exactly,
    /// including case, to be rewarded.
    /// </summary>
    public static string kProductIDConsumable = "com.miralin.daboss.100xyc";
    public static string kProductIDConsumable_two = "com.miralin.daboss.200xyc";
    public static string kProductIDConsumable_three = "com.miralin.daboss.500xyc";
    public static string kProductIDConsumable_four = "com.miralin.daboss.1000xyc";
    public static string kProductIDConsumable_five = "com.miralin.daboss.5500xyc";
    public static NewIAP Instance = new NewIAP();

    // Start is called before the first frame update
    void Start()
    {

    }
    public void PurchaserSucceed(Product product)
    {
        // This overload forwards the product's definition id, so both entry points share the same
        // matching and reward path.
        PurchaserSucceed(product.definition.id);
    }
    public void PurchaserSucceed(string definitionId)
    {
        if (String.Equals(definitionId, kProductIDConsumable, StringComparison.Ordinal))
        {
            PurchaserSucceed_One();
        }
        else if (String.Equals(definitionId, kProductIDConsumable_two, StringComparison.Ordinal))
        {
            PurchaserSucceed_Two();
        }
        else if (String.Equals(definitionId, kProductIDConsumable_three, StringComparison.Ordinal))
        {
            PurchaserSucceed_Three();
        }
        else if (String.Equals(definitionId, kProductIDConsumable_four, StringComparison.Ordinal))
        {
            PurchaserSucceed_Four();
        }
        else if (String.Equals(definitionId, kProductIDConsumable_five, StringComparison.Ordinal))
        {
            PurchaserSucceed_Five();
        }
        else
        {
            // An unknown id is only logged, and no reward is given.
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", definitionId));
        }
    }

    public void PurchaserSucceed_One()
    {
        C_Date.Instance.XYC_ChongZhiDuoShao += 6;
        // This tier grants 180 (50*3+30). The first purchase of the tier adds another 90 and sets
        // XYC_FirstBuy[0] to 1, so later purchases skip the bonus.
        C_pan_XingYunCao.changeXingYunCao(50*3+30);
        C_Client.show_buyXYC(50*3+30);
        if(C_Date.Instance.XYC_FirstBuy[0]==0){
            C_Date.Instance.XYC_FirstBuy[0]=1;
            C_pan_XingYunCao.changeXingYunCao(90);
            C_Client.show_littleNews("首次购买180幸运草，额外获得了50%（90）幸运草~");
        }
    }
    public void PurchaserSucceed_Two()
    {
        C_Date.Instance.XYC_ChongZhiDuoShao += 12;
        // This tier grants 390 (65*6), with a first-purchase bonus of 180 tracked in
        // XYC_FirstBuy[1].
        C_pan_XingYunCao.changeXingYunCao(65*6);
        C_Client.show_buyXYC(65*6);
        if(C_Date.Instance.XYC_FirstBuy[1]==0){
            C_Date.Instance.XYC_FirstBuy[1]=1;
            C_pan_XingYunCao.changeXingYunCao(180);
            C_Client.show_littleNews("首次购买360幸运草，额外获得了50%（180）幸运草~");
        }
    }
    public void PurchaserSucceed_Three()
    {
        C_Date.Instance.XYC_ChongZhiDuoShao += 30;
        C_pan_XingYunCao.changeXingYunCao(1000);
        C_Client.show_buyXYC(1000);
        // Tiers three and four each also grant one C_ShengQi item per purchase.
        C_ShengQi.getAShengQi();
        if(C_Date.Instance.XYC_FirstBuy[2]==0){
            C_Date.Instance.XYC_FirstBuy[2]=1;
            C_pan_XingYunCao.changeXingYunCao(450);
            C_Client.show_littleNews("首次购买900幸运草，额外获得了50%（450）幸运草~");
        }
    }
    public void PurchaserSucceed_Four()
    {
        C_Date.Instance.XYC_ChongZhiDuoShao += 60;
        C_pan_XingYunCao.changeXingYunCao(2100);
        C_Client.show_buyXYC(2100);
        C_ShengQi.getAShengQi();
        if(C_Date.Instance.XYC_FirstBuy[3]==0){
            C_Date.Instance.XYC_FirstBuy[3]=1;
            C_pan_XingYunCao.changeXingYunCao(900);
            C_Client.show_littleNews("首次购买1800幸运草，额外获得了50%（900）幸运草~");
        }
    }
    public void PurchaserSucceed_Five()
    {
        C_Date.Instance.XYC_ChongZhiDuoShao +=328;
        C_pan_XingYunCao.changeXingYunCao(11900);
        C_Client.show_buyXYC(11900);
        // The top tier grants eight C_ShengQi items, one call each, on top of 11900 currency and a
        // one-time 4920 bonus.
        for (int i = 0; i < 8; i++)
        {
            C_ShengQi.getAShengQi();
        }
        if(C_Date.Instance.XYC_FirstBuy[4]==0){
            C_Date.Instance.XYC_FirstBuy[4]=1;
            C_pan_XingYunCao.changeXingYunCao(4920);
            C_Client.show_littleNews("首次购买9840幸运草，额外获得了50%（4920）幸运草~");
        }
    }
}
