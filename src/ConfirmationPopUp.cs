/*
 * Handles the gun confirmation popup. Enabling it shows the confirmation panel. Yes stores 1 under
 * "Gun_" plus the selected gun index and shows the congratulation panel. No asks
 * MainMenuUiController to close the popup.
 */
using UnityEngine;

public class ConfirmationPopUp : MonoBehaviour {



	public GameObject confirmationPanel;
	public GameObject congratulationPanel;

	MainMenuUiController mainmenuUIController;
	

	void  OnEnable ()
	{
		confirmationPanel.SetActive(true);
		congratulationPanel.SetActive(false);
	}
	void Start(){
		mainmenuUIController = FindObjectOfType<MainMenuUiController>();
	}

	public void YesBtn(){
		
		confirmationPanel.SetActive(false);
		congratulationPanel.SetActive(true);
		PlayerPrefs.SetInt("Gun_" + Singleton<GameController>.Instance.SelectedGun, 1);
	}
	public void NoBtn(){

		mainmenuUIController.ClosePopUp();
		print ("no btn click ");

	}


}
