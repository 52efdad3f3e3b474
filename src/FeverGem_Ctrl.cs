/*
 * Replays the gems stored in DataManager.m_lstGemObject as new gem objects that fly to the sword
 * during jewel time, one every 0.1 s, and ends jewel time once the gem group has no children left.
 * The first Initialize call sets the static instance.
 */
using UnityEngine;
using System;

public class FeverGem_Ctrl : MonoBehaviour
{
	[Header("Instance")]
	public static FeverGem_Ctrl instance;
	
	[Header("Objects")]
    public GameObject 		m_cGemGroup;
    public Gem_Object 		m_cGemObject_Org;

	private int 			m_nJewel_IDX;

	private Vector3			m_vecSwordPos;
	
	public void Initialize( Vector3 vecSwordPos )
	{
		if( instance == null )
			instance 				= this;

		m_vecSwordPos				= vecSwordPos;
		
		//활성
		gameObject.SetActive(true);
	}
	
	public void Req_Activate_JewelTime()
	{
		//예약 초기화
		CancelInvoke();

		m_nJewel_IDX				= 0;
		// Needed because Invoke_Make_Jewel indexes the list without checking; with three gems they
		// spawn at 0, 0.1 and 0.2 s.
		if( DataManager.m_lstGemObject.Count > 0 )
			InvokeRepeating("Invoke_Make_Jewel", 0.00f, 0.1f);
	}


    public void Req_Destriy_Jewel( int nExp )
    {
        SwordUpgrade_Ctrl.instance.Req_Sword_JewelHit( nExp );
    }

	public void Req_Check_FeverJewelTime()
	{
		//보석 전체 모두 했을 때,,

		int nChildCount			= m_cGemGroup.transform.GetChildCount();
		// Only an empty group ends jewel time; with any gem left, nothing changes.
		if( nChildCount <= 0 )
		{
			DataManager.m_bJewelTime	= false;
			EffectManager.instance.Req_Fever_Effect();

			SwordUpgrade_Ctrl.instance.Req_Sword_JewelHit( 0 );
		}
	}

	void Invoke_Make_Jewel()
	{
		Gem_Object m_cGemTemp		= DataManager.m_lstGemObject[ m_nJewel_IDX ];

		//생성
		Gem_Object m_cGemObject		= Instantiate(m_cGemObject_Org);
		
		//위치 확인
		m_cGemObject.transform.parent = m_cGemGroup.transform;
		
		//초기화
		m_cGemObject.Initialize( m_cGemTemp.nGEM_KIND, m_cGemTemp.nGEM_LEVEL, false, 0, 0.0f  );
		
		//보석 드랍
		m_cGemObject.Req_MoveToSword( m_vecSwordPos );

		//카운트 증가
		m_nJewel_IDX++;

		//다 되었으면,,
		if( DataManager.m_lstGemObject.Count <= m_nJewel_IDX )
		{
			// Resetting the index and cancelling the repeat keeps the next call from reading past
			// the end of the list.
			m_nJewel_IDX				= 0;
			
			CancelInvoke("Invoke_Make_Jewel");
		}
	}
}
