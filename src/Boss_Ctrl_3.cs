/*
 * Runs the third boss stage, where boss HP is a count of thrown objects to defeat rather than a
 * damage pool. Req_Activate_Ctrl resets HP, stamina and background and shows the stage.
 * Req_Start_Boss then starts attack input and two self-rescheduling Invoke chains, one for normal
 * objects and one for traps. Req_Deactivate_Ctrl cancels both chains and destroys every spawned
 * child. Each Evt_Enemy_Dead removes one HP: reaching zero clears the stage, and running out of
 * stamina ends it as a loss, with m_bStageEnd letting only the first ending happen.
 */
using UnityEngine;

public class Boss_Ctrl_3 : MonoBehaviour
{
	[Header("Reperence Class")]
	public BossGUI_Ctrl m_cBossGUI_Ctrl;
	public Attack_Ctrl 	m_cAttack_Ctrl;

	[Header("Object")]
	public GameObject 	m_objThrowGroup;
	public BossThrow_Object m_cThrowObject;
	public BossThrow_Object m_cThrowTrapObject;
	public SpriteRenderer m_spBack;

	/////////////////////Think Data/////////////////
	private int		m_nTotalCount;

	//Stage Over
	bool 			m_bStageEnd;

	public void Initialize()
	{
		m_cThrowObject.gameObject.SetActive( false );
		m_cThrowTrapObject.gameObject.SetActive( false );
		m_objThrowGroup.gameObject.SetActive( false );
	}
	
	public void UpdateInput()
	{
		if( !gameObject.activeInHierarchy )
			return;

		if( DataManager.m_bStopAttack )
			return;

		m_cAttack_Ctrl.UpdateInput();
	}

	public void Init_Boss()
	{
		m_nTotalCount				= 0;
		
		//보스 HP
		DataManager.m_nBossHP_MAX			= Table_Data.m_stBoss_3.nTotal;
		DataManager.m_nBossHP				= DataManager.m_nBossHP_MAX;


		//스테미나 채우기
		DataManager.Set_Stamina( true, 0 );

		//GUI 갱신
		DataManager.Update_GUI();
	}

	public void Req_Activate_Ctrl()
	{
		//Stage End Falg
		m_bStageEnd					= false;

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

		//물체 던지기 비활성
	    m_objThrowGroup.SetActive(false);

		//던져진 물체 모두 삭제
		Destroy_All();

		//부모 비활성
		gameObject.SetActive(false);
	}

	public void Req_Start_Boss()
	{
		//어택 페이즈 활성
		m_cAttack_Ctrl.Req_Activate_Ctrl(true);

		//물체 활성
	    m_objThrowGroup.SetActive(true);

		//기물 처리
		float fDelay 					= UnityEngine.Random.RandomRange(0.5f, 1.5f);

		Invoke("Invoke_Throw_Object", 1.0f);
		Invoke("Invoke_Throw_Trap", fDelay);
	}

	public void Evt_Enemy_Dead()
	{
		if( !gameObject.activeInHierarchy || m_bStageEnd )
			return;
		
		// One defeated object is one HP: with nTotal 20, twenty kills clear the stage.
		DataManager.m_nBossHP--;

		DataManager.Update_GUI();

		if( DataManager.m_nBossHP <= 0 )
		{
			Stage_Clear();
		}
	}

	public void Evt_Attack_End()
	{
		if( !gameObject.activeInHierarchy || m_bStageEnd )
			return;

		if( DataManager.m_nBossHP > 0 )
		{
			//스테미나가 다 떨어지면,,
			int nSWORD_Count 			= (int)DataManager.m_fSword_Stamina_Hunt;
			if( nSWORD_Count <= 0 )
				Stage_Over();
		}
	}

	public void Evt_Stage_Over()
	{
		if( !gameObject.activeInHierarchy || m_bStageEnd )
			return;
		
		Stage_Over();
	}

