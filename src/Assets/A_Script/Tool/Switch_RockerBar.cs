/*
 * Makes a one-use lever. A tap turns off its collider, puts the T-Rex under system control and
 * sets isOpen, and Update then walks it to pullPosition, 6.3 left of and 1 below the lever. There
 * OpenSwitch plays the pull, tilts the bar, triggers the linked cage or sluice chosen by
 * _switchType, and returns the T-Rex to where it stood. OpenSwitch does not restore control;
 * PlayerSystemFinish must be called, as Sluice.OpenBarDoor does 0.7 seconds after opening.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// Switch_RockerBar script, when young T-Rex play on rocker, system will 
/// control player automatically go to rocker position, and rotation
/// T-Rex body and corresponding rocker. And target cage control.
/// </summary>
public class Switch_RockerBar : MonoBehaviour {

	public enum SwitchType
	{
		Cage_PurpleOrCyan,
		Cage_Oranger,
		Cage_LightBlue,
		Sluice
	}

	public SwitchType _switchType;
	public GameObject bar;
	GameObject TRex;
	T_RexControl TRC;
	[HideInInspector]
	public Vector3 cameraPosition;
	bool isOpen;
	Vector2 pullPosition;
	
	public GameObject m_cage;

	// Use this for initialization
	void Start () {
		pullPosition = new Vector2(transform.position.x -6.3f,transform.position.y -1);
		UIEventListener.Get(gameObject).onPress += delegate(GameObject go, bool isDown) {
			if(isDown)
			{
				App.MgrAudio.Play("click_touch_cartoon",false,1f,1f);
				App.MgrTool.TweenPress(gameObject,0.2f,1.2f);
				App.MgrTool.TweenPress(bar,0.2f,1.2f);
				gameObject.collider2D.enabled = false;
				TRex = GameObject.Find("T-Rex");
				TRC = TRex.GetComponent<T_RexControl>();
				TRC._controlMode = T_RexControl.ControlMode.SystemControl;
				// r picks dinosaur_oh_1 or dinosaur_oh_2.
				r = Random.Range(1,3);
				isOpen = true;
			}
		};
	}

	
	bool haveVoice;
	int r;
	// Update is called once per frame
	void Update () {
		if(isOpen)
		{
			// Example: a lever at x 20 puts pullPosition.x at 13.7. A T-Rex at 18 facing right
			// backs left, says "oh" once, and stops in the 13.65 to 13.75 window, where OpenSwitch
			// starts. If it starts left of 13.65 or right of 23.7, it runs instead, with no sound.
			if(TRex.transform.position.x  <= pullPosition.x - 0.05f)
			{
				TRC._moveDirection = T_RexControl.MoveDirection.Right;
				TRC._moveMode = T_RexControl.MoveMode.Run;
				TRC._playerState = T_RexControl.PlayerState.Moving;
				haveVoice = true;
			}else if(TRex.transform.position.x  >= pullPosition.x + 10f)
			{
				TRC._moveDirection = T_RexControl.MoveDirection.Left;
				TRC._moveMode = T_RexControl.MoveMode.Run;
				TRC._playerState = T_RexControl.PlayerState.Moving;
				haveVoice = true;
			}
			else
			{
				if(TRex.transform.position.x  < pullPosition.x + 10f
				   &&TRex.transform.position.x >= pullPosition.x +0.05f )
				{
					if(TRex.transform.localScale.x == 1)
					{
						TRC._moveMode = T_RexControl.MoveMode.Back;
						if(!haveVoice)
						{
							App.MgrAudio.Play("dinosaur_oh_" + r,false,1f,1f);
							haveVoice = true;
						}
					}
					else if(TRex.transform.localScale.x == -1)
					{
						TRC._moveMode = T_RexControl.MoveMode.Run;
						haveVoice = true;
					}
					TRC._moveDirection = T_RexControl.MoveDirection.Left;
					TRC._playerState = T_RexControl.PlayerState.Moving;

				}
				else
				{
					TRC._playerState = T_RexControl.PlayerState.OpenSwitch;
					isOpen = false;
					StartCoroutine(OpenSwitch());
				}
			}
		}
	}
	
	IEnumerator OpenSwitch()
	{
		TRC.transform.localScale = new Vector3(1,1,1);
		// Kinematic mode keeps physics from fighting the position tweens until the return tween
		// ends.
		TRex.rigidbody2D.isKinematic = true;
		// Position before the pull, used to send the T-Rex back afterwards.
		Vector2 TRexP = TRex.transform.position;
		cameraPosition = Camera.main.transform.position;
		yield return new WaitForSeconds(0.02f);
		TweenPosition.Begin(TRex,0.2f,pullPosition);
		TRC._sA.AnimationName = "ladongyaogan1";
		yield return new WaitForSeconds(0.69f);
		App.MgrAudio.Play("rotate_down",false,1f,1f);
		TweenRotation.Begin(bar,0.2f,Quaternion.Euler(new Vector3(0,0,30)));
		yield return new WaitForSeconds(0.51f);
		// Runs 1.22 seconds into the pull, once the bar has reached 30 degrees. m_cage must carry
		// the component that matches _switchType.
		switch (_switchType) {
		case SwitchType.Cage_PurpleOrCyan:
			StartCoroutine(m_cage.GetComponent<Cage_PurpleOrCyan>().CageDown());
			break;
		case SwitchType.Cage_Oranger:
			StartCoroutine(m_cage.GetComponent<Cage_Orange>().OpenDoor());
			break;
		case SwitchType.Cage_LightBlue:
			StartCoroutine(m_cage.GetComponent<Cage_LightBlue>().CageOpen());
			break;
		case SwitchType.Sluice:
			m_cage.GetComponent<Sluice>().OpenBarDoor();
			break;
		}
		TRC._sA.AnimationName = "huxi";
		TweenPosition.Begin(TRex,0.7f,TRexP);
		yield return new WaitForSeconds(0.7f);
		TRex.rigidbody2D.isKinematic = false;
		
	}

	public void PlayerSystemFinish()
	{
		TRC._controlMode = T_RexControl.ControlMode.PlayerControl;
		TRC._moveMode = T_RexControl.MoveMode.Run;
		TRC._playerState = T_RexControl.PlayerState.Idle;
	}
}
