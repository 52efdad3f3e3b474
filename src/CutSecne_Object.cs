/*
 * A cut scene that stores its index and stays hidden until Req_Activate shows it. Its Evt_ methods
 * play sounds and, at the end, report the stored index back to the story GUI controller.
 */
using UnityEngine;

public class CutSecne_Object : MonoBehaviour {
	[Header("Reperence Class")]
	public	StoryGUI_Ctrl	m_cStoryGUI_Ctrl;

	private	int	m_nIDX;
	
	public void Initialize(int nIDX){
		m_nIDX = nIDX;
		gameObject.GetComponent<Animator>().enabled = true;
		gameObject.SetActive(false);
	}
	
	public void Req_Activate(){
		gameObject.SetActive(true);
	}
	
	public void Evt_CutScene_End(){
		m_cStoryGUI_Ctrl.Evt_CutScene_End(m_nIDX);
	}
	
	public void Evt_Sound_Explo(){
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.FIRE_BALL);
	}
	
	public void Evt_Sound_OOPS(){
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.OOPS);
	}
	
	public void Evt_Sound_Hammer_Hit(){
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.HAMMER_SUCCESS);
	}
}