	void Create_Throw_Object( bool bTrap )
	{
		BossThrow_Object b_Object;

		//생성
		if( bTrap )
			b_Object				= Instantiate(m_cThrowTrapObject);
	    else
			b_Object				= Instantiate(m_cThrowObject);
	    // Parenting under the group is what lets Destroy_All find and remove the clone later.
	    b_Object.transform.parent				= m_objThrowGroup.transform;

		//세팅
		b_Object.Initialize( bTrap );
	}

	void Destroy_All()
	{
		for( int i = 0; i < m_objThrowGroup.transform.GetChildCount(); i++ )
		{
			Destroy(m_objThrowGroup.transform.GetChild(i).gameObject);
		}

		//메모리에 버려진 이미지 제거
		DataManager.Clear_Memory();
	}

	void Stage_Clear()
	{
		// Set first so later events return early and cannot also trigger Stage_Over.
		m_bStageEnd					= true;
		
		//Boss Msg Pause
		CancelInvoke();

		//보스 보상
		DataManager.Update_GoldPoint( Table_Data.m_lstBossStage[(int)Enum.BOSS_IDX.BOSS_3].nGold );
		DataManager.Update_AbrasivePoint( Table_Data.m_lstBossStage[(int)Enum.BOSS_IDX.BOSS_3].nAbresive );
		
		//보스 카운트 증가
		DataManager.ReaderBoard.Readerboard_Boss++;
		
		//대상 레벨 해금
		if( DataManager.UnLock.BossIDX < 3 )
			DataManager.UnLock.BossIDX = 3;

		//보스 스테이지 끝.
		m_cBossGUI_Ctrl.Req_Stage_Over( Table_Data.m_lstBossStage[(int)Enum.BOSS_IDX.BOSS_3].nGold, Table_Data.m_lstBossStage[(int)Enum.BOSS_IDX.BOSS_3].nAbresive, (int)Enum.BOSS_IDX.BOSS_3, true );
		
		//GUI 갱신
		DataManager.Update_GUI();
	}
	
	void Stage_Over()
	{
		m_bStageEnd					= true;
		
		//Boss Msg Pause
		CancelInvoke();

		//보스 스테이지 끝.
		m_cBossGUI_Ctrl.Req_Stage_Over( 0, 0, (int)Enum.BOSS_IDX.BOSS_3, false );
		
		//GUI 갱신
		DataManager.Update_GUI();
	}

	void Load_BackImage()
	{
		m_spBack.sprite					= Resources.Load<Sprite>("Image/Game/HUNT/BACKGROUND/5");
	}

	void Invoke_Throw_Object()
	{
		// The integer RandomRange excludes its maximum, hence +1: with min 2 and max 4 the count
		// is 2, 3 or 4. The float version includes its maximum, so +0.1f widens the delay range by
		// 0.1 s.
		int nCount 						= UnityEngine.Random.RandomRange( Table_Data.m_stBoss_3.nCount_Min, Table_Data.m_stBoss_3.nCount_Max+1 );
		float fDelay 					= UnityEngine.Random.RandomRange( Table_Data.m_stBoss_3.fDelay_Min, Table_Data.m_stBoss_3.fDelay_Max+0.1f );
			
		for( int i = 0; i < nCount; i++ )
		{
			// Returning here also skips the rescheduling below, so normal throws stop for good
			// once HP-max objects exist; the trap chain keeps running until CancelInvoke.
			if( m_nTotalCount >= DataManager.m_nBossHP_MAX )
			{
				return;
			}

			Create_Throw_Object( false );
			m_nTotalCount++;
		}
		
		Invoke("Invoke_Throw_Object", fDelay);
	}

	void Invoke_Throw_Trap()
	{
		int nCount 						= UnityEngine.Random.RandomRange( Table_Data.m_stBoss_3.nTrap_Min, Table_Data.m_stBoss_3.nTrap_Max+1 );
		float fDelay 					= UnityEngine.Random.RandomRange( Table_Data.m_stBoss_3.fDelay_Min, Table_Data.m_stBoss_3.fDelay_Max+0.1f );
			
		for( int i = 0; i < nCount; i++ )
		{
			Create_Throw_Object( true );
		}
		
		Invoke("Invoke_Throw_Trap", fDelay);
	}
}
