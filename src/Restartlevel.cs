/*
 * Returns the game to the main menu with a fresh start, with time paused until play begins again.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Restartlevel : MonoBehaviour
{
    public GameObject failedcanvas;
    public GameObject camera;
    public GameObject handler;
    public GameObject ingamecanvas;
    public GameObject maincanvas;
    public GameObject levelsmanagers;
    public GameObject[] levels;
    public GameObject newlevel;
    public GameObject spawner1;
    public GameObject spawner2;
    public GameObject defobs;

    // Use this for initialization
    void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
    {

		
	}

    /// <summary>
    /// Run this at the end of a run. It clears the spawned levels, puts the player, camera and
    /// menus back, spawns a first level again, and pauses time.
    /// </summary>
    public void resetlevel()
    {
        // Every object tagged "levels" is destroyed, so spawned levels do not pile up across
        // restarts.
        levels = GameObject.FindGameObjectsWithTag("levels");

        for (int i = 0; i < levels.Length; i++)
        {
           Destroy(levels[i]);
        }

        handler.transform.position = new Vector3(0, 1, 0);
        camera.transform.position = new Vector3(0, 0, -10);
        failedcanvas.SetActive(false);
        ingamecanvas.SetActive(false);
        maincanvas.SetActive(true);

        // Puts LevelsManager back at level 0 with the next level at y = 30 before SpawnLevel runs,
        // so spawning starts from the first position.
        levelsmanagers.GetComponent<LevelsManager>().nextLevelPos = new Vector2(0, 30);
        levelsmanagers.GetComponent<LevelsManager>().currentLevel = 0;

        levelsmanagers.GetComponent<LevelsManager>().SpawnLevel();


        // One defobs copy is placed at each spawner, using that spawner's position and rotation.
        Instantiate(defobs, spawner1.transform.position, spawner1.transform.rotation);
        Instantiate(defobs, spawner2.transform.position, spawner2.transform.rotation);

        // Picks one object tagged "levels" and moves it to y = 30.
        newlevel = GameObject.FindGameObjectWithTag("levels");
        newlevel.transform.position = new Vector3(0, 30, 0);


        // With a time scale of 0, physics and time-based movement stop until startgame sets it
        // back to 1.
        Time.timeScale = 0;
    }
}
