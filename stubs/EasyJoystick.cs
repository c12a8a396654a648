// Stand-in for EasyJoystick, a third-party joystick asset: the two transforms that it turns.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    public Transform XAxisTransform;
    public Transform YAxisTransform;
}
