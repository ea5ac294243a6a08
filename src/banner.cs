using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Loads a bottom banner at start unless the "adblock" pref is nonzero; a missing pref reads as 0,
/// so banners show by default.
/// </summary>
public class banner : MonoBehaviour
{
    private BannerView bannerView;
    // Start is called before the first frame update
    void Start()
    {
 
            string appId = "YOUR_ADMOB_APP_ID";
        MobileAds.Initialize(appId);
             if(PlayerPrefs.GetInt("adblock") == 0){
              RequestBanner();
        }
        else{
             Debug.Log("noadsbanner");
        }
       
    }
    // Update is called once per frame
    void Update()
    {
        
    }
    private void RequestBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

        // Create a 320x50 banner at the bottom of the screen.
        this.bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        this.bannerView.LoadAd(request);
    }
    // The native banner outlives the scene unless it is destroyed with this component.
    void OnDestroy()
    {
        this.bannerView?.Destroy();
    }
    
}
