/*
 * Pressing F fires a shot. It sets EnemyCamera.isfirePressed so the hit test runs, plays fireClip
 * if sound is on, and shows the muzzle image for 0.1 s.
 */
using UnityEngine;

public class Firing : MonoBehaviour {
	public GameObject circleGameObj;
	public GameObject mazzleImg;
	public Camera stillCam;
	public AudioClip  fireClip;
	public GameObject Gun;
	public GameObject Flash;
	public int FlashSize=4;
	 int EnemyDemageRate = 35;

	// Use this for initialization
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.F))
		{
			EnemyCamera.isfirePressed = true;
			shoot ();
			MazzleImg_Enable ();
		}
	}
	void shoot () {

		if(Constants.isSoundOn())
		{
			GetComponent<AudioSource>().PlayOneShot (fireClip , 1f );
		}

	}
	void MazzleImg_Enable () {

		// The muzzle image scale is reset before each shot enables it.
		mazzleImg.transform.localScale=new Vector3(0.0002269459f,0.0002269459f,0.0002269459f);
		mazzleImg.SetActive (true);
			Invoke ("MazzleImg_Disable", 0.1f);

	}
	void  MazzleImg_Disable () {

		mazzleImg.SetActive (false);
	}
}
