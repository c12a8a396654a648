using UnityEngine;

/// <summary>
/// On each pedestrian under a level's child 0: walks forward at speed units a second.
/// LevelManager1.StartAnim sets speed to 0 to stop them.
/// </summary>
public class pedistriansmovementscript : MonoBehaviour
{
    public float speed;

    void Update()
    {
        transform.position += transform.forward * speed * Time.deltaTime;
    }
}
