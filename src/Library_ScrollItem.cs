/*
 * Builds one row of a library scroll list: three slots for swords, jewels or monsters, picked from
 * Table_Data by the row number. Initialize must run first. It stores the kind and the first index,
 * hides and locks every slot, shows only buttons whose index exists in the table, and loads
 * images. Req_UnLock then reads unlock progress from DataManager, opens the matching slots, and
 * fills names and levels. A click on a slot hands its image, name and stats to Library_Ctrl.
 */
using UnityEngine;

public class Library_ScrollItem : MonoBehaviour 
{	
	public const int BTN_WIDTH_CNT = 3;

	[Header("Reperence Class")]
	public Library_Ctrl	m_cLibraryCtrl;

	[Header("GUI")]
	public UIButton m_btnInven_1;
	public UIButton m_btnInven_2;
	public UIButton m_btnInven_3;

	public UITexture m_texInven_1;
	public UITexture m_texInven_2;
	public UITexture m_texInven_3;

	public UITexture m_texLock_1;
	public UITexture m_texLock_2;
	public UITexture m_texLock_3;

	public UILabel 	m_lbInven_1;
	public UILabel 	m_lbInven_2;
	public UILabel 	m_lbInven_3;

	public UILabel	m_lbLv_1;
	public UILabel	m_lbLv_2;
	public UILabel	m_lbLv_3;

//---

	private Enum.LIBRARY m_nLibKind;
	private int m_nLine;
	/// <summary>
	/// Zero-based table index of the first slot, set in Initialize. Sword and monster slots add 0,
	/// 1 or 2 to it. Jewel slots use m_nLine instead, because each jewel row holds one level of
	/// each of the three gem kinds.
	/// </summary>
	private int m_nStartIDX;

	/// <summary>
	/// Resources paths built by Load_Inven_Image and passed to Library_Ctrl on click, so it shows
	/// the same image.
	/// </summary>
	private string m_strImagePath_1;
	private string m_strImagePath_2;
	private string m_strImagePath_3;

	/// <summary>
	/// Puts every slot into a hidden, disabled, locked state before deciding what to show, so
	/// nothing carries over from an earlier use of the row. Must run before Req_UnLock, which reads
	/// the kind and indices stored here.
	/// </summary>
	public void Initialize(Enum.LIBRARY nLibKind, int nLine)
	{
		m_nLibKind = nLibKind;
		m_nLine = nLine;
		m_nStartIDX = m_nLine * BTN_WIDTH_CNT;

		m_btnInven_1.gameObject.SetActive(false); 
		m_btnInven_2.gameObject.SetActive(false);
		m_btnInven_3.gameObject.SetActive(false);

		m_btnInven_1.isEnabled = false;
		m_btnInven_2.isEnabled = false;
		m_btnInven_3.isEnabled = false;

		m_lbInven_1.text = Language_Data.Req_Get_Language_GUI ("ID_LIB_LOCK");
		m_lbInven_2.text = Language_Data.Req_Get_Language_GUI ("ID_LIB_LOCK");
		m_lbInven_3.text = Language_Data.Req_Get_Language_GUI ("ID_LIB_LOCK");

		m_lbLv_1.gameObject.SetActive(false);
		m_lbLv_2.gameObject.SetActive(false);
		m_lbLv_3.gameObject.SetActive(false);

		m_texLock_1.gameObject.SetActive(true);
		m_texLock_2.gameObject.SetActive(true);
		m_texLock_3.gameObject.SetActive(true);

		// Shows only buttons whose index exists in the table, then loads textures for all three
		// slots, hidden ones included.
		Activate_Btn_Inven();
		Load_Inven_Image ();
	}

