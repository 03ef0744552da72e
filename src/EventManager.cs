/*
 * Static hub for game-state events. The start, home and game-over triggers first destroy every
 * object in ActiveObjects and empty the list, then raise their event; resume and pause only raise
 * theirs. When an event has no subscribers, its trigger logs a message and leaves the objects in
 * place. Start and game-over still set _IsGameOver either way.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventManager : MonoBehaviour
{

    // Bool to state condition
    public static bool _IsGameOver;

    // Event delegate
    public delegate void GameEvent();

    // Event objects
    public static event GameEvent GameStart, Home, GameOver, Resume, Pause;

    private static List<GameObject> _activeObjects = new List<GameObject>();

    /// <summary>
    /// The setter ignores its value, so callers can add to or remove from the shared list but
    /// cannot replace it.
    /// </summary>
    public static List<GameObject> ActiveObjects { get { return _activeObjects; } set { } }


    // Methods
    void Awake()
    {
        // The component turns itself off at once. All of its work is in static methods, which do
        // not depend on it being enabled.
        enabled = false;
    }

    public static void GameStartTrigger()
    {

        if (GameStart != null)
        {

            if (ActiveObjects.Count > 0)
            {
                foreach (GameObject temp in ActiveObjects)
                {

                    // Objects already destroyed elsewhere compare equal to null under Unity's
                    // overloaded operator and are skipped here.
                    if (temp != null)
                    {
                        Destroy(temp);
                    }


                }
            }

            ActiveObjects.Clear();
            GameStart();
        }
        else
            Debug.Log("reference is missing");

        _IsGameOver = false;



    }

    public static void HomeTrigger()
    {

        if (Home != null)
        {

            if (ActiveObjects.Count > 0)
            {
                foreach (GameObject temp in ActiveObjects)
                {

                    if (temp != null)
                    {
                        Destroy(temp);
                    }


                }
            }

            ActiveObjects.Clear();
            Home();
        }
        else
            Debug.Log("reference is missing");


    }

    public static void GameOverTrigger()
    {

        if (GameOver != null)
        {
            if (ActiveObjects.Count > 0)
            {
                foreach (GameObject temp in ActiveObjects)
                {

                    if (temp != null)
                    {
                        Destroy(temp);
                    }


                }
            }


            ActiveObjects.Clear();
            GameOver();
        }
        else
            Debug.Log("reference is missing");

        _IsGameOver = true;



    }



    public static void ResumeTrigger()
    {
        if (Resume != null)
            Resume();
        else
            Debug.Log("reference is missing");



    }

    public static void PauseTrigger()
    {
        if (Pause != null)
            Pause();
        else
            Debug.Log("reference is missing");



    }
}
