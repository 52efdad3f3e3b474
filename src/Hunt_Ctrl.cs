/*
 * Runs one hunt session across consecutive stages. At startup it maps each background image to the
 * smallest and largest monster index used with it. On activation it loads the stage background and
 * spawns its monsters and, by chance, abrasive pieces, then hands input and attacks to
 * Attack_Ctrl. Death and attack-end events count kills, gold and pieces, and either advance to the
 * next stage after a half-second delay or report the finished run to the GUI. Stage number, attack
 * pause and unlock progress are kept in DataManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class Hunt_Ctrl : MonoBehaviour {

	[Header("Reperence Class")]
	public EffectManager m_cEffectManager;
	public HuntGUI_Ctrl m_cHuntGUICtrl;
	public Attack_Ctrl m_cAttack_Ctrl;

	[Header("Objects")]
	public SpriteRenderer m_spBackground;

	[Header("Enemys")]
	public Enemy_Object m_EnemyObject_Org;
	public GameObject m_EnemyObjects;

	Vector3 m_vecAttackStart;
	List<Enemy_Object> m_lstEnemyObjects;			//적
	List<Enemy_Object> m_lstAbrasiveObjects;	//마모된 대검 조각
	List<MONSTER_IMG_RANGE> m_lstMonsterImgRange;	//IMG 범위


	/// <summary>
	/// Smallest and largest positive monster index used by stages that share one background number.
	/// </summary>
	public struct MONSTER_IMG_RANGE {
		public int nBackImgNum;			//배경화면 이미지
		public int nMin;
		public int nMax;
	};

	int m_nHuntCnt;
	int m_nGoldCnt;
	int m_nAbrasiveCnt;				//마모된 대검 조각
	/// <summary>
	/// Time.time at activation; the elapsed time reported on stage over is measured from it.
	/// </summary>
	float m_fTime;

	public void Initialize( ) {
		m_lstEnemyObjects = new List<Enemy_Object>( );
		m_lstAbrasiveObjects = new List<Enemy_Object>( );
		m_lstMonsterImgRange = new List<MONSTER_IMG_RANGE>( );

		m_EnemyObject_Org.gameObject.SetActive(false);

		Init_Monster_Image_Range( );

		gameObject.SetActive(false);
	}

	void Init_Stage( ) {

		m_cAttack_Ctrl.Req_Init_Stage( );
		// Cancels any pending combo or next-stage invoke from the stage just left.
		CancelInvoke( );

		//BackGround
		Load_BackImage( );

		//1.마물 생성
		Create_Enemy( );

		//2.마모된 대검 조각 생성
		Create_Abrasive( );

		//스테미나 획득
		DataManager.Set_Stamina(true, 0);

		//잠금해제 instance 갯수 설정
		if(DataManager.m_nHunt_StageNum > DataManager.UnLock.StageIDX)
			DataManager.UnLock.StageIDX = DataManager.m_nHunt_StageNum;

		DataManager.Update_GUI( );
	}

	void Init_Monster_Image_Range( ) {

		for(int i = 0 ; i < Table_Data.m_lstHuntStage.Count ; i++) {
			// The background name must parse as an integer, since stages are grouped by that
			// number.
			int nBackImg = int.Parse(Table_Data.m_lstHuntStage[i].strImage);
			int nIDX = 0;
			bool bNotFound = true;
			for(int nImg = 0 ; nImg < m_lstMonsterImgRange.Count ; nImg++) {
				if(m_lstMonsterImgRange[nImg].nBackImgNum == nBackImg) {
					nIDX = nImg;
					bNotFound = false;
					break;
				}				
			}

			if(bNotFound == true) {				
				MONSTER_IMG_RANGE tmpRange = new MONSTER_IMG_RANGE( );
				// Start values that the first positive index replaces at both ends; a background
				// whose stages have no positive index keeps 1000000 and 0.
				tmpRange.nMin = 1000000;
				tmpRange.nMax = 0;
				tmpRange.nBackImgNum = nBackImg;
				m_lstMonsterImgRange.Add(tmpRange);
				nIDX = m_lstMonsterImgRange.Count - 1;	//맨 마지막을 얻는다.
			}

			// List elements of a struct type come back as copies, so the entry is edited locally
			// and written back below.
			MONSTER_IMG_RANGE monsterImgRange = m_lstMonsterImgRange[nIDX];
			for(int j = 0 ; j < Table_Data.m_lstHuntStage[i].arrMonster_IDX.Length ; j++) {
				if (Table_Data.m_lstHuntStage[i].arrMonster_IDX[j] > 0)
				{
					// Each index is tested against both ends, so with indices 5 then 3 on a new
					// entry the range ends at 3 to 5.
					if (Table_Data.m_lstHuntStage[i].arrMonster_IDX[j] < monsterImgRange.nMin)
					{
						monsterImgRange.nMin = Table_Data.m_lstHuntStage[i].arrMonster_IDX[j];
					}
					if (Table_Data.m_lstHuntStage[i].arrMonster_IDX[j] > monsterImgRange.nMax)
					{
						monsterImgRange.nMax = Table_Data.m_lstHuntStage[i].arrMonster_IDX[j];
					}
				}
			}

			m_lstMonsterImgRange[nIDX] = monsterImgRange;	//Update 다시 set한다.
		}
	}

	public void UpdateInput( ) {

		if(!gameObject.active)
			return;

		// Input is ignored while a stage change is pending.
		if(DataManager.m_bStopAttack)
			return;

		m_cAttack_Ctrl.UpdateInput( );
	}

	public void Update_Auto_Skill( ) {
		//자동사냥 (GOLD, GEM SKILL)
		if(DataManager.Skill_Buff_State.bAuto_Hunt_Buff)
		{
			if(DataManager.Skill_Increase_Value.nAuto_Hunt_Time > 0 && DataManager.Cool_Time.nAuto_Hunt_Sec <= 0)
			{
				DataManager.Cool_Time.nAuto_Hunt_Sec = DataManager.Skill_Increase_Value.nAuto_Hunt_Time;
				Auto_Attack( );
			}
		}
	}


	#region Control

	public void Req_Activate_Ctrl(int StageNum) {
		//Stage Set
		DataManager.m_nHunt_StageNum = StageNum;

		//value init
		m_nHuntCnt = 0;
		m_nGoldCnt = 0;
		m_nAbrasiveCnt = 0;
		m_fTime = Time.time;

		gameObject.SetActive(true);

		Init_Stage( );
		// The stage is built before the attack controller is activated.
		m_cAttack_Ctrl.Req_Activate_Ctrl(true);
	}

	public void Req_Deactivate_Ctrl( ) {

		CancelInvoke( );
		m_cAttack_Ctrl.Req_Deactivate_Ctrl();

		for(int i = 0 ; i < m_lstEnemyObjects.Count ; i++) {
			m_lstEnemyObjects[i].Req_Destroy( );
		}

		m_lstEnemyObjects.RemoveRange(0, m_lstEnemyObjects.Count);
		m_lstEnemyObjects.Clear( );


		for(int i = 0 ; i < m_lstAbrasiveObjects.Count ; i++) {
			m_lstAbrasiveObjects[i].Req_Destroy( );
		}

		m_lstAbrasiveObjects.RemoveRange(0, m_lstAbrasiveObjects.Count);
		m_lstAbrasiveObjects.Clear( );

		DataManager.Clear_Memory( );
		gameObject.SetActive(false);


	}

	public Vector3 Req_GetEnemy_Pos( ) {

		Vector3 pos = new Vector3(0, 0, 0);
		// Abrasive pieces share this parent with monsters, so either can be picked; with no
		// children the origin is returned.
		if(m_EnemyObjects.transform.GetChildCount( ) > 0) {
			int nRand = Random.Range(0, m_EnemyObjects.transform.GetChildCount( ));
			pos = m_EnemyObjects.transform.GetChild(nRand).transform.localPosition;
			pos.y += 1;
		}

		return pos;
	}

	public void Req_Combo_Attack(bool bStart) {
		if(bStart) {
			// The first combo fires at once, and each one schedules the next after
			// COMBO_ATTACK_DELAY until it is cancelled by name.
			Invoke_Combo_Attack( );
		}
		else {
			CancelInvoke("Invoke_Combo_Attack");
		}
	}

	public void Req_Attack_All( ) {
		m_cAttack_Ctrl.Req_Attack_All( );
	}

	#endregion

	#region Event

	public void Evt_Enemy_Dead(Enemy_Object obj, int Gold) {
		m_lstEnemyObjects.Remove(obj);

		m_nHuntCnt++;
		m_nGoldCnt += Gold;

		DataManager.Quest_List.m_arrQuestValue[6] += 1;		//사냥횟수
		DataManager.Quest_List.m_arrQuestValue[7] += 1;		//사냥횟수(주간)
		DataManager.Quest_List.m_arrQuestValue[8] += 1;		//사냥횟수(일간)

		GooglePlayManager.instance.Req_Update_Achievement( );

		DataManager.ReaderBoard.Readerboard_Monster ++;
		m_cHuntGUICtrl.Evt_Enemy_Dead( );
	}

	public void Evt_Abrasive_Get(Enemy_Object obj, int Abrasive) {
		m_lstAbrasiveObjects.Remove(obj);

		m_nAbrasiveCnt += Abrasive;
	}

	public void Evt_Attack_End( ) {
		// Stamina is cut to an integer, so 0.7 counts as 0.
		int nStamina_Val = (int)DataManager.m_fSword_Stamina_Hunt;

		//1. 더 이상 출력된 몬스터가 없을 때
		if(m_lstEnemyObjects.Count <= 0)	{
			// The stage whose number is the last table index ends the run when cleared; any
			// earlier stage pauses attacks and moves on after 0.5 s if stamina is not negative.
			if(DataManager.m_nHunt_StageNum >= Table_Data.m_lstHuntStage.Count - 1) {	//마지막 스테이지 완료
				CancelInvoke("Invoke_Combo_Attack");
				m_cHuntGUICtrl.Req_Stage_Over(m_nHuntCnt, m_nGoldCnt, m_nAbrasiveCnt, Time.time - m_fTime);
			}
			else {																		//다음 스테이지 진행
				if(nStamina_Val >= 0) {
					DataManager.m_bStopAttack = true;
					CancelInvoke( );
					Invoke("Invoke_Next_StageEnd", 0.5f);
				}
			}

		}
		//2. 스테미나 가 0일 때, 스테이지 종료
		else {
			// With enemies still alive, the run ends only once stamina has run out.
			if(nStamina_Val <= 0) {
				CancelInvoke("Invoke_Combo_Attack");
				m_cHuntGUICtrl.Req_Stage_Over(m_nHuntCnt, m_nGoldCnt, m_nAbrasiveCnt, Time.time - m_fTime);
			}
		}
	}

	public void Evt_Attack_All(int nDamage) {
		int nCnt = m_lstEnemyObjects.Count;
		for(int i = 0 ; i < nCnt ; i++) {						
			// If the list shrank during the loop, the index steps back one and the bound is
			// lowered. With three enemies where the first is removed, the next pass attacks the
			// new slot 0 instead of skipping it.
			if(nCnt > m_lstEnemyObjects.Count) {
				i--;
				nCnt = m_lstEnemyObjects.Count;
			}
			else {
				if(m_lstEnemyObjects.Count == 0 || i >= m_lstEnemyObjects.Count)
					break;
			}

			m_lstEnemyObjects[i].Req_Attack(nDamage);
		}
	}

	#endregion

	/// <summary>
	/// Signed angle in degrees from the +x axis to vec2 minus vec1, negative when vec2 is lower;
	/// from (0,0) to (0,-1) it gives -90.
	/// </summary>
	float AngleBetweenVector2(Vector2 vec1, Vector2 vec2) {
		Vector2 diference = vec2 - vec1;
		float sign = (vec2.y < vec1.y) ? -1.0f : 1.0f;
		return Vector2.Angle(Vector2.right, diference) * sign;
	}

	void Load_BackImage( ) {
		m_spBackground.sprite = Resources.Load<Sprite>("Image/Game/HUNT/BACKGROUND/" + Table_Data.m_lstHuntStage[DataManager.m_nHunt_StageNum].strImage);
	}

	void Create_Enemy( ) {
		m_lstEnemyObjects.Clear( );

		MONSTER_IMG_RANGE monsterRange = Get_Image_Range( );

		for(int i = 0 ; i < Table_Data.m_lstHuntStage[DataManager.m_nHunt_StageNum].arrMonster_IDX.Length ; i++) {
			int nIDX = Table_Data.m_lstHuntStage[DataManager.m_nHunt_StageNum].arrMonster_IDX[i];

			// Each positive index in the stage becomes one enemy, given the background's index
			// range.
			if(nIDX > 0) {
				Enemy_Object enemy_Object = Instantiate(m_EnemyObject_Org);
				enemy_Object.transform.parent = m_EnemyObjects.transform;				//set parent

				enemy_Object.Initialize(nIDX, false, monsterRange.nMin, monsterRange.nMax);

				m_lstEnemyObjects.Add(enemy_Object);
			}				
		}
	}

	void Create_Abrasive( ) {

		// Random.Range with integers excludes the upper bound, so the roll is 1 to 100 and a rate
		// of N succeeds on N in 100 rolls.
		int nRand = Random.Range(1, 101);		//최대 2개, 10% 확률
		if(nRand <= DataManager.FIELD_ABRASIVE_RATE) {

			//Create Abrasive
			Destroy_Abrasive( );

			for(int i = 0 ; i < DataManager.FIELD_ABRASIVE_CNT ; i++) {
				Enemy_Object enemy_Object = Instantiate(m_EnemyObject_Org);
				enemy_Object.transform.parent = m_EnemyObjects.transform;				//set parent

				enemy_Object.Initialize(0, true, 0, 0);

				m_lstAbrasiveObjects.Add(enemy_Object);
			}
		}
	}

	void Destroy_Abrasive( ) {
		for(int i = 0 ; i < m_lstAbrasiveObjects.Count ; i++) {
			Destroy(m_lstAbrasiveObjects[i].gameObject);
		}
		m_lstAbrasiveObjects.Clear( );
	}

	void Auto_Attack( ) {
		if(DataManager.m_nGameState == DataManager.GAME_STATE.HUNT) {
			if(m_EnemyObjects.transform.GetChildCount( ) > 0) {

				int nEnemy_Rand = Random.Range(0, m_EnemyObjects.transform.GetChildCount( ));
				int nTarget_Rand = Random.Range(0, m_EnemyObjects.transform.GetChildCount( ));

				// When both picks match, the target moves to a neighbour. With a single child it
				// becomes 1 and is clamped back to 0, so the attack aims at its own start.
				if(nEnemy_Rand == nTarget_Rand) {
					if(nTarget_Rand == 0) 
						nTarget_Rand++;
					else
						nTarget_Rand--;

					if(nTarget_Rand < 0)
						nTarget_Rand = 0;
					else if(nTarget_Rand >= m_EnemyObjects.transform.GetChildCount( ))
						nTarget_Rand = m_EnemyObjects.transform.GetChildCount( ) - 1;
				}

				Vector3 EnemyStartPos = m_EnemyObjects.transform.GetChild(nEnemy_Rand).transform.localPosition;
				EnemyStartPos.y += 1;

				Vector3 EnemyEndPos = m_EnemyObjects.transform.GetChild(nTarget_Rand).transform.localPosition;
				EnemyEndPos.y += 1;

				m_cAttack_Ctrl.Req_Attack_Auto(EnemyStartPos, AngleBetweenVector2(EnemyStartPos, EnemyEndPos));
			}
		}
	}

	void Combo_Attack( ) {
		if(DataManager.m_nGameState == DataManager.GAME_STATE.HUNT) {
			if(m_EnemyObjects.transform.GetChildCount( ) > 0) {

				int nRand = Random.Range(0, m_EnemyObjects.transform.GetChildCount( ));

				Vector3 EnemyStartPos = m_EnemyObjects.transform.GetChild(nRand).transform.localPosition;
				EnemyStartPos.y += 1;

				m_cAttack_Ctrl.Req_Attack_Combo(EnemyStartPos);
			}
		}
	}

	MONSTER_IMG_RANGE Get_Image_Range( ) {

		int nBackImg = int.Parse(Table_Data.m_lstHuntStage[DataManager.m_nHunt_StageNum].strImage);
		MONSTER_IMG_RANGE monsterImgRange = new MONSTER_IMG_RANGE();
		// The default range is used when the background has no entry.
		monsterImgRange.nMin = 1;
		monsterImgRange.nMax = 82;		//이미지 갯수
		for(int i = 0 ; i < m_lstMonsterImgRange.Count ; i++) {
			if(m_lstMonsterImgRange[i].nBackImgNum == nBackImg) {
				monsterImgRange = m_lstMonsterImgRange[i];
			}
		}
		return monsterImgRange;
	}

	#region Invoke

	void Invoke_Combo_Attack( ) {

		Combo_Attack( );

		//콤보
		Invoke("Invoke_Combo_Attack", DataManager.COMBO_ATTACK_DELAY);
	}

	void Invoke_Next_StageEnd( ) {
		m_cEffectManager.Req_DestroyAllEffect( );

		Destroy_Abrasive( );

		// The stage is rebuilt with the next number before attacks are allowed again, so no input
		// lands between stages.
		DataManager.m_nHunt_StageNum += 1;
		Init_Stage( );

		DataManager.m_bStopAttack = false;
	}

	#endregion
}