	/// <summary>
	/// Opens slots whose index is at or below DataManager's unlock index, then refreshes names. It
	/// only turns things on; locks and disabled buttons come from Initialize. Example: sword row 2
	/// (start 6) with SwordIDX 7 opens slots one and two (6 and 7 are at most 7), and slot three
	/// (8) stays locked.
	/// </summary>
	public void Req_UnLock()
	{
		// Item images start hidden, so a still-locked slot shows only its lock texture.
		m_texInven_1.gameObject.SetActive(false);
		m_texInven_2.gameObject.SetActive(false);
		m_texInven_3.gameObject.SetActive(false);

		switch(m_nLibKind)
		{
			/// 무기 종류일 경우에 처리
			case Enum.LIBRARY.SWORD:
			{
				if (m_nStartIDX <= DataManager.UnLock.SwordIDX) 
				{
					m_texLock_1.gameObject.SetActive(false);
					m_texInven_1.gameObject.SetActive(true);

					m_btnInven_1.isEnabled = true;
					m_lbLv_1.gameObject.SetActive(true);
				}

				if (m_nStartIDX+1 <= DataManager.UnLock.SwordIDX) 
				{
					m_texLock_2.gameObject.SetActive(false);
					m_texInven_2.gameObject.SetActive(true);

					m_btnInven_2.isEnabled = true;
					m_lbLv_2.gameObject.SetActive(true);
				}

				if (m_nStartIDX+2 <= DataManager.UnLock.SwordIDX) 
				{
					m_texLock_3.gameObject.SetActive(false);
					m_texInven_3.gameObject.SetActive(true);

					m_btnInven_3.isEnabled = true;
					m_lbLv_3.gameObject.SetActive(true);
				}
				break;
			}

			// Monster slots unlock like swords but never show a level label.
			case Enum.LIBRARY.MONSTER:
			{
				if (m_nStartIDX <= DataManager.UnLock.MonsterIDX) 
				{
					m_texLock_1.gameObject.SetActive(false);
					m_texInven_1.gameObject.SetActive(true);
					m_btnInven_1.isEnabled = true;
				}

				if (m_nStartIDX+1 <= DataManager.UnLock.MonsterIDX) 
				{
					m_texLock_2.gameObject.SetActive(false);
					m_texInven_2.gameObject.SetActive(true);
					m_btnInven_2.isEnabled = true;
				}

				if (m_nStartIDX+2 <= DataManager.UnLock.MonsterIDX) 
				{
					m_texLock_3.gameObject.SetActive(false);
					m_texInven_3.gameObject.SetActive(true);
					m_btnInven_3.isEnabled = true;
				}
				break;
			}

			/// 보석 종류일 경우에 처리
			case Enum.LIBRARY.JEWEL:
			{
				// Each jewel column has its own unlock index, compared against the row number, so
				// the three gem kinds in one row unlock independently.
				if (m_nLine <= DataManager.UnLock.DamageGem_IDX) 
				{
					m_texLock_1.gameObject.SetActive(false);
					m_texInven_1.gameObject.SetActive(true);
					m_btnInven_1.isEnabled = true;
				
					m_lbLv_1.gameObject.SetActive(true);
				}

				if (m_nLine <= DataManager.UnLock.CriticalDmgGem_IDX) 
				{
					m_texLock_2.gameObject.SetActive(false);
					m_texInven_2.gameObject.SetActive(true);
					m_btnInven_2.isEnabled = true;

					m_lbLv_2.gameObject.SetActive(true);
				}

				if (m_nLine <= DataManager.UnLock.CriticalRateGem_IDX) 
				{
					m_texLock_3.gameObject.SetActive(false);
					m_texInven_3.gameObject.SetActive(true);
					m_btnInven_3.isEnabled = true;

					m_lbLv_3.gameObject.SetActive(true);
				}
				break;
			}
		}

		// Names depend on the isEnabled flags set just above, so this call must come last.
		Load_Inven_Name();
	}

