/// <summary>
/// Library_Ctrl.cs
/// Library Controller
/// </summary>
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Drives a three-tab collection screen for swords, jewels and monsters, each tab being a scroll of
/// row items plus a detail view of one chosen entry. Initialize must run first: it creates the
/// shared row list, clones one row template per tab into that tab's grid, hides the templates,
/// scrolls and selection textures, and then deactivates the controller. Req_Activate_Ctrl opens the
/// sword tab, hides the detail back buttons, springs all three scrolls back to their start, and
/// refreshes the lock state of every row before showing itself. Choosing an entry hides the scrolls
/// and hands the image path to ObjectView_Ctrl, and the matching Evt_Btn_Inven_* call closes that
/// view again.
/// </summary>
public class Library_Ctrl : MonoBehaviour
{
	[Header("Reperence Class")]
	public ObjectView_Ctrl		m_cObjectView_Ctrl;

	[Header("Sword Scroll Object")]
	public GameObject			m_Lib_Sword_Scroll;
	public GameObject			m_Lib_Sword_Scroll_View;
	public GameObject			m_Lib_Sword_Scroll_Grid;
	public Library_ScrollItem	m_Lib_Sword_ScrollItem;

	[Header("Jewel Scroll Object")]
	public GameObject			m_Lib_Jewel_Scroll;
	public GameObject			m_Lib_Jewel_Scroll_View;
	public GameObject			m_Lib_Jewel_Scroll_Grid;
	public Library_ScrollItem	m_Lib_Jewel_ScrollItem;

	[Header("Monster Scroll Object")]
	public GameObject			m_Lib_Monster_Scroll;
	public GameObject			m_Lib_Monster_Scroll_View;
	public GameObject			m_Lib_Monster_Scroll_Grid;
	public Library_ScrollItem	m_Lib_Monster_ScrollItem;

	[Header("SWORD GUI Object")]
	public UITexture			m_texSword_Sel;
	public UIButton				m_btnInven_Sword;
	public UILabel				m_lbSwordName;
	public UILabel				m_lbSwordAttack;
	public UILabel				m_lbSwordStamina;
	public UILabel				m_lbSwordCriticalDmg;
	public UILabel				m_lbSwordCriticalRate;

	public UILabel				m_lbLevel;

	[Header("JEWEL Object")]
	public UITexture			m_texJewel_Sel;
	public UIButton				m_btnInven_Jewel;
	public UILabel				m_lbJewelName;
	public UILabel				m_lbJewelInfo;

	[Header("MONSTER Object")]
	public UITexture			m_texMonster_Sel;
	public UIButton				m_btnInven_Monster;
	public UILabel				m_lbMonsterName;

	[Header("Language Label")]
	public UILabel				m_lbBtnSword;
	public UILabel				m_lbBtnJewel;
	public UILabel				m_lbBtnMonster;

	/// <summary>
	/// Holds the rows of all three tabs together, so Update_UnLock_Library refreshes every tab in
	/// one pass; it is filled only inside Initialize.
	/// </summary>
	List<Library_ScrollItem>	m_lstLibraryItem;	// 도감 아이템들

	public void Initialize()
	{
		// The list has to exist before the Create_* calls, because each of them adds its rows to
		// it.
		m_lstLibraryItem = new List<Library_ScrollItem>();

		Create_Sword_Scroll();
		m_Lib_Sword_Scroll.SetActive( false );
		// The template is hidden only after its clones are made, and each clone is activated
		// explicitly, so hiding the template leaves the created rows visible.
		m_Lib_Sword_ScrollItem.gameObject.SetActive( false );
		m_texSword_Sel.gameObject.SetActive( false );

		Create_Jewel_Scroll();
		m_Lib_Jewel_Scroll.SetActive( false );
		m_Lib_Jewel_ScrollItem.gameObject.SetActive( false );
		m_texJewel_Sel.gameObject.SetActive( false );

		Create_Monster_Scroll();
		m_Lib_Monster_Scroll.SetActive( false );
		m_Lib_Monster_ScrollItem.gameObject.SetActive( false );
		m_texMonster_Sel.gameObject.SetActive( false );

		Init_Language();

		// The controller stays hidden until Req_Activate_Ctrl turns it on.
		gameObject.SetActive( false );
	}

	// 언어 설정
	public void Init_Language()
	{
		m_lbBtnSword.text = Language_Data.Req_Get_Language_GUI( "ID_LIB_SWORD" );
		m_lbBtnJewel.text = Language_Data.Req_Get_Language_GUI( "ID_LIB_JEWEL" );
		m_lbBtnMonster.text = Language_Data.Req_Get_Language_GUI( "ID_LIB_MONSTER" );
	}

