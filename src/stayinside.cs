using UnityEngine;

public class stayinside : MonoBehaviour
{
    // Update is called once per frame
    void Update ()
    {
        // Clamps x to -2.5..2.5 and y to -4.7..4.7 every frame. z is kept.
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, -2.5f, 2.5f), Mathf.Clamp(transform.position.y, -4.7f, 4.7f), transform.position.z);
    }
}
