using UnityEngine;
using System.Collections;

/// <summary>
/// logo animation logo script, only used for part of the animation
/// show and play loading next scene
/// </summary>
public class Logo : MonoBehaviour {

	// Use this for initialization
	public GameObject logo;
	void Start () {
		StartCoroutine(LogoShow());
		// Step sounds every 0.5 s from 0.9 s, until they are cancelled at the 3 s mark.
		InvokeRepeating("StepVoice",0.9f,0.5f);
	}
	
	IEnumerator LogoShow()
	{
		yield return new WaitForSeconds(3f);
		CancelInvoke("StepVoice");
		yield return new WaitForSeconds(1.35f);
		App.MgrAudio.Play("tyrannosaurus_roar_2",false,1f,0.9f);
		// Steps resume 2.5 s later and are cancelled 4.65 s later, giving five steps (2.5, 3.0,
		// 3.5, 4.0, 4.5 s).
		InvokeRepeating("StepVoice",2.5f,0.5f);
		yield return new WaitForSeconds(4.65f);
		CancelInvoke("StepVoice");
		yield return new WaitForSeconds(0.5f);
		App.MgrAudio.Play("fenrivex_brand",false,1f,1f);
		TweenPosition.Begin(logo,0.5f,Vector3.zero);
		App.MgrLevel.Load("Title",3f,LoadType.LoadingCacheStreamFadeAsync);
	}

	void OnGUI()
	{
		// Any key skips to Title with no delay.
		if(Input.anyKeyDown)
		{
			App.MgrLevel.Load("Title",0f,LoadType.LoadingCacheStreamFadeAsync);
		}
	}
	
	void StepVoice()
		{
			App.MgrAudio.MultPlay("dino_steps_1",1f,1f);
		}
}
