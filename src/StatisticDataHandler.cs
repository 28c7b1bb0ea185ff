/*
 * Sends gameplay analytics events to Firebase Analytics and, for some events, AppsFlyer. Most
 * methods read the current user's id and level from UserDataHandler and return silently when no
 * user data is loaded. Tutorial-complete events are deduplicated per guide and step through a
 * PlayerPrefs flag, so each pair is reported once per device. The per-item spend methods build an
 * item name from a prefix and an id, then pass it to one shared spend method, which reports only
 * dollar spending with a nonzero cost. Sign-up and login events choose the method name from
 * whether a platform id is present.
 */
using System.Collections.Generic;
using Firebase.Analytics;
using UnityEngine;

public sealed class StatisticDataHandler : DataHandler<StatisticDataHandler>
{
    /// <summary>
    /// Key format for the per-device "already reported" flag; for example, guide 3 step 2 gives
    /// "guideLogType_3_2".
    /// </summary>
    private const string SaveLocalGuideStatTypeString = "guideLogType_{0}_{1}";

    protected override void OnInit()
    {
        _dataSaveType = DataSaveType.PlayerPref;
    }

    protected override void OnLoadUserData()
    {
    }

    public void LogActivateMantoEvent(int mantoId)
    {
        var userData = UserDataHandler.Instance.GameUserData;
        if (userData == null) return;

        FirebaseAnalytics.LogEvent("activate_manto",
            new Parameter("manto_id", mantoId),
            new Parameter("user_id", userData.userId),
            new Parameter("user_level", userData.userLevel));

        // The AppsFlyer event name has the id appended with no separator, so manto 12 becomes
        // "activate_manto12" and each manto is a separate event name.
        AppsFlyer.trackRichEvent("activate_manto" + mantoId, new Dictionary<string, string>()
        {
            {"af_customer_user_id", userData.userId.ToString()},
            {"user_level", userData.userLevel.ToString()}
        });
    }

    public void LogTutorialCompleteEvent(int guideId, int stepId)
    {
        var userData = UserDataHandler.Instance.GameUserData;
        if (userData == null) return;

        var saveLocalGuideStatTypeString = string.Format(SaveLocalGuideStatTypeString, guideId, stepId);

        // GetInt returns 0 for a missing key, so a pair never seen before passes this check; the
        // flag set at the end makes later calls for the same pair return here.
        if (PlayerPrefs.GetInt(saveLocalGuideStatTypeString) == 1)
        {
            return;
        }

        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventTutorialComplete,
            new Parameter("guide_id", guideId),
            new Parameter("step_id", stepId),
            new Parameter("user_id", userData.userId),
            new Parameter("user_level", userData.userLevel));

        // The event name is "tutorial_complete", the guide id, "_" and the step id; guide 3 step 2
        // gives "tutorial_complete3_2".
        AppsFlyer.trackRichEvent("tutorial_complete" + guideId + "_" + stepId, new Dictionary<string, string>()
        {
            {"af_customer_user_id", userData.userId.ToString()},
            {"user_level", userData.userLevel.ToString()}
        });

        // The flag is written only after both SDK calls, and Save flushes it at once so it
        // survives an unexpected exit.
        PlayerPrefs.SetInt(saveLocalGuideStatTypeString, 1);
        PlayerPrefs.Save();
    }

    public void LogStageEvent(int stageId)
    {
        var userData = UserDataHandler.Instance.GameUserData;
        if (userData == null) return;
        
        // Stage progress goes only to AppsFlyer, named "stage" plus the id, for example "stage5".
        AppsFlyer.trackRichEvent("stage" + stageId, new Dictionary<string, string>()
        {
            {"af_customer_user_id", userData.userId.ToString()},
            {"user_level", userData.userLevel.ToString()}
        });
    }

    public void LogSignUpEvent(string platformId)
    {
        // Any non-empty platform id is reported as "fb"; a null or empty id means a guest sign-up.
        var signUpMethod = string.IsNullOrEmpty(platformId) ? "guest" : "fb";
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSignUp, FirebaseAnalytics.ParameterSignUpMethod,
            signUpMethod);
    }

    public void LogLoginEvent(string platformId, int userId)
    {
        var signUpMethod = string.IsNullOrEmpty(platformId) ? "guest" : "fb";
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLogin,
            new Parameter(FirebaseAnalytics.ParameterSignUpMethod, signUpMethod), new Parameter("user_id", userId));
    }

    /// <summary>
    /// The item name joins a fixed prefix and the id, so package 4 gives "cowboy_package_4"; the
    /// currency and cost filtering happens in the shared overload.
    /// </summary>
    public void LogCowboyPackageSpendVirtualCurrencyEvent(int cowboyPackageId, string resourceKey, long cost)
    {
        LogSpendVirtualCurrencyEvent("cowboy_package_" + cowboyPackageId, resourceKey, cost);
    }

    public void LogFuseSlotSpendVirtualCurrencyEvent(int fuseSlotId, string resourceKey, long cost)
    {
        LogSpendVirtualCurrencyEvent("fuse_slot_" + fuseSlotId, resourceKey, cost);
    }

    public void LogDecorationSpendVirtualCurrencyEvent(int decorationId, string resourceKey, long cost)
    {
        LogSpendVirtualCurrencyEvent("decoration_" + decorationId, resourceKey, cost);
    }

    public void LogGiftPackSpendVirtualCurrencyEvent(int giftPackId, string resourceKey, long cost)
    {
        LogSpendVirtualCurrencyEvent("gift_pack_" + giftPackId, resourceKey, cost);
    }

    public void LogShopProductSpendVirtualCurrencyEvent(int shopProductId, string resourceKey, long cost)
    {
        LogSpendVirtualCurrencyEvent("shop_product_" + shopProductId, resourceKey, cost);
    }

    public void LogStorageSpendVirtualCurrencyEvent(int storageId, string resourceKey, long cost)
    {
        LogSpendVirtualCurrencyEvent("storage_" + storageId, resourceKey, cost);
    }

    public void LogWestShopSpendVirtualCurrencyEvent(int rewardId, string resourceKey, long cost)
    {
        LogSpendVirtualCurrencyEvent("west_shop_" + rewardId, resourceKey, cost);
    }

    public void LogSpendVirtualCurrencyEvent(string itemName, string resourceKey, long cost)
    {
        // Only dollar-resource spends with a nonzero cost are reported; other resources and free
        // actions return before user data is read.
        if (resourceKey != ResourceType.dollar || cost == 0)
            return;

        var userData = UserDataHandler.Instance.GameUserData;
        if (userData == null) return;

        // Dollar spending is reported under the currency name "bucks".
        var virtualCurrencyName = "bucks";

        LogSpendVirtualCurrencyEvent(
            new Parameter("user_level", userData.userLevel),
            new Parameter(FirebaseAnalytics.ParameterItemName, itemName),
            new Parameter(FirebaseAnalytics.ParameterVirtualCurrencyName, virtualCurrencyName),
            new Parameter(FirebaseAnalytics.ParameterValue, cost)
        );
    }

    /// <summary>
    /// Sends any parameter set as Firebase's standard spend-virtual-currency event, passing the
    /// params array straight through.
    /// </summary>
    private void LogSpendVirtualCurrencyEvent(params Parameter[] parameters)
    {
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSpendVirtualCurrency, parameters);
    }
}