	public void Req_Activate_Ctrl()
	{
		// The level label stays hidden until Req_Set_SwordInfo or Req_Set_JewelInfo fills it in.
		m_lbLevel.gameObject.SetActive( false );

		m_Lib_Sword_Scroll.SetActive( true );
		m_Lib_Jewel_Scroll.SetActive( false );
		m_Lib_Monster_Scroll.SetActive( false );

		m_texSword_Sel.gameObject.SetActive( true );
		m_texJewel_Sel.gameObject.SetActive( false );
		m_texMonster_Sel.gameObject.SetActive( false );

		// Hiding the back buttons means the screen never opens with an entry's detail panel still
		// showing.
		m_btnInven_Sword.gameObject.SetActive( false );
		m_btnInven_Jewel.gameObject.SetActive( false );
		m_btnInven_Monster.gameObject.SetActive( false );

		Reset_Position_Sword_Scroll();
		Reset_Position_Jewel_Scroll();
		Reset_Position_Monster_Scroll();

		// Lock & UnLock
		Update_UnLock_Library();

		// The controller is shown only after the tab state and lock states are set.
		gameObject.SetActive( true );
	}

	public void Req_Deactivate_Ctrl()
	{
		Deactivate_Ctrl();
	}

	/// <summary>
	/// Attack and stamina put a blank line between caption and value, while the critical labels use
	/// a single line break; the rate is formatted with N2 and a percent sign, so 12.5 becomes
	/// "12.50%".
	/// </summary>
	public void Req_Set_SwordInfo( int Level, int Attack, float Stamina, int CriticalDmg, float CriticalRate )
	{
		m_lbLevel.gameObject.SetActive( true );
		m_lbLevel.text			= "Lv." + Level;
		m_lbSwordAttack.text	= Language_Data.Req_Get_Language_GUI( "ID_VIEW_ATTACK" ) + "\n\n" + Attack;
		m_lbSwordStamina.text	= Language_Data.Req_Get_Language_GUI( "ID_VIEW_STAMINA" ) + "\n\n" + Stamina;
		m_lbSwordCriticalDmg.text	= Language_Data.Req_Get_Language_GUI( "ID_VIEW_CRITICAL_DMG_2" ) + "\n" + CriticalDmg;
		m_lbSwordCriticalRate.text = Language_Data.Req_Get_Language_GUI( "ID_VIEW_CRITICAL_RATE_2" ) + "\n" + CriticalRate.ToString( "N2" ) + "%";
	}

	/// <summary>
	/// Only the level and info text are set here; the jewel name label is filled by
	/// Evt_Activate_InvenObject.
	/// </summary>
	public void Req_Set_JewelInfo( int Level, string strInfo )
	{
		m_lbLevel.gameObject.SetActive( true );
		m_lbLevel.text			= "Lv." + Level;
		m_lbJewelInfo.text		= strInfo;
	}

	// 각 객체들을 누를 때 3D 객체보기 창을 활성화 시키는 함수
	public void Evt_Activate_InvenObject( string strImagPath, string StrName, Enum.LIBRARY LibKind )
	{
		m_Lib_Sword_Scroll.SetActive( false );
		m_Lib_Jewel_Scroll.SetActive( false );
		m_Lib_Monster_Scroll.SetActive( false );
		// The panel of an entry still open from another tab is hidden first.
		m_btnInven_Sword.gameObject.SetActive( false );
		m_btnInven_Jewel.gameObject.SetActive( false );
		m_btnInven_Monster.gameObject.SetActive( false );

		// A LibKind outside these three cases shows no back button and sets no name, but the
		// object view below still opens.
		switch( LibKind )
		{
		case Enum.LIBRARY.SWORD:
			m_lbSwordName.text = StrName;
			m_btnInven_Sword.gameObject.SetActive( true );
			break;
		case Enum.LIBRARY.JEWEL:
			m_lbJewelName.text = StrName;
			m_btnInven_Jewel.gameObject.SetActive( true );
			break;
		case Enum.LIBRARY.MONSTER:
			m_lbMonsterName.text = StrName;
			m_btnInven_Monster.gameObject.SetActive( true );
			break;
		}

		// The image path and kind go to the object view as given; this method does not check them.
		m_cObjectView_Ctrl.Req_Activate_Ctrl( strImagPath, LibKind );
	}

	// Sword GUI 버튼을 누를 경우
	public void Evt_Activate_Sword()
	{
		// 스크롤 활성화
		m_Lib_Sword_Scroll.SetActive( true);
		m_Lib_Jewel_Scroll.SetActive( false );
		m_Lib_Monster_Scroll.SetActive( false );

		// 이미지 세팅
		m_texSword_Sel.gameObject.SetActive( true );
		m_texJewel_Sel.gameObject.SetActive( false );
		m_texMonster_Sel.gameObject.SetActive( false );

		// 스크롤 포지션 초기화
		Reset_Position_Sword_Scroll();
		// All three panels are reset, not just the visible one, so a tab opened later also starts
		// at the top; the detail buttons and the object view are left as they are.
		Reset_Position_Jewel_Scroll();
		Reset_Position_Monster_Scroll();
	}

