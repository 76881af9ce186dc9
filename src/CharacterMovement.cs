/*
 * Drives one enemy through a loop of Invoke timers. Start picks one of four behaviours at random:
 * sitting alternates SitDown and StandUp, rolling and changePosition wait and then call ChangePos
 * to start moving, and standing switches hoMove off. StopRun halts movement and schedules the next
 * ChangePos. A repeating HealthUpdate makes the enemy attack while it stands still. Hits arrive
 * through Update_EnemyHealth, and its HealthCheck either plays a hit animation or, at zero, stops
 * every timer and schedules EnemyDestroy, which reports the kill using the number after the
 * underscore in the object name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class CharacterMovement : MonoBehaviour {

	[HideInInspector]

	public Transform target;
	GameObject player;
	public GameObject  muzzle;
	GameObject bloodImg;
	public AudioClip EnemyDieSound,PlayerDieSound;
	GameObject playerPos;
	public GameObject bulletPos;
	float speed = 1.0f;
	bool  isEnemyMove =true;
	public Texture [] EnemyTexture2;
	float fireInterval=1f;
	public GameObject EnemyBody;
	public GameObject EnemyBlood;
	public AudioClip special_Clip;
	public enum Behaviour { sitting, rolling, changePosition, standing };
	public Behaviour  enemyBehaviour;
	bool EnemyLookAt =true;
	public GameObject weaponLauncher;
	public GameObject EnemyHealthBar;
	public float EnemyHealth = 100.0f; 
	public Image EnemyHealthSlider;
	public hoMove homove;
	GameObject bullet_obj;

	public AudioClip[] fireSounds;
	int fireSoundIndex;

	float lastFireTime;

	bool  isDied=false;
	void  Start (){

		lastFireTime = Time.time;
		// The clip index is chosen once, so this enemy uses the same firing sound for its whole
		// life.
		fireSoundIndex = Random.Range(0, fireSounds.Length);
		homove=GetComponent<hoMove>();
		if(homove!=null)
		{
			homove.Pause();
		}

		// Integer Random.Range excludes the upper bound, so RandomValue is 0 to 3, one per
		// Behaviour value, and the default branch is never taken.
		int RandomValue = Random.Range (0, 4);
		switch (RandomValue) {
		case 0:
			enemyBehaviour = Behaviour.sitting;
			Invoke ("SitDown", 5.5f);
			break;
		case 1:
			enemyBehaviour = Behaviour.rolling;
			Invoke ("ChangePos", 2.0f);
			break;
		case 2:
			enemyBehaviour = Behaviour.changePosition;
			Invoke ("ChangePos", 2.5f);
			break;
		case 3:
			enemyBehaviour = Behaviour.standing;
			OffHomove ();
			break;
		default:
			break;
		}
			
		player=GameObject.FindGameObjectWithTag("Player1");
		bloodImg=GameObject.FindGameObjectWithTag("BloodImg");	
		
		// The first attack tick comes 2 s after Start and repeats every 2 s. ChangePos and SitDown
		// cancel it, and StopRun and StandUp restart it at 2.5 s, so the enemy only attacks while
		// it is not moving or sitting.
		InvokeRepeating ("HealthUpdate" , 2f , 2f);
		playerPos=GameObject.FindGameObjectWithTag("PlayerPosition");

		AssignEnemyUniform();

		SpecialSound();
		EnemyHealthBar.transform.localEulerAngles=new Vector3(0f,180,0f);
		
		if( gameObject != null  && EnemyLookAt==true)
		{
			gameObject.transform.LookAt(playerPos.transform);
		}

	}
	void SpecialSound(){

		string[] splitstring = gameObject.name.Split('_');

		if(splitstring[0] =="1Enemy"){
			print("Hey you sound plays ...............");
			
		}
	}

	void AssignEnemyUniform ()
	{
		// Mission 1 picks texture 0 or 1, and any other mission picks 2 or 3, so EnemyTexture2
		// needs at least four entries.
		int LevelNO = FindObjectOfType<GameSceneController> ().selectedMissionNo;
		if (LevelNO == 1) {
			EnemyBody.GetComponent<SkinnedMeshRenderer> ().material.mainTexture = EnemyTexture2 [Random.Range (0, 2)];
		} else {
			EnemyBody.GetComponent<SkinnedMeshRenderer> ().material.mainTexture = EnemyTexture2 [Random.Range (2, 4)];
		}
	}

	void  Update (){


	}
	void Enemy_Attack (){

		if(Constants.isSoundOn())
		{
		}
	}
	/// <summary>
	/// Throttles fire to one shot per fireInterval (1 s) and never fires once the enemy has died.
	/// </summary>
	public void  BulletInstantiate (){

		if(isDied==true)
			return ;

		// lastFireTime is set in Start, so the first shot can come only after more than 1 s. For
		// example, a shot at 3.2 s blocks the next one until after 4.2 s.
		if (Time.time > lastFireTime + fireInterval)
		{
			lastFireTime = Time.time;
			if (Constants.isSoundOn())
			{
				GetComponent<AudioSource>().PlayOneShot(fireSounds[fireSoundIndex]);
			}
			
			weaponLauncher.GetComponent<WeaponLauncher>().Shoot();
		}
	}


	/// <summary>
	/// EnemyLookAt is cleared on death, so a pending wait that finishes after the enemy dies does
	/// no damage to the player.
	/// </summary>
	IEnumerator waitForDamage (){
		
		yield return new WaitForSeconds(2.0f);
		if(player!=null && EnemyLookAt==true)
		{
			player.SendMessage ("PlayerHealth", SendMessageOptions.DontRequireReceiver);
			if(Constants.isSoundOn())
			{
				GetComponent<AudioSource>().PlayOneShot(PlayerDieSound);
			}
		}
	}

	void  HealthUpdate (){
		
		GetComponent<Animator>().SetBool("canShoot",true);
		StartCoroutine(waitForDamage());
	}
	public void EnemyBloodShow(){
		EnemyBlood.SetActive (true);
	}

	/// <summary>
	/// Example: with damage 35, health goes 100 to 65 (fill 0.65), then to 30, then to -5, and the
	/// third hit reaches the death branch of HealthCheck.
	/// </summary>
	public void  Update_EnemyHealth ( int healthReduceRate  ){
		
		if(Constants.isSoundOn())
		{
			GetComponent<AudioSource>().PlayOneShot(EnemyDieSound);
		}
		EnemyHealth-=healthReduceRate;

		EnemyHealthSlider.fillAmount = (EnemyHealth/100);		
		HealthCheck ();
	}

	void HealthCheck(){
		// The check reads the slider fill, not EnemyHealth, so the slider must stay linked to this
		// enemy.
		if(EnemyHealthSlider.fillAmount <=0)
		{
			EnemyLookAt=false;
			// Turning off the collider stops later raycasts from hitting the dying enemy, and
			// isDied below blocks BulletInstantiate.
			gameObject.GetComponent<BoxCollider>().enabled=false;
			// The random ID is 1 to 6 and selects one of the triggers canDie1_1 to canDie1_6.
			// EnemyDestroy waits 2 s so the death animation can play.
			int RandomID = Random.Range(1, 7);
			gameObject.GetComponent<Animator>().SetTrigger("canDie1_"+ RandomID);
			Invoke("EnemyDestroy", 2);
			homove.speed=0;
			homove.Stop();
			CancelInvoke("ChangePos");
			CancelInvoke("SitDown");
			isDied=true;

		}
		else
		{
			gameObject.GetComponent<Animator>().SetTrigger("canHit");
		}

	}

	void  EnemyDestroy (){

		// Destroy takes effect at the end of the frame, so the name can still be read below.
		Destroy(gameObject);
		string[] splitstring = gameObject.name.Split('_');

		// The part after the underscore is the spawn counter that EnemyController adds to the
		// name. Convert.ToInt16 throws if that part is missing or not a number.
		FindObjectOfType<GameSceneController>().UpdateTotalEnemiesDie(System.Convert.ToInt16(splitstring[1]));

		print("1-GameSceneController.WavesCounter " + GameSceneController.WavesCounter);
		if(GameSceneController.WavesCounter<=0)
		{
			print("2-GameSceneController.WavesCounter " + GameSceneController.WavesCounter);
			FindObjectOfType<GameSceneController>().MoreEnemiesInitialize();
		}
	}
	/// <summary>
	/// The two checks are independent. For sitting or standing enemies, only the hoMove resume
	/// below runs. Running uses speed 35.5 and rolling uses 40.
	/// </summary>
	public void ChangePos(){
		if (enemyBehaviour == Behaviour.changePosition) {
			homove.ChangeSpeed (35.5f);
			GetComponent<Animator> ().SetBool ("canRun", true);
		} 
		if (enemyBehaviour == Behaviour.rolling) {
			homove.ChangeSpeed (40.0f);
			GetComponent<Animator> ().SetBool ("canRoll", true);
		} 
		if(homove!=null)
		{
			homove.isMoving=true;
			homove.Resume();
		}

		CancelInvoke ("HealthUpdate");
		Debug.Log ("change pos func. : called ");

	}
	public void StopRun(int id){
		
		// Any ChangePos still pending is cancelled first, so only the one scheduled at the end is
		// left. That next move comes 6 to 9 s later, because integer Range excludes 10.
		CancelInvoke ("ChangePos");
		if(homove!=null)
		{
			homove.isMoving=false;
			homove.ChangeSpeed(0);
			homove.Pause();
		}


		if( gameObject != null  && EnemyLookAt==true)
		{
			gameObject.transform.LookAt(playerPos.transform);
		}
		
		InvokeRepeating ("HealthUpdate" , 2.5f , 2.5f);

		if(enemyBehaviour==Behaviour.changePosition){
			GetComponent<Animator>().SetBool("canRun",false);
		}

		if(enemyBehaviour==Behaviour.rolling){
			GetComponent<Animator>().SetBool("canRoll",false);
		}
		Invoke ("ChangePos", Random.Range (6, 10));

		Debug.Log ("Called  : " + id );
	}

	/// <summary>
	/// With the collider off, a sitting enemy cannot be hit by the crosshair raycast, and it does
	/// not attack. It stands up after 2 or 3 s.
	/// </summary>
	public void SitDown ()
	{
		OffHomove ();
		gameObject.GetComponent<BoxCollider> ().enabled = false;
		gameObject.GetComponent<Animator> ().SetBool ("canSit", true);
		Invoke ("StandUp", Random.Range (2, 4));
		CancelInvoke ("HealthUpdate");
	}

	/// <summary>
	/// StandUp makes the enemy hittable again, restarts attacks every 2.5 s, and schedules the next
	/// sit in 6 to 9 s.
	/// </summary>
	public void StandUp ()
	{
		gameObject.GetComponent<BoxCollider> ().enabled = true;
		gameObject.GetComponent<Animator> ().SetBool ("canSit", false);
		Invoke ("SitDown", Random.Range (6, 10));
		InvokeRepeating ("HealthUpdate", 2.5f, 2.5f);
	}
	void OffHomove(){
		if (homove != null) {
			homove.speed = 0;
			homove.Stop ();
			homove.enabled = false;
		}
	}
}
