/*
 * Builds and runs a stage-select window with two scroll lists, one of hunt stage rows and one of
 * boss stage items. Initialize must run first: it creates the item lists, clones the template
 * items into their grids, hides everything and sets the titles. Req_Activate_Ctrl shows one list,
 * springs its view to a fixed offset, refreshes the lock state of the hunt rows and shows the
 * window. Boss picks come from Update as taps, and hunt picks come through Evt_Btn_Hunt_Stage.
 * Both pass the index to MainGUI_Ctrl and play a button sound.
 */
using UnityEngine;
using System.Collections.Generic;

public class StageSelcte_Wnd : MonoBehaviour 
{
	[Header("Reperence Class")]
	public MainGUI_Ctrl 			m_cMainGUI_Ctrl 			= null;

	[Header("Hunt Scroll Object")]
	public GameObject 				m_Hunt_Scroll 				= null;
	public GameObject 				m_Hunt_Scroll_View			= null;
	public GameObject 				m_Hunt_Scroll_Grid 			= null;
	public Hunt_ScrollItem			m_Hunt_ScrollItem			= null;

	[Header("Boss Scroll Object")]
	public GameObject 				m_Boss_Scroll 				= null;
	public GameObject 				m_Boss_Scroll_View			= null;
	public GameObject 				m_Boss_Scroll_Grid 			= null;
	public Boss_ScrollItem 			m_Boss_ScrollItem 			= null;

	[Header("Language Label")]
	public UILabel					m_lbHuntTitle				= null;
	public UILabel 					m_lbBossTitle				= null;

	/***************************************************
	 * Variable
	 ***************************************************/
	float 							m_fMouseDown_Y				= 0;				
	/// <summary>
	/// Filled once by Create_Hunt_Scroll; entry i is a row whose first stage index is i *
	/// BTN_WIDTH_CNT.
	/// </summary>
	private List<Hunt_ScrollItem>	m_lstHuntScrollItem			= null;
	/// <summary>
	/// One item per boss stage, in creation order; Reset_Language walks this list.
	/// </summary>
	private List<Boss_ScrollItem> 	m_lstBossScrollItem			= null;

	/***************************************************
	 * Initialize Function
	 ***************************************************/
	public void Initialize()
	{
		// The lists must exist before the Create_ calls, which add every clone to them.
		m_lstHuntScrollItem 	= new List<Hunt_ScrollItem> ();
		m_lstBossScrollItem 	= new List<Boss_ScrollItem> ();

		Create_Hunt_Scroll ();
		m_Hunt_Scroll.SetActive (false);
		// Only the template is hidden here; each clone was already activated in
		// Create_Hunt_Scroll.
		m_Hunt_ScrollItem.gameObject.SetActive (false);

		Create_Boss_Scroll ();
		m_Boss_Scroll.SetActive (false);
		m_Boss_ScrollItem.gameObject.SetActive (false);

		Init_Language ();

		// The window stays hidden until Req_Activate_Ctrl shows it.
		this.gameObject.SetActive (false);
	}

	public void Init_Language()
	{
		m_lbHuntTitle.text 	= Language_Data.Req_Get_Language_GUI ("ID_FIELD_STAGE");
		m_lbBossTitle.text 	= Language_Data.Req_Get_Language_GUI ("ID_BOSS_STAGE");
	}

	public void Reset_Language()
	{
		// Refreshes both titles and each boss item's text; the hunt rows are not called here.
		Init_Language ();

		for (int i = 0; i < m_lstBossScrollItem.Count; i++) 
		{
			m_lstBossScrollItem [i].Init_Language ();
		}
	}

	/// <summary>
	/// Tap detection runs only while the boss list is active; hunt stage clicks reach
	/// Evt_Btn_Hunt_Stage another way.
	/// </summary>
	void Update()
	{
		// 스크롤은 마우스 업 다운
		if(m_Boss_Scroll.active)
		{
			// The press height is recorded only when the press lands on a BOSS_SELECT object.
			// A press elsewhere leaves a height no release is near, so that release selects nothing.
			if (Input.GetMouseButtonDown (0)) 			// 마우스 왼쪽버튼 
			{			
				if (UICamera.hoveredObject != null &&
				    UICamera.hoveredObject.tag == "BOSS_SELECT") 
				{
					m_fMouseDown_Y = Input.mousePosition.y;
				}
				else
				{
					m_fMouseDown_Y = float.MaxValue;
				}
			}
			else if (Input.GetMouseButtonUp (0)) 		// 마우스 왼쪽버튼 
			{
				if (UICamera.hoveredObject != null &&
				    UICamera.hoveredObject.tag == "BOSS_SELECT") 
				{		
					// A press at y=300 and a release at y=306 give 6, which is under 10 and counts
					// as a tap. A release at y=320 gives 20, which is treated as a scroll drag and
					// selects nothing.
					float fMoveDist_Y = Mathf.Abs (Input.mousePosition.y - m_fMouseDown_Y);

					if (fMoveDist_Y < 10f) 
					{
						Boss_ScrollItem cObj = UICamera.hoveredObject.GetComponent<Boss_ScrollItem> ();

						// Boss items with ENABLE false ignore taps.
						if(cObj.ENABLE == true)
						{
							Evt_Btn_Boss_Stage (cObj.IDX);
						}
					}
				}

			}
		}
	}

