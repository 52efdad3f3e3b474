/*
 * Shows a one-off notice window when the sword level or the top jewel level falls in one of
 * several ranges. Req_Activate_NoticeWnd tries the sword check first and tries the jewel check
 * only if the sword check returns false. A matching check fills the title and script labels, adds
 * its notice number to AddOnDataManager.WND_NOTICE.m_lstNoticeWnd and passes the same number to
 * Character_Object.instance.Req_Activate_Ctrl. A number already in that list is skipped, so each
 * notice shows once while the list keeps it. Evt_Btn_Done undoes both steps: it deactivates the
 * character and hides the window.
 */
using UnityEngine;

public class NoticeWnd_Ctrl : MonoBehaviour 
{
	// Instance Class
	[Header("Instance")]
	public static NoticeWnd_Ctrl instance;

	// GUI
	[Header("GUI")]
	public UILabel m_lbTitle;
	public UILabel m_lbScript;
	public UILabel m_lbBtnDone;

	public void Initialize()
	{
		// Only the first object to initialize becomes the static instance. A later one keeps the
		// existing instance but still sets its own labels and hides itself.
		if(instance == null)
		{
			instance = this;
		}
		else
		{
			// None Activate
		}

		Init_Language();
		gameObject.SetActive(false);
	}

	// Init Language
	public void Init_Language()
	{
		m_lbBtnDone.text = Language_Data.Req_Get_Language_GUI("ID_WND_BTN_DONE");
	}

	// Req Activate Wnd
	public void Req_Activate_NoticeWnd()
	{
		// The || stops at the first true result. For example, at sword level 5 with notice 10
		// already recorded, the sword check returns false and the jewel check still runs.
		if(Set_Notice_GUI_SWORD() == true || Set_Notice_GUI_JEWEL() == true)
		{
			gameObject.SetActive(true);
		}
	}

	// Btn Event - Done
	public void Evt_Btn_Done()
	{
		// Pairs with the Req_Activate_Ctrl call made when the notice was filled, so the character
		// is turned off together with the window.
		Character_Object.instance.Req_Deactivate_Ctrl();
		gameObject.SetActive(false);
	}

	// Set Notice GUI Sword
	private bool Set_Notice_GUI_SWORD()
	{
		bool Is_Notice = true;

		// The ranges are 5–6, 8–9, 10–12, 13–14, 15–16, 23–25 and 30–32, mapped to notices 10
		// through 16. Levels outside them, such as 7, 20 or 40, fall through to the final return
		// false. For example, level 11 matches 10–12 and uses notice 12.
		if(DataManager.Sword_Value.nLevel >= 5 && DataManager.Sword_Value.nLevel <= 6)
		{
			if(Check_Already_Notice(10) == true)
			{
				Is_Notice = false;
				return Is_Notice;
			}
			else
			{
				// Recording the number here, before the window opens, is what makes the next call
				// with the same level return false through Check_Already_Notice.
				AddOnDataManager.WND_NOTICE.m_lstNoticeWnd.Add(10);

				// Sword Hunt
				m_lbTitle.text = Language_Data.Req_Get_Language_GUI("ID_NOTICE_TITLE_1");
				m_lbScript.text = Language_Data.Req_Get_Language_GUI("ID_NOTICE_SCRIPT_1");

				Character_Object.instance.Req_Activate_Ctrl(10);
				return Is_Notice;
			}
		}
		else
		{
			if(DataManager.Sword_Value.nLevel >= 8 && DataManager.Sword_Value.nLevel <= 9)
			{
				if(Check_Already_Notice(11) == true)
				{
					Is_Notice = false;
					return Is_Notice;
				}
				else
				{
					AddOnDataManager.WND_NOTICE.m_lstNoticeWnd.Add(11);
					// Sword Forge
					m_lbTitle.text = Language_Data.Req_Get_Language_GUI("ID_NOTICE_TITLE_2");
					m_lbScript.text = Language_Data.Req_Get_Language_GUI("ID_NOTICE_SCRIPT_2");

					Character_Object.instance.Req_Activate_Ctrl(11);
					return Is_Notice;
				}
			}
			else
			{
				if(DataManager.Sword_Value.nLevel >= 10 && DataManager.Sword_Value.nLevel <= 12)
				{
					if(Check_Already_Notice(12) == true)
					{
						Is_Notice = false;
						return Is_Notice;
					}
					else
					{
						AddOnDataManager.WND_NOTICE.m_lstNoticeWnd.Add(12);
						// Sword Status UP
						m_lbTitle.text = Language_Data.Req_Get_Language_GUI("ID_NOTICE_TITLE_3");
						m_lbScript.text = Language_Data.Req_Get_Language_GUI("ID_NOTICE_SCRIPT_3");

						Character_Object.instance.Req_Activate_Ctrl(12);
						return Is_Notice;
					}
				}
				else
				{
					if(DataManager.Sword_Value.nLevel >= 13 && DataManager.Sword_Value.nLevel <= 14)
					{
						if(Check_Already_Notice(13) == true)
						{
							Is_Notice = false;
							return Is_Notice;
						}
						else
						{
							AddOnDataManager.WND_NOTICE.m_lstNoticeWnd.Add(13);
							// Grind
							m_lbTitle.text = Language_Data.Req_Get_Language_GUI("ID_NOTICE_TITLE_4");
							m_lbScript.text = Language_Data.Req_Get_Language_GUI("ID_NOTICE_SCRIPT_4");

							Character_Object.instance.Req_Activate_Ctrl(13);
							return Is_Notice;
						}	
					}
					else
					{
						if(DataManager.Sword_Value.nLevel >= 15 && DataManager.Sword_Value.nLevel <= 16)
						{
							if(Check_Already_Notice(14) == true)
							{
								Is_Notice = false;
								return Is_Notice;
							}
							else
							{
								AddOnDataManager.WND_NOTICE.m_lstNoticeWnd.Add(14);
								// PVP
								m_lbTitle.text = Language_Data.Req_Get_Language_GUI("ID_NOTICE_TITLE_5");
								m_lbScript.text = Language_Data.Req_Get_Language_GUI("ID_NOTICE_SCRIPT_5");

								Character_Object.instance.Req_Activate_Ctrl(14);
								return Is_Notice;
							}
						}
						else
						{
							if(DataManager.Sword_Value.nLevel >= 23 && DataManager.Sword_Value.nLevel <= 25)
							{
								if(Check_Already_Notice(15) == true)
								{
									Is_Notice = false;
									return Is_Notice;
								}
								else
								{
									AddOnDataManager.WND_NOTICE.m_lstNoticeWnd.Add(15);
									// Book
									m_lbTitle.text = Language_Data.Req_Get_Language_GUI("ID_NOTICE_TITLE_6");
									m_lbScript.text = Language_Data.Req_Get_Language_GUI("ID_NOTICE_SCRIPT_6");

									Character_Object.instance.Req_Activate_Ctrl(15);
									return Is_Notice;
								}
							}
							else
							{
								if(DataManager.Sword_Value.nLevel >= 30 && DataManager.Sword_Value.nLevel <= 32)
								{
									if(Check_Already_Notice(16) == true)
									{
										Is_Notice = false;
										return Is_Notice;
									}
									else
									{
										AddOnDataManager.WND_NOTICE.m_lstNoticeWnd.Add(16);
										// End
										m_lbTitle.text = Language_Data.Req_Get_Language_GUI("ID_NOTICE_TITLE_7");
										m_lbScript.text = Language_Data.Req_Get_Language_GUI("ID_NOTICE_SCRIPT_7");

										Character_Object.instance.Req_Activate_Ctrl(16);
										return Is_Notice;
									}
								}
							}
						}
					}
				}
			}
		}

		// Reached only when the sword level is in none of the ranges.
		return false;
	}

