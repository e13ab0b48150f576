/*
 * Holds game-wide state as static fields on a MonoBehaviour: scene names, per-scene selections and
 * reset flags, ad, purchase and store settings, and the text of native popups. Because the fields
 * are static, they keep their values across scene loads. A value one scene sets is what the next
 * scene reads, and the initializers here apply only until code assigns something else. Other
 * scripts read and write these fields directly, with no accessors or checks in between.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerManagment : MonoBehaviour
{

    #region Play Management Passing  Variables
    /// <summary>
    /// CommonScript and ScreenShotAndShare compare SceneManager.GetActiveScene().name with these
    /// members via ToString(), so each member must spell its scene's name exactly.
    /// </summary>
    public enum SceneNames
    {
        SplashScene,
        SpaScene,
        MakeUpScene,
        DressUpScene,
        ReadyScene,
        SceneSelection
    }


    internal static bool IsPlay = true;
    internal static bool IsScrolllerp = false;


    #endregion

    internal static bool IsOneTimeVideoButtonClick=false;

    internal static bool IsRevivePlayer = false;

    #region SpaScene Variables

    internal static bool IsBottomScroll = false;
    #endregion

    #region MakeUP Variables
    internal static bool IsLensScroll = false;
    /// <summary>
    /// Held as text rather than a number and starts empty, so a reader must handle the empty string
    /// before parsing it.
    /// </summary>
    internal static string LensIndex = string.Empty;
    internal static bool IsItemChange = false;
    internal static bool IsJeans = false;



    internal static bool IsMakeUpscroll = false;

    #endregion


    /// <summary>
    /// These selection indexes start at 0 and, being static, keep the last choice when a scene is
    /// left and loaded again.
    /// </summary>
    internal static bool IsPrivousSceneLoad = false;
    internal static int MakeUpSelectedIndex = 0;
    internal static int DressUpSelectedIndex = 0;
    internal static int SpaSelectedIndex = 0;
    internal static int DressUpButtonSelectedIndex = 0;

    /// <summary>
    /// The one-shot button flag, read by CommonScript.IsButtonClickEnable, set by
    /// SetButtonClickEnable and cleared by ResetButtonClickPress. CommonScript's Awake and each
    /// screenshot capture clear it.
    /// </summary>
    internal static bool isOneTimeButtonPressed = false;
    internal static bool IsOneTimeCommon = false;
    internal static bool IsOneTimeSound = false;
    internal static bool IsOneTimeNotification = false;

    internal static bool IsOneTimeAdsLoad = false;
    internal static bool IsOneTimeGameServiceSetting = false;
    internal static bool IsOneTimeRatingLoad = false;
    internal static bool IsOneTimeIAP = false;
    internal static bool IsOneTimeMarketingLoad = false;

    internal static bool IsOneTimePermissionLoad = false;

    #region DressUp Variables
    /// <summary>
    /// The first four indexes start at 0, and the remaining six start at -1. Since -1 can't index
    /// an array, code that reads these must test for it before indexing.
    /// </summary>
    internal static int dressIndx = 0;
    internal static int topIndx = 0;
    internal static int jeansIndx = 0;
    internal static int hairIndx = 0;
    internal static int purshIndx = -1;
    internal static int shoesIndx = -1;
    internal static int necklessIndx = -1;
    internal static int crownIndx = -1;
    internal static int glovsIndx = -1;
    internal static int earringIndx = -1;

    /// <summary>
    /// ScreenShotAndShare sets this false when its preview panel opens and true again in
    /// CloseSSPanel.
    /// </summary>
    internal static bool isZoomEnable = true;

    internal static bool IsDressUpReset = false;
    #endregion


    public static bool IsSpaReset = false;
    public static bool IsMakeUpReset = false;



    #region Game Settings
    internal static string GameName = "Amazon Princess Party";


    internal static string BundleId = "com.examplestudio.amazonprincessparty";
    internal static string IosAppId = "YOUR_IOS_APP_ID";


    /// <summary>
    /// CommonScript.Start shows the banner only when this is already true.
    /// </summary>
    internal static bool IsAPILoad = false;
    internal static string OurAPIGetLink = "https://games.examplestudio.example:4000/admin/pkeyword/unity_amazonprincess";



    internal static bool IsOurStoreLoad = false;
    internal static string APIOurStoreLink = string.Empty;
    internal static int OurStoreItemLenght = 0;
    /// <summary>
    /// Static list that survives scene loads; anything added stays until code removes it.
    /// </summary>
    internal static List<MoreGameDetails> moreList = new List<MoreGameDetails>();

    internal static string LocalNotiLeaveMsg = string.Empty;


    internal static bool IsAdsShow = true;
    internal static bool IsBannerShow = true;
    internal static bool IsAdminAdsShow = true;
    /// <summary>
    /// These timing and interval settings are text, not numbers, for example InterstitialInterval
    /// "45" or RemoveAdsPopupShowInSec "900". Each one must be parsed before any arithmetic, and
    /// the ones starting empty won't parse until they are assigned.
    /// </summary>
    internal static string AdblockTimeInSec = string.Empty;
    internal static bool isAdsAlreadyRequesting = false;



    internal static string MinimumInterstitialShowInSec = string.Empty;


    internal static string GameStartTime = string.Empty;

    internal static string GameInterstitialTime = string.Empty;

    internal static string InterstitialInterval = "45";


    internal static string RemoveAdsPopupShowInSec = "900";


    /// <summary>
    /// Unlike the text settings above, these counters are plain ints starting at 0.
    /// </summary>
    internal static int GamePlayLastInterstitialLoad = 0;
    // Counter for pop up
    internal static int InterstitialCounter = 0;



    internal static string InterCloseSkipPopUp = "2";
    internal static string PageInterstitialDelay = "4";


    internal static bool isGameOpenFirstTime = false;
    internal static bool isSceneChange = false;
    internal static bool isOneTimeSplashAdsShow = false;
    internal static string AdsAndroidBannerId = "YOUR_ANDROID_BANNER_AD_UNIT_ID";
    internal static string AdsAndroidInterstitialId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";


    /// <summary>
    /// A second pair of banner and interstitial ids beside the Android pair above. Both are plain
    /// statics, and nothing in this class picks one pair over the other.
    /// </summary>
    internal static string p_AdsAndroidTestBannerId = "ca-app-pub-3940256099942544/6300978111";
    internal static string p_AdsAndroidTestInterstitialId = "ca-app-pub-3940256099942544/1033173712";

    internal static string AdsiOSBannerId = "YOUR_IOS_BANNER_AD_UNIT_ID";
    internal static string AdsiOSInterstitialId = "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";

    internal static string p_AdsiOSTestBannerId = "ca-app-pub-3940256099942544/2934735716";
    internal static string p_AdsiOSTestInterstitialId = "ca-app-pub-3940256099942544/4411468910";

    /// <summary>
    /// Separate remove-ads product keys for each platform. CommonScript.HomeScreenRemovePopUpDone
    /// starts this purchase with TypeOfPurchase.RemoveAds and index 0.
    /// </summary>
    internal static string RemoveAdsAndroidPurchaseKey = "com.examplestudio.amazonprincessparty.activetadblock";
    internal static string RemoveAdsiOSPurchaseKey = "com.examplestudio.amazonprincessparty.adblock";

    internal static string IAPPurchaseProductID = string.Empty;
    internal static int IAPCurrentCoinBuyIndex = 0;
    /// <summary>
    /// Defaults to CoinBuy until a purchase assigns another TypeOfPurchase.
    /// </summary>
    internal static TypeOfPurchase IAPCurrentTypeOfPurchase = TypeOfPurchase.CoinBuy;

    internal static string RemoveAdsPrice = string.Empty;

    internal static string PhoenixAdblockColor = "#ffffff";

    /// <summary>
    /// CommonScript.ShareMessage sends shareMsgAndroid through an Android send intent and
    /// shareMsgiOS through MobileNativeShare; both start empty.
    /// </summary>
    internal static string shareMsgAndroid = string.Empty;
    internal static string shareMsgiOS = string.Empty;
    internal static string FacebookPageLink = "https://www.facebook.com/examplestudio/";
    internal static string FbAppAndroidId = "fb://page/YOUR_FACEBOOK_PAGE_ID";
    internal static string FbAppiOSId = "fb://profile/YOUR_FACEBOOK_PAGE_ID";
    /// <summary>
    /// CommonScript.HomeScreenMoreGamesPopUpDone opens the first of these on Android and the second
    /// on iPhone.
    /// </summary>
    internal static string PlayStoreHomepage = "https://play.google.com/store/apps/developer?id=Example+Studio&hl=en";
    internal static string AppStoreHomepage = "itms-apps://itunes.apple.com/artist/idYOUR_ARTIST_ID";





    internal static bool isLongPress = false;


   
    #region Native Popups
    /// <summary>
    /// Each popup kind below has its own title, message and button texts. NativeType records which
    /// kind is pending, starting at None, and callers set it before
    /// MobileNativeRequest.NativeRequest.
    /// </summary>
    internal static string RatingTitle = "Rate Amazon Princess Party";
    internal static string RatingMessage = "Rate Game 5 star and write your review, that would help us a lot.";
    internal static string RatingRateNowButtonContent = "Rate Now!";
    internal static string RatingLaterButtonContent = "Later";
    internal static string RateCompulsoryTimeSec = "0";
    internal static NativePopType NativeType = NativePopType.None;

    //go Home
    internal static string GoHomeTitle = "go Home?";
    internal static string GoHomeMessage = "Are you sure to go Home? All changes will be lost.";
    internal static string GoHomeButtonContent = "Yes,Proceed";
    internal static string GoHomeNoButtonContent = "No";

    //ResetPage
    internal static string ResetPageTitle = "Reset?";
    internal static string ResetPageMessage = "Are you sure to reset? All changes will be lost.";
    internal static string ResetPageButtonContent = "Yes,Proceed";
    internal static string ResetPageNoButtonContent = "No";

    internal static bool isRemovePopUpShow = false;
    //Remove Ads
    internal static string HomeRemoveAdsTitle = "AdBlock Forerever";
    internal static string HomeRemoveAdsMessage = "Do you want to proceed for active #AdBlock# forever?";
    internal static string HomeRemoveAdsButtonContent = "Yes, I'm Interested";
    internal static string HomeRemoveAdsNoButtonContent = "Not Now";

    //More Games
    internal static string MoreGamesTitle = "More Games";
    internal static string MoreGamesMessage = "Do you want more amazing games like this?";
    internal static string MoreGamesButtonContent = "Ok,Proceed";
    internal static string MoreGamesNoButtonContent = "No";


    //Internet Popup
    internal static string Internettitle = "Warning!";
    internal static string InternetMessage = "Please check your internet connection.";
    internal static string InternetButtonContent = "OK";

    //UpdateGame

    // soft and hard update
    internal static string HardiOS = "0";
    internal static string HardAndroid = "0";

    // Current Version
    internal static string VersioniOS = "1.0";
    internal static string VersionAndroid = "1.0";

    // popup texts
    internal static string HardUpdateTitle = "New Update Available";
    internal static string HardiOSMsg = "We've made changes to the game that will improve your experience!";
    internal static string HardAnroidMsg = "We've made changes to the game that will improve your experience!";

    /// <summary>
    /// The forced and optional buttons share the same label, and the optional popup also offers
    /// Skip.
    /// </summary>
    internal static string HardUpdateForceButtonContent = "Go,Proceed";
    internal static string HardUpdateButtonContent = "Go,Proceed";
    internal static string HardUpdateNoButtonContent = "Skip";

    //OneImp

    internal static string OneImpTitle = "Impression";
    internal static string OneImpMessage = "";
    internal static string OneImpButtonContent = "Ok";


    internal static string SuccessImpTitle = "Impression";
    internal static string SuccessImpMessage = "your impression complete.you can visit appropriate ads and complete your task.";
    internal static string SuccessImpButtonContent = "Ok";

    internal static string FailedImpTitle = "Click Failed";
    internal static string FailedImpMessage = "You have to wait 10 sec for complete task.";
    internal static string FailedImpButtonContent = "Ok";
    //Complete Imp
    internal static string CompleteImpTitle = "Click";
    internal static string CompleteImpMessage = "Task Successfully Complete.";
    internal static string CompleteImpButtonContent = "Ok";


    internal static string PermissionTitle = "Permission";
    internal static string PermissionMessage = "If you reject permission, you can not use this service\n\nPlease turn on permissions at[Setting] > [Permission]";
    internal static string PermissionButtonContent = "Setting";
    internal static string ClickFailedImpTitle = "Click Failed";
    internal static string ClickFailedImpMessage = "";
    internal static string ClickFailedImpButtonContent = "Ok";

    /// <summary>
    /// NativePopType names each native popup kind. None is the idle value NativeType starts with,
    /// and the other values match the text groups above.
    /// </summary>
    public enum NativePopType
    {
        CompulsoryRating,
        StoreRatingButton,
        RatingButton,
        GoHome,
        ResetPage,
        HomeRemoveAds,
        MoreGamesShow,
        Internet,
        VersionHard,
        VersionSoft,
        None,
        OneImp,
        CompleteImp,
        SuccessImp,
        FailedImp,
        Permission,
        ClickFailed
    }

    #endregion
    #region Gameplay Passing
    /// <summary>
    /// CommonScript's remove-ads button passes RemoveAds, while IAPCurrentTypeOfPurchase starts at
    /// CoinBuy.
    /// </summary>
    public enum TypeOfPurchase
    {
        CoinBuy,
        RemoveAds,
        UnlockAllObject
    }

    #endregion
    #endregion
}
