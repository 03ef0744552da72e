/*
 * Base behaviour for GameManager with a virtual Mission(rank, pMission) hook; the base version
 * only logs a message.
 */
using UnityEngine;

public class MissionHandler : MonoBehaviour
{
    public void CheckForCurMission(int pMission)
    {
		if(PlayerPrefs.GetString("Mission" + pMission ) == string.Empty)
        {
			
        }
    }

    public virtual void Mission(int rank,int pMission)
    {
        Debug.Log("write condition for checking missinon Condition.....");
    }
}
