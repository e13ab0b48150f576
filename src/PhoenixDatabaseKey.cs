/*
 * Declares DatabaseKey, the set of keys passed to DatabaseScript.GetData and SetData. The
 * MonoBehaviour has no other members.
 */
using UnityEngine;

public class PhoenixDatabaseKey : MonoBehaviour
{




    #region All Key of Database Names (Only Use Seprate Database)


    /// <summary>
    /// Any key one script writes and another reads must name the same member. For example,
    /// CommonScript.VersionHardPopUpDone writes KHardPopUpVersion and
    /// VersionUpdater.CheckUpdateAvailable reads it back, then compares it with
    /// Application.version.
    /// </summary>
    public enum DatabaseKey
    {
        KIsBannerShow,
        KIsAdminAdsShow,
        KIsAdsShow,
        KAPICallToday,
        KAppInstalledDate,
        KRemoveAdsPurchaseKey,
        KFacebookPageLink,
        KFbAppiOSId,
        KFbAppAndroidId,
        KFacebookPageId,
        KAppStoreHomepage,
        KPlayStoreHomepage,
        KIsOurStoreLoad,
        KAPIOurStoreLink,
        KIsFirstPurchaseDone,
        KRateUsVersion,
        KAppInstalledTime,
        KAdsiOSInterstitialId,
        KAdsAndroidInterstitialId,
        KAdsiOSBannerId,
        KAdsAndroidBannerId,
        KRemoveAdsPopupShowInSec,
        KRemoveAdsPopupShowGamePlay,
        KMinimumInterstitialShowInSec,
        KMinimumInterstitialShowInGamePlay,
        KAdblockTimeInSec,
        KRateCompulsoryTimeSec,
        KPhoenixAdsBlockTime,
        KDefaultDB,
        KCurrentVersion, KAppUpdatedTime, KshareMsgAndroid, KshareMsgiOS,
        KLocalNotiLeaveTime, KLocalNotiLeaveMsg, KLocalNotiAndroidId, KLocalNotiAndroidWeekId,
        KInterCloseSkipPopUp, KInterstitialInterval, KPageInterstitialDelay, KHardiOS, KHardAndroid, KVersioniOS, KVersionAndroid, KHardAnroidMsg, KHardiOSMsg, KHardPopUpVersion,
        KMarketInterCnt, KMarketAPI, KMarketBundleID, KMarkerImprSec, KMarketSkuName, KComImpMsg, KSucImpMsg, KMarketPath, KMarketInterInterval, KInterSkipLoadSec, KMApiLastTime,
        KIsFbPriority, KIsFbTesting, KFbbannerId, KFbInterstrialId

    }







    #endregion
}
