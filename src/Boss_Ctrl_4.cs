/*
 * Runs the fourth boss stage, a damage-based fight against a body and an array of weak points.
 * Req_Activate_Ctrl hides the boss and resets HP, stamina and background. Req_Start_Boss shows the
 * boss, starts the body, attack input and the weak-point intro animation, then begins a
 * random-interval Invoke chain that reactivates every weak point. Body hits deal normal or
 * critical damage and weak hits deal boosted damage; both go through Attacked, which on zero HP
 * stops the chain, hides the boss and clears the stage one second later. Running out of stamina
 * ends it as a loss.
 */
using UnityEngine;

public class Boss_Ctrl_4 : MonoBehaviour
{
	[Header("Reperence Class")]
	public EffectManager m_cEffectManager;
	public Sound_Manager m_cSound_Manager;
	public BossGUI_Ctrl m_cBossGUI_Ctrl;
	public Attack_Ctrl 	m_cAttack_Ctrl;
	public BossBody_Object m_cBossBody;
	/// <summary>
	/// Every element is initialized, activated, animated and deactivated together by the loops
	/// below.
	/// </summary>
	public BossWeak_Object[] m_arrBossWeak;

	public SpriteRenderer m_spBack;
	public GameObject 	m_objBoss;

	public void Initialize()
	{
		m_cBossBody.Initialize();
		Initialize_Weak();

		gameObject.SetActive(false);
	}

	public void Init_Boss()
	{
		//보스 HP
		DataManager.m_nBossHP_MAX			= Table_Data.m_stBoss_4.nBossHP;
		DataManager.m_nBossHP				= DataManager.m_nBossHP_MAX;
		
		//스테미나 채우기
		DataManager.Set_Stamina( true, 0 );
		
		//GUI 갱신
		DataManager.Update_GUI();
	}

	public void UpdateInput()
	{
		if( !gameObject.activeInHierarchy )
			return;
		
		if( DataManager.m_bStopAttack )
			return;
		
		m_cAttack_Ctrl.UpdateInput();
	}
	
	public void Req_Activate_Ctrl()
	{
		//Cacel Invoke
		CancelInvoke();

		//보스 활성
		Activate_Boss(false);

		//보스 초기화
		Init_Boss();
		
		//배경 설정
		Load_BackImage();
		
		//but 공격 하지 않은 상태임.
		gameObject.SetActive(true);
	}
	
	public void Req_Deactivate_Ctrl()
	{
		//Cacel Invoke
		CancelInvoke();
		
		//어택 페이즈 비활성
		m_cAttack_Ctrl.Req_Deactivate_Ctrl();

		//몸통 비활성
		m_cBossBody.Req_Deactivate_Ctrl();

		//약점 비활성
		Deactivate_WeakAll();

		//부모 비활성
		gameObject.SetActive(false);
	}

	public void Req_Start_Boss()
	{
		//보스 활성
		Activate_Boss(true);

		//몸체 등장
		m_cBossBody.Req_Activate_Ctrl();

		//어택 페이즈 활성
		m_cAttack_Ctrl.Req_Activate_Ctrl(false);

		//가슴의 보석 등장
		Activate_Weak_Ani();

		//기물 처리
		float fDelay 					= UnityEngine.Random.RandomRange( Table_Data.m_stBoss_4.fWeak_Delay_Min, Table_Data.m_stBoss_4.fWeak_Delay_Max );
		// First reactivation comes after a random delay between the table minimum and maximum,
		// both of which the float RandomRange can return.
		Invoke("Invoke_Activate_Weak", fDelay);
	}

	public void Evt_BossBody_Attacked( Vector3 vecHitPos )
	{
		if( !gameObject.activeInHierarchy )
			return;

		//공격 받음
		bool bCritical					= DataManager.Get_IsCritical();
		// The critical roll is taken once and passed in, so the damage and the chosen effect and
		// sound always agree.
		int nDamage 					= DataManager.Get_Attack_Damage( bCritical );

		//데미지
		Attacked( nDamage );

		//연출
		if( bCritical )
		{
			m_cEffectManager.Req_Create_Effect_POS( EffectManager.EFFECT.ENEMY_CRITICAL, vecHitPos );
			m_cEffectManager.Req_Create_GUI_Effect_POS_Label( EffectManager.GUI_EFFECT.CRITICAL, vecHitPos, nDamage.ToString(), false );
			m_cSound_Manager.Req_Play_Sound( Enum.SOUND.MONSTER_CRITICAL_DAMAGE );
		}
		else
		{
			m_cEffectManager.Req_Create_Effect_POS( EffectManager.EFFECT.ENEMY_HIT, vecHitPos );
			m_cEffectManager.Req_Create_GUI_Effect_POS_Label( EffectManager.GUI_EFFECT.DAMAGE, vecHitPos, nDamage.ToString(), false );
			m_cSound_Manager.Req_Play_Sound( Enum.SOUND.MONSTER_DAMAGE );
		}
	}

