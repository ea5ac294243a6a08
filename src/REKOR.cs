/*
 * Tracks the height the object has climbed and the best height reached so far. Each frame it reads
 * two saved best scores from PlayerPrefs, turns the current y position into a whole distance, and
 * shows it on two pairs of text fields. It saves whichever is larger, the saved best or the
 * current distance, as the new best.
 */
using UnityEngine;
using UnityEngine.UI;

public class REKOR : MonoBehaviour
{
    public int mesafe;
    public Transform baslangıcnoktası;
    public Text mesafeYazi;
    public Text skormesafeYazi;
    public int mesafe2;
    public Text mesafeYazi2;
    public Text skormesafeYazi2;

    // Use this for initialization
    void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
    {
        // A missing key reads as 0, so on a first run any distance of 0 or more becomes the best.
        int skormesafe = PlayerPrefs.GetInt("skormesafe");
        skormesafe = PlayerPrefs.GetInt("skormesafe");
        PlayerPrefs.SetInt("skormesafe", skormesafe);

        int skormesafe2 = PlayerPrefs.GetInt("skormesafe2");
        skormesafe2 = PlayerPrefs.GetInt("skormesafe2");
        PlayerPrefs.SetInt("skormesafe2", skormesafe2);

        // The distance is the floor of y, held at 0 or above. For example, y = 12.7 gives 12, and
        // y = -3.2 gives 0.
        mesafeYazi.text = Mathf.Max(0, Mathf.FloorToInt(transform.position.y)).ToString();
        mesafe = Mathf.Max(0, Mathf.FloorToInt(transform.position.y));

        // The saved best stays only while it is strictly greater than the current distance. A tie
        // falls to the else branch, which stores the same value.
        if (skormesafe > mesafe)
        {
            skormesafeYazi.text = "" + skormesafe;
            PlayerPrefs.SetInt("skormesafe", skormesafe);
        }
        else
        {
            // With a saved best of 10 and y = 12.7, the current distance 12 replaces the best and
            // is shown.
            skormesafe = mesafe;
            PlayerPrefs.SetInt("skormesafe", skormesafe);
            skormesafeYazi.text = "" + skormesafe;
            PlayerPrefs.SetInt("skormesafe", skormesafe);
        }

        mesafeYazi2.text = Mathf.Max(0, Mathf.FloorToInt(transform.position.y)).ToString();
        mesafe2 = Mathf.Max(0, Mathf.FloorToInt(transform.position.y));

        // This second record is worked out exactly like the first, from the same position, under
        // its own key.
        if (skormesafe2 > mesafe2)
        {
            skormesafeYazi2.text = "" + skormesafe2;
            PlayerPrefs.SetInt("skormesafe2", skormesafe2);
        }
        else
        {
            skormesafe2 = mesafe2;
            PlayerPrefs.SetInt("skormesafe2", skormesafe2);
            skormesafeYazi2.text = "" + skormesafe2;
            PlayerPrefs.SetInt("skormesafe2", skormesafe2);
        }
    }
}
