/*
 * Shows a map head after delayTime. If isLock is set by then, it shows the lock head; otherwise it
 * shows the normal head, which then keeps playing random wait animations, some with a howl.
 */
using UnityEngine;
using System.Collections;
using Spine.Unity;

[System.Serializable]
public class HeadFlagAnimation
{
	public string show;
	public string idle;
	public string[] wait;
	public float[] animTime;
}

public class HeadFlag : MonoBehaviour {
	
	// Use this for initialization
	public HeadFlagAnimation _headAnimationName;
	public SkeletonAnimation buttonAnim;
	public SkeletonAnimation headAnim;
	public SkeletonAnimation lockHeadAnim;
	public float delayTime;
	public bool isLock;
	public string[] howlVoice;
	public float howlDelay;

	void Start () {
		StartCoroutine("HeadShow");
	}
	
	IEnumerator HeadShow()
	{
		yield return new WaitForSeconds(delayTime);
		// isLock is read only once, after the delay, so a MapLock call must land before delayTime
		// ends to decide which head appears.
		if(isLock)
		{
			lockHeadAnim.transform.localScale 
				= new Vector3(headAnim.transform.localScale.x,1,1);
			lockHeadAnim.enabled = true;
			lockHeadAnim.AnimationName = _headAnimationName.show;
			lockHeadAnim.state.AddAnimation(0,_headAnimationName.idle,true,0f);
		}
		else
		{
			headAnim.transform.localScale 
				= new Vector3(headAnim.transform.localScale.x,1,1);
			headAnim.enabled = true;
			headAnim.AnimationName = _headAnimationName.show;
			headAnim.state.AddAnimation(0,_headAnimationName.idle,true,0f);
			// The first wait animation comes after 1 or 2 seconds, since Random.Range with int
			// bounds excludes 3, and then repeats every 4 seconds.
			InvokeRepeating("HeadAnimShow",Random.Range(1,3),4f);
		}
	}
	
	void HeadAnimShow()
	{
		int n = Random.Range(0,_headAnimationName.wait.Length);
		headAnim.AnimationName = _headAnimationName.wait[n];
		headAnim.state.SetAnimation(0,_headAnimationName.wait[n],false);
		// Only wait[0] also gets a howl from howlVoice after howlDelay; wait must be non-empty for
		// the index pick to work.
		if(n == 0)
		{
			App.MgrTool.YieldMethod(howlDelay,delegate() {
				App.MgrAudio.RandomPlay(howlVoice,false);
			});
		}
		headAnim.state.AddAnimation(0,_headAnimationName.idle,true, 0f);
	}

	
}
