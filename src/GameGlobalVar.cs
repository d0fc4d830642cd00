/*
 * Holds game state shared across scripts as static fields; the static constructor reads the saved
 * car type and longest distance from PlayerPrefs, which default to 0 when nothing is stored.
 */
using UnityEngine;


static public class GameGlobalVar
{
public static string gameurl = "http://play.google.com/store/apps/details?id=com.example.coprace";
public static GameState m_currentGameState;
public static bool b_PauseGame;
public static GameState m_previousGameState;
static CarType m_defaultCarType;
public static CarType m_selectedCarType;
public static int m_longestDistance;

static GameGlobalVar()
    {
    m_selectedCarType =  (CarType)PlayerPrefs.GetInt("m_selectedCarType", 0);
    m_longestDistance =  PlayerPrefs.GetInt("m_longestDistance", 0);
    }

}
