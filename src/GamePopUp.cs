/*
 * Manages the game's popups: civilian kill message, game over, level clear and pause. Each popup
 * is created as a child of this object through PopUpShow, which also disables the player.
 * canShowMsgOrClear is shared by the civilian message and level clear, and canShowGameOver lets
 * the game over popup appear only once. Setting Time.timeScale to 0 freezes the game behind each
 * popup.
 */
using UnityEngine;

public class GamePopUp : MonoBehaviour {

	public GameObject gameOver;
	public GameObject gameClear;
	public GameObject MsgPanel;
	public GameObject pauseUI;

	public Transform Parent;

	GameSceneController gameSceneController;

	public GameObject LevelCompletetionFire;

	bool canShowMsgOrClear=true;

	bool canShowGameOver=true;

	public GameObject coin_Prefab;

	public GameObject popUpGeneric;

	Transform  hitPoint;

	int CoinCounter=0;

	// Use this for initialization
	void  Awake ()
	{
		// A Firing component must exist in the scene, because Awake looks it up to show the gun.
		GunEnableOrDisable (true);
	}

	void  Start () {
	
		gameSceneController = FindObjectOfType<GameSceneController>();
	}
	
	public void CivilianKillToShowMsg () {
		

		if(canShowMsgOrClear==true)
		{
			print("pop up show ");
			PopUpShow(MsgPanel);
			canShowMsgOrClear=false;
		}
	}
	public void  CoinShow ( Transform pos  ){
		
		hitPoint=pos;
		CoinCounter=0;

		CoinsLoop();
	}
	public void CoinsLoop(){

		// The loop runs for i from 0 to 10, so 11 coins appear. Each coin is placed at the hit
		// object's local position.
		for (int i =0; i<= 10 ; i++) { 
			GameObject coin_obj = Instantiate (coin_Prefab, transform.position, transform.rotation);
			coin_obj.transform.localPosition=hitPoint.localPosition;
		}
		
	}

	/// <summary>
	/// Time is stopped before the pop-up; canShowGameOver makes sure the game over panel appears only
	/// once.
	/// </summary>
	public void GameOver () {

		
		Time.timeScale = 0;

		if(canShowGameOver==true)
		{
			PopUpShow(gameOver);
			canShowGameOver = false;
		}
		if (IntegrationManager.Instance != null) {
			IntegrationManager.Instance.Analytics.LogScreen ("Game Over");
		}


	}
	public void GameClear () {
		LevelCompletetionFire.SetActive (true);

		if (Singleton<GameController>.Instance.SelectedMission == 1) {
			// Mission 1 shows Civilian_1 turned 180 degrees. Any other mission shows Civilian_2
			// turned -90 degrees.
			LevelCompletetionFire.transform.FindChild ("Civilian_1").gameObject.SetActive (true);
			LevelCompletetionFire.transform.FindChild ("Civilian_1").localEulerAngles = new Vector3 (0f, 180, 0f);
			LevelCompletetionFire.transform.FindChild ("Civilian_2").gameObject.SetActive (false);
		}
		else{

			LevelCompletetionFire.transform.FindChild ("Civilian_1").gameObject.SetActive (false);
			LevelCompletetionFire.transform.FindChild ("Civilian_2").gameObject.SetActive (true);
			LevelCompletetionFire.transform.FindChild ("Civilian_2").localEulerAngles = new Vector3 (0f, -90, 0f);
		}
		// Invoke runs on scaled time, so if timeScale is already 0, this call waits until time
		// resumes.
		Invoke ("Delay_GameClear", 3.0f);

	}
	/// <summary>
	/// canShowMsgOrClear is also cleared after a civilian kill, so in that case game over is shown instead
	/// of level clear.
	/// </summary>
	void Delay_GameClear ()
	{

		Time.timeScale = 0;
		if (canShowMsgOrClear == true) {
			PopUpShow (gameClear);
			canShowMsgOrClear = false;
			if (IntegrationManager.Instance != null) {
				IntegrationManager.Instance.Analytics.LogScreen ("GameClear");
			}
		} else {
			PopUpShow (gameOver);
		}
	}
	private void PopUpShow( GameObject popUp )
	{
		GameObject popUpObj = Instantiate (popUp, transform.position, transform.rotation);
		// Passing false to SetParent keeps the prefab's local position and scale under this
		// object.
		popUpObj.transform.SetParent (gameObject.transform, false);
		if (gameSceneController != null)
		{
			gameSceneController.DisablePlayer ();
		}
	}

	/// <summary>
	/// Pause hides the gun, freezes time, opens the pause popup, requests a video ad, and logs the
	/// screen.
	/// </summary>
	public void PauseBtnClicked()
	{
		GunEnableOrDisable (false);
		Time.timeScale = 0;
		PopUpShow(pauseUI);
		IntegrationManager.Instance.ShowVideoAds("Heyzapp");

		IntegrationManager.Instance.Analytics.LogScreen("Game Pause");
	}

	public void GunEnableOrDisable(bool val){
		FindObjectOfType<Firing> ().Gun.SetActive (val);
	}

	private void  show_ads () {
		IntegrationManager.Instance.ShowStaticAd("Heyzapp");
	}

}
