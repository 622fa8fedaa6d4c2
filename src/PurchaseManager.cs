/*
 * Connects the game's purchase flow to a Google billing component and the game server. Awake
 * publishes this component as the static Instance and attaches a GooglePurchaseManager.
 * InitPurchase, RequestProductData, PurchaseProduct and FinishPurchase forward to that manager, so
 * Awake must run before any of them. PurchaseSucceeded and PurchaseFailed update the popup
 * manager, month card state and the mall's month tab, then clear the shared EyeSDK.payedProductID
 * so each result is applied once.
 */
using UnityEngine;
using System;

/// <summary>
/// 購買管理顯示 PurchaseManager
/// </summary>
//----------------------------------------------------------------------------
public class PurchaseManager : MonoBehaviour
{
    // --------------------- Purchase ---------------------
    private GooglePurchaseManager m_googlePurchaseManager = null;

    static private PurchaseManager m_Instance = null;
    static public PurchaseManager Instance { get { return m_Instance; } }

    private void Awake()
    {
        // The assignment is unconditional, so the last instance to wake replaces any earlier one
        // as Instance.
        m_Instance = this;

        // The billing manager is added to this same GameObject, so it is destroyed together with
        // it.
        if (null == m_googlePurchaseManager)
            m_googlePurchaseManager = this.gameObject.AddComponent<GooglePurchaseManager>();

    }

    private void OnDestroy()
    {
    }


    //-----------------------------------------
    public void InitPurchase(string appLicenseKey = "")
    {
        // 金鑰英文字母大小寫互換
        char[] chars = appLicenseKey.ToCharArray();
        // Swaps the case of ASCII letters only: '@'<c<'[' covers 'A'–'Z' and '`'<c<'{' covers
        // 'a'–'z', so "aB3z" becomes "Ab3Z" and digits and symbols pass through. A null key throws
        // at ToCharArray.
        for (int i = 0; i < chars.Length; i++)
        {
            if ('@' < chars[i] && '[' > chars[i])
                chars[i] = char.ToLower(chars[i]);
            else if ('`' < chars[i] && '{' > chars[i])
                chars[i] = char.ToUpper(chars[i]);
        }

        m_googlePurchaseManager.Init(new string(chars));
    }

    //-----------------------------------------
    public void RequestProductData(string[] productIDs)
    {
        m_googlePurchaseManager.QueryInventory(productIDs);
    }

    //-----------------------------------------
    public void RequestProductBegin(string productID)
    {
        Debug.Log("RequestProductBegin ProductID : " + productID);


        {
            CliProto.CS_PAY_BEGIN_REQ cs_PAY_BEGIN_REQ = new CliProto.CS_PAY_BEGIN_REQ();
            cs_PAY_BEGIN_REQ.m_ProductID = System.Text.Encoding.UTF8.GetBytes( productID );

            SDNetGlobal.SendMessage(cs_PAY_BEGIN_REQ);
        }
    }

    //-----------------------------------------
    public void RequestProductEnd(string trackingCode, string orderID, string receipt)
    {
        Debug.Log("RequestProductEnd ");

        {
            // The tracking code, order ID and receipt each go to the server as UTF-8 bytes in one
            // end request.
            CliProto.CS_PAY_END_REQ cs_PAY_END_REQ = new CliProto.CS_PAY_END_REQ();
            cs_PAY_END_REQ.m_TrackingCode = System.Text.Encoding.UTF8.GetBytes(trackingCode);
            cs_PAY_END_REQ.m_OrderID = System.Text.Encoding.UTF8.GetBytes(orderID);
            if (orderID != null && orderID.Length != 0 && orderID !=string.Empty)
            {
                cs_PAY_END_REQ.m_OrderID = System.Text.Encoding.UTF8.GetBytes(orderID);
            }
            cs_PAY_END_REQ.m_Receipt = System.Text.Encoding.UTF8.GetBytes(receipt);
            SDNetGlobal.SendMessage(cs_PAY_END_REQ);
        }
    }