	// Set Notice GUI Jewel
	private bool Set_Notice_GUI_JEWEL()
	{
		bool Is_Notice = true;

		// The top jewel level uses ranges 5–7 and 10–12, mapped to notices 17 and 18. These
		// numbers continue after the sword notices, so both share one list without clashing.
		if(DataManager.Get_TopLevel_Jewel() >= 5 && DataManager.Get_TopLevel_Jewel() <= 7)
		{
			if(Check_Already_Notice(17) == true)
			{
				Is_Notice = false;
				return Is_Notice;
			}
			else
			{
				AddOnDataManager.WND_NOTICE.m_lstNoticeWnd.Add(17);

				// Jewel
				m_lbTitle.text = Language_Data.Req_Get_Language_GUI("ID_NOTICE_TITLE_8");
				m_lbScript.text = Language_Data.Req_Get_Language_GUI("ID_NOTICE_SCRIPT_8");

				Character_Object.instance.Req_Activate_Ctrl(17);
				return Is_Notice;
			}
		}
		else
		{
			if(DataManager.Get_TopLevel_Jewel() >= 10 && DataManager.Get_TopLevel_Jewel() <= 12)
			{
				if(Check_Already_Notice(18) == true)
				{
					Is_Notice = false;
					return Is_Notice;
				}
				else
				{
					AddOnDataManager.WND_NOTICE.m_lstNoticeWnd.Add(18);
					// Jewel Level Up
					m_lbTitle.text = Language_Data.Req_Get_Language_GUI("ID_NOTICE_TITLE_9");
					m_lbScript.text = Language_Data.Req_Get_Language_GUI("ID_NOTICE_SCRIPT_9");

					Character_Object.instance.Req_Activate_Ctrl(18);
					return Is_Notice;
				}
			}
		}

		// Reached when the top jewel level is in neither range, so the window stays hidden unless
		// the sword check matched.
		return false;
	}

	// Check Already Notice
	private bool Check_Already_Notice(int Num)
	{
		bool Is_Notice = false;

		// Linear scan of the shared list that returns at the first match. A number stored twice
		// still gives true.
		foreach(int nNoticeNum in AddOnDataManager.WND_NOTICE.m_lstNoticeWnd)
		{
			if(Num == nNoticeNum)
			{
				Is_Notice = true;
				return Is_Notice;
			}
			else
			{
				// None Activate
			}
		}

		return Is_Notice;
	}
}
