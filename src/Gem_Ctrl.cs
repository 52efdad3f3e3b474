/*
 * Runs the gem board: saved gems are rebuilt as scene objects from DataManager's jewel list, new
 * gems are spawned into the shared DataManager.m_lstGemObject, and unequipped gems are laid out by
 * level. A touch picks up one gem and forwards move and release events to it. Timed skills drop
 * new gems and pick one pair to merge. Update_AutoCombine then slides that pair together over
 * later calls and merges it. Equipped gems live in the hole objects, whose levels and bonuses are
 * read back here.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


/// <summary>
/// Initialize must run once before the other calls, and Update_Auto_Skill must be called
/// repeatedly, since the auto-merge animation only advances on each of its calls.
/// </summary>
public class Gem_Ctrl : MonoBehaviour {

	[Header("Reperence Class")]
	public GemGUI_Ctrl m_cGemGUI_Ctrl;

	[Header("Objects")]
	public GameObject m_objGemGroup;
	public Gem_Object m_cGemObject_Org;
	public GemHole_Object[] m_arrGem_Hole;

	/// <summary>
	/// The gem held by the current touch, or null when no touch is in progress.
	/// </summary>
	GameObject m_objGemTemp;		//선택한 개체
	/// <summary>
	/// Animation progress for the current auto-merge pair; Auto_Combine sets it to zero and
	/// Update_AutoCombine raises it on each call.
	/// </summary>
	float m_fCombine_MoveTime;		//한개의 보석이 다른 보석을 이동하는 시간
	/// <summary>
	/// The pair chosen by Auto_Combine; it is null when no merge is running.
	/// </summary>
	List<Gem_Object> m_lstGem;		//자동 합성시 이동하는 블록

	public void Initialize( ) {
		m_objGemTemp = null;

		Init_Gem_Hole( );
		// Gems are cloned from the prototype before it is hidden, so the saved gems are cloned
		// while it is still active.
		Init_GemObjects( );

		m_cGemObject_Org.gameObject.SetActive(false);
		gameObject.SetActive(false);
	}

	public void Init_Reload( ) {
		// Scene gems are destroyed before the holes and gems are rebuilt from saved data, so no
		// gem appears twice.
		Destroy_GemObjects( );

		Init_Gem_Hole( );
		Init_GemObjects( );
	}

	public void UpdateInput( ) {

		if(!gameObject.active)
			return;

		//스와이프
		if(Input.touchCount > 0) {
			if(Input.touches[0].phase == TouchPhase.Began) {

				//터치한 조각 선택
				Vector3 touchPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
				Vector2 wp = new Vector2(touchPos.x, touchPos.y);
				Collider2D[] hit = Physics2D.OverlapPointAll(wp);
				if(hit != null && hit.Length > 0) {
					for(int i = 0 ; i < hit.Length ; i++) {
						// Only the first hit that carries a Gem_Object is used; an AUTO gem under
						// the finger ends the scan, so a gem being merged can't be grabbed.
						if(hit[i].gameObject.GetComponent<Gem_Object>() != null) {
							Gem_Object gemObject = hit[i].gameObject.GetComponent<Gem_Object>();

							if(gemObject.nSTATE == Gem_Object.JEWEL_STATE.AUTO)				//자동이라면...
								return;

							gemObject.nSTATE = Gem_Object.JEWEL_STATE.TOUCH;
							m_objGemTemp = gemObject.gameObject;
							m_objGemTemp.GetComponent<Gem_Object>().Req_TouchDown( );
							return;
						}
					}
				}
			}
			else if(Input.touches[0].phase == TouchPhase.Moved) {
				if(m_objGemTemp != null) {
					m_objGemTemp.GetComponent<Gem_Object>().Req_TouchMove( );
				}
			}
			else if(Input.touches[0].phase == TouchPhase.Ended) {
				if(m_objGemTemp != null) {
					m_objGemTemp.GetComponent<Gem_Object>().Req_TouchUp( );
					// The state goes back to NONE after the release is handled, so the gem can be
					// picked by auto-merge again.
					m_objGemTemp.GetComponent<Gem_Object>().nSTATE = Gem_Object.JEWEL_STATE.NONE;
					m_objGemTemp = null;
				}
			}
		}
	}

	public void Update_Auto_Skill( ) {
		//자동조각 (GOLD, GEM SKILL)
		if(DataManager.Skill_Buff_State.bAuto_Drop_Buff)
		{
			// Each skill fires only when its interval is set and its cooldown has run out, and
			// firing reloads the cooldown from the interval.
			if(DataManager.Skill_Increase_Value.nAuto_Drop_Time > 0 && DataManager.Cool_Time.nAuto_Drop_Sec <= 0)
			{
				DataManager.Cool_Time.nAuto_Drop_Sec = DataManager.Skill_Increase_Value.nAuto_Drop_Time;
				Evt_Make_Gem_Btn( Enum.GEM_KIND.NONE );

			}
		}

		//자동신의 숨결 (GOLD, GEM SKILL)
		if(DataManager.Skill_Buff_State.bAuto_Combine_Buff)
		{
			if(DataManager.Skill_Increase_Value.nAuto_Combine_Time > 0 && DataManager.Cool_Time.nAuto_Combine_Sec <= 0)
			{
				DataManager.Cool_Time.nAuto_Combine_Sec = DataManager.Skill_Increase_Value.nAuto_Combine_Time;
				Auto_Combine( );
			}
		}


		//조각거울 구매 처리시
		if (AddOnDataManager.bJEWEL_SLOT_OPEN == true)
		{
			m_arrGem_Hole[3].Req_Activate();
			m_arrGem_Hole[4].Req_Activate();
		}
		else
		{
			//추가구슬
			if (DataManager.Jewel_Data.nJewel_Hole_Cnt == 4)
			{
				m_arrGem_Hole[3].Req_Activate();
			}
			else if (DataManager.Jewel_Data.nJewel_Hole_Cnt == 5)
			{
				m_arrGem_Hole[4].Req_Activate();
			}
		}

		Update_AutoCombine( );
	}

	#region Control

	public void Req_Activate_Ctrl( ) {
		Evt_Update_Gem_Bonus( false );
		Sort_Gem( );

		this.gameObject.SetActive(true);
	}

	public void Req_Deactivate_Ctrl( ) {
		this.gameObject.SetActive(false);
	}

	public GemHole_Object Req_Get_HoleObject(int IDX) {
		return m_arrGem_Hole[IDX];
	}

	public bool Req_Check_Tutorial_Done( ) {
		//튜토 2 : 보석이 2.1 이상인 보석이 존재하는지?
		foreach(Gem_Object obj in DataManager.m_lstGemObject) {
			// Any gem at level 2 or above, equipped or not, counts as done.
			if(obj.nGEM_LEVEL >= 2)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Sums the equipped levels of every hole holding the asked kind; with DAMAGE at levels 2 and 3
	/// in two holes it returns 5, and any other kind returns 0.
	/// </summary>
	public int Req_Get_Equiped_Info(Enum.GEM_KIND nKind) {
		int nDamage = 0;
		int nCritDmg = 0;
		int nCritRate = 0;

		foreach(GemHole_Object obj in m_arrGem_Hole) {
			if(obj.EQUIPED_KIND == Enum.GEM_KIND.DAMAGE) {
				nDamage += obj.EQUIPED_LEVEL;
			}
			else if(obj.EQUIPED_KIND == Enum.GEM_KIND.CRITICAL_DMG) {
				nCritDmg += obj.EQUIPED_LEVEL;
			}
			else if(obj.EQUIPED_KIND == Enum.GEM_KIND.CRITICAL_RATE) {
				nCritRate += obj.EQUIPED_LEVEL;
			}
		}

		if(nKind == Enum.GEM_KIND.DAMAGE)
			return nDamage;
		else if(nKind == Enum.GEM_KIND.CRITICAL_DMG)
			return nCritDmg;
		else if(nKind == Enum.GEM_KIND.CRITICAL_RATE)
			return nCritRate;

		return 0;
	}

	#endregion

	#region Request

	//조각추가 테스트
	public void Req_Make_Gem_Test(Enum.GEM_KIND nGemKind = Enum.GEM_KIND.NONE) {

		// Only capacity is checked here, not the remaining drop count, though that count is still
		// lowered.
		if(DataManager.Jewel_Data.nJewel_Capacity_Cnt >= DataManager.Skill_Increase_Value.nCapacity_Max)
			return;

		Gem_Object jewelObject = Instantiate(m_cGemObject_Org);
		jewelObject.transform.parent = m_objGemGroup.transform;

		jewelObject.Initialize(nGemKind, 0);
		DataManager.m_lstGemObject.Add(jewelObject);

		DataManager.Jewel_Data.nJewel_Capacity_Cnt = DataManager.m_lstGemObject.Count;
		DataManager.Jewel_Data.nJewel_Drop_Cnt -= 1;
		DataManager.Update_GUI( );
	}

	//Copy
	public void Req_Jewel_Copy() {

		// One copy is made for each of the first three holes, with the hole's equipped kind and
		// level; an empty hole uses that slot's default kind, the same mapping Init_Gem_Hole uses.
		for(int i = 0 ; i < 3 ; i++) {
			Gem_Object jewelObject = Instantiate(m_cGemObject_Org);
			jewelObject.transform.parent = m_objGemGroup.transform;

			Enum.GEM_KIND kind = m_arrGem_Hole[i].EQUIPED_KIND;
			if(kind == Enum.GEM_KIND.NONE) {
				if(i == 0) {
					kind = Enum.GEM_KIND.DAMAGE;
				}
				else if(i == 1) {
					kind = Enum.GEM_KIND.CRITICAL_DMG;
				}
				else if( i == 2 ) {
					kind = Enum.GEM_KIND.CRITICAL_RATE;
				}
			}

			jewelObject.Initialize(kind, m_arrGem_Hole[i].EQUIPED_LEVEL);
			DataManager.m_lstGemObject.Add(jewelObject);

			// The capacity count is taken from the list size instead of being raised by one, so it
			// always matches the list.
			DataManager.Jewel_Data.nJewel_Capacity_Cnt = DataManager.m_lstGemObject.Count;
			DataManager.Update_GUI( );
		}
	}

	//조각추가
	public void Evt_Make_Gem_Btn(Enum.GEM_KIND nGemKind = Enum.GEM_KIND.NONE) {

		// A gem is made only while drops remain and the board is below capacity.
		if(DataManager.Jewel_Data.nJewel_Drop_Cnt <= 0)
			return;

		if(DataManager.Jewel_Data.nJewel_Capacity_Cnt >= DataManager.Skill_Increase_Value.nCapacity_Max)
			return;


		Gem_Object jewelObject = Instantiate(m_cGemObject_Org);
		jewelObject.transform.parent = m_objGemGroup.transform;

		jewelObject.Initialize(nGemKind, 0);
		DataManager.m_lstGemObject.Add(jewelObject);

		DataManager.Jewel_Data.nJewel_Capacity_Cnt = DataManager.m_lstGemObject.Count;
		DataManager.Jewel_Data.nJewel_Drop_Cnt -= 1;
		DataManager.Update_GUI( );
	}

	public void Evt_Update_Gem_Bonus(bool bUpdateGUI = false) {
		// The totals are zeroed first, and only holes with an index below nJewel_Hole_Cnt are
		// asked to update them.
		DataManager.Gem_Bonus.nDamage = 0;
		DataManager.Gem_Bonus.nCritical_Dmg = 0;
		DataManager.Gem_Bonus.fCritical_per = 0;

		for(int i = 0 ; i < m_arrGem_Hole.Length ; i++) {
			//추가 슬롯
			if (i < DataManager.Jewel_Data.nJewel_Hole_Cnt)
			{
				m_arrGem_Hole[i].Req_Update_GemBonus();
			}
		}

		if(bUpdateGUI)
			DataManager.Update_GUI( );
	}

	public void Evt_Destroy_Gem(Gem_Object obj) {
		// This only unregisters the gem and refreshes counts; the caller destroys the GameObject.
		DataManager.m_lstGemObject.Remove(obj);
		DataManager.Jewel_Data.nJewel_Capacity_Cnt = DataManager.m_lstGemObject.Count;
		DataManager.Update_GUI( );
	}

	#endregion 

	void Init_Gem_Hole( ) {
		for(int i = 0 ; i < m_arrGem_Hole.Length ; i++) {
			Enum.GEM_KIND nKind = Enum.GEM_KIND.NONE;
			switch(i) {
				case 0: nKind = Enum.GEM_KIND.DAMAGE; break;
				case 1: nKind = Enum.GEM_KIND.CRITICAL_DMG; break;
				case 2: nKind = Enum.GEM_KIND.CRITICAL_RATE; break;
			}

			// Holes below the unlocked count are set up as usable; with a count of 3 and five
			// holes, holes 3 and 4 are set up as locked, and any hole from index 3 on gets kind
			// NONE.
			if (i < DataManager.Jewel_Data.nJewel_Hole_Cnt)
			{
				m_arrGem_Hole[i].Initialize(nKind, true, i);
			}
			else
			{
				m_arrGem_Hole[i].Initialize(nKind, false, i);
			}
		}
	}

	void Init_GemObjects( ) {	

		foreach(DataManager.JEWEL_OBJECT jewelObject in DataManager.Jewel_List.m_lstJewelObjects) {
			Gem_Object gemObject = Instantiate(m_cGemObject_Org);
			gemObject.transform.parent = m_objGemGroup.transform;

			gemObject.Initialize(
				jewelObject.m_nKind,
				jewelObject.m_nLevel,
				jewelObject.m_bEquiped,
				jewelObject.m_nEquiped_IDX,
				jewelObject.m_fEquiped_Bonus
			);
			DataManager.m_lstGemObject.Add(gemObject);

			// The list is re-sorted after each saved gem, so the final layout is the one from the
			// last pass.
			Sort_Gem( );
		}
	}

	void Destroy_GemObjects( ) {
		// Scene objects are destroyed before the shared list is cleared, so none is left without a
		// reference.
		foreach(Gem_Object gemObject in DataManager.m_lstGemObject) {
			Destroy(gemObject.gameObject);
		}
		DataManager.m_lstGemObject.Clear( );

		DataManager.Clear_Memory( );
	}

	/// <summary>
	/// Finds the lowest level below the top one with two unequipped, untouched gems of one kind and
	/// marks that pair AUTO; two top-level gems are never merged, as when dropped on each other. At
	/// one level Damage beats critical damage, which beats critical rate.
	/// </summary>
	void Auto_Combine( ) {
		m_fCombine_MoveTime = 0;
		List<Gem_Object> lstDamage = new List<Gem_Object>( );
		List<Gem_Object> lstCriticalDmg = new List<Gem_Object>( );
		List<Gem_Object> lstCriticalRate = new List<Gem_Object>( );
		// Levels run from 1 up to one below the table size, and the first level holding a pair
		// ends the search.
		for(int i = 1 ; i < Table_Data.m_lstJEWEL_Damage.Count ; i++) {
			foreach(Gem_Object jewelObj in DataManager.m_lstGemObject) {
				if(jewelObj.bEQUIPED == false && jewelObj.nGEM_LEVEL == i && jewelObj.nSTATE != Gem_Object.JEWEL_STATE.TOUCH) {
					if(jewelObj.nGEM_KIND == Enum.GEM_KIND.DAMAGE) {
						lstDamage.Add(jewelObj);
					}
					if(jewelObj.nGEM_KIND == Enum.GEM_KIND.CRITICAL_DMG) {
						lstCriticalDmg.Add(jewelObj);
					}
					if(jewelObj.nGEM_KIND == Enum.GEM_KIND.CRITICAL_RATE) {
						lstCriticalRate.Add(jewelObj);
					}
				}
			}

			if(lstDamage.Count >= 2) {
				m_lstGem = new List<Gem_Object>( );
				m_lstGem.Add(lstDamage[0]);
				m_lstGem.Add(lstDamage[1]);
				m_lstGem[0].nSTATE = Gem_Object.JEWEL_STATE.AUTO;
				m_lstGem[1].nSTATE = Gem_Object.JEWEL_STATE.AUTO;
				break;
			}
			else if(lstCriticalDmg.Count >= 2) {
				m_lstGem = new List<Gem_Object>( );
				m_lstGem.Add(lstCriticalDmg[0]);
				m_lstGem.Add(lstCriticalDmg[1]);
				m_lstGem[0].nSTATE = Gem_Object.JEWEL_STATE.AUTO;
				m_lstGem[1].nSTATE = Gem_Object.JEWEL_STATE.AUTO;
				break;
			}
			else if(lstCriticalRate.Count >= 2) {
				m_lstGem = new List<Gem_Object>( );
				m_lstGem.Add(lstCriticalRate[0]);
				m_lstGem.Add(lstCriticalRate[1]);
				m_lstGem[0].nSTATE = Gem_Object.JEWEL_STATE.AUTO;
				m_lstGem[1].nSTATE = Gem_Object.JEWEL_STATE.AUTO;
				break;
			}
			
			lstDamage.Clear( );
			lstCriticalDmg.Clear( );
			lstCriticalRate.Clear( );
		}
	}


	void Update_AutoCombine( ) {

		if(m_lstGem != null && m_lstGem.Count >= 2 && m_lstGem[0] != null && m_lstGem[1] != null) {
			// Each call moves both gems toward each other and adds 0.05, so the merge finishes
			// after about ten calls.
			m_fCombine_MoveTime += 0.05f;

			m_lstGem[0].transform.localPosition = Vector3.Lerp(m_lstGem[0].transform.localPosition, m_lstGem[1].transform.localPosition, m_fCombine_MoveTime);			
			m_lstGem[1].transform.localPosition = Vector3.Lerp(m_lstGem[1].transform.localPosition, m_lstGem[0].transform.localPosition, m_fCombine_MoveTime);


			if(m_fCombine_MoveTime >= 0.5f) {
				m_fCombine_MoveTime += 0.1f;

				// The surviving gem is upgraded and released back to NONE. The other gem is
				// unregistered before its object is destroyed, so the capacity count drops with
				// it.
				m_lstGem[0].Req_Combine_Gem( );
				Evt_Destroy_Gem(m_lstGem[1]);
				Destroy(m_lstGem[1].gameObject);
				m_lstGem[0].nSTATE = Gem_Object.JEWEL_STATE.NONE;
				m_lstGem.RemoveRange(0, 2);
				m_lstGem.Clear( );
				m_lstGem = null;
			}
		}
	}

	void Sort_Gem( ) {
		// Gems are ordered by level, highest first. Only unequipped gems take slot numbers,
		// counting from 1, so with levels 3, 2 (equipped), 1 the slots are 1 and 2.
		DataManager.m_lstGemObject.Sort(SortByScore);

		int nCnt = 0;
		for(int i = 0 ; i < DataManager.m_lstGemObject.Count ; i++) {

			if(DataManager.m_lstGemObject[i].bEQUIPED == false) {
				nCnt++;
				DataManager.m_lstGemObject[i].Req_Sort_Position(nCnt);
				DataManager.m_lstGemObject[i].nSTATE = Gem_Object.JEWEL_STATE.NONE;
			}
		}
	}

	private int SortByScore(Gem_Object p1, Gem_Object p2) {
		return p2.nGEM_LEVEL.CompareTo(p1.nGEM_LEVEL);
	}
}
