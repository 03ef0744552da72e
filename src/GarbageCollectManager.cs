/*
 * Holds only an inspector-editable frame frequency, 30 by default.
 */
using UnityEngine;
 
class GarbageCollectManager : MonoBehaviour
{
    // Variables
    public int frameFreq = 30;
}
