/*
 * Runs the fifth boss stage, a damage-based fight against a boss body while fire objects spawn
 * from its position in random batches. Req_Activate_Ctrl hides the body and resets HP, stamina and
 * background. Req_Start_Boss shows the body, starts attack input and, after one second, a
 * self-rescheduling fire-spawning Invoke chain. Hits go through Attacked, which on zero HP stops
 * spawning, destroys every fire, hides the body and clears the stage one second later. A fire
 * explosion or running out of stamina ends the stage as a loss.
 */
using UnityEngine;

public class Boss_Ctrl_5 : MonoBehaviour {
	[Header("Reperence Class")]
	public EffectManager m_cEffectManager;
	public Sound_Manager m_cSound_Manager;
    public BossGUI_Ctrl m_cBossGUI_Ctrl;
    public Attack_Ctrl 	m_cAttack_Ctrl;
    public BossBody_Object m_cBossBody;
	
    [Header("Object")]
    public GameObject 	m_objFireGroup;
    public BossFire_Object m_cFireObject;
	public SpriteRenderer m_spBack;

	public void Initialize()
	{
		m_cBossBody.Initialize();
	    // Hides the template object that Create_Fire_Object clones.
	    m_cFireObject.gameObject.SetActive( false );
		m_objFireGroup.gameObject.SetActive( false );
		
		gameObject.SetActive(false);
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

		//불 비활성
		m_objFireGroup.gameObject.SetActive(false);

		//던져진 물체 모두 삭제
		Destroy_All();

		//부모 비활성
		gameObject.SetActive(false);
	}

	public void Init_Boss()
	{
		//보스 HP
		DataManager.m_nBossHP_MAX			= Table_Data.m_stBoss_5.nBossHP;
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
	
	public void Req_Start_Boss()
	{
		//보스 활성
		Activate_Boss(true);

		//어택 페이즈 활성
		m_cAttack_Ctrl.Req_Activate_Ctrl(false);

		//몸체 등장
		m_cBossBody.Req_Activate_Ctrl();
		
	    //불 활성
		m_objFireGroup.gameObject.SetActive(true);
	    // The first batch of fires comes one second after the boss appears; later batches follow
	    // the random delay chosen in Invoke_Fire_Object.
	    Invoke("Invoke_Fire_Object", 1.0f);
	}

	public void Evt_Boss_Attacked( Vector3 vecHitPos )
	{
		if( !gameObject.activeInHierarchy )
			return;

		//공격 받음
		bool bCritical					= DataManager.Get_IsCritical();
		// The critical roll is taken once so the damage and the chosen effect and sound match.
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
	
	public void Evt_FireExplo()
	{
		// Ends the stage as a loss on every call, whatever the boss HP.
		Stage_Over();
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
	


	public void Attacked( int nDamage )
	{
		//HP 계산
		DataManager.m_nBossHP			= DataManager.m_nBossHP - nDamage;
		
		//죽었는지
		if( DataManager.m_nBossHP <= 0 )
		{
			//Cacel Invoke
			CancelInvoke();

			//던져진 물체 모두 삭제
			Destroy_All();
			
			//보스 비활성
			Activate_Boss(false);

			//연출
			m_cEffectManager.Req_Create_Effect( EffectManager.EFFECT.BOSS_DEAD_2 );
			m_cSound_Manager.Req_Play_Sound( Enum.SOUND.EXPLOSION );

			//다 퇴장 했으면,, 
			m_cBossGUI_Ctrl.Req_Boss_End();
			
			//조각 생성 (1초 뒤에)
			Invoke("Invoke_StageClear", 1.0f);
			
			// Clamped after overkill so the GUI shows 0 and Evt_Attack_End's HP check no longer
			// passes.
			DataManager.m_nBossHP		= 0;
		}
		
		DataManager.Update_GUI();
	}

	void Stage_Clear()
	{
		//보스 보상
		DataManager.Update_GoldPoint( Table_Data.m_lstBossStage[(int)Enum.BOSS_IDX.BOSS_5].nGold );
		DataManager.Update_AbrasivePoint( Table_Data.m_lstBossStage[(int)Enum.BOSS_IDX.BOSS_5].nAbresive );
		
		//보스 카운트 증가
		DataManager.ReaderBoard.Readerboard_Boss++;
		
		//보스 스테이지 끝.
		m_cBossGUI_Ctrl.Req_Stage_Over( Table_Data.m_lstBossStage[(int)Enum.BOSS_IDX.BOSS_5].nGold, Table_Data.m_lstBossStage[(int)Enum.BOSS_IDX.BOSS_5].nAbresive, (int)Enum.BOSS_IDX.BOSS_5, true );
		
		//GUI 갱신
		DataManager.Update_GUI();
	}
	
	void Stage_Over()
	{
		//Boss Msg Pause
		CancelInvoke();
		
		//보스 스테이지 끝.
		m_cBossGUI_Ctrl.Req_Stage_Over( 0, 0, (int)Enum.BOSS_IDX.BOSS_5, false );
		
		//GUI 갱신
		DataManager.Update_GUI();
	}

	void Create_Fire_Object()
	{
		BossFire_Object f_Object;
		
		//생성
		f_Object					= Instantiate(m_cFireObject);
		
		//경로 설정
		f_Object.transform.parent		= m_objFireGroup.transform;

		//세팅
		f_Object.Initialize( m_cBossBody.transform.localPosition );
	}
	
	void Destroy_All()
	{
		// Only children of m_objFireGroup are removed, which is why Create_Fire_Object parents
		// each clone there.
		for( int i = 0; i < m_objFireGroup.transform.GetChildCount(); i++ )
		{
			Destroy(m_objFireGroup.transform.GetChild(i).gameObject);
		}

		//메모리에 버려진 이미지 제거
		DataManager.Clear_Memory();
	}
	
	void Load_BackImage()
	{
		m_spBack.sprite					= Resources.Load<Sprite>("Image/Game/HUNT/BACKGROUND/6");
	}

	void Activate_Boss( bool bActivate )
	{
		m_cBossBody.gameObject.SetActive( bActivate );
	}

	void Invoke_Fire_Object()
	{
		// The integer RandomRange excludes its maximum, hence +1: min 1 and max 3 give 1, 2 or 3
		// fires; +0.1f widens the inclusive float delay range by 0.1 s.
		int nCount 						= UnityEngine.Random.RandomRange( Table_Data.m_stBoss_5.nFire_Count_Min, Table_Data.m_stBoss_5.nFire_Count_Max+1 );
		float fDelay 					= UnityEngine.Random.RandomRange( Table_Data.m_stBoss_5.fFire_Time_Min, Table_Data.m_stBoss_5.fFire_Time_Max+0.1f );
		
		for( int i = 0; i < nCount; i++ )
		{
			Create_Fire_Object();
		}
		
		// Reschedules itself, so fires keep spawning until a CancelInvoke in Attacked, Stage_Over
		// or Req_Deactivate_Ctrl.
		Invoke("Invoke_Fire_Object", fDelay);
	}

	void Invoke_StageClear()
	{
		Stage_Clear();
	}

}
