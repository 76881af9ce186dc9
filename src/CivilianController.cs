/*
 * Controls a civilian that shouts. It picks one of two shout animations and one audio clip, and
 * plays that clip every 3 s. Each frame it turns to face the player around the vertical axis only.
 * After 5 s it frees its spawning point on the selected level, sits down, and is destroyed 1 s
 * later.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class CivilianController : MonoBehaviour {


	int timerToHide;

	GameSceneController gameSceneController;

	int spowningPointIndex;

	GameObject playerPos;

	float timer =5.0f;

	int IndexAnimator=1;

	Animator anim;

	int randomSoundIndex;

	public AudioClip[] civilAudio;

   public Material[] CivilTexture;
	public SkinnedMeshRenderer upperBody,lowerBody;

	bool once;

	AudioSource audioSourceCivilian;

	void  Awake (){

		anim = GetComponent<Animator>();

		// The value is 1 or 2, which picks the canShout1 or canShout2 animator flag.
		IndexAnimator=UnityEngine.Random.Range(1,3);

		randomSoundIndex = UnityEngine.Random.Range (0, civilAudio.Length);

		InvokeRepeating("PlaySound", 1, 3);

		audioSourceCivilian = GetComponent<AudioSource>();

		anim.SetBool("canShout"+IndexAnimator,true);

		// The male civilian takes the texture pair 0 and 1 or the pair 2 and 3 on its second
		// material slot. Every other civilian uses entries 0 and 1 on its main material.
		if(gameObject.name=="Civilian_Male")
		{
			int textureval=UnityEngine.Random.Range(0,2);

			if(textureval==0)
			{
				upperBody.materials[1].mainTexture=CivilTexture[0].mainTexture;
				lowerBody.materials[1].mainTexture=CivilTexture[1].mainTexture;
			}
			else
			{
				upperBody.materials[1].mainTexture=CivilTexture[2].mainTexture;
				lowerBody.materials[1].mainTexture=CivilTexture[3].mainTexture;

			}
			
		}
		else{
			
			upperBody.material.mainTexture=CivilTexture[0].mainTexture;
			lowerBody.material.mainTexture=CivilTexture[1].mainTexture;
		}
	}

	void  Start (){

		timer=5.0f;

		gameSceneController = FindObjectOfType<GameSceneController>();

		string[] splitstring = gameObject.name.Split('_');

		// The third part of the name, split at underscores and parsed as Int16, is the spawning
		// point index that is freed later.
		spowningPointIndex=Convert.ToInt16(splitstring[2]);
		playerPos=GameObject.FindGameObjectWithTag("PlayerPosition");

		if(!Constants.isSoundOn())
		{
			GetComponent<AudioSource>().Stop();
			return;
		}
	}

	void  Update (){
	
		timer -= Time.deltaTime;
		
		gameObject.transform.LookAt(playerPos.transform);

		// Setting x and z to zero leaves only the yaw, so the civilian does not tilt toward the
		// player.
		gameObject.transform.localEulerAngles = new Vector3(0, gameObject.transform.localEulerAngles.y, 0);
		// Once the timer is negative, this block runs every frame until the object is destroyed.
		// The once flag guards only the CancelInvoke call.
		if(timer<0)
		{
			gameSceneController.selectedLevel.SpowningPointFree(spowningPointIndex);
			gameObject.GetComponent<Animator>().SetBool("canSit",true);

			Destroy(gameObject,1);

			if(!once)
			{
				once=true;
				CancelInvoke("PlaySound");
			}
		}
	}

	public void PlaySound()
	{
		if(Constants.isSoundOn()&& audioSourceCivilian!=null)
		{
			audioSourceCivilian.PlayOneShot(civilAudio[randomSoundIndex]);
		}
	}
}
