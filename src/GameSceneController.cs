using UnityEngine;

public class GameSceneController : MonoBehaviour {

	public MissionOrganizer missionOrganizer;
	public GameObject enemyController;
	/// <summary>
	/// The enemy prefab of each wave, in order; after the last wave the level is clear.
	/// </summary>
	public GameObject[] waveEnemies;
	public int enemiesInWave = 3;
	public int enemyGenerateSpeed = 1;

	public int selectedMissionNo;
	public LevelHandler selectedLevel;
	/// <summary>
	/// Enemies left in this wave.
	/// </summary>
	public static int WavesCounter;
	public int totalEnemiesDie;

	int waveNo;

	void Awake () {
		selectedMissionNo = Singleton<GameController>.Instance.SelectedMission;
		selectedLevel = missionOrganizer.levelHandler [selectedMissionNo - 1];
		selectedLevel.gameObject.SetActive (true);
	}

	void Start () {
		MoreEnemiesInitialize ();
	}

	public void MoreEnemiesInitialize () {
		if (waveNo == waveEnemies.Length) {
			FindObjectOfType<GamePopUp> ().GameClear ();
			return;
		}
		EnemyController.TotalEnemyLive = enemiesInWave;
		EnemyController.EnemyGenerateSpeed = enemyGenerateSpeed;
		WavesCounter = enemiesInWave;
		GameObject controllerObj = Instantiate (enemyController, Vector3.zero, Quaternion.identity);
		controllerObj.GetComponent<EnemyController> ().enemy_prefab = waveEnemies [waveNo++];
	}

	public void UpdateTotalEnemiesDie (int no) {
		totalEnemiesDie++;
		WavesCounter--;
	}

	/// <summary>
	/// After a pop-up the player can neither fire nor be hurt.
	/// </summary>
	public void DisablePlayer () {
		GameObject player = GameObject.FindGameObjectWithTag ("Player1");
		player.GetComponent<Firing> ().enabled = false;
		player.GetComponent<PlayerController> ().enabled = false;
	}
}
