using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fields left unset default to HiScore, because None is listed last.
/// </summary>
public enum PopUpType
{
    HiScore,
    None
}
