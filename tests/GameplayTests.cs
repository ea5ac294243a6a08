/*
 * These xUnit tests drive the Gameplay scene through the same Load and Do calls that standard
 * input uses. They check the returned state lines and what the scene prints to the console. Each
 * test starts with the local Load, which sets the prefs the game reads, points Console at a fresh
 * writer and reloads the scene.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so the tests run one after another: they share PlayerPrefs, Time and the scene.
public class GameplayTests
{
    static StringWriter output = new StringWriter();

    // The Gameplay scene as the start loads it, after the prefs that the tests read.
    static string Load(int block = 1, int adblock = 0)
    {
        // Console is redirected before the load, so lines printed during Awake and Start land in
        // output.
        Console.SetOut(output = new StringWriter());
        PlayerPrefs.SetInt("hiscore", 0);
        PlayerPrefs.SetInt("skormesafe", 0);
        PlayerPrefs.SetInt("skormesafe2", 0);
        PlayerPrefs.SetInt("block", block);
        PlayerPrefs.SetInt("adblock", adblock);
        return Gameplay.Load();
    }

    static string Do(string command) => Gameplay.Do(command);

    /// <summary>
    /// The lookup runs each time because each load builds a new Balloon.
    /// </summary>
    static Balloon Balloon => (Balloon)Gameplay.Live("Balloon");

    [Fact]
    public void MenuAndStart()
    {
        Assert.Contains("time=0 menu=on ingame=off", Load());
        Assert.Contains("time=1 menu=off ingame=on", Do("tap Uiscripts startgame"));
    }

    [Fact]
    public void RestartReloadsAndKeepsPrefs()
    {
        Load();
        Do("tap Uiscripts startgame");
        Do("tap Uiscripts boat3_select");
        Do("rise 12.7");
        // This expects boat1 again because Build gives the new boat that sprite. Distance reads 1
        // from the fresh balloon, and the best stays 12 from rise 12.7, since LoadScene leaves
        // PlayerPrefs alone.
        Assert.Matches("time=0 menu=on ingame=off .* boat=boat1 .* distance=1/12 ", Do("tap Uiscripts restartgame"));
    }

    [Fact]
    public void BoatChoice()
    {
        Load();
        Assert.Contains("boats=on", Do("tap Uiscripts selectboat"));
        Assert.Contains("boats=off", Do("tap Uiscripts closeboatselect"));
        // Counting down from 7 makes each pick differ from the sprite before it, starting from
        // boat1.
        for (int i = 7; i >= 1; i--)
        {
            Do("tap Uiscripts selectboat");
            Assert.Contains($"boats=off gecis=off rewarded=on boat=boat{i} ", Do($"tap Uiscripts boat{i}_select"));
        }
    }

    [Fact]
    public void ShieldDragKeepsItsGripAndStopsOnRelease()
    {
        Load();
        // Screen (636, 960) maps to world (0.5, 0), since (636 − 540) / 192 = 0.5. Then (732,
        // 1152) maps to (1, 1), so keeping the −0.5 grip puts the shield at 0.5, 1.
        Do("touch Began 636 960");
        Assert.Contains("shield=0.5,1 ", Do("touch Moved 732 1152"));
        Assert.Contains("shield=0.5,1 ", Do("frame"));
        Rigidbody2D body = (Rigidbody2D)Gameplay.Live("Rigidbody2D");
        // A nonzero velocity is set first, so a zero after release shows Ended cleared it.
        body.velocity = new Vector2(3, 3);
        Do("touch Ended 732 1152");
        Assert.Equal(Vector2.zero, body.velocity);
    }

    [Fact]
    public void ShieldStaysInside()
    {
        Load();
        Do("touch Began 540 960");
        // Screen (1080, 1920) maps to (2.5, 5), and (0, 0) maps to (−2.5, −5). The expected ±4.7
        // shows y held in while x is not.
        Assert.Contains("shield=2.5,4.7 ", Do("touch Moved 1080 1920"));
        Assert.Contains("shield=-2.5,-4.7 ", Do("touch Moved 0 0"));
    }

    [Fact]
    public void DistanceAndBest()
    {
        Load();
        // This expects 12 for 12.7, 3 for 3 and 0 for −3.2, with 12 kept as best each time.
        Assert.Contains("distance=12/12 distance2=12/12 ", Do("rise 12.7"));
        Assert.Contains("distance=3/12 distance2=3/12 ", Do("rise 3"));
        Assert.Contains("distance=0/12 distance2=0/12 ", Do("rise -3.2"));
    }

    [Fact]
    public void ObstacleHitsCountAndTheHiscoreTakesOnlyABetterScore()
    {
        Load();
        // With the Ads component destroyed, Host sends it nothing during these hits.
        UnityEngine.Object.Destroy(Gameplay.Live("Ads"));
        Do("tap Uiscripts startgame");
        Balloon.score = 5;
        Assert.Contains("time=0 menu=off ingame=off failed=on boats=off gecis=off", Do("hit Obstacle"));
        Balloon.score = 3;
        Assert.Contains("gecis=off", Do("hit Obstacle"));
        Balloon.score = 5;
        Assert.Contains("gecis=on", Do("hit Obstacle"));
        Do("hit Obstacle");
        Do("hit Obstacle");
        // The sixth hit expects the hiscore still at 5 despite the 3, with counter 6. The seventh
        // expects counter and block back to 0.
        Assert.Contains("hiscore=5 counter=6 block=1", Do("hit Obstacle"));
        Assert.Contains("counter=0 block=0", Do("hit Obstacle"));
    }

    [Fact]
    public void RewardedRetry()
    {
        Load();
        Do("tap Balloon rewardedbtn");
        Assert.Contains("rewarded=off", Do("hit Obstacle"));
        Assert.Equal(0, Balloon.rewarded_click);
        Load();
        Do("tap Balloon rewardedbtn");
        Do("tap Balloon restartbtn2");
        Assert.Contains("rewarded=on", Do("hit Obstacle"));
    }

    [Fact]
    public void LevelEndSpawnsTheNextLevelOnce()
    {
        Load();
        Collider2D end = GameObject.FindGameObjectWithTag("LevelEnd").GetComponent<Collider2D>();
        // Hitting the first level's end is expected to add the level at 40, giving two obstacles.
        // Triggering that end again must add nothing.
        Assert.Contains("levels=30,40 obstacles=2 ", Do("hit LevelEnd"));
        Host.Trigger(Balloon.gameObject, end);
        Assert.Contains("levels=30,40 obstacles=2 ", Do("frame"));
    }

    [Fact]
    public void LevelReset()
    {
        Load();
        Do("hit LevelEnd");
        Do("hit Obstacle");
        Do("tap Uiscripts startgame");
        Do("rise 20");
        Camera.main.transform.position = new Vector3(0, 9, -10);
        Restartlevel restart = (Restartlevel)Gameplay.Live("Restartlevel");
        restart.spawner2.transform.rotation = new Quaternion { z = 1 };
        // The camera was moved, the balloon raised and spawner2 rotated. Reset is expected to
        // bring back the start: one level at 30 and three obstacles, two at the spawner positions,
        // one with spawner2's rotation.
        Assert.Matches("time=0 menu=on ingame=off failed=off .* balloon=1 .* levels=30 obstacles=3 ", Do("tap Restartlevel resetlevel"));
        Assert.Equal(new Vector3(0, 0, -10), Camera.main.transform.position);
        Vector3[] obstacles = GameObject.FindGameObjectsWithTag("Obstacle").Select(o => o.transform.position).ToArray();
        Assert.Contains(restart.spawner1.transform.position, obstacles);
        Assert.Contains(restart.spawner2.transform.position, obstacles);
        Assert.Contains(GameObject.FindGameObjectsWithTag("Obstacle"), o => o.transform.rotation.z == 1);
    }

    [Fact]
    public void InterstitialWhenBlockIsClearedUnlessAdblock()
    {
        Load(block: 0);
        Assert.Contains("block=1", Do("frame"));
        Assert.Matches(@"shown: \S+\s+ad destroyed", output.ToString());
        for (int i = 0; i < 7; i++)
        {
            Do("hit Obstacle");
        }
        // Splitting on the line gives one more piece than matches, so 3 means two interstitials
        // over the load and seven hits.
        Assert.Equal(3, output.ToString().Split("interstitial shown: YOUR_INTERSTITIAL_AD_UNIT_ID").Length);
        // With adblock set, block is expected to stay 0 and no interstitial to print.
        Load(block: 0, adblock: 1);
        Assert.Contains("block=0", Do("frame"));
        Assert.DoesNotContain("interstitial", output.ToString());
    }

    [Fact]
    public void BannerUnlessAdblock()
    {
        Load();
        Assert.Contains("banner loaded: YOUR_BANNER_AD_UNIT_ID Banner Bottom", output.ToString());
        // With adblock set, the banner is expected to be destroyed without ever loading.
        Load(adblock: 1);
        Assert.Contains("ad destroyed: YOUR_BANNER_AD_UNIT_ID", output.ToString());
        Assert.DoesNotContain("banner loaded", output.ToString());
    }
}
