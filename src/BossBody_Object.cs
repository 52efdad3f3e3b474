/*
 * Passes attack hits on a boss body collider to whichever boss controller is assigned. It sends
 * the first contact point, or the object's local position when there are no contacts.
 * Req_Activate_Ctrl and Req_Deactivate_Ctrl turn these hits on and off by toggling the object.
 */
using UnityEngine;

public class BossBody_Object : MonoBehaviour {
	[Header("Reperence Class")]
	public	Boss_Ctrl_4	m_cBossCtrl_4;
	public	Boss_Ctrl_5	m_cBossCtrl_5;
	//-----------------------------------------------------------------------
	// Unity Basic
	//-----------------------------------------------------------------------	
	
	public void Initialize(){
		gameObject.SetActive(false);
	}
	
	void OnCollisionEnter2D(Collision2D coll){
		if(coll.gameObject.tag == "ATTACK"){
			Vector3	vecDest;
			
			vecDest = gameObject.transform.localPosition;
			// With no contact points the local position is sent unchanged, and the z of that
			// position is kept in either case.
			if(coll.contacts.Length > 0){
				ContactPoint2D contact = coll.contacts[0];
				vecDest.x = contact.point.x;
				vecDest.y = contact.point.y;
			}
			
			// The two controllers are checked separately, so if both are set, both are notified.
			if(m_cBossCtrl_4 != null){
				m_cBossCtrl_4.Evt_BossBody_Attacked(vecDest);
			}	if(m_cBossCtrl_5 != null){
				m_cBossCtrl_5.Evt_Boss_Attacked(vecDest);
			}
		}
	}
	
	//------------------------------------------------------------------------------------------
	// Request & Event
	//------------------------------------------------------------------------------------------
	
	public void Req_Activate_Ctrl(){
		gameObject.SetActive(true);
	}

	public void Req_Deactivate_Ctrl(){
		gameObject.SetActive(false);
	}
}
