/*
 * Builds and drives a shop list. Initialize clones one row template into a grid, making a row for
 * each shop item and a header row before each of two groups, and keeps item rows and header rows
 * in separate lists. Later calls only fan out to those lists: they refresh buttons and prices,
 * re-read text after a language change, or switch one item into restore mode. Initialize must run
 * first, because every other method walks the lists it creates.
 */
using UnityEngine;
using System.Collections.Generic;

public class Shop_Ctrl : MonoBehaviour
{
	[Header("Scroll Object")]
	public GameObject m_Shop_Scroll_View;	// Rally Scroll View Object
	public GameObject m_Shop_Scroll_Grid;	// Rally Scroll Grid Object
	public Shop_ScrollItem m_Shop_ScrollItem;

	/// <summary>
	/// Holds item rows only. Header rows are kept in the other list, so refresh and restore calls
	/// never reach them.
	/// </summary>
	private List<Shop_ScrollItem> m_lstShop_ScrollItem;	// Shop Scroll Item
	private List<Shop_ScrollItem> m_lstShop_SplitItem;

	public void Initialize()
	{
		// Both lists must exist before Init_Shop_Scroll runs, because its helpers add each new row
		// to them.
		m_lstShop_ScrollItem	= new List<Shop_ScrollItem>();
		m_lstShop_SplitItem		= new List<Shop_ScrollItem>();

		Init_Shop_Scroll();
		// The template is hidden only after every clone has been made, so the template itself does
		// not show up as a row.
		m_Shop_ScrollItem.gameObject.SetActive( false );
		gameObject.SetActive( false );
	}

	// 언어 변환
	public void Reset_Language()
	{
		for( int i = 0; i < m_lstShop_ScrollItem.Count; i++ ) m_lstShop_ScrollItem[i].Init_Language();
		// Header rows use their own text method, because they hold a text ID rather than a shop
		// item.
		for( int i = 0; i < m_lstShop_SplitItem.Count; i++ ) m_lstShop_SplitItem[i].Init_SplitLanguage();
	}

	// 만들고 시작함
	public void Req_Activate_Ctrl()
	{
		// The rows are refreshed before the panel is shown, so buttons, prices and timers match
		// the current data when it appears.
		Update_ScrollItem();
		Reset_Position_Rally_Scroll();
		gameObject.SetActive( true );
	}

	public void Req_Deactivate_Ctrl()
	{
		gameObject.SetActive( false );
	}

	public void Req_Update_RePuchase_Time()
	{
		Update_ScrollItem();
	}

	public void Req_SetRestore( Enum.SHOP nShopItem )
	{
		// Every item row gets the call, and each row checks for itself whether the item matches
		// its own.
		for( int i = 0; i < m_lstShop_ScrollItem.Count; i++ ) m_lstShop_ScrollItem[i].Req_SetRestore( nShopItem );
	}

	public void Evt_Purchase_Success()
	{
		Update_ScrollItem();
	}

