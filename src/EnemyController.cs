/*
 * Spawns the enemy prefab one at a time every EnemyGenerateSpeed seconds, at the positions of
 * objects tagged EnemyAttachPos. Each enemy is named prefab name, underscore, counter, and
 * CharacterMovement reads that number back. The static TotalEnemyLive and EnemyGenerateSpeed must
 * be set before Start runs.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour {

	public GameObject enemy_prefab;
	 GameObject[] EnemyOnLeftAttachPos;
	 GameObject[] EnemyOnRightAttachPos;
	 GameObject[] EnemyLeftPos; 
	 GameObject[] EnemyRightPos;

	int counter;
	int TotalEnemy;
	public static int TotalEnemyLive;	
	public static int EnemyGenerateSpeed;
	 GameObject [] EnemyAttachPos;

	void Awake () {

		if(Singleton<GameController>.Instance.SelectedMission==1)
		{

		}
	}
	

	void Start () { 
		TotalEnemy = TotalEnemyLive;
		EnemyAttachPos = GameObject.FindGameObjectsWithTag ("EnemyAttachPos");
		InvokeRepeating ("EnemyIntialize", 0f, EnemyGenerateSpeed);
	}
	void EnemyIntialize () {

		// The counter indexes EnemyAttachPos, so TotalEnemy cannot be larger than the number of
		// tagged objects. The tick after the last spawn cancels the repeat.
		if (counter < TotalEnemy) { 
			GameObject enemyObj = Instantiate(enemy_prefab , Vector3.zero, Quaternion.identity);
			enemyObj.transform.localScale = Vector3.one;
			enemyObj.transform.localEulerAngles = new Vector3( 0f , -170f , 0f );
			enemyObj.transform.position = EnemyAttachPos[counter].transform.position; 
			enemyObj.name = enemy_prefab.name + "_" + counter;

		} else {
			CancelInvoke();
		}
		counter++;
		print ("EnemyIntialize " + counter);
	}
}
