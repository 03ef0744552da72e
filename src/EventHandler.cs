/*
 * Static relay for pause, resume and restart. Listeners subscribe to an event, and the matching
 * method invokes every handler, or does nothing when no handler is subscribed.
 */
using UnityEngine;

public class EventHandler : MonoBehaviour
{
    public delegate void GameEventHandler();
    public static event GameEventHandler GamePause;
    public static event GameEventHandler GameResume;
    public static event GameEventHandler GameRestart;

    public static void ResumeGame()
    {
        if (GameResume != null)
        {
            GameResume();
        }
    }

    public static void PauseGame()
    {
        if (GamePause != null)
        {
            GamePause();
        }
    }

    public static void RestartGame()
    {
        if (GameRestart != null)
        {
            GameRestart();
        }
    }

}