	// 스크롤 뷰 생성
	private void Init_Shop_Scroll()
	{
		m_Shop_Scroll_Grid.SetActive( true );
		
		// Rows are created in this order, and each header row is created just before the group it
		// heads.
		Instantiate_SplitItem( "ID_SHOP_ONCE" );
		Instantiate_ScrollItem( Enum.SHOP.AD_SKIP );					// 광고 스킵
		Instantiate_ScrollItem( Enum.SHOP.EXP_HAMMER );				// 망치
		Instantiate_ScrollItem( Enum.SHOP.JEWEL_SLOT_OPEN );	// 슬롯 오픈
		Instantiate_ScrollItem( Enum.SHOP.JEWEL_GROWTH_RATE );// 성장률 상승
		Instantiate_ScrollItem( Enum.SHOP.JEWEL_GROWTH_3 );		// 3레벨 성장
		Instantiate_ScrollItem( Enum.SHOP.ATTACK_ALL_x3 );		// 모두 깨기 x3
		Instantiate_ScrollItem( Enum.SHOP.ABRESIVE_PACK_1 );	// 연마석 패키지 1
		Instantiate_ScrollItem( Enum.SHOP.ABRESIVE_PACK_2 );	// 연마석 패키지 2
		Instantiate_ScrollItem( Enum.SHOP.GOLD_PACK_1 );			// 골드 패키지 1
		Instantiate_ScrollItem( Enum.SHOP.GOLD_PACK_2 );			// 골드 패키지 2

		Instantiate_SplitItem( "ID_SHOP_CONTINUE" );
		Instantiate_ScrollItem( Enum.SHOP.SWORD_UPGRADE );		// 실전검 강화
		Instantiate_ScrollItem( Enum.SHOP.ABRESIVE_1 );				// 연마석 1
		Instantiate_ScrollItem( Enum.SHOP.ABRESIVE_2 );				// 연마석 2
		Instantiate_ScrollItem( Enum.SHOP.ABRESIVE_3 );				// 연마석 3
		Instantiate_ScrollItem( Enum.SHOP.ABRESIVE_4 );				// 연마석 4
		Instantiate_ScrollItem( Enum.SHOP.ABRESIVE_5 );				// 연마석 5
		Instantiate_ScrollItem( Enum.SHOP.ABRESIVE_6 );				// 연마석 6
		Instantiate_ScrollItem( Enum.SHOP.ABRESIVE_7 );				// 연마석 7

		Reset_Position_Rally_Scroll();
	}

	// 스크롤 아이템 생성
	private void Instantiate_ScrollItem( Enum.SHOP nItemKind )
	{
		Shop_ScrollItem tmpShop_ScrollItem = Instantiate( m_Shop_ScrollItem );
		tmpShop_ScrollItem.Initialize( nItemKind );
		// Setting the parent through this property keeps the world position. The local position
		// and scale are therefore reset afterwards, placing the clone at the grid origin with unit
		// scale.
		tmpShop_ScrollItem.transform.parent			= m_Shop_Scroll_Grid.transform;
		tmpShop_ScrollItem.transform.localPosition	= new Vector3( 0, 0, 0 );
		tmpShop_ScrollItem.transform.localScale		= new Vector3( 1, 1, 1 );
		tmpShop_ScrollItem.gameObject.SetActive( true );
		m_lstShop_ScrollItem.Add( tmpShop_ScrollItem );
	}

	private void Instantiate_SplitItem( string Lang_ID )
	{
		Shop_ScrollItem tmpShop_ScrollItem = Instantiate( m_Shop_ScrollItem );
		tmpShop_ScrollItem.Initialize_Split( Lang_ID );
		tmpShop_ScrollItem.transform.parent					= m_Shop_Scroll_Grid.transform;
		// A header row keeps its x and y, and only its z is zeroed.
		tmpShop_ScrollItem.transform.localPosition	= new Vector3( tmpShop_ScrollItem.transform.localPosition.x, tmpShop_ScrollItem.transform.localPosition.y, 0 );
		tmpShop_ScrollItem.transform.localScale			= new Vector3( 1, 1, 1 );
		tmpShop_ScrollItem.gameObject.SetActive( true );
		m_lstShop_SplitItem.Add( tmpShop_ScrollItem );
	}

	// 스크롤 리셋
	private void Reset_Position_Rally_Scroll()
	{
		UIPanel tmpRallyPanel = m_Shop_Scroll_View.GetComponent<UIPanel>();
		// Springs the scroll panel to a fixed offset with strength 6. This runs both at build time
		// and on each activation, so reopening the shop always starts from the same scroll
		// position.
		SpringPanel.Begin( tmpRallyPanel.cachedGameObject, new Vector3( 0, 510, 0 ), 6 );
	}

	private void Update_ScrollItem()
	{
		// Header rows are skipped, since they show no button or price.
		for( int i = 0; i < m_lstShop_ScrollItem.Count; i++ ) m_lstShop_ScrollItem[i].Req_Update_GUI();
	}
}
