/*
 * Names pop-up kinds: a high-score pop-up, or None for none.
 */
using UnityEngine;

public enum PopUpType
{
    HiScore,
    None
}