	// Jewel GUI 버튼을 누를 경우
	public void Evt_Activate_Jewel()
	{
		// 스크롤 활성화
		m_Lib_Sword_Scroll.SetActive( false);
		m_Lib_Jewel_Scroll.SetActive( true );
		m_Lib_Monster_Scroll.SetActive( false );

		// 이미지 세팅
		m_texSword_Sel.gameObject.SetActive( false );
		m_texJewel_Sel.gameObject.SetActive( true );
		m_texMonster_Sel.gameObject.SetActive( false );

		// 스크롤 포지션 초기화
		Reset_Position_Sword_Scroll();
		Reset_Position_Jewel_Scroll();
		Reset_Position_Monster_Scroll();
	}

	// Monster GUI 버튼을 누를 경우
	public void Evt_Activate_Monster()
	{
		// 스크롤 활성화
		m_Lib_Sword_Scroll.SetActive( false);
		m_Lib_Jewel_Scroll.SetActive( false );
		m_Lib_Monster_Scroll.SetActive( true );

		// 이미지 세팅
		m_texSword_Sel.gameObject.SetActive( false );
		m_texJewel_Sel.gameObject.SetActive( false );
		m_texMonster_Sel.gameObject.SetActive( true );

		// 스크롤 포지션 초기화
		Reset_Position_Sword_Scroll();
		Reset_Position_Jewel_Scroll();
		Reset_Position_Monster_Scroll();
	}

	// 보기창에서 해당 오브젝트와 정보창을 끄는 함수
	public void Evt_Btn_Inven_Sword()
	{
		// Closing works whichever kind is open, since all three back buttons are hidden, but only
		// the sword scroll is shown again.
		m_lbLevel.gameObject.SetActive( false );
		m_btnInven_Sword.gameObject.SetActive( false );
		m_btnInven_Jewel.gameObject.SetActive( false );
		m_btnInven_Monster.gameObject.SetActive( false );

		m_cObjectView_Ctrl.Req_Deactivate_Ctrl();
		m_Lib_Sword_Scroll.SetActive( true );
		Sound_Manager.instance.Req_Play_Sound( Enum.SOUND.BUTTON );
	}

	public void Evt_Btn_Inven_Jewel()
	{
		m_lbLevel.gameObject.SetActive( false );
		m_btnInven_Sword.gameObject.SetActive( false );
		m_btnInven_Jewel.gameObject.SetActive( false );
		m_btnInven_Monster.gameObject.SetActive( false );

		m_cObjectView_Ctrl.Req_Deactivate_Ctrl();
		m_Lib_Jewel_Scroll.SetActive( true );
		Sound_Manager.instance.Req_Play_Sound( Enum.SOUND.BUTTON );
	}

	public void Evt_Btn_Inven_Monster()
	{
		m_lbLevel.gameObject.SetActive( false );
		m_btnInven_Sword.gameObject.SetActive( false );
		m_btnInven_Jewel.gameObject.SetActive( false );
		m_btnInven_Monster.gameObject.SetActive( false );

		m_cObjectView_Ctrl.Req_Deactivate_Ctrl();
		m_Lib_Monster_Scroll.SetActive( true );
		Sound_Manager.instance.Req_Play_Sound( Enum.SOUND.BUTTON );
	}

	// ====================================================================

	/// <summary>
	/// 칼 스크롤
	/// </summary>
	void Create_Sword_Scroll()
	{
		// The grid is enabled before any rows are added to it.
		m_Lib_Sword_Scroll_Grid.SetActive( true );

		int iCntSword = Table_Data.m_lstSWORD_LEVEL.Count;
		// Row count is a ceiling division: if BTN_WIDTH_CNT were 4, 10 swords give 2 full rows
		// with a rest of 2, so 3 rows are built; an empty table builds none.
		int iCntScroll = iCntSword / Library_ScrollItem.BTN_WIDTH_CNT;
		int iCntRest = iCntSword % Library_ScrollItem.BTN_WIDTH_CNT;

		if( 0 < iCntRest ) iCntScroll++;
		for( int i = 0; i < iCntScroll; i++ )
		{
			Library_ScrollItem scroll = Instantiate( m_Lib_Sword_ScrollItem );
			// The row index i is passed in, so each clone knows its position within the tab.
			scroll.Initialize( Enum.LIBRARY.SWORD, i );
			// Assigning transform.parent keeps the world transform, so the local position and
			// scale are set explicitly afterwards.
			scroll.transform.parent = m_Lib_Sword_Scroll_Grid.transform;
			// X and y are kept and z is zeroed; the grid is enabled beforehand, so its own
			// repositioning can still override this placement.
			scroll.transform.localPosition = new Vector3( scroll.transform.localPosition.x, scroll.transform.localPosition.y, 0.0f );
			// The scale is forced to 1 so the row does not inherit a scale left over from
			// reparenting.
			scroll.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
			scroll.gameObject.SetActive( true );

			m_lstLibraryItem.Add( scroll );
		}
	}