    //-----------------------------------------
    public void PurchaseProduct(string productID, string payload="")
    {
        m_googlePurchaseManager.PurchaseProduct(productID, payload);
    }

    //-----------------------------------------
    public void FinishPurchase(string productID = "")
    {
        Debug.Log("FinishPurchase");

        // The product is consumed on the billing side first, and only then is the payment reported
        // through EyeSDK.
        m_googlePurchaseManager.ConsumeProduct(productID);

        EyeSDK.Send_Payment_log_to_other_SDK();
    }

    // 購買成功
    public void PurchaseSucceeded(string jsonPurchaseInfo, string orderID = "", string receipt = "")
    {
        Debug.Log("PurchaseSucceeded");

        UIPopupWWWSingleton<UIPopupWWWManager>.Instance.OnPaySuccess(jsonPurchaseInfo);

        if (EyeSDK.payedProductID != null)
        {
            // A product counts as a month card only if its ID is a key in _monthItems. Its mapped
            // ID is added to _monthCardInfo_IDs at most once, and lastm_Id is reset to -1 only
            // when that ID is new.
            if (Singleton<MonthCardPanel>.Instance._monthCardInfo_IDs != null &&
                Singleton<MonthCardPanel>.Instance._monthItems.ContainsKey(EyeSDK.payedProductID))
            {
                int mId = Singleton<MonthCardPanel>.Instance._monthItems[EyeSDK.payedProductID];
                if (!Singleton<MonthCardPanel>.Instance._monthCardInfo_IDs.Contains(mId))
                {
                    Singleton<MonthCardPanel>.Instance._monthCardInfo_IDs.Add(mId);
                    Singleton<MonthCardPanel>.Instance.lastm_Id = -1;
                }
            }
            // Cleared whether or not the product was a month card, so a later result cannot reuse
            // this ID.
            EyeSDK.payedProductID = null;
        }
        
        if (EyeGlobal.m_tabState == MallPanel.TabName.Tab_NAME_MONTH)
        {
            // An empty GameObject named BuyMonthItem is created only if Find returns none, before
            // the month tab is reactivated.
            if (GameObject.Find("BuyMonthItem") == null)
            {
                GameObject mgo = new GameObject();
                mgo.name = "BuyMonthItem";
            }
            Singleton<sdMallManager>.Instance.ActiveMainPanel(null, MallPanel.TabName.Tab_NAME_MONTH);
        }
        // The end request is sent last, after local state and UI have been updated.
        RequestProductEnd(EyeSDK.m_trackingCode, orderID, receipt);
    }

    // 購買失敗
    public void PurchaseFailed(string error)
    {
        // Logged before payedProductID is cleared below, so the failing product's ID still
        // appears.
        EyeSDK.Log("PurchaseManager::PurchaseFailed(), ProductID: " + EyeSDK.payedProductID);
        UIPopupWWWSingleton<UIPopupWWWManager>.Instance.OnPayFailed();

        if (EyeSDK.payedProductID != null)
        {
            if (Singleton<MonthCardPanel>.Instance._monthCardInfo_IDs != null &&
                Singleton<MonthCardPanel>.Instance._monthItems.ContainsKey(EyeSDK.payedProductID))
            {
                Singleton<MonthCardPanel>.Instance.OnPayFailed();
            }
            EyeSDK.payedProductID = null;
        }

        if (EyeGlobal.m_tabState == MallPanel.TabName.Tab_NAME_MONTH)
        {
            // On the month tab, a failure empties all of _monthCardInfo_IDs, not just the failed
            // product's entry.
            Singleton<MonthCardPanel>.Instance._monthCardInfo_IDs.Clear();
            Singleton<sdMallManager>.Instance.ActiveMainPanel(null, MallPanel.TabName.Tab_NAME_MONTH);
        }
    }
}
