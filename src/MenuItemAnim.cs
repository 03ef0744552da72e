using UnityEngine;

/// <summary>
/// Where an item of a screen moves to, and how fast in viewport units per second. The screen moves
/// its items; _EndPos is read every frame, so moving it redirects the item.
/// </summary>
public class MenuItemAnim : MonoBehaviour
{
    public Vector3 _EndPos;
    public float _Speed = 4f;
}
