/*
 * Moves a lift board between a low and a raised position and lays out the bars under it to match.
 * Standing in up_Trigger while the board is down, or in down_Trigger while it is up, parents the
 * player to the board, takes control and tweens the board over 2 seconds. After 2 seconds the
 * player is unparented and given control again. isForm is set for that span, so Update rebuilds
 * the bars every frame.
 */
using UnityEngine;

/// <summary>
/// Lifting bridge script, carries the player up or down on the board and
/// forms the ladder below it. The BarForm method adjusts the ladder.
/// </summary>
public class RiseandfallBridge : MonoBehaviour {

	enum BridgePlace
	{
		Down,
		Up
	}
	
	BridgePlace _bridgePlace;

	public GameObject [] bar = new GameObject[8];
	public GameObject up_Trigger;
	public GameObject down_Trigger;
	T_RexControl _tRC;
	public GameObject board;
	public GameObject floor;

	public float fNum;
	
	// Use this for initialization
	bool isForm;
	void Start () {

		BarForm();
		Collider2DEvent.Get(up_Trigger).Event_TriggerStay2D += delegate(GameObject go, Collider2D other) {
			// Checking and flipping _bridgePlace first keeps the stay event, which fires every
			// frame, from restarting the ride.
			if(other.tag == "Player" && _bridgePlace == BridgePlace.Down)
			{
				_bridgePlace = BridgePlace.Up;
				other.transform.parent = board.transform;
				_tRC = other.GetComponent<T_RexControl>();
				_tRC._controlMode = T_RexControl.ControlMode.SystemControl;
				_tRC.ChangeIdleState();
				isForm = true;
				App.MgrAudio.Play("bridge_change",false,1f,1f);
				TweenPosition.Begin(board,2f,new Vector2 (0f, 9.5f));
				App.MgrTool.YieldMethod(2f,delegate() {
					other.transform.parent = null;
					_tRC._controlMode = T_RexControl.ControlMode.PlayerControl;
					isForm = false;
				});
			}
		};


		Collider2DEvent.Get(down_Trigger).Event_TriggerStay2D += delegate(GameObject go, Collider2D other) {
			if(other.tag == "Player" && _bridgePlace == BridgePlace.Up)
			{
				_bridgePlace = BridgePlace.Down;
				other.transform.parent = board.transform;
				_tRC = other.GetComponent<T_RexControl>();
				_tRC._controlMode = T_RexControl.ControlMode.SystemControl;
				_tRC.ChangeIdleState();
				isForm = true;
				App.MgrAudio.Play("bridge_change",false,1f,1f);
				TweenPosition.Begin(board,2f,Vector2.zero);
				App.MgrTool.YieldMethod(2f,delegate() {
					other.transform.parent = null;
					_tRC._controlMode = T_RexControl.ControlMode.PlayerControl;
					isForm = false;
				});
			}

		};
	}

	void Update()
	{
		if(isForm)
		{
			BarForm();
		}
	}

	void BarForm()
	{
		board.transform.localPosition = new Vector2(0,board.transform.localPosition.y);
		// h is the board's height above the floor in local units, and every bar's place and tilt
		// come from it.
		float h = board.transform.localPosition.y - floor.transform.localPosition.y;
			
		for (int i = 0; i < bar.Length; i++) {
			// With 8 bars and h of 4, bars 0 and 1 sit 0.5 below the board, bars 2 and 3 sit 1.5
			// below, and so on, with each pair tilted to opposite angles of h*fNum degrees.
			if (i % 2 == 0) {
				bar [i].transform.position = new Vector2 (bar[i].transform.position.x, board.transform.position.y - h * (i+1)/ bar.Length);
				bar[i].transform.rotation = Quaternion.Euler(new Vector3(0,0,-h * fNum));
			} else {
				bar [i].transform.position = new Vector2 (bar[i].transform.position.x, board.transform.position.y - h * i / bar.Length);
				bar[i].transform.rotation = Quaternion.Euler(new Vector3(0,0,h * fNum));
			}
		}
	}
}
