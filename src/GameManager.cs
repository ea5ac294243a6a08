using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager gm;
    public LevelsManager lm;

    // Awake runs before any Start, so the scene's scripts can reach gm from then on.
    void Awake ()
    {
        gm = this;
    }
}
