/*
 * Connects the game's shop to Unity IAP and applies the rewards for each completed purchase. A
 * shop request stores the chosen item, gold and abrasive amounts in instance fields, then maps the
 * item to a store product ID and starts a purchase. When the store later calls ProcessPurchase,
 * the receipt is validated and PurchaseTime_Manager is checked; only if both pass does
 * Evt_Purchase_Success read those stored fields to grant flags, timers and points. It then clears
 * the fields and notifies Shop_Ctrl. Initialize must run first so that the static store controller
 * exists before any purchase request.
 */
using UnityEngine;
using System;


/// <summary>
/// Implements IStoreListener, so Unity IAP calls OnInitialized, OnInitializeFailed, ProcessPurchase
/// and OnPurchaseFailed on this object after UnityPurchasing.Initialize.
/// </summary>
public class InApp_Manager : MonoBehaviour, UnityEngine.Purchasing.IStoreListener
{
    /// <summary>
    /// Set by the first Initialize call only; later instances calling Initialize leave it pointing
    /// at the first.
    /// </summary>
    [Header("Instance")]
    public static InApp_Manager Instance;                   //인스턴스

    [Header("Reference Class")]
    public GUIManager       m_cGUIManager;                  //GUIManager Class
    public Shop_Ctrl        m_cShop_Ctrl;                   //상점 Class
    public SwordUpgrade_Ctrl m_cSwordUpgrade_Ctrl;          //검 강화 Class
    public Gem_Ctrl          m_cGem_Ctrl;                   //보석 Class
    public SkillIncrease_Ctrl m_cSkillIncrease_Ctrl;        //스킬 강화 Class

    /// <summary>
    /// Item of the request in flight, written before the store is contacted and read back in
    /// Evt_Purchase_Success once the purchase returns; NONE means no request is pending.
    /// </summary>
    Enum.SHOP m_nShopItem;


    /// <summary>
    /// Abrasive points granted on success, held alongside m_nShopItem until Evt_Purchase_Success
    /// adds it and resets it to 0.
    /// </summary>
    int m_nAbresive = 0;

    /// <summary>
    /// Gold points granted on success, handled the same way as m_nAbresive.
    /// </summary>
    int m_nGold = 0;

    bool m_bIsRestore = false;



    /// <summary>
    /// Static, so it outlives this component and is shared by every instance; it stays null until
    /// OnInitialized stores the controller Unity IAP hands back.
    /// </summary>
    private static UnityEngine.Purchasing.IStoreController m_StoreController;//구매 기록을 확인하는 존재

    /// <summary>
    /// Kept together with m_StoreController; IsInitialized requires both to be non-null.
    /// </summary>
    private static UnityEngine.Purchasing.IExtensionProvider m_StoreExtensionProvider;//플랫폼에 따른 처리를 달라지게 하는 존재

    [Header("const")]
    // 인 앱 그리고 등록을 위한 상수 : 구글 스토어에서 등록했던 이름으로 등록해준다.
     const string skip_ads         = "skip_ads";                  //광고 제거
     /// <summary>
     /// Each ID appears in three places: the request switch, the AddProduct list and the
     /// ProcessPurchase match. A new product must be added to all three or it cannot be bought or
     /// will be rejected as unrecognized.
     /// </summary>
     const string buy_2slot        = "buy_2slot";                 //보석 슬롯 확장 2개
     const string ruby_plus_25     = "ruby_plus_25";              //보석 성장률 25% 증가
     const string ruby_3time       = "ruby_3time";                //보석 성장 즉시 3번
     const string exp_2time        = "exp_2time";                 //스킬 쿨타임 강화 없이 바로 2번
     const string ruby_package1    = "ruby_package1";             //루비 30 + 골드 600
     const string ruby_package2    = "ruby_package2";             //루비 60 + 골드 1200
     const string gold_package1    = "gold_package1";             //골드 200
     const string gold_package2    = "gold_package2";             //골드 10000
     const string sword_upgrade    = "sword_upgrade";             //검 강화 시간 24시간

