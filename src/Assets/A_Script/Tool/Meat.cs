/*
 * Makes a piece of meat that the T-Rex walks to and eats when tapped. MeatShow animates it in and,
 * through MeatCanClick, enables its collider. A press while the player has control switches the
 * T-Rex to system control and sets isEat, and Update then steers it each frame to an eating spot
 * 5.7 left or 5.6 right of the meat. Once there, EatMeat plays the bite, shrinks the meat into the
 * T-Rex's EatPosition child, hands control back and destroys the meat.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Meat, when clicked the dinosaur walks up to it and eats it.
/// </summary>
public class Meat : MonoBehaviour {

	public GameObject m_Meat;
	GameObject TRex;
	T_RexControl TRC;
	Transform eatPosition;
	bool isEat;
	float pointA,pointB;
	bool haveVoice;
	int r;
	void Start () {

		pointA = transform.position.x - 5.7f;
		pointB = transform.position.x + 5.6f;
		// The collider starts off, so the meat cannot be tapped until MeatCanClick runs.
		m_Meat.collider2D.enabled = false;

		UIEventListener.Get(m_Meat).onPress += delegate(GameObject go, bool isDown) {
			if(isDown)
			{
				TRex = GameObject.Find("T-Rex");
				TRC = TRex.GetComponent<T_RexControl>();
				eatPosition = TRex.transform.FindChild("EatPosition");

				// Presses are ignored unless the player has control; switching to SystemControl
				// also blocks a repeat tap.
				if(TRC._controlMode == T_RexControl.ControlMode.PlayerControl){
					TRC._controlMode = T_RexControl.ControlMode.SystemControl;
					App.MgrAudio.Play("item_click_3",false,1f,1f);
					App.MgrTool.TweenPress(m_Meat,0.2f,1.2f);

					m_Meat.collider2D.enabled = false;
					isEat = true;
					r = Random.Range(1,3);
				}
			}
		};
	}

	void Update()
	{
		if(isEat)
		{
			// Example: meat at x 10 gives pointA 4.3 and pointB 15.6. A T-Rex at 3 runs right
			// until it enters the 4.25 to 4.35 window, where neither the outer nor the inner test
			// holds, and there it eats. haveVoice is set so no "oh" plays after such an approach.
			if(TRex.transform.position.x <= pointA -0.05f)
			{
				TRC._moveDirection = T_RexControl.MoveDirection.Right;
				TRC._moveMode = T_RexControl.MoveMode.Run;
				TRC._playerState = T_RexControl.PlayerState.Moving;
				haveVoice = true;
			}
			else if(TRex.transform.position.x  >= pointB + 0.05f)
			{
				TRC._moveDirection = T_RexControl.MoveDirection.Left;
				TRC._moveMode = T_RexControl.MoveMode.Run;
				TRC._playerState = T_RexControl.PlayerState.Moving;
				haveVoice = true;
			}
			else
			{
				// Inside the gap between the two spots it backs out, opposite to its facing,
				// playing dinosaur_oh_1 or dinosaur_oh_2 once.
				if(TRex.transform.position.x >= pointA +0.05f && TRex.transform.position.x <= pointB - 0.05f)
				{
					if(TRex.transform.localScale.x == 1)
					{
						TRC._moveDirection = T_RexControl.MoveDirection.Left;
					}
					else if(TRex.transform.localScale.x == -1)
					{
						TRC._moveDirection = T_RexControl.MoveDirection.Right;
					}
					TRC._moveMode = T_RexControl.MoveMode.Back;
					if(!haveVoice)
					{
						App.MgrAudio.Play("dinosaur_oh_" + r,false,1f,1f);
						haveVoice = true;
					}
					TRC._playerState = T_RexControl.PlayerState.Moving;
				}
				else
				{
					TRC._playerState = T_RexControl.PlayerState.Eat;
					StartCoroutine(EatMeat());
					isEat = false;
					// Snaps onto the nearer spot and turns to face the meat.
					if(TRex.transform.position.x > gameObject.transform.position.x)
					{
						TRex.transform.localScale = new Vector3(-1,1,1);
						TRex.transform.position = new Vector3(pointB,TRex.transform.position.y,TRex.transform.position.z);
					}
					else 
					{
						TRex.transform.localScale = new Vector3(1,1,1);
						TRex.transform.position = new Vector3(pointA,TRex.transform.position.y,TRex.transform.position.z);
					}
				}
			}
		}

	}
	
	IEnumerator EatMeat()
	{
		TRC._sA.AnimationName = "chi";
		yield return new WaitForSeconds(0.4f);
		App.MgrAudio.RandomPlay(new string[]{"dinosaur_eat_1","dinosaur_eat_2","dinosaur_eat_3"},false);
		yield return new WaitForSeconds(0.1f);
		gameObject.transform.parent = eatPosition;
		TweenPosition.Begin(gameObject,0.4f, Vector3.zero);
		TweenScale.Begin(gameObject,0.4f, Vector3.zero);
		yield return new WaitForSeconds(1.15f);
		TRC._sA.AnimationName = "huxi";
		TRC._controlMode = T_RexControl.ControlMode.PlayerControl;
		TRC._playerState = T_RexControl.PlayerState.Idle;
		TRC._moveMode = T_RexControl.MoveMode.Run;
		Destroy(gameObject,0.1f);
	}

	public IEnumerator MeatShow(bool canClick)
	{
		m_Meat.GetComponent<TweenPosition>().PlayForward();
		App.MgrAudio.Play("item_jump",false,1f,1f);
		yield return new WaitForSeconds(0.5f);
		m_Meat.GetComponent<SpriteRenderer>().sortingOrder = 31;
		yield return new WaitForSeconds(0.5f);
		if(canClick)
		{
			MeatCanClick();
		}
	}

	public void MeatCanClick()
	{
		m_Meat.collider2D.enabled = true;
		m_Meat.GetComponent<TweenScale>().PlayForward();
	}
}