	public void Evt_BossWeak_Attacked( Vector3 vecHitPos )
	{
		if( !gameObject.activeInHierarchy )
			return;

		//데미지
		int nDamage 					= DataManager.Get_Attack_Damage( false );
		// Scales non-critical damage by the table rate and truncates: 10 damage at rate 1.5 gives
		// 15, at rate 1.25 gives 12.
		nDamage 						= (int) (nDamage * Table_Data.m_stBoss_4.fBonusDamage_Rate );
		Attacked( nDamage );

		//연출
		m_cEffectManager.Req_Create_Effect_POS( EffectManager.EFFECT.ENEMY_CRITICAL, vecHitPos );
		m_cEffectManager.Req_Create_GUI_Effect_POS_Label( EffectManager.GUI_EFFECT.CRITICAL, vecHitPos, nDamage.ToString(), false );
		m_cSound_Manager.Req_Play_Sound( Enum.SOUND.MONSTER_CRITICAL_DAMAGE );
	}
	
	public void Evt_Attack_End()
	{
		if( !gameObject.activeInHierarchy )
			return;
		
		if( DataManager.m_nBossHP > 0 )
		{
			//스테미나가 다 떨어지면,,
			int nSWORD_Count 			= (int)DataManager.m_fSword_Stamina_Hunt;
			if( nSWORD_Count <= 0 )
				Stage_Over();
		}
	}
	


	/// <summary>
	/// Shared by both hit events; subtracts from the global boss HP and refreshes the GUI on every
	/// hit, lethal or not.
	/// </summary>
	public void Attacked( int nDamage )
	{
		//HP 계산
		DataManager.m_nBossHP			= DataManager.m_nBossHP - nDamage;
		
		//죽었는지
		if( DataManager.m_nBossHP <= 0 )
		{
			//Cacel Invoke
			CancelInvoke();
			
			//보스 비활성
			Activate_Boss(false);
			
			//연출
			m_cEffectManager.Req_Create_Effect( EffectManager.EFFECT.BOSS_DEAD_2 );
			m_cSound_Manager.Req_Play_Sound( Enum.SOUND.EXPLOSION );
			
			//다 퇴장 했으면,, 
			m_cBossGUI_Ctrl.Req_Boss_End();
			
			//조각 생성 (1초 뒤에)
			Invoke("Invoke_StageClear", 1.0f);
			
			// Clamped after overkill so the GUI never shows negative HP: 5 HP hit for 12 becomes
			// 0, not -7.
			DataManager.m_nBossHP		= 0;
		}
		
		DataManager.Update_GUI();

	}

	void Stage_Clear()
	{
		//보스 보상
		DataManager.Update_GoldPoint( Table_Data.m_lstBossStage[(int)Enum.BOSS_IDX.BOSS_4].nGold );
		DataManager.Update_AbrasivePoint( Table_Data.m_lstBossStage[(int)Enum.BOSS_IDX.BOSS_4].nAbresive );
		
		//보스 카운트 증가
		DataManager.ReaderBoard.Readerboard_Boss++;
		
		//대상 레벨 해금
		if( DataManager.UnLock.BossIDX < 4 )
			DataManager.UnLock.BossIDX = 4;

		//보스 스테이지 끝.
		m_cBossGUI_Ctrl.Req_Stage_Over( Table_Data.m_lstBossStage[(int)Enum.BOSS_IDX.BOSS_4].nGold, Table_Data.m_lstBossStage[(int)Enum.BOSS_IDX.BOSS_4].nAbresive, (int)Enum.BOSS_IDX.BOSS_4, true );
		
		//GUI 갱신
		DataManager.Update_GUI();
	}
	
	void Stage_Over()
	{
		//Boss Msg Pause
		CancelInvoke();
		
		//보스 스테이지 끝.
		m_cBossGUI_Ctrl.Req_Stage_Over( 0, 0, (int)Enum.BOSS_IDX.BOSS_4, false );
		
		//GUI 갱신
		DataManager.Update_GUI();
	}

	void Initialize_Weak()
	{
		for( int i = 0; i < m_arrBossWeak.Length; i++ )
		{
			m_arrBossWeak[i].Initialize();
		}
	}
	
	void Activate_Weak()
	{
		for( int i = 0; i < m_arrBossWeak.Length; i++ )
		{
			m_arrBossWeak[i].Req_Activate_Ctrl();
		}
	}

	void Deactivate_WeakAll()
	{
		for( int i = 0; i < m_arrBossWeak.Length; i++ )
		{
			m_arrBossWeak[i].Req_Deactivate_Ctrl();
		}
	}

	void Activate_Weak_Ani()
	{
		for( int i = 0; i < m_arrBossWeak.Length; i++ )
		{
			m_arrBossWeak[i].Req_Start_Ani();
		}
	}
	
	void Activate_Boss( bool bActivate )
	{
		m_objBoss.SetActive( bActivate );
	}

	void Load_BackImage()
	{
		m_spBack.sprite					= Resources.Load<Sprite>("Image/Game/HUNT/BACKGROUND/9");
	}

	void Invoke_Activate_Weak()
	{
		Activate_Weak();
		
		float fDelay 					= UnityEngine.Random.RandomRange( Table_Data.m_stBoss_4.fWeak_Delay_Min, Table_Data.m_stBoss_4.fWeak_Delay_Max );
		// Reschedules itself, so weak points keep reappearing until CancelInvoke in Attacked,
		// Stage_Over or Req_Deactivate_Ctrl.
		Invoke("Invoke_Activate_Weak", fDelay);
	}

	void Invoke_StageClear()
	{
		Stage_Clear();
	}
}
