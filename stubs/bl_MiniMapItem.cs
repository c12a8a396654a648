// Stand-in for bl_MiniMapItem, a third-party minimap asset: a marker behaviour to enable.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
}
