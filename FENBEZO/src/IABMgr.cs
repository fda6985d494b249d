/*
 * Wraps the Google Play billing plugin. Initialize subscribes to its events and starts billing
 * with a public key read from PlayerPrefs, decoded by XOR with the caller's key. isSupporte, set
 * by the billing-supported event, gates every query, purchase, consume and reissue call. An
 * inventory query queues owned items. BringReissueProduct sends one queued item to the game server
 * per call, and each successful consume pulls the next, so reissues run one at a time. Live
 * purchases take the same server request with log data attached, and PurchaseLog reports them to
 * statistics. Shop rows are matched by store ID, country code and the selected character's job.
 */
using System;
using System.Linq;
using System.Collections.Generic;

public class IABMgr
{
    /// <summary>
    /// Response codes numbered as in the billing API. No member has the value 2.
    /// </summary>
    public enum RESPONSE_TYPE : int
    {
        BILLING_RESPONSE_RESULT_OK = 0,                  //success
        BILLING_RESPONSE_RESULT_USER_CANCELED = 1,       //user pressed back or canceled a dialog
        BILLING_RESPONSE_RESULT_BILLING_UNAVAILABLE = 3, //this billing API version is not supported for the type requested
        BILLING_RESPONSE_RESULT_ITEM_UNAVAILABLE = 4,    //requested product is not available for purchase
        BILLING_RESPONSE_RESULT_DEVELOPER_ERROR = 5,     //invalid arguments provided to the api
        BILLING_RESPONSE_RESULT_ERROR = 6,               //Fatal error during the API action
        BILLING_RESPONSE_RESULT_ITEM_ALREADY_OWNED = 7,  //Failure to purchase since item is already owned
        BILLING_RESPONSE_RESULT_ITEM_NOT_OWNED = 8,      //Failure to consume since item is not owned
    }

    /// <summary>
    /// Created on first access to Instance. The private constructor keeps other code from making
    /// more.
    /// </summary>
    private static volatile IABMgr instance;

    // Google Play 라이센스 키. Google Play -> 개발자콘솔 -> 수익창출 서비스 -> 라이센스 키
    public string publicKey { get; set; }

    // Google Play 콜백을 중복해서 호출하는 경우가 있게 되어 중복 재생성을 방지합니다.
    private bool isInit = false;

    // 인베토리 업데이트 이전에 마켓이 지원하는지 검사 처리는 완료된 이후만 구매 처리를 합니다.
    private bool isSupporte = false;

    // 미지급 상품 리스트
    private Queue<GooglePurchase> m_ReissueProduct = new Queue<GooglePurchase>();

    /////////////////////////////////////////////////////
    private IABMgr() { }

