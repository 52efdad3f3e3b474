using UnityEngine;

/// <summary>
/// One gem socket. A hole only takes gems once activated, holds at most one gem, and a hole kind
/// other than NONE accepts only gems of that same kind.
/// </summary>
public class GemHole_Object : MonoBehaviour
{
    //-->Reperence Class
    [Header("Reperence Class")]
    public GemGUI_Ctrl					m_cGemGUI_Ctrl;

    //-->Game Objcet
    [Header("Game Object")]
    public SpriteRenderer				m_spGemHole;

    //-->타그 정보
    private bool						m_bActivate;
    private bool						m_bEquiped;
    private int							m_nEquiped_Gem_IDX;
    private Enum.GEM_KIND				m_nEquiped_Gem_Kind;
    private Enum.GEM_KIND				m_nHoleKind;
    private DataManager.GEM_BONUS		m_stGem_Bonus;
    private int							m_nIDX;
    
    //-->Properties
    public int							nIDX { get {return m_nIDX;} }
    /// <summary>
    /// Level shown to the player is one-based while the table index is zero-based, e.g. index 2
    /// reads as level 3.
    /// </summary>
    public int							EQUIPED_LEVEL { get{return m_nEquiped_Gem_IDX + 1; } }
    public Enum.GEM_KIND				EQUIPED_KIND { get{return m_nEquiped_Gem_Kind; } }
    
    // Initialize
    //  - nKind : 구멍 종류
    //  - bActivate : 활성화 유무
    public void Initialize(Enum.GEM_KIND nKind, bool bActivate, int IDX)
    {
        m_nHoleKind					= nKind;
        m_nEquiped_Gem_Kind			= Enum.GEM_KIND.NONE;
        m_nEquiped_Gem_IDX			= 0;
        m_nIDX						= IDX;
        m_stGem_Bonus				= new DataManager.GEM_BONUS();
        m_bActivate					= bActivate;
        m_bEquiped					= false;

        Set_Hole_Image();
    }

    // OnMoused Down
    private void OnMouseDown()
    {
        // Clicks only matter on locked holes; an open hole never reopens the unlock window.
        if(m_bActivate == true)
            // 이미 활성화 되어있는 경우 이기 때문에 아무처리 하지 않음.
            return;

        // Slot을 연다.
        m_cGemGUI_Ctrl.Req_Activate_slotLockWnd();
    }
    
    // Req_Get_Equiped_Bonus : 장착된 보너스 값 리턴
    public float Req_Get_Equiped_Bonus()
    {
        // Returns 0 for a locked or empty hole so callers can sum over every hole without checking
        // state.
        if(  (m_bActivate == true) && (m_bEquiped == true) )
        {
            switch(m_nEquiped_Gem_Kind)
            {
                // 장착한 보석 : 데미지
                case Enum.GEM_KIND.DAMAGE:			return m_stGem_Bonus.nDamage;

                // 장착한 보석 : 치명타 데미지
                case Enum.GEM_KIND.CRITICAL_DMG:		return m_stGem_Bonus.nCritical_Dmg;

                // 장착한 보석 : 치명타 확율
                case Enum.GEM_KIND.CRITICAL_RATE:	return m_stGem_Bonus.fCritical_per;
            }
        }
        return 0.0f;
    }
    
    /// <summary>
    /// Overwrites the rolled value; ignored unless the hole is active and holds a gem. Damage kinds
    /// truncate toward zero, e.g. 12.9 becomes 12.
    /// </summary>
    public void Req_Set_Equiped_Bonus(float BonusValue)
    {
        if((m_bActivate == true) && (m_bEquiped == true) )
        {
            switch(m_nEquiped_Gem_Kind)
            {
                // 장착한 보석 : 데미지
                case Enum.GEM_KIND.DAMAGE:			m_stGem_Bonus.nDamage = (int)BonusValue;		break;

                // 장착한 보석 : 치명타 데미지
                case Enum.GEM_KIND.CRITICAL_DMG:	m_stGem_Bonus.nCritical_Dmg = (int)BonusValue;	break;

                // 장착한 보석 : 치명타 확율
                case Enum.GEM_KIND.CRITICAL_RATE:	m_stGem_Bonus.fCritical_per = BonusValue;		break;
            }
        }
    }

