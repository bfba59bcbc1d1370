/*
 * Holds three static, parameterless game events for other scripts to subscribe to. Each Trigger
 * method checks for subscribers first, because invoking an event with no subscribers would throw.
 */
using UnityEngine;

public class EventManager : MonoBehaviour {
	
	public delegate void GameEvent();
	
	public static event GameEvent GameStart;
	public static event GameEvent GameOver;
    public static event GameEvent GameMenu;
	
	/// <summary>
	/// Awake and OnEnable of objects in the loaded scene run before any Start, so their GameStart
	/// handlers are already attached here.
	/// </summary>
	void Start () {
        TriggerGameStart();
	}

    public static void TriggerGameStart()
    {
        if(GameStart != null)
        {
            GameStart();
        }
    }

    public static void TriggerGameOver()
    {
        if (GameOver != null)
        {
            GameOver();
        }
    }

    public static void TriggerGameMenu()
    {
        if (GameMenu != null)
        {
            GameMenu();
        }
    }

    
    
}
