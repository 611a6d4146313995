using UnityEngine;
using System.Collections;

/// <summary>
/// Tool manager: delayed calls and the press and shake effects.
/// </summary>
public class MgrTool : MonoBehaviour {

	/// <summary>
	/// Calls the callback after delay seconds of game time.
	/// </summary>
	public void YieldMethod (float delay, System.Action callback)
	{
		StartCoroutine(Yield(delay,callback));
	}

	IEnumerator Yield (float delay, System.Action callback)
	{
		yield return new WaitForSeconds(delay);
		callback();
	}

	/// <summary>
	/// Grows go to scale times its size and back within duration.
	/// </summary>
	public void TweenPress (GameObject go, float duration, float scale)
	{
		Vector3 size = go.transform.localScale;
		TweenScale.Begin(go,duration / 2,size * scale);
		YieldMethod(duration / 2,delegate() {
			TweenScale.Begin(go,duration / 2,size);
		});
	}

	/// <summary>
	/// Shakes go for duration and leaves it where it was.
	/// </summary>
	public void TweenShake (GameObject go, float duration)
	{
		StartCoroutine(Shake(go,duration));
	}

	IEnumerator Shake (GameObject go, float duration)
	{
		Vector3 position = go.transform.localPosition;
		for(float t = 0; t < duration; t += Time.deltaTime)
		{
			go.transform.localPosition = position + new Vector3(Random.Range(-0.1f,0.1f),Random.Range(-0.1f,0.1f));
			yield return null;
		}
		go.transform.localPosition = position;
	}
}
