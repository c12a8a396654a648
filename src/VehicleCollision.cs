using UnityEngine;

/// <summary>
/// On each truck model under a level's LevelTrucks[0]. colval counts the vehicle's collisions; the
/// third fails the level, and GameController's reward video sets it back to 0.
/// </summary>
public class VehicleCollision : MonoBehaviour
{
    public int colval;

    void OnCollisionEnter(Collision collision)
    {
        colval++;
        GameController._instance.Collissiontxt.text = "" + (3 - colval);
        if (colval == 3)
        {
            GameController.failtri = true;
        }
    }
}
