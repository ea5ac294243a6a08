using UnityEngine;

public class LevelsManager : MonoBehaviour
{
    public GameObject[] levelPrefabs;
    public float levelHeight;
    public Vector2 nextLevelPos = new Vector2(0, 30);
    public int currentLevel;

    // The scene begins with its first level.
    void Start ()
    {
        SpawnLevel();
    }

    /// <summary>
    /// Places level number currentLevel (going round the list after the last) at nextLevelPos, then
    /// moves nextLevelPos up by one level.
    /// </summary>
    public void SpawnLevel()
    {
        Instantiate(levelPrefabs[currentLevel % levelPrefabs.Length], nextLevelPos, Quaternion.identity);
        nextLevelPos.y += levelHeight;
        currentLevel++;
    }
}