    public static IABMgr Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new IABMgr();
            }
            return instance;
        }
    }

    // EncryptKey를 이용하여 Data를 디코드하여 리턴합니다.
    private string DecryptXor(string data, string private_key)
    {
        string decodeKeyString;

        Base64Decode(out decodeKeyString, data);

        char[] outData = new char[decodeKeyString.Length];
        int lengthPrivateKey = private_key.Length;
        int indexPrivateKey = 0;

        // Base64-decodes the data, then XORs each character with the key, cycling through it. For
        // a 3-character key, characters 0, 1, 2 and 3 use key positions 0, 1, 2 and 0. private_key
        // must not be empty, or the first index access throws.
        for (int i = 0; i < decodeKeyString.Length; i++)
        {
            if (indexPrivateKey >= lengthPrivateKey)
            {
                // 루프를 처음으로 돌아간다
                indexPrivateKey = 0;
            }

            int xorResult = decodeKeyString[i] ^ private_key[indexPrivateKey];

            outData[i] = Convert.ToChar(xorResult);

            indexPrivateKey++;
        }

        return new string(outData);
    }

    private void Base64Decode(out string resultDecode, string encodeKey)
    {
        resultDecode = null;
        // The decoded bytes become chars through the platform's default encoding, and the XOR
        // works on those chars.
        resultDecode = System.Text.Encoding.Default.GetString(Convert.FromBase64String(encodeKey));
    }

    // 구글 마켓을 초기화.
    public void Initialize(string key, DelegateBaseFunc completeFunc)
    {
        // 한 번만 초기화
        if (isInit == false)
        {
            // 이벤트 핸들러 초기화
            GoogleIABManager.billingSupportedEvent += BillingSupportedEvent;
            // isInit turns true only when billing is reported supported. Until then, each call
            // subscribes the handlers again and starts init again.
            GoogleIABManager.billingNotSupportedEvent += BillingNotSupportedEvent;
            GoogleIABManager.queryInventorySucceededEvent += QueryInventorySucceededEvent;
            GoogleIABManager.queryInventoryFailedEvent += QueryInventoryFailedEvent;
            GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += PurchaseCompleteAwaitingVerificationEvent;
            GoogleIABManager.purchaseSucceededEvent += PurchaseSucceededEvent;
            GoogleIABManager.purchaseFailedEvent += PurchaseFailedEvent;
            GoogleIABManager.consumePurchaseSucceededEvent += ConsumePurchaseSucceededEvent;
            GoogleIABManager.consumePurchaseFailedEvent += ConsumePurchaseFailedEvent;

            // If no key is stored, a network-failure dialog offers a retry that re-syncs the key
            // instead of initializing, and completeFunc is not called.
            string googlePublicMarketKey = UnityEngine.PlayerPrefs.GetString(DefineSystem.GOOGLE_PUBLIC_KEY_PLAYERPREFS_KEY);

            if (string.IsNullOrEmpty(googlePublicMarketKey) == false)
            {
                // completeFunc runs right after init is requested, not from the billing events.
                GoogleIAB.init(DecryptXor(googlePublicMarketKey, key));

                // 완료 함수로 넘어가는 시점
                if (completeFunc != null)
                    completeFunc();
            }
            else
            {
                ComNGCApp.root.BuiltInSystemText.ShowDlg(DefineSystem.BUILT_IN_SYSTEM_TEXT_TYPE.NETWORK_FAILURE, string.Empty, RetryWebSyncGooglePublicKey, null);
            }
        }
        else
        {
            // 완료 함수로 넘어가는 시점
            if (completeFunc != null)
                completeFunc();
        }
    }

    // WCFWeb 재시도 때마다 Key 버전 요청하는 부분으로 PlayerPrefs 키 변수 제거합니다.
    private void RetryWebSyncGooglePublicKey()
    {
        UnityEngine.PlayerPrefs.DeleteKey(DefineSystem.GOOGLE_PUBLIC_KEY_VERSION_PLAYERPREFS_KEY);
        // After the stored version is removed, the sync request for the public key is sent again.
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebSyncGooglePublicKey(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SYNC_GOOGLE_PUBLIC_KEY);
    }

    // 구글 마켓 처리 이벤트를 제거합니다.
    public void Destroy()
    {
        // 이벤트 핸들러 제거
        GoogleIABManager.billingSupportedEvent -= BillingSupportedEvent;
        // Unsubscribes the same nine handlers. isInit and isSupporte keep their values, so a later
        // Initialize call with isInit true only runs completeFunc.
        GoogleIABManager.billingNotSupportedEvent -= BillingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent -= QueryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent -= QueryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= PurchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent -= PurchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent -= PurchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent -= ConsumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent -= ConsumePurchaseFailedEvent;
    }
    /////////////////////////////////////////////////////

    /// <summary>
    /// 인벤토리를 조회한다.
    /// </summary>
    public void QueryInventory()
    {
        // Returns silently until the billing-supported event has set isSupporte.
        if (false == isSupporte)
        {
            return;
        }
        
        // 옵션 정리
        string countryCode = DefineNGCGamePlay.GetCashShopCountryCode();
        string[] skusToQuery = null;
        
        List<string> skusDB = new List<string>();
        Dictionary<int, DBCashShop> cashShopList = NGCDataMgr.Instance.DBNCashShopDic.Dic;
        // Besides cost type 3, a row must have a store ID and match the country code and the
        // selected character's job, so the SKU list changes with the character. The array may be
        // empty.
        foreach (KeyValuePair<int, DBCashShop> val in cashShopList)
        {
            // 구글 결제 상품
            if (val.Value.CostType == 3 &&
                string.IsNullOrEmpty(val.Value.StoreID) == false &&
                val.Value.CountryCode == countryCode &&
                val.Value.Class == NGCCharacterMgr.Instance.SelCharacter.Job)
            {
                skusDB.Add(val.Value.StoreID);
            }
        }
        skusToQuery = skusDB.ToArray();

        GoogleIAB.queryInventory(skusToQuery);
    }
    
    // 상품을 구매합니다.
    // 보상 구조 테이블의 ID/Index/Cost 중 Cost 값으로 상품을 구매합니다.
    public void PurchaseProduct(int buyItemID, string payLoad)
    {
        if (false == isSupporte)
        {
            return;
        }

        // ShoponTableItemInfo를 ID로 검색
        DBCashShop dbShopData = NGCDataMgr.Instance.DBNCashShopDic.Get(buyItemID);

        // An ID not in the table, or not of cost type 3, is ignored without notice.
        if (dbShopData != null && dbShopData.CostType == 3)
        {
            string storeID = dbShopData.StoreID;
            GoogleIAB.purchaseProduct(storeID, payLoad);
        }
    }

    // 게임 서버에서 구매 응답을 받았을 때 소비 처리를 하려면 Queue에 체크된 상품을 소비시켜야한다
    public void ConsumeProduct(int buyItemID)
    {
        if (false == isSupporte)
        {
            return;
        }

        DBCashShop dbShopData = NGCDataMgr.Instance.DBNCashShopDic.Get(buyItemID);

        if (dbShopData != null && dbShopData.CostType == 3)
        {
            string storeID = dbShopData.StoreID;
            // Consumes by the row's StoreID. The consume-success event then pulls the next reissue
            // item.
            GoogleIAB.consumeProduct(storeID);
        }
    }

    // 재발급 상품이 있다면 Queue에서 가져옵니다.
    public void BringReissueProduct()
    {
        if (false == isSupporte)
        {
            return;
        }

        if (0 >= m_ReissueProduct.Count)
        {
            return;
        }

        // One item is dequeued per call. If no shop row matches it, it is dropped and not queued
        // again.
        GooglePurchase purchase = m_ReissueProduct.Dequeue();

        if (purchase == null)
            return;

        string countryCode = DefineNGCGamePlay.GetCashShopCountryCode();

        List<DBCashShop> cashShopList = NGCDataMgr.Instance.DBNCashShopDic.Dic.Values.ToList();
        DBCashShop findData = cashShopList.Find((DBCashShop dbCashShop) =>
        {
            // Find returns the first matching row in the dictionary's value order.
            return dbCashShop.StoreID == purchase.productId && dbCashShop.CountryCode == countryCode && dbCashShop.Class == NGCCharacterMgr.Instance.SelCharacter.Job;
        }
        );

        if (findData != null)
        {
            // The sixth request argument is true here and false in PurchaseSucceededEvent, and no
            // log data is attached. That is what marks this request as a reissue rather than a
            // live purchase.
            int buyItemID = findData.ID;
            int useCashAmount = (int)findData.RealCost;
            // isRandomBox is true only when RandomBoxType equals 2.
            bool isRandomBox = findData.RandomBoxType == 2;

            // 신규 요청 프로토콜 발동
            NGCWCFWebMgr.Instance.Process(
                new NGCWCFWebBuyProduct("MARKET_GOOGLE", buyItemID, useCashAmount, findData.RelayPopupID > 0, isRandomBox, true, purchase.originalJson, null),
                DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SHOP_BUY_PRODUCT);
        }
    }

    #region 이벤트 처리부

    private void BillingSupportedEvent()
    {
        isSupporte = true;
        // This is the only place isInit becomes true, which ends re-subscription in Initialize.
        isInit = true;
    }

    private void BillingNotSupportedEvent(string error)
    {
        // Later query, purchase, consume and reissue calls return at once. isInit stays as it was.
        isSupporte = false;
    }

    // 인벤토리 조회 / 미지급 상품 정리를 하는 곳
    private void QueryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        // Only items in the Purchased state are queued. One reissue is started, and the rest
        // follow one per consume success.
        foreach (GooglePurchase purchase in purchases)
        {
            // 구매 항목
            if (purchase.purchaseState == GooglePurchase.GooglePurchaseState.Purchased)
            {
                m_ReissueProduct.Enqueue(purchase);
            }
        }

        BringReissueProduct();
    }

    /// <summary>
    /// Failures leave the queue and both flags unchanged.
    /// </summary>
    private void QueryInventoryFailedEvent(string error)
    {
    }

    private void PurchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
    {
    }

    // 사용자 아이템 구매 성공.
    private void PurchaseSucceededEvent(GooglePurchase purchase)
    {
        // A purchase whose product matches no row for this country and job sends nothing to the
        // server.
        string countryCode = DefineNGCGamePlay.GetCashShopCountryCode();
        List<DBCashShop> cashShopList = NGCDataMgr.Instance.DBNCashShopDic.Dic.Values.ToList();
        DBCashShop findData = cashShopList.Find((DBCashShop dbCashShop) =>
        {
            return dbCashShop.StoreID == purchase.productId && dbCashShop.CountryCode == countryCode && dbCashShop.Class == NGCCharacterMgr.Instance.SelCharacter.Job;
        }
        );

        if (findData != null)
        {
            // 캐쉬 구매 로그를 구글에 보내기 위해 로그 데이터 생성
            ZENREROPurchaseLogData purchaseLogData = new ZENREROPurchaseLogData();
            // The order ID, token and product ID travel with the request so that PurchaseLog can
            // report the purchase later.
            purchaseLogData.purchaseProductId = purchase.productId;
            purchaseLogData.purchaseOrderId = purchase.orderId;
            purchaseLogData.purchaseToken = purchase.purchaseToken;
            
            int buyItemID = findData.ID;
            int useCashAmount = (int)findData.RealCost;
            bool isRandomBox = findData.RandomBoxType == 2;

            // 신규 요청 프로토콜 발동
            NGCWCFWebMgr.Instance.Process(
                new NGCWCFWebBuyProduct("MARKET_GOOGLE", buyItemID, useCashAmount, findData.RelayPopupID > 0, isRandomBox, false, purchase.originalJson, purchaseLogData),
                DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SHOP_BUY_PRODUCT);
        }
    }

    public void PurchaseLog(ZENREROPurchaseLogData purchaseLogData)
    {
        //////////////////////////
        // [통계] Mat purchase 로그 출력
        string countryCode = string.Empty;
        string currencyCode = string.Empty;
        // Without country info this falls back to KR and KRW. The fallback also filters which shop
        // row is matched below.
        if(DefineNGCGamePlay.IsExistCashShopCountryInfo())
        {
            countryCode = DefineNGCGamePlay.GetCashShopCountryCode();
            currencyCode = DefineNGCGamePlay.GetCashShopCurrencyCode();
        }
        else
        {
            countryCode = "KR";
            currencyCode = "KRW";
        }

        List<DBCashShop> cashShopList = NGCDataMgr.Instance.DBNCashShopDic.Dic.Values.ToList();
        DBCashShop findData = cashShopList.Find((DBCashShop dbCashShop) =>
        {
            return dbCashShop.StoreID == purchaseLogData.purchaseProductId && dbCashShop.CountryCode == countryCode && dbCashShop.Class == NGCCharacterMgr.Instance.SelCharacter.Job;
        }
        );

        if (findData != null)
        {
            // Both statistics calls use the matched row's RealCost and the currency code. Nothing
            // is sent when no row matches.
            NGCStatisticsMgr.Instance.Send_Mat_Purchase(purchaseLogData.purchaseOrderId, purchaseLogData.purchaseToken, findData.RealCost, currencyCode);

            // [통계] tapjoy purchase check
            NGCStatisticsMgr.Instance.Send_Tapjoy_Purchase(purchaseLogData.purchaseProductId, currencyCode, findData.RealCost, null);
        }
       
    }

    // 사용자 아이템 구매 실패.
    private void PurchaseFailedEvent(string error, int response)
    {
    }

    // 사용자 아이템 소비 성공.
    private void ConsumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        // Pulls the next queued reissue item, so reissues chain one per consume.
        BringReissueProduct();
    }

    private void ConsumePurchaseFailedEvent(string error)
    {
    }
    #endregion
}
