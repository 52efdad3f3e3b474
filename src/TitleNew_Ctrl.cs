/*
 * Shows its object one second after Req_Activate_Ctrl; Req_Deactivate_Ctrl cancels a pending show
 * and hides it. Evt_Sword_Sound plays the attack sound.
 */
using UnityEngine;

public class TitleNew_Ctrl : MonoBehaviour {
	public void Initialize()
	{
		gameObject.SetActive (false);
	}

	public void Req_Activate_Ctrl()
	{
		Invoke ("Invoke_Activate_Ctrl",1.0f);
	}

	void Invoke_Activate_Ctrl()
	{
		gameObject.SetActive (true);
	}

	public void Req_Deactivate_Ctrl()
	{
		CancelInvoke ();
		gameObject.SetActive (false);
	}

	public void Evt_Sword_Sound()
	{
		Sound_Manager.instance.Req_Play_Sound (Enum.SOUND.ATTACK);
	}
}