     const string ruby_copy        = "ruby_copy";                 //보석 강화 복사 : 3시간 ( 같은 보석 타입 + 같은 레벨 일때に만 가능 )
     /// <summary>
     /// These seven IDs map in order to ABRESIVE_1 through ABRESIVE_7 in Req_InApp_Purchase.
     /// </summary>
     const string ruby_100         = "ruby_100";
     const string ruby_300         = "ruby_300";
     const string ruby_500         = "ruby_500";
     const string ruby_1000        = "ruby_1000";
     const string ruby_3000        = "ruby_3000";
     const string ruby_5000        = "ruby_5000";
     const string ruby_9000        = "ruby_9000";

     const string sale_package1    = "sale_package1";             //세일 패키지 : 2.8만 원
     const string senbonzakura     = "senbonzakura";              //천개의 검 : 3배 30초

    /// <summary>
    /// Call before any purchase request; it clears the pending request and starts store setup only
    /// while no controller has been received yet.
    /// </summary>
    public void Initialize()
    {
        if (Instance == null)
        {
            Instance = this;
        }

        // Clearing the pending request here means a purchase that arrives before any new request
        // is processed with item NONE and zero points.
        m_nShopItem = Enum.SHOP.NONE;

        m_nAbresive = 0;
        m_nGold     = 0;


        // The null check on the static controller keeps a second Initialize from rebuilding the
        // store connection after it has succeeded.
        if (m_StoreController == null)
        { 
            // Begin to configure our connection to Purchasing
            InitializePurchasing(); 
        }      
    }

    //구매 요청
    public void Req_InApp_Purchase(Enum.SHOP nShopItem, int nAbresive, int nGold, bool isRestore = false)
    {
        // The fields are written before the store call because the result arrives later through
        // ProcessPurchase, which has only these fields to tell it what to grant.
        m_bIsRestore = isRestore;

        m_nShopItem  = nShopItem;
        m_nAbresive = nAbresive;
        m_nGold = nGold;

        // An item with no case here, such as NONE, starts no purchase, but the fields above have
        // already been overwritten with the new values.
        switch (m_nShopItem)
        { 
            case Enum.SHOP.AD_SKIP:
                Req_BuyItem(skip_ads);
                break;

            //루비
            case Enum.SHOP.ABRESIVE_PACK_1:
                Req_BuyItem(ruby_package1);
                break;

            case Enum.SHOP.ABRESIVE_PACK_2:
                Req_BuyItem(ruby_package2);
                break;

            //골드
            case Enum.SHOP.GOLD_PACK_1:
                Req_BuyItem(gold_package1);
                break;

            case Enum.SHOP.GOLD_PACK_2:
                Req_BuyItem(gold_package2);
                break;

            case Enum.SHOP.ABRESIVE_1:
                Req_BuyItem(ruby_100);
                break;

            case Enum.SHOP.ABRESIVE_2:
                Req_BuyItem(ruby_300);
                break;

            case Enum.SHOP.ABRESIVE_3:
                Req_BuyItem(ruby_500);
                break;

            case Enum.SHOP.ABRESIVE_4:
                Req_BuyItem(ruby_1000);
                break;


            case Enum.SHOP.ABRESIVE_5:
                Req_BuyItem(ruby_3000);
                break;


            case Enum.SHOP.ABRESIVE_6:
                Req_BuyItem(ruby_5000);
                break;


            case Enum.SHOP.ABRESIVE_7:
                Req_BuyItem(ruby_9000);
                break;

            case Enum.SHOP.SWORD_UPGRADE:
                Req_BuyItem(sword_upgrade);
                break;

            //추가
            case Enum.SHOP.JEWEL_SLOT_OPEN:
                Req_BuyItem(buy_2slot);
                break;

            case Enum.SHOP.JEWEL_SLOT_COPY:
                Req_BuyItem(ruby_copy);
                break;

            case Enum.SHOP.JEWEL_GROWTH_3:
                Req_BuyItem(ruby_3time);
                break;

            case Enum.SHOP.JEWEL_GROWTH_RATE:
                 Req_BuyItem(ruby_plus_25);
                break;

            case Enum.SHOP.EXP_HAMMER:
                Req_BuyItem(exp_2time);
                break;

            case Enum.SHOP.SALE_1:
                Req_BuyItem(sale_package1);
                break;

            case Enum.SHOP.ATTACK_ALL_x3:
                Req_BuyItem(senbonzakura);
                break;

        }
    }

