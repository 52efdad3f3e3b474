/*
 * A thrown object that launches from a random point on the bottom edge, is pushed upward for a few
 * physics steps with a shrinking force, then falls under physics. An attack hit destroys it. A
 * normal throw then reports an enemy kill, while a trap, drawn with the egg sprite, reports stage
 * over. A normal throw that falls back below its start height also reports stage over, while a
 * trap that falls away is only destroyed.
 */
using UnityEngine;

public class BossThrow_Object : MonoBehaviour {
	[Header("Reperence Class")]
	public EffectManager m_cEffectManager;
	public Sound_Manager m_cSound_Manager;
	public	Boss_Ctrl_1	m_cBossCtrl_1;
	public	Boss_Ctrl_3	m_cBossCtrl_3;
	[Header("Object")]
	public	Rigidbody2D	m_rdObject;
	public	SpriteRenderer	m_spObject;
	
	private	float	m_fForce;
	private	float	m_fX_Direc;
	private	bool	m_bTrap;
	
	//------------------------------------------------------------------------------------------
	// Unity Basic
	//------------------------------------------------------------------------------------------	
	
	public void Initialize(bool bTrap = false){
		// Must be set before Set_StartValues and Load_Image, since the sprite choice and all later
		// reports depend on it.
		m_bTrap = bTrap;
		Set_StartValues();
		Move_Force();
		Load_Image();
		gameObject.SetActive(true);
	}
	
	void FixedUpdate(){
		Move_Force();
	}
	
	void OnTriggerEnter2D(Collider2D coll){
		if(coll.gameObject.tag == "ATTACK"){
			m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.BOSS_DEAD_1, transform.localPosition);
			Destroy_Object();
			
			// A trap hit reports stage over only to Boss_Ctrl_3, while a normal hit reports a kill
			// to every assigned controller.
			if(m_bTrap){
				if(m_cBossCtrl_3 != null){
					m_cBossCtrl_3.Evt_Stage_Over();
				}
				m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.ENEMY_HIT, transform.localPosition);
				m_cSound_Manager.Req_Play_Sound(Enum.SOUND.MONSTER_DAMAGE);
			}else{
				if(m_cBossCtrl_1 != null){
					m_cBossCtrl_1.Evt_Enemy_Dead();
				}
				if(m_cBossCtrl_3 != null){
					m_cBossCtrl_3.Evt_Enemy_Dead();
				}
				m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.ENEMY_CRITICAL, transform.localPosition);
				m_cSound_Manager.Req_Play_Sound(Enum.SOUND.MONSTER_CRITICAL_DAMAGE);
			}
		}
	}
	
	//------------------------------------------------------------------------------------------
	// 내부 함수
	//------------------------------------------------------------------------------------------

	private void Set_StartValues(){
		float fStartPosX = Random.RandomRange(-2.0f, 2.0f);
		transform.localPosition = new Vector3(fStartPosX, -6.0f, 0.0f);
		// Removing 30 per push, a start of 160 to 175 gives exactly 6 pushes before the force runs
		// out, counting the one made in Initialize. For 160 these are 160, 130, 100, 70, 40 and
		// 10.
		m_fForce = Random.RandomRange(160.0f, 175.0f);
		if(Random.RandomRange(0, 2) == 1){
			m_fX_Direc = Random.RandomRange(-50.0f, -30.0f);
		}else{
			m_fX_Direc = Random.RandomRange(30.0f, 50.0f);
		}
	}

	private void Move_Force(){
		if(m_fForce > 0){
			// The sideways push is the force divided by m_fX_Direc, so it stays small. For
			// example, 160 / -40 gives -4 sideways against 160 upward.
			m_rdObject.AddForce(new Vector2(m_fForce / m_fX_Direc, m_fForce), ForceMode2D.Force);
			m_fForce -= 30.0f;
		}else if(transform.localPosition.y < -6.0f){
			Destroy_Object();
			if(m_bTrap == false){
				if(m_cBossCtrl_1 != null){
					m_cBossCtrl_1.Evt_Stage_Over();
				}				if(m_cBossCtrl_3 != null){
					m_cBossCtrl_3.Evt_Stage_Over();
				}
			}
		}
	}
	
	private void Load_Image(){
		if(m_bTrap){
			m_spObject.sprite = Resources.Load<Sprite>("Image/Game/HUNT/BOSS/Egg");
		}
	}
	
	private void Destroy_Object(){
		Destroy(gameObject);
	}
}
