/*
 * Hides its assigned gun pop-up when ClosePopUp is called.
 */
using UnityEngine;

public class MainMenuUiController : MonoBehaviour {

	public GameObject gunPopUp;

	public void ClosePopUp () {
		gunPopUp.SetActive (false);
	}
}