    /// <summary>
    /// Skips the store and receipt check entirely and grants the given item and amounts at once
    /// through the same success path.
    /// </summary>
    public void Req_InApp_RestorePurchase(Enum.SHOP nShopItem, int nAbresive, int nGold)
    {
        m_nShopItem = nShopItem;
        m_nAbresive = nAbresive;
        m_nGold     = nGold;

        Evt_Purchase_Success();
    }
    //구매 성공
    public void Evt_Purchase_Success()
    {
        // Branches on the stored request item, not on the product ID the store reported.
        switch (m_nShopItem)
        {
            case Enum.SHOP.AD_SKIP:      
                //배너 비활성화    

                m_cGUIManager.Req_Deactivate_Banner();

                // The banner is hidden before the flag is set, so the current screen changes at
                // once as well as the saved state.
                DataManager.Shop_Data.bAD_SKIP = true;

                break;

            case Enum.SHOP.ABRESIVE_PACK_1:
                DataManager.Shop_Data.bABRESIVE_PACK_1 = true;
                break;

            case Enum.SHOP.ABRESIVE_PACK_2:
                DataManager.Shop_Data.ABRESIVE_PACK_2  = true;
                break;

            case Enum.SHOP.GOLD_PACK_1:
                DataManager.Shop_Data.GOLD_PACK_1      = true;
                break;

            case Enum.SHOP.GOLD_PACK_2:
                DataManager.Shop_Data.GOLD_PACK_2      = true;
                break;

            // Order here is close the shop page, restart the sword level-up, then set the timer to
            // 86400 seconds, which is 24 hours.
            case Enum.SHOP.SWORD_UPGRADE:

                //Sword 강화 종료, 상점 닫기 
                m_cGUIManager.Req_Shop_ClosePage();

                //강화 다시 시작
                m_cSwordUpgrade_Ctrl.Req_Sword_LevelUp();

                //강화 시간 갱신
                AddOnDataManager.
                    PURCHASE_TIMER.
                    Sec_Sword_Upgrade = 86400;
                break;

            case Enum.SHOP.JEWEL_SLOT_OPEN:
                // Sets the hole count to an absolute 5 rather than adding to it, so buying twice
                // still gives 5.
                DataManager.Jewel_Data.nJewel_Hole_Cnt = 5;
                AddOnDataManager.bJEWEL_SLOT_OPEN      = true;
                break;

            //루비 성장 더
            case Enum.SHOP.JEWEL_GROWTH_3:
                AddOnDataManager.bJEWEL_GROWTH_3 = true;
                break;

            //루비 성장률 업
            case Enum.SHOP.JEWEL_GROWTH_RATE:
                AddOnDataManager.bJEWEL_GROWTH_RATE = true;
                break;


            case Enum.SHOP.EXP_HAMMER:
                AddOnDataManager.bEXP_HAMMER        = true;
                // The scroll item view is refreshed after the flag is set so it can read the new
                // value.
                m_cSkillIncrease_Ctrl.Req_Update_ScrollItem();
                break;

            case Enum.SHOP.JEWEL_SLOT_COPY:

                //아이템 배열 닫기
                m_cGUIManager.Req_Shop_ClosePage();

                // The shop page is closed before the copy runs; the timer is then set to 10800
                // seconds, which is 3 hours.
                m_cGem_Ctrl.Req_Jewel_Copy();

                AddOnDataManager.
                    PURCHASE_TIMER.
                    Sec_Slot_Copy      = 10800;
                break;

            case Enum.SHOP.SALE_1:
                // Assigned a fixed value far larger than the other purchase timers.
                AddOnDataManager.
                    PURCHASE_TIMER.
                    Sec_Sale_1         = 100000000;
                break;

            // ABRESIVE_1 to ABRESIVE_7 each set only their own timer to 10800 seconds (3 hours);
            // the abrasive itself comes from m_nAbresive below.
            case Enum.SHOP.ABRESIVE_1:
                AddOnDataManager.
                    PURCHASE_TIMER.
                    Sec_Abrasive_1     = 10800;
                break;

            case Enum.SHOP.ABRESIVE_2:
                AddOnDataManager.
                    PURCHASE_TIMER.
                    Sec_Abrasive_2     = 10800;
                break;

            case Enum.SHOP.ABRESIVE_3:
                AddOnDataManager.
                    PURCHASE_TIMER.
                    Sec_Abrasive_3     = 10800;
                break;

            case Enum.SHOP.ABRESIVE_4:
                AddOnDataManager.
                    PURCHASE_TIMER.
                    Sec_Abrasive_4     = 10800;
                break;

            case Enum.SHOP.ABRESIVE_5:
                AddOnDataManager.
                    PURCHASE_TIMER.
                    Sec_Abrasive_5     = 10800;
                break;

            case Enum.SHOP.ABRESIVE_6:
                AddOnDataManager.
                    PURCHASE_TIMER.
                    Sec_Abrasive_6     = 10800;
                break;

            case Enum.SHOP.ABRESIVE_7:
                AddOnDataManager.
                    PURCHASE_TIMER.
                    Sec_Abrasive_7     = 10800;
                break;

            case Enum.SHOP.ATTACK_ALL_x3:
                // Only the purchased flag is set here; no timer or points are changed for this
                // item.
                AddOnDataManager.
                    ATTACK_ALL.bPurchased = true;
                break;
        }

        // Runs for every item, including ones without a case, so the points passed in with the
        // request are granted whatever was bought.
        DataManager.Update_GoldPoint(m_nGold);
        DataManager.Update_AbrasivePoint(m_nAbresive);

        // Resetting here means a repeated call grants nothing more: for example, after a request
        // with gold 600, a second call would add 0.
        m_nShopItem = Enum.SHOP.NONE;

        m_nAbresive = 0;
        m_nGold     = 0;
        
        // Shop_Ctrl is notified last, after the pending fields have already been cleared.
        m_cShop_Ctrl.Evt_Purchase_Success();
    
    }