	/***************************************************
	 * Key Function
	 ***************************************************/
	public void Req_Activate_Ctrl( Enum.HUNT_STAGE nStageKind )
	{
		// Both lists are hidden first so that only the chosen kind shows. Any other enum value
		// leaves both hidden, but the window still opens.
		m_Hunt_Scroll.SetActive (false);
		m_Boss_Scroll.SetActive (false);

		switch (nStageKind) 
		{
		case Enum.HUNT_STAGE.HUNT:
			m_Hunt_Scroll.SetActive (true);
			Reset_Position_Hunt_Scroll ();
			break;
		case Enum.HUNT_STAGE.BOSS:			
			m_Boss_Scroll.SetActive (true);
			Reset_Position_Boss_Scroll ();
			break;
		}

		// Unlock state is refreshed on every activation, even when the boss list is the one shown.
		Update_UnLock_HuntStage ();

		this.gameObject.SetActive (true);
	}

	public void Req_Deactivate_Ctrl()
	{
		Deactivate_Ctrl ();
	}

	/***************************************************
	 * Event Function
	 ***************************************************/
	public void Evt_Btn_Hunt_Stage(StageBtn_Object BtnObj)
	{
		m_cMainGUI_Ctrl.Evt_Hunt_Stage (BtnObj.IDX);
		Sound_Manager.instance.Req_Play_Sound (Enum.SOUND.BUTTON);
	}	

	public void Evt_Btn_Boss_Stage(int IDX)
	{
		m_cMainGUI_Ctrl.Evt_Boss_Stage (IDX);
		Sound_Manager.instance.Req_Play_Sound (Enum.SOUND.BUTTON);
	}

	/***************************************************
	 * System Function
	 ***************************************************/
	void Create_Hunt_Scroll()
	{
		m_Hunt_Scroll_Grid.SetActive (true);

		// Each stage spans HUNT_STAGE_UNIT table entries, and the integer division drops a partial
		// group.
		int nTotalStage = Table_Data.m_lstHuntStage.Count / DataManager.HUNT_STAGE_UNIT;

		int nMaxLoopCount 	= nTotalStage/ Hunt_ScrollItem.BTN_WIDTH_CNT;
		// Rows hold BTN_WIDTH_CNT stages, rounded up. With 23 stages and a width of 5, there are 4
		// full rows plus a remainder of 3, so 5 rows; the last row starts at 20 and is told the
		// total is 23.
		int nResult 		= nTotalStage % Hunt_ScrollItem.BTN_WIDTH_CNT;

		if (nResult > 0)
			nMaxLoopCount++;

		for (int i = 0; i < nMaxLoopCount; i++) 
		{
			Hunt_ScrollItem cObj 	= Instantiate (m_Hunt_ScrollItem);
			cObj.Initialize (i * Hunt_ScrollItem.BTN_WIDTH_CNT, nTotalStage);

			// Setting parent keeps the world transform, so local z and scale are reset afterwards
			// to lay the clone flat at unit size in the grid.
			cObj.transform.parent 		= m_Hunt_Scroll_Grid.transform;
			cObj.transform.localPosition = new Vector3 (cObj.transform.localPosition.x, cObj.transform.localPosition.y, 0);
			cObj.transform.localScale 	= new Vector3 (1, 1, 1);

			cObj.gameObject.SetActive (true);

			m_lstHuntScrollItem.Add (cObj);
		}
	}

	void Create_Boss_Scroll()
	{
		m_Boss_Scroll_Grid.SetActive (true);

		// Each boss item gets its loop index as its stage index.
		for (int i = 0; i < DataManager.BOSS_STAGE_CNT; i++) 
		{
			Boss_ScrollItem cObj 		= Instantiate (m_Boss_ScrollItem);
			cObj.Initialize (i);

			cObj.transform.parent 		= m_Boss_Scroll_Grid.transform;
			cObj.transform.localPosition = new Vector3 (cObj.transform.localPosition.x, cObj.transform.localPosition.y, 0);
			cObj.transform.localScale 	= new Vector3 (1, 1, 1);

			cObj.gameObject.SetActive (true);

			m_lstBossScrollItem.Add (cObj);
		}
	}

	void Deactivate_Ctrl()
	{
		m_Hunt_Scroll.SetActive (false);
		// Mirrors Req_Activate_Ctrl in reverse: both lists and the window are hidden.
		m_Boss_Scroll.SetActive (false);

		this.gameObject.SetActive (false);
	}

	void Reset_Position_Hunt_Scroll()
	{
		UIPanel cPanel = m_Hunt_Scroll_View.GetComponent<UIPanel> ();
		// Springs the hunt view to a fixed local offset with strength 6. The boss view uses y=350
		// instead of 400.
		SpringPanel.Begin (cPanel.cachedGameObject, new Vector3 (0, 400, 0), 6.0f);
	}

	void Reset_Position_Boss_Scroll()
	{
		UIPanel cPanel = m_Boss_Scroll_View.GetComponent<UIPanel> ();
		SpringPanel.Begin (cPanel.cachedGameObject, new Vector3 (0, 350, 0), 6.0f);
	}

	void Update_UnLock_HuntStage()
	{
		for (int i = 0; i < m_lstHuntScrollItem.Count; i++) 
		{
			// Each row updates its own buttons' lock state.
			m_lstHuntScrollItem[i].Req_UnLock_HuntStage ();
		}
	}
}
