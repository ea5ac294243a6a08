/*
 * Handles menu buttons: starting play, reloading the scene, and picking a boat sprite from a
 * selection panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Uiscripts : MonoBehaviour
{
    public GameObject boat;
    public GameObject handler;
    public GameObject canvas;
    public GameObject ingamecanvas;
    public GameObject boatcanvas;
    public Sprite boat1;
    public Sprite boat2;
    public Sprite boat3;
    public Sprite boat4;
    public Sprite boat5;
    public Sprite boat6;
    public Sprite boat7;

    /// <summary>
    /// The scene opens paused, showing the main menu with the in-game interface hidden.
    /// </summary>
    private void Start()
    {
        Time.timeScale = 0;
        ingamecanvas.SetActive(false);
    }

    private void Update()
    {

    }


	/// <summary>
	/// Hides the menu, starts time running again, and shows the in-game interface.
	/// </summary>
	public void startgame ()
    {
        canvas.SetActive(false);
        Time.timeScale = 1;
        ingamecanvas.SetActive(true);
    }

    public void restartgame ()
    {
        // Reloads the whole "Gameplay" scene, which resets every object in it.
        SceneManager.LoadScene("Gameplay");
    }

    public void selectboat ()
    {
        boatcanvas.SetActive(true);
    }

    public void closeboatselect ()
    {
        boatcanvas.SetActive(false);
    }

    /// <summary>
    /// Each boatN_select method swaps the boat's SpriteRenderer sprite for the matching sprite
    /// field and closes the selection panel.
    /// </summary>
    public void boat1_select ()
    {
        boat.GetComponent<SpriteRenderer>().sprite = boat1;
        boatcanvas.SetActive(false);
    }

    public void boat2_select ()
    {
        boat.GetComponent<SpriteRenderer>().sprite = boat2;
        boatcanvas.SetActive(false);
    }

    public void boat3_select ()
    {
        boat.GetComponent<SpriteRenderer>().sprite = boat3;
        boatcanvas.SetActive(false);
    }

    public void boat4_select ()
    {
        boat.GetComponent<SpriteRenderer>().sprite = boat4;
        boatcanvas.SetActive(false);
    }

    public void boat5_select ()
    {
        boat.GetComponent<SpriteRenderer>().sprite = boat5;
        boatcanvas.SetActive(false);
    }

    public void boat6_select ()
    {
        boat.GetComponent<SpriteRenderer>().sprite = boat6;
        boatcanvas.SetActive(false);
    }

    public void boat7_select ()
    {
        boat.GetComponent<SpriteRenderer>().sprite = boat7;
        boatcanvas.SetActive(false);
    }

}
