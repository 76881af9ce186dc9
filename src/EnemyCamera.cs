/*
 * Handles hits for the player's shots. On the frame after Firing sets the static isfirePressed
 * flag, the crosshair position is turned into a screen point with uiCamera and a ray is cast from
 * this camera. Hitting an enemy deals damage and shows blood. Hitting a civilian kills it and
 * leads to game over. The flag is cleared after one check, so each press is handled once.
 */
using UnityEngine;
using System.Collections;

public class EnemyCamera : MonoBehaviour {

	PlayerController playerController;
	public GameObject cross_hair;
	public Camera uiCamera;

	int damageRate;

	public static bool isfirePressed = false;

	// Use this for initialization
	void Start () {
		playerController = GameObject.FindGameObjectWithTag("Player1").GetComponent<PlayerController>();
		isfirePressed = false;
		SetDamageRateToKillEnemy ();
	}

	private void SetDamageRateToKillEnemy()
	{
		// Gun 0 deals 20 damage, which takes five hits to clear 100 health. Any other gun deals
		// 35, which takes three hits.
		int selectedGun = Singleton<GameController>.Instance.SelectedGun;
		if (selectedGun == 0) {
			damageRate = 20;
		} else {
			damageRate = 35;
		}
	}

	// Update is called once per frame
	void Update () {

		if (isfirePressed)
		{
			Vector2 cross = uiCamera.WorldToScreenPoint(cross_hair.transform.position);
			
			Ray ray = gameObject.GetComponent<Camera>().ScreenPointToRay(cross);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit))
			{
				// No damage is dealt while the player is reloading. The civilian check below
				// ignores reload.
				if(hit.collider.gameObject.tag == "Enemy" && !playerController.IsReload)
				{
					hit.collider.gameObject.GetComponent<CharacterMovement>().SendMessage("Update_EnemyHealth",damageRate,SendMessageOptions.DontRequireReceiver);
					
					hit.collider.gameObject.GetComponent<CharacterMovement>().SendMessage("EnemyBloodShow",SendMessageOptions.DontRequireReceiver);

					string[] splitstring = hit.collider.gameObject.name.Split('_');
					
					if(splitstring[0] =="1Enemy"){
						StartCoroutine(CoinsShow(hit.collider.transform));
					}
				}
				
				if (hit.collider.gameObject.tag == "Civilian")
				{
					// Turning off the collider keeps later shots from hitting the same civilian
					// again.
					hit.collider.enabled  =false;
					hit.collider.gameObject.GetComponent<Animator>().SetBool("canDie1",true);
					hit.collider.gameObject.GetComponent<AudioSource>().Stop();
					hit.collider.gameObject.GetComponent<CivilianController>().CancelInvoke("PlaySound");
					
					StartCoroutine(GameOver(hit.collider.gameObject));
				}
				
			}
			isfirePressed = false;
		}
	}
	
	IEnumerator CoinsShow(Transform hitPos){
		
		yield return new WaitForSeconds (1.0f);
		FindObjectOfType<GamePopUp>().CoinShow(hitPos);
		
	}

	/// <summary>
	/// The message appears at once. The civilian is removed after 4 s, and then the game over popup
	/// opens.
	/// </summary>
	IEnumerator GameOver(GameObject civilianObj)
	{
		FindObjectOfType<GamePopUp>().CivilianKillToShowMsg();
		yield return new WaitForSeconds (4.0f);
		Destroy (civilianObj);
		FindObjectOfType<GamePopUp>().GameOver();

	}
}
