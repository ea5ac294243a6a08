/*
 * Handles the balloon's collisions. Obstacle hits are counted in PlayerPrefs to pace interstitial
 * ads, bring up the failed UI, save the high score and freeze time. Reaching a level end spawns
 * the next level. Clearing the "block" key is what lets Ads.Update show an interstitial, and Ads
 * sets it back to 1 after showing one.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;

public class Balloon : MonoBehaviour
{

    private Text ScoreText;

    public GameObject failedui,ingameui;
    public Text failedscoretext;
    public GameObject uimanager;

    public GameObject rewardedbtn_obj;
    public int rewarded_click;
   
    public int deathcount,score;
    public GameObject geçiş;

    // Start is called before the first frame update
    void Start()
    {   
        
        // Resets the stored hit counter each time this component starts, so ad pacing counts from
        // zero per scene load.
        PlayerPrefs.SetInt("reklamSayaci",0);
        geçiş.SetActive(false);
         deathcount=0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        
        if (other.tag == "Obstacle")
        {
            // Example: the third hit stores 3 and activates geçiş, and the seventh hit clears
            // "block" and resets the counter to 0.
            int sayac2 =  PlayerPrefs.GetInt("reklamSayaci");
             sayac2 =  PlayerPrefs.GetInt("reklamSayaci");
            sayac2++;
            PlayerPrefs.SetInt("reklamSayaci",sayac2);
            Debug.Log(sayac2);
            if(sayac2>=3){
                  geçiş.SetActive(true);
            }
            if(sayac2>=7){
                PlayerPrefs.SetInt("block",0);
                PlayerPrefs.SetInt("reklamSayaci",0);
            }

           
            deathcount++;
            ingameui.SetActive(false);
            failedui.SetActive(true);
            // A rewarded click since the last death hides the rewarded button and clears the click
            // count.
            if(rewarded_click>=1){
                rewardedbtn_obj.SetActive(false);
                rewarded_click =0;
            }
            else{
                restartgame();
            }
            if(deathcount>=6){
                 deathcount=0;
                 restartgame();
            }
            else{
                restartgame();
            }
            // A timeScale of 0 pauses physics and time-scaled updates until other code restores
            // it.
            Time.timeScale = 0;
            ingameui.SetActive(false);
            failedui.SetActive(true);
            Time.timeScale = 0;
            
            
        }
        //Level end is required update because of it's collide only 1 time with trigger.
        else if (other.tag == "LevelEnd")
        {
            Debug.Log("new level1");
                // Once the tag is cleared, later contacts with this object match neither branch.
                other.tag = "Untagged";
            GameManager.gm.lm.SpawnLevel();
        }
    }
    public void rewardedbtn(){
        rewarded_click++;
        
    }
    public void restartbtn2(){
        
        rewarded_click =0;
    }
     public void restartgame(){
           // GetInt returns 0 when no hiscore is stored, so any positive score is saved on the
           // first run.
           int hiscore = PlayerPrefs.GetInt("hiscore");
         if (score > hiscore){
                PlayerPrefs.SetInt("hiscore",score);
                }
    }
}
