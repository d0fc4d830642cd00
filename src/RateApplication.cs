/*
 * Runs a rate-the-app dialog built from popup panels, showing one panel at a time by matching its
 * GameObject name. Asking leads to the rating panel on yes or the feedback panel on no. The store
 * button records the rating, opens GameGlobalVar.gameurl and hides the whole object, as Escape
 * does.
 */
using UnityEngine;

public class RateApplication : MonoBehaviour
{
    public GameObject[] PopupPanels;
    public string BundleIdetifier = "com.example.coprace";


    private void OnEnable()
    {
        DisableAllPopups();
    }

    public void ShowRateAppplication()
    {
        DisableAllPopups();
        ShowPopup("RateApp_Asking");
    }

    public void OnRateApplicationYesClicked()
    {		
		PlayerPrefValues.RateAppFirstTime = 1;
        ShowPopup("RateApp_GiveRating");
    }

    public void OnRateApplicationNoClicked()
    {
        ShowPopup("RateApp_Feedback");
    }

    public void OnAskmeLaterCLicked()
    {
       PlayerPrefValues.RateAppFirstTime = 0;
        DisableAllPopups();
    }

    public void OnRateApplicationToStore()
    {
        PlayerPrefValues.RateApplication = 1;
        Application.OpenURL(GameGlobalVar.gameurl);
        DisableAllPopups();
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows and animates each panel whose name equals popupName and hides the rest; an unmatched
    /// name hides all panels, and a matched panel without an Animation component throws.
    /// </summary>
    private void ShowPopup(string popupName)
    {
        for (int i = 0; i < PopupPanels.Length; i++)
        {
            if (PopupPanels[i].name == popupName)
            {
                PopupPanels[i].SetActive(true);
                PopupPanels[i].GetComponent<Animation>().Play();
            }
            else
                PopupPanels[i].SetActive(false);
        }
    }

    private void DisableAllPopups()
    {
        for (int i = 0; i < PopupPanels.Length; i++)
            PopupPanels[i].SetActive(false);
    }


    void Update()
    {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            DisableAllPopups();
            this.gameObject.SetActive(false);

        }

    }

}