	/// <summary>
	/// For swords, also sends the one-based level and the stats of table row m_nStartIDX. For
	/// jewels, sends the row's damage range. Monsters get only the shared call and the sound.
	/// </summary>
	public void Evt_Btn_Inven_1()
	{
		m_cLibraryCtrl.Evt_Activate_InvenObject(m_strImagePath_1, m_lbInven_1.text, m_nLibKind);

		switch(m_nLibKind)
		{
			case Enum.LIBRARY.SWORD:
				m_cLibraryCtrl.Req_Set_SwordInfo (m_nStartIDX + 1,
												Table_Data.m_lstSWORD_LEVEL[m_nStartIDX].nDamage, Table_Data.m_lstSWORD_LEVEL[m_nStartIDX].fStamina, 
												Table_Data.m_lstSWORD_LEVEL[m_nStartIDX].nCritical_Dmg, Table_Data.m_lstSWORD_LEVEL[m_nStartIDX].fCritical_Rate);
				break;
			case Enum.LIBRARY.JEWEL:
				string strTitle = Language_Data.Req_Get_Language_GUI("ID_VIEW_ATTACK"); 
				// Example: row 0 with min 5 and max 9 gives the title followed by " + 5 ~ 9",
				// shown as level 1.
				m_cLibraryCtrl.Req_Set_JewelInfo(m_nLine + 1, strTitle + string.Format(" + {0} ~ {1}", 
										Table_Data.m_lstJEWEL_Damage[m_nLine].nDamage_Min, Table_Data.m_lstJEWEL_Damage[m_nLine].nDamage_Max));
				break;
		}

		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}

	public void Evt_Btn_Inven_2()
	{
		m_cLibraryCtrl.Evt_Activate_InvenObject(m_strImagePath_2, m_lbInven_2.text, m_nLibKind);

		switch(m_nLibKind)
		{
		case Enum.LIBRARY.SWORD:
			// The level passed is start plus 2, while the stat row is start plus 1, keeping the
			// one-based level in step with the zero-based row.
			m_cLibraryCtrl.Req_Set_SwordInfo (m_nStartIDX + 2,
											Table_Data.m_lstSWORD_LEVEL[m_nStartIDX + 1].nDamage, Table_Data.m_lstSWORD_LEVEL[m_nStartIDX +1].fStamina, 
											Table_Data.m_lstSWORD_LEVEL[m_nStartIDX+1].nCritical_Dmg, Table_Data.m_lstSWORD_LEVEL[m_nStartIDX+1].fCritical_Rate);
			break;
		case Enum.LIBRARY.JEWEL:
			string strTitle = Language_Data.Req_Get_Language_GUI("ID_VIEW_CRITICAL_DMG"); 
			m_cLibraryCtrl.Req_Set_JewelInfo(m_nLine + 1, strTitle + string.Format(" + {0} ~ {1}", 
						Table_Data.m_lstJEWEL_Critical_Dmg[m_nLine].nCritical_Dmg_Min, Table_Data.m_lstJEWEL_Critical_Dmg[m_nLine].nCritical_Dmg_Max));
			break;
		}

		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}

	public void Evt_Btn_Inven_3()
	{
		m_cLibraryCtrl.Evt_Activate_InvenObject(m_strImagePath_3, m_lbInven_3.text, m_nLibKind);

		switch(m_nLibKind)
		{
		case Enum.LIBRARY.SWORD:
			m_cLibraryCtrl.Req_Set_SwordInfo (m_nStartIDX + 3,
											Table_Data.m_lstSWORD_LEVEL[m_nStartIDX + 2].nDamage, Table_Data.m_lstSWORD_LEVEL[m_nStartIDX +2].fStamina, 
											Table_Data.m_lstSWORD_LEVEL[m_nStartIDX+2].nCritical_Dmg, Table_Data.m_lstSWORD_LEVEL[m_nStartIDX+2].fCritical_Rate);
			break;
		case Enum.LIBRARY.JEWEL:
			string strTitle = Language_Data.Req_Get_Language_GUI("ID_VIEW_CRITICAL_RATE"); 
			m_cLibraryCtrl.Req_Set_JewelInfo(m_nLine + 1, strTitle + string.Format(" + {0} ~ {1}%", 
						Table_Data.m_lstJEWEL_Critical_Rate[m_nLine].fCritical_Rate_Min, Table_Data.m_lstJEWEL_Critical_Rate[m_nLine].fCritical_Rate_Max));
			break;
		}

		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}