    // Req_Equip_Gem : 보석을 장착 요청
    public bool Req_Equip_Gem(Enum.GEM_KIND nKind, int GemIDX)
    {
        // Equipping is blocked until the tutorial reaches step 6 or is done.
        if (DataManager.Tutorial.bTutorialDone == false && DataManager.Tutorial.nTutorialStep < 6){
            return false;
        }
        //-->이 구멍은 장착할 수 있는 보석타입이 아닙니다.
        if( (m_nHoleKind != Enum.GEM_KIND.NONE) && (m_nHoleKind != nKind) )
        {
            return false;
        }

        // Already holding a gem returns false; the old gem must be released first.
        if( (m_bActivate == true) && (m_bEquiped == false) )
        {
            m_bEquiped				= true;
            m_nEquiped_Gem_Kind		= nKind;
            m_nEquiped_Gem_IDX		= GemIDX;
            
            switch(m_nEquiped_Gem_Kind)
            {
                // 장착한 보석 : 데미지
                case Enum.GEM_KIND.DAMAGE:
                {
                    // Gem 수치 설정
                    int nMinD	= Table_Data.m_lstJEWEL_Damage[m_nEquiped_Gem_IDX].nDamage_Min;
                    int nMaxD	= Table_Data.m_lstJEWEL_Damage[m_nEquiped_Gem_IDX].nDamage_Max;
                    // The int overload's upper bound is exclusive, hence +1 so the table maximum
                    // can roll, e.g. 5..10 gives 5 to 10.
                    m_stGem_Bonus.nDamage = Random.RandomRange(nMinD, nMaxD+1 );
                    // Gem 능력 설정
                    m_cGemGUI_Ctrl.Req_Activate_BonusWnd(Enum.GEM_KIND.DAMAGE, nMinD, nMaxD, m_stGem_Bonus.nDamage );
                }
                break;

                // 장착한 보석 : 치명타 데미지
                case Enum.GEM_KIND.CRITICAL_DMG:
                {
                    // Gem 수치 설정
                    int nMinD	= Table_Data.m_lstJEWEL_Critical_Dmg[m_nEquiped_Gem_IDX].nCritical_Dmg_Min;
                    int nMaxD	= Table_Data.m_lstJEWEL_Critical_Dmg[m_nEquiped_Gem_IDX].nCritical_Dmg_Max;
                    m_stGem_Bonus.nCritical_Dmg = Random.RandomRange(nMinD, nMaxD+1 );
                    // Gem 능력 설정
                    m_cGemGUI_Ctrl.Req_Activate_BonusWnd(Enum.GEM_KIND.CRITICAL_DMG, nMinD, nMaxD, m_stGem_Bonus.nCritical_Dmg );
                }
                break;

                // 장착한 보석 : 치명타 확율
                case Enum.GEM_KIND.CRITICAL_RATE:
                {
                    // Gem 수치 설정
                    float fMin	= Table_Data.m_lstJEWEL_Critical_Rate[m_nEquiped_Gem_IDX].fCritical_Rate_Min;
                    float fMax	= Table_Data.m_lstJEWEL_Critical_Rate[m_nEquiped_Gem_IDX].fCritical_Rate_Max;
                    // The float overload is inclusive at both ends, so no +1 here.
                    m_stGem_Bonus.fCritical_per = Random.RandomRange(fMin, fMax);

                    // Gem 능력 설정
                    m_cGemGUI_Ctrl.Req_Activate_BonusWnd(Enum.GEM_KIND.CRITICAL_RATE, fMin, fMax, m_stGem_Bonus.fCritical_per );
                }
                break;
            }
            return true;
        }
        else 
            return false;
    }
    