	/// <summary>
	/// 보석 스크롤
	/// </summary>
	void Create_Jewel_Scroll()
	{
		m_Lib_Jewel_Scroll_Grid.SetActive( true );

		// The item count is three times the table's row count, so a table of 5 rows yields 15
		// items before they are split into rows.
		int iCntJewel = Table_Data.m_lstJEWEL_Damage.Count * 3;
		int iCntScroll = iCntJewel / Library_ScrollItem.BTN_WIDTH_CNT;
		int iCntRest = iCntJewel % Library_ScrollItem.BTN_WIDTH_CNT;

		if( 0 < iCntRest ) iCntScroll++;
		for( int i = 0; i < iCntScroll; i++ )
		{
			Library_ScrollItem scroll = Instantiate( m_Lib_Jewel_ScrollItem );
			scroll.Initialize( Enum.LIBRARY.JEWEL, i );
			scroll.transform.parent = m_Lib_Jewel_Scroll_Grid.transform;
			scroll.transform.localPosition = new Vector3( scroll.transform.localPosition.x, scroll.transform.localPosition.y, 0.0f );
			scroll.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
			scroll.gameObject.SetActive( true );

			m_lstLibraryItem.Add( scroll );
		}
	}

	/// <summary>
	/// 몬스터 스크롤
	/// </summary>
	void Create_Monster_Scroll()
	{
		m_Lib_Monster_Scroll_Grid.SetActive( true );

		// Same ceiling split as the sword grid, counted from the monster table.
		int iCntMonster = Table_Data.m_lstMonster.Count;
		int iCntScroll = iCntMonster / Library_ScrollItem.BTN_WIDTH_CNT;
		int iCntRest = iCntMonster % Library_ScrollItem.BTN_WIDTH_CNT;

		if( 0 < iCntRest ) iCntScroll++;
		for( int i = 0; i < iCntScroll; i++ )
		{
			Library_ScrollItem scroll = Instantiate( m_Lib_Monster_ScrollItem );
			scroll.Initialize( Enum.LIBRARY.MONSTER, i );
			scroll.transform.parent = m_Lib_Monster_Scroll_Grid.transform;
			scroll.transform.localPosition = new Vector3( scroll.transform.localPosition.x, scroll.transform.localPosition.y, 0.0f );
			scroll.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
			scroll.gameObject.SetActive( true );

			m_lstLibraryItem.Add( scroll );
		}
	}

	// 스크롤 포지션 초기화
	void Reset_Position_Sword_Scroll()
	{
		UIPanel panel = m_Lib_Sword_Scroll_View.GetComponent<UIPanel>();
		// Through NGUI's SpringPanel, the panel is animated toward local position (0, 350, 0) at
		// strength 6 rather than moved there at once; the jewel and monster resets use the same
		// target.
		SpringPanel.Begin( panel.cachedGameObject, new Vector3( 0.0f, 350.0f, 0.0f ), 6.0f );
	}

	void Reset_Position_Jewel_Scroll()
	{
		UIPanel panel = m_Lib_Jewel_Scroll_View.GetComponent<UIPanel>();
		SpringPanel.Begin( panel.cachedGameObject, new Vector3( 0.0f, 350.0f, 0.0f ), 6.0f );
	}

	void Reset_Position_Monster_Scroll()
	{
		UIPanel panel = m_Lib_Monster_Scroll_View.GetComponent<UIPanel>();
		SpringPanel.Begin( panel.cachedGameObject, new Vector3( 0.0f, 350.0f, 0.0f ), 6.0f );
	}

	// 칼 도감 스크롤과 오브젝트를 끈다
	void Deactivate_Ctrl()
	{
		// Only the sword scroll is hidden here; the other scrolls keep their state, and
		// Req_Activate_Ctrl sets all three again on the next opening.
		m_Lib_Sword_Scroll.SetActive( false );
		gameObject.SetActive( false );
	}

	// Lock & UnLock
	void Update_UnLock_Library()
	{
		// Every row from every tab is refreshed, in the order they were created in Initialize.
		for( int i = 0; i < m_lstLibraryItem.Count; i++ )
			m_lstLibraryItem[i].Req_UnLock();
	}
}
