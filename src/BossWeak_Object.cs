/*
 * A boss leg piece that wobbles toward random scale and tilt targets and can switch into a weak
 * state in which attack hits count. Req_Start_Ani starts a step about every 0.0165 s that lerps
 * scale and rotation toward the current target and picks a new target on arrival.
 * Req_Activate_Ctrl rolls against the table's weak rate to show the weak sprite and outline for a
 * random time. A hit while weak reports the contact point to the boss controller and returns the
 * leg to normal. Initialize must run before the animation starts, because it records the base
 * angle.
 */
using UnityEngine;

public class BossWeak_Object : MonoBehaviour {
	[Header("Reperence Class")]
	public	Boss_Ctrl_4	m_cBossCtrl_4;	
	[Header("Object")]
	public	SpriteRenderer	m_spNormal;
	public	SpriteRenderer	m_spWeak;
	public	GameObject		m_objWeak_OutLine;

	private	Vector3	m_vecScale;
	private	Vector3	m_vecAngle;
	private	Vector3	m_vecAngle_Org;
	private	float	m_fTime;
	private	float	m_fTimeOffset;
	
	//-----------------------------------------------------------------------
	// Unity Basic
	//-----------------------------------------------------------------------	
	
	public void Initialize(){
		m_fTime = 0.0f;
		// Recorded once here, and every tilt target is this angle plus or minus 10 degrees in z,
		// so the targets never drift.
		m_vecAngle_Org = transform.eulerAngles; // 기본 화각 
		
		Set_TimeOffset();
		Set_Scale();
		Set_Angle();
		m_spNormal.gameObject.SetActive(true);
		m_spWeak.enabled = false;
		m_objWeak_OutLine.SetActive(false);
	}
	
	void OnCollisionEnter2D(Collision2D coll){
		// The weak sprite's enabled flag serves as the weak state, and hits in the normal state
		// are ignored.
		if(!m_spWeak.enabled){
			return;
		}

		if(coll.gameObject.tag == "ATTACK"){
			Vector3	vecDest;
			
			vecDest = gameObject.transform.localPosition;
			if(coll.contacts.Length > 0){
				ContactPoint2D contact = coll.contacts[0];
				vecDest.x = contact.point.x;
				vecDest.y = contact.point.y;
			}
			
			m_cBossCtrl_4.Evt_BossWeak_Attacked(vecDest);
			Deactivate_WeakObject();
		}
	}	
	
	//------------------------------------------------------------------------------------------
	// Request & Event
	//------------------------------------------------------------------------------------------
	
	public void Req_Activate_Ctrl(){
		if(!m_spWeak.enabled){
			// The roll covers 0..100 inclusive. A rate of 30 succeeds on 0..29, which is 30 of 101
			// outcomes.
			int	nProb = Random.RandomRange(0, 101);
			if(nProb < Table_Data.m_stBoss_4.nWeak_Make_Rate){
				m_spWeak.enabled = true;
				m_objWeak_OutLine.SetActive(true);
				m_spNormal.gameObject.SetActive(false);
				
				float	fTimeDest = Random.RandomRange(Table_Data.m_stBoss_4.fWeak_Keep_Min, Table_Data.m_stBoss_4.fWeak_Keep_Max);
				// A second activation during the weak time rolls nothing, because the enabled
				// check above skips it.
				Invoke("Invoke_Deactivate_Weak", fTimeDest);	
			}
		}
	}

	public void Req_Start_Ani(){
		InvokeRepeating("Invoke_Leg_Ani", 0.0f, 0.0165f);
	}
	
	public void Req_Deactivate_Ctrl(){
		Deactivate_Object();
	}

	//------------------------------------------------------------------------------------------
	// 내부 함수
	//------------------------------------------------------------------------------------------
	
	private void Set_Scale(){
		float	fWorldX_Offset = Random.RandomRange(0.8f, 1.2f);
		float	fWorldY_Offset = Random.RandomRange(0.85f, 0.95f);

		m_vecScale = new Vector3(fWorldX_Offset, fWorldY_Offset, 1.0f);
	}
	
	private void Set_Angle(){
		float	fRotateZ = Random.RandomRange(m_vecAngle_Org.z - 10.0f, m_vecAngle_Org.z + 10.0f);
		
		m_vecAngle = new Vector3(m_vecAngle_Org.x, m_vecAngle_Org.y, fRotateZ);
	}

	private void Set_TimeOffset(){
		m_fTimeOffset = Random.RandomRange(0.01f, 0.05f);
	}
	
	private void Deactivate_Object(){
		// Cancels every invoke, including the repeating leg animation, so the wobble stops until
		// Req_Start_Ani is called again.
		CancelInvoke();
		m_spNormal.gameObject.SetActive(true);
		m_spWeak.enabled = false;
		m_objWeak_OutLine.SetActive(false);
	}
	
	private void Deactivate_WeakObject(){
		// Cancels only the weak timer, so the leg animation keeps running after a hit or timeout.
		CancelInvoke("Invoke_Deactivate_Weak");
		m_spNormal.gameObject.SetActive(true);
		m_spWeak.enabled = false;
		m_objWeak_OutLine.SetActive(false);
	}

	//------------------------------------------------------------------------------------------
	// Event
	//------------------------------------------------------------------------------------------
		
	private void Invoke_Deactivate_Weak(){
		Deactivate_WeakObject();
	}

	private void Invoke_Leg_Ani(){
		m_fTime += m_fTimeOffset;

		Vector3	vecScale;
		// Lerps from the current value each step with a growing t, so the motion eases in and
		// lands exactly on the target once m_fTime reaches 1. An offset of 0.05 gets there in 20
		// steps.
		vecScale = Vector3.Lerp(transform.localScale, m_vecScale, m_fTime);
		Vector3	vecDir = Vector3.Lerp(transform.eulerAngles, m_vecAngle, m_fTime);
		// The angle read back lies in 0..360 and the target may be below 0, so z turns the short way.
		vecDir.z = Mathf.LerpAngle(transform.eulerAngles.z, m_vecAngle.z, m_fTime);
		transform.eulerAngles = vecDir;
		transform.localScale = vecScale;
		// Reaching the scale target resets t and picks a new speed, scale and tilt. This starts
		// the next wobble from wherever the leg now is.
		if(transform.localScale == m_vecScale){
			m_fTime = 0.0f;
			Set_TimeOffset();
			Set_Scale();
			Set_Angle();
		}
	}
}
