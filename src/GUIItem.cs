using UnityEngine;

/// <summary>
/// An item of a screen. Screens tell items apart by the object's name.
/// </summary>
public class GUIItem : MonoBehaviour
{
}
