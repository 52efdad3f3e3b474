/*
 * A fireball that starts at one of three random offsets around a start point and moves toward a
 * random point on a fixed bottom line. It explodes when it arrives, when its fuse timer runs out,
 * or when an attack hits it. Arrival and fuse both create the fireball effect, play the sound,
 * destroy the object and report Evt_FireExplo to the boss controller. An attack hit does the same
 * except for that report.
 */
using UnityEngine;

public class BossFire_Object : MonoBehaviour {
	[Header("Reperence Class")]
	public EffectManager m_cEffectManager;
	public Sound_Manager m_cSound_Manager;
	public	Boss_Ctrl_5	m_cBossCtrl_5;
	
	private	Vector3	m_vecStart;
	private	Vector3	m_vecDest;
	private	float	m_fTime;
	private float	m_fSpeed;
	
	//------------------------------------------------------------------------------------------
	// Unity Basic
	//------------------------------------------------------------------------------------------	
	
	public void Initialize(Vector3 vec_Start){
		m_fTime = 0.0f;
		// Progress grows by this much each physics step, so the trip takes 100 to 200 fixed steps.
		// At Unity's default 0.02 s step that is 2 to 4 seconds.
		m_fSpeed = Random.RandomRange(0.005f, 0.01f);
		int	nStart = Random.RandomRange(0, 3);
		
		m_vecStart = vec_Start;
		// Case 0 starts just below the start point and draws at sorting order 2. Cases 1 and 2
		// start 1.87 to the left or right and draw at order 4.
		switch(nStart){
		case 0:
			m_vecStart.y -= 0.38f;
			gameObject.GetComponent<SpriteRenderer>().sortingOrder = 2;
			break;
		case 1:
			m_vecStart.x -= 1.87f;
			m_vecStart.y -= 0.16f;
			gameObject.GetComponent<SpriteRenderer>().sortingOrder = 4;
			break;
		case 2:
			m_vecStart.x += 1.87f;
			m_vecStart.y -= 0.16f;
			gameObject.GetComponent<SpriteRenderer>().sortingOrder = 4;
			break;
		}
		
		float	fDest = Random.RandomRange(-4.0f, 4.0f);
		m_vecDest = new Vector3(fDest, -6.0f, 0.0f);
		gameObject.transform.localPosition = m_vecStart;
		gameObject.SetActive(true);
		// The fuse runs alongside the flight, and whichever of arrival, fuse or hit comes first
		// cancels the pending fuse through Destroy_Object.
		Invoke("Invoke_Explo", Table_Data.m_stBoss_5.fExplo_Delay_Time);
	}
	
	void FixedUpdate(){
		m_fTime += m_fSpeed;
		// m_fTime can pass 1, but Vector3.Lerp clamps it, so the last position is exactly
		// m_vecDest.
		gameObject.transform.localPosition = Vector3.Lerp(m_vecStart, m_vecDest, m_fTime);
		if(m_fTime >= 1.0f){
			m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.FIREBALL, transform.localPosition);
			m_cSound_Manager.Req_Play_Sound(Enum.SOUND.FIRE_BALL);
			Destroy_Object(); 
			m_cBossCtrl_5.Evt_FireExplo();
		}
	}

	void OnCollisionEnter2D(Collision2D coll){
		if(coll.gameObject.tag == "ATTACK"){
			// Stops the fuse before destruction, so a hit never also reports Evt_FireExplo to the
			// boss.
			CancelInvoke();
			Destroy_Object();
			m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.FIREBALL, transform.localPosition);
			m_cSound_Manager.Req_Play_Sound(Enum.SOUND.FIRE_BALL);
		}
	}
	
	//------------------------------------------------------------------------------------------
	// 내부 함수
	//------------------------------------------------------------------------------------------

	private void Destroy_Object(){
		CancelInvoke();
		// Destroy waits for the end of the frame; no later physics step of this frame may explode it again.
		enabled = false;
		Destroy(gameObject);
	}
	
	//------------------------------------------------------------------------------------------
	// Event
	//------------------------------------------------------------------------------------------

	private void Invoke_Explo(){
		m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.FIREBALL, transform.localPosition);
		m_cSound_Manager.Req_Play_Sound(Enum.SOUND.FIRE_BALL);
		Destroy_Object(); 
		m_cBossCtrl_5.Evt_FireExplo();
	}
}
