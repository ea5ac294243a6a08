using UnityEngine;
using GoogleMobileAds.Api;
/// <summary>
/// Shows one interstitial each time the "block" pref is 0, then sets it to 1 until Balloon clears
/// it again.
/// </summary>
public class Ads : MonoBehaviour
{
    private InterstitialAd interstitial;
    // Start is called before the first frame update
    void Start()
    {
       string appId = "YOUR_ADMOB_APP_ID";
        MobileAds.Initialize(appId);
        
        this.interstitial = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
        AdRequest request = new AdRequest.Builder().Build();
        // Load an interstitial ad
        if(PlayerPrefs.GetInt("adblock")==0){
           interstitial.LoadAd(request); 
        }
       
        else{
            // With "adblock" set, this component removes itself, so Update never polls for an
            // interstitial.
            Destroy(this);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(PlayerPrefs.GetInt("block")==0){
         if (interstitial.IsLoaded()) {
                interstitial.Show();
                // A shown interstitial is single use, so it is destroyed and a fresh one is loaded for the next show.
                interstitial.Destroy();
                interstitial = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
                AdRequest request2 = new AdRequest.Builder().Build();
                // Load an interstitial ad
                interstitial.LoadAd(request2);
                PlayerPrefs.SetInt("block",1);
             }
            
        }
       
    }
    // The native interstitial outlives the scene unless it is destroyed with this component.
    void OnDestroy()
    {
        this.interstitial?.Destroy();
    }
    public void showads(){

    }
}
