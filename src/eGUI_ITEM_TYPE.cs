/*
 * Names kinds of GUI items, from plain items to animating images.
 */
using UnityEngine;

public enum eGUI_ITEM_TYPE
{
    Item,
    Image,
    Text,
    Button,
    AnimatingImage,
}