    // Req_Release_Gem : 현재 장착된 젬을 제거한다.
    public void Req_Release_Gem()
    {
        // 제거하는 젬의 가격을 확인후 그만큼 골드를 차감한다.
        int nRemoveGold				= 0;

        // Cost lookup must happen before the kind and index are reset below, or the charge would
        // always be 0.
        switch(m_nEquiped_Gem_Kind)
        {
            case Enum.GEM_KIND.DAMAGE:			nRemoveGold = Table_Data.m_lstJEWEL_Damage[m_nEquiped_Gem_IDX].nGold; break;
            case Enum.GEM_KIND.CRITICAL_DMG:	nRemoveGold = Table_Data.m_lstJEWEL_Critical_Dmg[m_nEquiped_Gem_IDX].nGold; break;
            case Enum.GEM_KIND.CRITICAL_RATE:	nRemoveGold = Table_Data.m_lstJEWEL_Critical_Rate[m_nEquiped_Gem_IDX].nGold; break;
        }

        // 차감 -> 제거 비용
        DataManager.Update_GoldPoint( -nRemoveGold );

        m_nEquiped_Gem_Kind			= Enum.GEM_KIND.NONE;
        m_nEquiped_Gem_IDX			= 0;
        m_stGem_Bonus.nDamage		= 0;
        m_stGem_Bonus.nCritical_Dmg	= 0;
        m_stGem_Bonus.fCritical_per	= 0.0f;
        m_bEquiped					= false;
    }
    
    // Req_Update_GemBonus : 장착된 보석 보너스를 전체 보석 보너스에 더한다
    public void Req_Update_GemBonus()
    {
        // Adds rather than assigns, so the global totals must be cleared before looping over all
        // holes, or bonuses count twice.
        DataManager.Gem_Bonus.nDamage			+= m_stGem_Bonus.nDamage;
        DataManager.Gem_Bonus.nCritical_Dmg		+= m_stGem_Bonus.nCritical_Dmg;
        DataManager.Gem_Bonus.fCritical_per		+= m_stGem_Bonus.fCritical_per;
    }
    
    // Req_Activate : 젬홀을 활성화 시킨다.
    public void Req_Activate()
    {
        // Unlocking is one-way; nothing here ever sets the hole back to inactive.
        if(m_bActivate == false)
        {
            m_bActivate = true;
            Set_Hole_Image();
        }
    }

    // Req_Get_RemoveGold : 제거하는 대가로 지불해야할 금액 리턴
    public int Req_Get_RemoveGold()
    {
        // 제거하는 젬의 가격을 확인한다.
        int nRemoveGold				= 0;

        switch(m_nEquiped_Gem_Kind)
        {
            case Enum.GEM_KIND.DAMAGE:			nRemoveGold = Table_Data.m_lstJEWEL_Damage[m_nEquiped_Gem_IDX].nGold; break;
            case Enum.GEM_KIND.CRITICAL_DMG:	nRemoveGold = Table_Data.m_lstJEWEL_Critical_Dmg[m_nEquiped_Gem_IDX].nGold; break;
            case Enum.GEM_KIND.CRITICAL_RATE:	nRemoveGold = Table_Data.m_lstJEWEL_Critical_Rate[m_nEquiped_Gem_IDX].nGold; break;
        }

        return nRemoveGold;
    }
    
    // Set_Hole_Image : 상황에 맞는 이미지를 설정한다.
    private void Set_Hole_Image()
    {
        if(m_spGemHole != null)
        {
            // 활성화 상태
            if(m_bActivate == true)
            {
                // 이미지를 정상적으로 출력 상태로 변경
                m_spGemHole.color				= Color.white;

                switch(m_nHoleKind)
                {
                    // 활성화된 홀이 데미지 type이면 이미지는 제거
                    // 활성화된 홀이 치명타 type이면 이미지는 제거
                    case Enum.GEM_KIND.DAMAGE:
                    case Enum.GEM_KIND.CRITICAL_DMG:
                    case Enum.GEM_KIND.CRITICAL_RATE:
                        // Typed holes show no hole sprite once active; only the generic NONE hole
                        // keeps one.
                        m_spGemHole.sprite			= null;
						break;

                    case Enum.GEM_KIND.NONE:
                        m_spGemHole.sprite			= Resources.Load<Sprite>("Image/Game/GEM/GEM_Hole");
                        break;
                }
            }
            // 비활성화 상태
            else
            {
                // 이미지를 출력하지 않음
                m_spGemHole.sprite				= null;
            }
        }
    }
}
