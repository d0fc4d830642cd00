using UnityEngine;

public class ApplicationQuit : MonoBehaviour 
{
	//=========ENABLE FUNC      

    void OnEnable()
    {
        // Needs an Animation component. It replays each time the dialog is shown.
        GetComponent<Animation>().Play();
    }

	//======YES BUTTON CLICK HANDLER
	public void AppQuitYES()
	{
		Application.Quit();
	} 
	//======NO BUTTON CLICK HANDLER
	public void AppQuitNO()
	{
        gameObject.SetActive(false);
	} 

	//=============UPDATE FUNC  
	void Update()
	{
		
		// Escape closes the dialog, the same as choosing No.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			gameObject.SetActive(false);
		}
	}
}