    //초기화 매서드
    public void InitializePurchasing()
    {
        // Returns at once when both store objects already exist, so setup runs only until it has
        // succeeded.
        if (IsInitialized())
        {
            return;
        }
        // StandardPurchasingModule picks the store for the current platform; the builder collects
        // the product list passed to Initialize.
        var builder = UnityEngine.Purchasing.ConfigurationBuilder.Instance(UnityEngine.Purchasing.StandardPurchasingModule.Instance());
        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.
        builder.AddProduct(skip_ads, UnityEngine.Purchasing.ProductType.Consumable);
        // Every product, skip_ads included, is registered as Consumable, so the store lets each
        // one be bought again.
        builder.AddProduct(ruby_package1, UnityEngine.Purchasing.ProductType.Consumable);
        builder.AddProduct(ruby_package2, UnityEngine.Purchasing.ProductType.Consumable);
        builder.AddProduct(gold_package1, UnityEngine.Purchasing.ProductType.Consumable);
        builder.AddProduct(gold_package2, UnityEngine.Purchasing.ProductType.Consumable);
        builder.AddProduct(ruby_100, UnityEngine.Purchasing.ProductType.Consumable);
        builder.AddProduct(ruby_300, UnityEngine.Purchasing.ProductType.Consumable);
        builder.AddProduct(ruby_500, UnityEngine.Purchasing.ProductType.Consumable);
        builder.AddProduct(ruby_1000, UnityEngine.Purchasing.ProductType.Consumable);
        builder.AddProduct(ruby_3000, UnityEngine.Purchasing.ProductType.Consumable);
        builder.AddProduct(ruby_5000, UnityEngine.Purchasing.ProductType.Consumable);
        builder.AddProduct(ruby_9000, UnityEngine.Purchasing.ProductType.Consumable);
        builder.AddProduct(sword_upgrade, UnityEngine.Purchasing.ProductType.Consumable);
        builder.AddProduct(buy_2slot, UnityEngine.Purchasing.ProductType.Consumable);
        builder.AddProduct(ruby_plus_25, UnityEngine.Purchasing.ProductType.Consumable);
        builder.AddProduct(ruby_3time, UnityEngine.Purchasing.ProductType.Consumable);
        builder.AddProduct(exp_2time, UnityEngine.Purchasing.ProductType.Consumable);
        builder.AddProduct(ruby_copy, UnityEngine.Purchasing.ProductType.Consumable);
        builder.AddProduct(sale_package1, UnityEngine.Purchasing.ProductType.Consumable);
        builder.AddProduct(senbonzakura, UnityEngine.Purchasing.ProductType.Consumable);
        // Returns before setup finishes; OnInitialized or OnInitializeFailed is called later, and
        // purchases made before then fail the IsInitialized check.
        UnityEngine.Purchasing.UnityPurchasing.Initialize(this, builder);
    }
    //초기화 여부 확인
    private bool IsInitialized()
    {
        // Both references are set together in OnInitialized, so checking both confirms that
        // callback has run.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    //구매 요청
    public void Req_BuyItem(string id)
    {
        
        // Accepts the raw product ID, so it can also be called without going through
        // Req_InApp_Purchase and its stored fields.
        BuyProductID(id);
    }

    //상점 구매 요청 매서드
    void BuyProductID(string productId)
    {
        // Every failure inside is only logged; the caller receives no signal, and the pending
        // fields from Req_InApp_Purchase stay set.
        try
        {
            // If the stores throw an unexpected exception, use try..catch to protect my logic here.
            if (IsInitialized())
            {
                // ... look up the Product reference with the general product identifier and the Purchasing 
                // system's products collection.
                UnityEngine.Purchasing.Product product = m_StoreController.products.WithID(productId);

                // If the look up found a product for this device's store and that product is ready to be sold ... 
                if (product != null && product.availableToPurchase)
                {
                    // Reached only when the product exists and the store reports it as
                    // purchasable; the result comes later through ProcessPurchase or
                    // OnPurchaseFailed.
                    LogManager.instance.Req_Report_Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id), Enum.LOG.IAP);

                    // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailedtr
                    m_StoreController.InitiatePurchase(product);
                }

                //상품 구매 기록 확인
                else if (product != null && product.hasReceipt)
                {
                    // Only tried when the product is not purchasable, so a product that is
                    // available never reaches this branch even if it has a receipt.
                    LogManager.instance.Req_Report_Log(string.Format("이미구매한 제품입니다.", product.definition.id), Enum.LOG.IAP);
                }
                // Otherwise ...
                else
                {
                    // Covers an ID the store does not know, as well as a known product that is
                    // neither available nor has a receipt.
                    LogManager.instance.Req_Report_Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase", Enum.LOG.IAP);
                }
            }
            // Otherwise ...
            else
            {
                // Hit when OnInitialized has not run yet, for example when a request is made right
                // after Initialize.
                LogManager.instance.Req_Report_Log("BuyProductID FAIL. Not initialized.", Enum.LOG.IAP);
            }
        }
        // Complete the unexpected exception handling ...
        catch (Exception e)
        {
            // Catches any exception from the lookup or the purchase call, so a store error does
            // not reach the shop UI.
            LogManager.instance.Req_Report_Log("BuyProductID: FAIL. Exception during purchase. " + e, Enum.LOG.IAP);
        }
    }

    //초기화 성공
    public void OnInitialized(UnityEngine.Purchasing.IStoreController controller, UnityEngine.Purchasing.IExtensionProvider extensions)
    {
        // Logged before the fields are set; from here on IsInitialized returns true.
        LogManager.instance.Req_Report_Log("OnInitialized: PASS", Enum.LOG.IAP);

        // Overall Purchasing system, configured with products for this application.
        m_StoreController     = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;

    }
    //초기화 실패
    public void OnInitializeFailed(UnityEngine.Purchasing.InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        LogManager.instance.Req_Report_Log("OnInitializeFailed InitializationFailureReason: " 
            + error, Enum.LOG.IAP);
    }

    //0.구매 처리 리시버 함수 ※※※※※※※
    public UnityEngine.Purchasing.PurchaseProcessingResult ProcessPurchase(UnityEngine.Purchasing.PurchaseEventArgs args)
    {
        // A consumable product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, skip_ads, StringComparison.Ordinal) ||

            String.Equals(args.purchasedProduct.definition.id, gold_package1, StringComparison.Ordinal) ||
            String.Equals(args.purchasedProduct.definition.id, gold_package2, StringComparison.Ordinal) ||

            String.Equals(args.purchasedProduct.definition.id, ruby_package1, StringComparison.Ordinal) ||
            String.Equals(args.purchasedProduct.definition.id, ruby_package2, StringComparison.Ordinal) ||

            String.Equals(args.purchasedProduct.definition.id, ruby_100, StringComparison.Ordinal) ||
            String.Equals(args.purchasedProduct.definition.id, ruby_300, StringComparison.Ordinal) ||
            String.Equals(args.purchasedProduct.definition.id, ruby_500, StringComparison.Ordinal) ||
            String.Equals(args.purchasedProduct.definition.id, ruby_1000, StringComparison.Ordinal) ||
            String.Equals(args.purchasedProduct.definition.id, ruby_3000, StringComparison.Ordinal) ||
            String.Equals(args.purchasedProduct.definition.id, ruby_5000, StringComparison.Ordinal) ||
            String.Equals(args.purchasedProduct.definition.id, ruby_9000, StringComparison.Ordinal) ||


            String.Equals(args.purchasedProduct.definition.id, sword_upgrade, StringComparison.Ordinal) ||

            String.Equals(args.purchasedProduct.definition.id, buy_2slot, StringComparison.Ordinal) ||

            String.Equals(args.purchasedProduct.definition.id, ruby_plus_25, StringComparison.Ordinal) ||

            String.Equals(args.purchasedProduct.definition.id, ruby_3time, StringComparison.Ordinal) ||

            String.Equals(args.purchasedProduct.definition.id, exp_2time, StringComparison.Ordinal) ||

            String.Equals(args.purchasedProduct.definition.id, sale_package1, StringComparison.Ordinal) ||
            String.Equals(args.purchasedProduct.definition.id, senbonzakura, StringComparison.Ordinal) ||

            String.Equals(args.purchasedProduct.definition.id, ruby_copy, StringComparison.Ordinal) )        
          
        {
            //영수증 확인할 준비
            bool validPurchase = true; 

            //영수증 가져오기
            var validator = new UnityEngine.Purchasing.Security.CrossPlatformValidator
                (UnityEngine.Purchasing.Security.GooglePlayTangle.Data(),
                UnityEngine.Purchasing.Security.AppleTangle.Data(), Application.identifier);

            // Validate's return value is not used; only whether it throws an IAPSecurityException
            // decides if the purchase counts.
            try
            {
                // On Google Play, result will have a single product Id.
                // On Apple stores, receipts contain multiple products.
                var result = validator.Validate(args.purchasedProduct.receipt);
            }
            catch (UnityEngine.Purchasing.Security.IAPSecurityException)
            {
                // A receipt that fails validation only skips the reward below; the method still
                // returns Complete.
                validPurchase = false; 
            }

            // Logged for every recognized product, before and regardless of the validation result.
            LogManager.instance.Req_Report_Log(
                    string.Format(
                    "ProcessPurchase: PASS. Product: '{0}'",
                    args.purchasedProduct.definition.id),
                    Enum.LOG.IAP);

            // Rewards are granted only when the receipt is valid and PurchaseTime_Manager's check
            // for the stored item returns false.
            if (validPurchase)
            {
                //구매 해킹 유무 체크
                if (PurchaseTime_Manager.Instance.Req_Check_Purchase_Hack(m_nShopItem) == false)
                {
                    LogManager.instance.Req_Report_Log("Hack true", Enum.LOG.IAP);

                    // Grants what Req_InApp_Purchase stored, so the reward follows the requested
                    // item rather than args.purchasedProduct.
                    Evt_Purchase_Success();

                    //껀 별도의 override 상점별로 정산 확인하기 위함 ( 2017. 05. 09 추가 )
                    AdbrixManager.Instance.Report_Set_Purchase(args.purchasedProduct.definition.id);
                }
            }

            // Return a flag indicating whether this product has completely been received, or if the application needs 
            // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
            // saving purchased products to the cloud, and when that save is delayed. 
        }
        else
        {
            // Unrecognized IDs are only logged and still reported as Complete below.
            LogManager.instance.Req_Report_Log(
                string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id),
                Enum.LOG.IAP);
        }

        // Returned on every path, which tells Unity IAP the transaction is finished and stops it
        // from being delivered again on a later launch.
        return UnityEngine.Purchasing.PurchaseProcessingResult.Complete;
    }

    //구매 실패
    public void OnPurchaseFailed(UnityEngine.Purchasing.Product product, UnityEngine.Purchasing.PurchaseFailureReason failureReason)
    {
        // Only logs the failure; the pending fields stay set until the next Req_InApp_Purchase or
        // Initialize overwrites them.
        LogManager.instance.Req_Report_Log(
            string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
            product.definition.storeSpecificId, failureReason),
            Enum.LOG.IAP);
    }

}