	/// <summary>
	/// Counts the table in slot units to decide which buttons exist; a partial last row shows only
	/// one or two buttons. Jewels count three slots per damage entry: with 5 entries (15 slots),
	/// row 4 (start 12) shows all three buttons and row 5 (start 15) shows none.
	/// </summary>
	private void Activate_Btn_Inven()
	{
		int nItemCnt = 0;

		switch(m_nLibKind)
		{
			case Enum.LIBRARY.SWORD:
			{
				nItemCnt = Table_Data.m_lstSWORD_LEVEL.Count;
				break;
			}

			case Enum.LIBRARY.JEWEL:
			{
				nItemCnt = (Table_Data.m_lstJEWEL_Damage.Count * 3);
				break;
			}
				
			case Enum.LIBRARY.MONSTER:
			{
				nItemCnt = Table_Data.m_lstMonster.Count;
				break;
			}
		}

		if (m_nStartIDX < nItemCnt)
		{
			m_btnInven_1.gameObject.SetActive(true);
		}

		if (m_nStartIDX+1 < nItemCnt)
		{
			m_btnInven_2.gameObject.SetActive (true);
		}

		if (m_nStartIDX+2 < nItemCnt)
		{
			m_btnInven_3.gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Image files are named by one-based number. Sword row 2 loads SWORD/7, 8 and 9; jewel row 2
	/// loads 3 from each of the three gem folders.
	/// </summary>
	private void Load_Inven_Image()
	{
		switch(m_nLibKind)
		{
			case Enum.LIBRARY.SWORD:
			{
				m_strImagePath_1 = "Image/Game/SWORD/" + (m_nStartIDX + 1).ToString();
				m_strImagePath_2 = "Image/Game/SWORD/" + (m_nStartIDX + 2).ToString();
				m_strImagePath_3 = "Image/Game/SWORD/" + (m_nStartIDX + 3).ToString();
				break;
			}
			case Enum.LIBRARY.JEWEL:
			{
				m_strImagePath_1 = "Image/Game/GEM/Damage/" + (m_nLine + 1).ToString();
				m_strImagePath_2 = "Image/Game/GEM/Critical_Damage/" + (m_nLine + 1).ToString();
				m_strImagePath_3 = "Image/Game/GEM/Critical_Rate/" + (m_nLine + 1).ToString();
				break;
			}
			case Enum.LIBRARY.MONSTER:
			{
				m_strImagePath_1 = "Image/Game/HUNT/ENEMY/" + (m_nStartIDX + 1).ToString();
				m_strImagePath_2 = "Image/Game/HUNT/ENEMY/" + (m_nStartIDX + 2).ToString();
				m_strImagePath_3 = "Image/Game/HUNT/ENEMY/" + (m_nStartIDX + 3).ToString();
				break;
			}
		}

		m_texInven_1.mainTexture = Resources.Load<Texture2D>(m_strImagePath_1);
		m_texInven_2.mainTexture = Resources.Load<Texture2D>(m_strImagePath_2);
		m_texInven_3.mainTexture = Resources.Load<Texture2D>(m_strImagePath_3);
	}

	/// <summary>
	/// Locked slots keep the lock text; enabled slots get a table name and a level label. Swords
	/// and monsters look up the slot's zero-based index and show that index plus one. All jewel
	/// slots in a row show the same level, the row number plus one, and pick their name list by gem
	/// kind.
	/// </summary>
	private void Load_Inven_Name()
	{
		/// Default
		m_lbInven_1.text = Language_Data.Req_Get_Language_GUI ("ID_LIB_LOCK");
		m_lbInven_2.text = Language_Data.Req_Get_Language_GUI ("ID_LIB_LOCK");
		m_lbInven_3.text = Language_Data.Req_Get_Language_GUI ("ID_LIB_LOCK");

		if (m_btnInven_1.isEnabled)
		{
			switch(m_nLibKind)
			{
				case Enum.LIBRARY.SWORD:
				case Enum.LIBRARY.MONSTER:
				{
					m_lbInven_1.text = Get_Inven_Name (m_nStartIDX);
					m_lbLv_1.text = "Lv." + (m_nStartIDX + 1).ToString();
					break;
				}

				case Enum.LIBRARY.JEWEL:
				{
					m_lbInven_1.text = Get_Inven_Name(m_nLine, Enum.GEM_KIND.DAMAGE);
					m_lbLv_1.text = "Lv." + (m_nLine + 1).ToString();
					break;
				}
			}
		}

		if (m_btnInven_2.isEnabled)
		{
			switch(m_nLibKind)
			{
				case Enum.LIBRARY.SWORD:
				case Enum.LIBRARY.MONSTER:
				{
					m_lbInven_2.text = Get_Inven_Name (m_nStartIDX + 1);
					m_lbLv_2.text = "Lv." + (m_nStartIDX + 2).ToString();
					break;
				}

				case Enum.LIBRARY.JEWEL:
				{
					m_lbInven_2.text = Get_Inven_Name(m_nLine, Enum.GEM_KIND.CRITICAL_DMG);
					m_lbLv_2.text = "Lv." + (m_nLine + 1).ToString();
					break;
				}
			}
		}

		if (m_btnInven_3.isEnabled)
		{
			switch(m_nLibKind)
			{
				case Enum.LIBRARY.SWORD:
				case Enum.LIBRARY.MONSTER:
				{
					m_lbInven_3.text = Get_Inven_Name (m_nStartIDX + 2);
					m_lbLv_3.text = "Lv." + (m_nStartIDX + 3).ToString();
					break;
				}
				
				case Enum.LIBRARY.JEWEL:
				{
					m_lbInven_3.text = Get_Inven_Name(m_nLine, Enum.GEM_KIND.CRITICAL_RATE);
					m_lbLv_3.text = "Lv." + (m_nLine + 1).ToString();
					break;
				}
			}
		}
	}

	/// <summary>
	/// Looks up a localized name by zero-based index, in the list for the library kind and, for
	/// jewels, for the gem kind. An unmatched kind, or a NONE gem kind, returns an empty string.
	/// </summary>
	private string Get_Inven_Name(int IDX, Enum.GEM_KIND nJewel = Enum.GEM_KIND.NONE)
	{
		switch(m_nLibKind)
		{
		case Enum.LIBRARY.SWORD:
		{
			return Language_Data.Req_Get_Language_Name (IDX, ref Language_Data.m_lstLanguageSword);
		}
		
		case Enum.LIBRARY.JEWEL:
		{
			switch(nJewel)
			{
			case Enum.GEM_KIND.DAMAGE:
			{
				return Language_Data.Req_Get_Language_Name (IDX, ref Language_Data.m_lstLanguageJewel_Attack);
			}
				
			case Enum.GEM_KIND.CRITICAL_DMG:
			{
				return Language_Data.Req_Get_Language_Name (IDX, ref Language_Data.m_lstLanguageJewel_CriticalDmg);
			}
				
			case Enum.GEM_KIND.CRITICAL_RATE:
			{
				return Language_Data.Req_Get_Language_Name (IDX, ref Language_Data.m_lstLanguageJewel_CriticalRate);
			}
			}

			return string.Empty;
		}
		
		case Enum.LIBRARY.MONSTER:
		{
			return Language_Data.Req_Get_Language_Name (IDX, ref Language_Data.m_lstLanguageMonster);
		}
		}

		return string.Empty;
	}
}
