using UnityEngine;
/// <summary>
/// Sluice script, opens the bar door that locks the dinosaurs in at this stage
/// and hands control back to the player.
/// </summary>
public class Sluice : MonoBehaviour {

	public Switch_RockerBar _barSwitch;
	public GameObject barDoor;

	public GameObject m_Collder;

	public void OpenBarDoor()
	{
		m_Collder.SetActive(false);
		App.MgrAudio.Play("sluices_close",false,1f,1f);
		TweenPosition.Begin(barDoor,0.9f,new Vector3(0,4.5f));
		// PlayerSystemFinish runs at 0.7 s, before the 0.9 s door tween ends.
		App.MgrTool.YieldMethod(0.7f,delegate() {
			_barSwitch.PlayerSystemFinish();
		});
	}
}
