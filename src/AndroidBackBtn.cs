/*
 * Maps each release of the Escape key, which is the Android back button, to a UI action chosen by
 * the current global game state, and plays the button sound after each action. The UIManager is
 * looked up once in Awake from a GameObject named "UI", so that object must exist when this
 * component wakes. Other code can switch the whole behaviour off through the static flag.
 */
using UnityEngine;

/// <summary>
/// this script handles the android back button depending on the current game state
/// </summary>
public class AndroidBackBtn : MonoBehaviour
{
    //================PRIVATE VARIABLES===========
    private UIManager mUImanager;

    /// <summary>
    /// Static, so one toggle silences the back button for every instance.
    /// </summary>
    public static bool mbEnableBackButton = true;

    //=========AWAKE METHOD      
    private void Awake()
    {
        mUImanager = GameObject.Find("UI").GetComponent<UIManager>();
    }
    //=========UPDATE METHOD
    void Update()
    {
        if (!mbEnableBackButton)
            return;

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // States not listed in this chain leave the key press unhandled.
            if (GameGlobalVar.m_currentGameState== GameState.Home)
            {
                mUImanager.ApplicationQuit();
                SA_Singleton<SFXManager>.Instance.PlayButtonSFX();
            }
            else if (GameGlobalVar.m_currentGameState == GameState.GamePlay)
            {
                mUImanager.PauseBtn();
                SA_Singleton<SFXManager>.Instance.PlayButtonSFX();
            }
            else if (GameGlobalVar.m_currentGameState == GameState.PauseMenu)
            {
                mUImanager.PauseBtn();
                SA_Singleton<SFXManager>.Instance.PlayButtonSFX();
            }
            else if (GameGlobalVar.m_currentGameState == GameState.GameOver)
            {
                mUImanager.Home();
                SA_Singleton<SFXManager>.Instance.PlayButtonSFX();
            }
            else if (GameGlobalVar.m_currentGameState == GameState.CarShop)
            {
                mUImanager.MainMenuButton();
                SA_Singleton<SFXManager>.Instance.PlayButtonSFX();
            }
        }
    }
}
