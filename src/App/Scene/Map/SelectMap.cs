/*
 * Drives the level-select screen. When one of the four pass buttons is clicked, it turns off all
 * four colliders, plays that head's press animation, shake and click sound, then loads its level
 * with a 1.2 second fade. MapLock is the lock switch that MS_SelectMap calls from its Lock and
 * Unlock overrides. It sets the HeadFlag lock flag on the listed passes and shows or hides every
 * m_Lock icon and the mask together.
 */
using UnityEngine;

/// <summary>
/// Select map script, Control select map to head 
/// animation and press effect. and unlock map.
/// </summary>
public class SelectMap : MonoBehaviour
{
	public GameObject passOne;
	public GameObject passTwo;
	public GameObject passThree;
	public GameObject passFour;

	public GameObject[] m_Lock;
	public GameObject m_Mask;


	void Start ()
	{
		App.MgrAudio.Play("funny-story_loop9",true,1f,1f);	
		UIEventListener.Get(passOne).onClick += delegate(GameObject go) {
			CollisionFalse(passOne);
			App.MgrLevel.Load("E_01",1.2f,LoadType.LoadingCacheStreamFadeAsync);
		};

		UIEventListener.Get(passTwo).onClick += delegate(GameObject go) {
			CollisionFalse(passTwo);
			App.MgrLevel.Load("E_02",1.2f,LoadType.LoadingCacheStreamFadeAsync);
		};
		
		UIEventListener.Get(passThree).onClick += delegate(GameObject go) {
			CollisionFalse(passThree);
			App.MgrLevel.Load("E_03",1.2f,LoadType.LoadingCacheStreamFadeAsync);
		};
		
		UIEventListener.Get(passFour).onClick += delegate(GameObject go) {
			CollisionFalse(passFour);
			App.MgrLevel.Load("E_04",1.2f,LoadType.LoadingCacheStreamFadeAsync);
		};



	}

	/// <summary>
	/// Turning off every pass collider before the load keeps a second tap from starting another
	/// level load during the fade.
	/// </summary>
	void CollisionFalse(GameObject pass)
	{
		passOne.collider2D.enabled = false;
		passTwo.collider2D.enabled = false;
		passThree.collider2D.enabled = false;
		passFour.collider2D.enabled = false;

		// The chosen flag's button animation stops looping and plays "animation3" at triple speed
		// as press feedback.
		pass.GetComponent<HeadFlag>().buttonAnim.loop = false;
		pass.GetComponent<HeadFlag>().buttonAnim.timeScale = 3f;
		pass.GetComponent<HeadFlag>().buttonAnim.AnimationName = "animation3"; 

		App.MgrTool.TweenShake(pass.GetComponent<HeadFlag>().headAnim.gameObject,0.15f);
		App.MgrAudio.Play("stage_click",false,1f,1f);
	}

	public void MapLock(bool isLock)
	{
		if(isLock)
		{
			passOne.GetComponent<HeadFlag>().isLock = true;
			passTwo.GetComponent<HeadFlag>().isLock = true;
			passFour.GetComponent<HeadFlag>().isLock = true;
			for(int i = 0; i < m_Lock.Length; i ++)
			{
				m_Lock[i].SetActive(true);
			}
			m_Mask.SetActive(true);
		}
		else
		{
			passOne.GetComponent<HeadFlag>().isLock = false;
			passTwo.GetComponent<HeadFlag>().isLock = false;
			passFour.GetComponent<HeadFlag>().isLock = false;
			for(int i = 0; i < m_Lock.Length; i ++)
			{
				m_Lock[i].SetActive(false);
			}
			m_Mask.SetActive(false);
		}
	}
}
