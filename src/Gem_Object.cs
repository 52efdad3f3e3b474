/*
 * A draggable gem piece for the play area. Each gem spawns at a fixed point and glides to a random
 * spot, driven by a repeating invoke. While that glide runs, m_bRandomMove blocks touch input.
 * Dropping the gem onto a hole equips it, and dropping it onto a gem of the same kind and level
 * consumes that gem and levels this one up. The selected gem's kind and index go into static
 * DataManager fields for the GUI. In the fever path the gem is placed around a sword point, lerps
 * into it, reports its exp and destroys itself.
 */
using UnityEngine;
using System;

public class Gem_Object : MonoBehaviour
{
    [Header ("Reperence Class")]
    public ObjectViewGUI_Ctrl m_cObjectViewGUI_Ctrl;

    public enum JEWEL_STATE
    {
        NONE,
        AUTO,
        TOUCH
    }

    /// <summary>
    /// Play-area limits in local units: left and up anchor the sort grid, left, right and up bound
    /// the random glide target, and BOUND_UP_LIMIT caps how high a drag can go.
    /// </summary>
    private const float BOUND_LEFT = -2f;
    private const float BOUND_RIGHT = 2f;
    private const float BOUND_UP = 1.8f;
    private const float BOUND_DOWN = -2.5f;
    private const float BOUND_UP_LIMIT = 3.4f;

    /// <summary>
    /// Number of columns per row in the Req_Sort_Position grid.
    /// </summary>
    private const int SORTLINE_NUM = 8;

    // RefClass
    [Header ("Reperence Class")]
    public Gem_Ctrl m_cGemCtrl;
    public GemGUI_Ctrl m_cGemGUI_Ctrl;
    public EffectManager m_cEffectManager;
    public Sound_Manager m_cSound_Manager;

    // GameObject
    [Header ("Game Object")]
    public SpriteRenderer m_spGem;

    /// <summary>
    /// m_nData_IDX is the zero-based level index into the jewel tables, so nGEM_LEVEL is this plus
    /// one.
    /// </summary>
    private Enum.GEM_KIND m_nGemKind;
    private Vector3 m_vecStart;
    private Vector3 m_vecDest;
    /// <summary>
    /// Lerp factor shared by InvoKe_Move_DestPos and Invoke_MoveToSword; it is reset at the end of
    /// a glide and on mouse down, but not before the sword move.
    /// </summary>
    private float m_fTime;
    private int m_nData_IDX;
    private int m_nEquipedIDX;
    private float m_fGemBonus;
    private bool m_bEquiped;
    /// <summary>
    /// True on every glide tick until the glide ends; while set, touch move, mouse down and mouse
    /// up all return early.
    /// </summary>
    private bool m_bRandomMove;
    private Gem_Object.JEWEL_STATE m_nState;

    // Fever 
    private Vector3 m_vecSwordPos;
    /// <summary>
    /// m_fScale_Val grows in InvoKe_Scale up to m_fScale_Max, which Load_GemImage picks from the
    /// level tier.
    /// </summary>
    private float m_fScale_Val;
    private float m_fScale_Max;


    // Equiped GemHole
    private GemHole_Object m_obj_EquipedHole;

    // ================================
    public Enum.GEM_KIND nGEM_KIND { get { return m_nGemKind; } }
    public Gem_Object.JEWEL_STATE  nSTATE { get { return m_nState; } set { m_nState= value; } }
    public int nGEM_LEVEL { get { return m_nData_IDX + 1; } }
    public bool bEQUIPED { get { return m_bEquiped; } }
    public int nEQUIPED_IDX { get { return m_nEquipedIDX; } }
    public float fEQUIPED_BONUS { get { return m_fGemBonus; } }
    // ================================

    public void Initialize (Enum.GEM_KIND nGemKind, int nLevel = 0)
    {
        m_nState = JEWEL_STATE.NONE;
        m_fTime = 0;
        m_nData_IDX = 0;
        m_bEquiped = false;
        m_obj_EquipedHole = null;

        if (nLevel > 0)
            m_nData_IDX = nLevel - 1;

        // Initialize
        m_vecStart = new Vector3 (2.25f, -3.5f, 0f);
        transform.localPosition = m_vecStart;

        // Set Gem Kind_
        if(nGemKind == Enum.GEM_KIND.NONE)
            Set_Kind ();
        else
            m_nGemKind = nGemKind;        

        // The glide target must be chosen before the repeating InvoKe_Move_DestPos starts, since
        // each tick lerps toward m_vecDest.
        Set_RandomPoint ();
        // Order 1000 keeps the falling gem above resting gems (order 100), but a level-1 gem
        // always gets 999 from Set_SortOrder.
        Set_SortOrder (1000);
        // Needs kind and index already set, because the sprite path and scale tier come from
        // nGEM_LEVEL.
        Load_GemImage ();

        InvokeRepeating ("InvoKe_Move_DestPos", 0, 0.0165f);
        gameObject.SetActive (true);

        m_cSound_Manager.Req_Play_Sound (Enum.SOUND.JEWEL_DROP);
    }

    /// <summary>
    /// Restore path: nLevel is taken as one-based with no lower clamp, and the gem goes straight
    /// into its saved hole through Set_Equip without gliding or a drop sound.
    /// </summary>
    public void Initialize(Enum.GEM_KIND nKind, int nLevel, bool bEquiped, int nEquiped_IDX, float fEquipedBonus)
    {
        m_nState = JEWEL_STATE.NONE;
        m_fTime = 0;
        m_bEquiped = bEquiped;
        m_nGemKind = nKind;
        m_nData_IDX = nLevel - 1;
        m_nEquipedIDX = nEquiped_IDX;
        m_fGemBonus = fEquipedBonus;
        m_obj_EquipedHole = null;

        // Initialize
        m_vecStart = new Vector3(2.25f, -3.5f, 0f);
        transform.localPosition = m_vecStart;
        Set_SortOrder(100);        
        Load_GemImage();
        Set_Equip();
        gameObject.SetActive(true);
    }

    /// <summary>
    /// A touch over an object tagged GUI, or any touch while a page GUI is open, is ignored only
    /// when UICamera reports a hovered object.
    /// </summary>
    public void Req_TouchDown ()
    {
        // Gui Check
        if (UICamera.hoveredObject != null)
        {
            if (UICamera.hoveredObject.gameObject.tag == "GUI" || DataManager.m_nPageGUI != Enum.PAGE_GUI.NONE)
                return;
        }
        
        // The gem's screen depth is kept so later touch points convert back to world space at that
        // same depth.
        screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        // The offset between the gem and the finger keeps the grip point fixed during
        // Req_TouchMove; this reads Input.touches[0], so a touch must exist.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.touches[0].position.x, Input.touches[0].position.y, screenPoint.z));         

        Req_Mouse_Down(); 
    }

    /// <summary>
    /// Follows the finger plus the stored offset with z flattened to 0; only the top is clamped, so
    /// a finger mapped to y 4.0 puts the gem at 3.4.
    /// </summary>
    public void Req_TouchMove()
    {
        if (m_bEquiped || m_bRandomMove)
            return;

        var curScreenPoint = new Vector3(Input.touches[0].position.x, Input.touches[0].position.y, screenPoint.z);
        var curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        curPosition.z = 0;

        if (curPosition.y > BOUND_UP_LIMIT)
            curPosition.y = BOUND_UP_LIMIT;

        this.transform.position = curPosition;
    }

    public void Req_TouchUp ()
    {
        Req_Mouse_Up ();
    }

    /// <summary>
    /// Called on a target gem by the dropped gem: it succeeds only for matching kind and index, an
    /// unequipped target and a non-max index, then unregisters and destroys itself.
    /// </summary>
    public bool Req_Consume_Gem (Enum.GEM_KIND nKind, int DataIdx)
    {
        // The max index is taken from the damage table for every kind; with 30 entries, index 29
        // cannot be consumed.
        if (m_nData_IDX >= (Table_Data.m_lstJEWEL_Damage.Count - 1))
            return false;

        if (m_nGemKind == nKind && m_nData_IDX == DataIdx && !m_bEquiped)
        {
            // 보석 삭제 물러랑
            m_cGemCtrl.Evt_Destroy_Gem (this);
            // Destroy is deferred to the end of the frame, so the caller still finishes its
            // Req_Mouse_Up loop safely.
            Destroy (gameObject);

            return true;
        }

        return false;
    }

    /// <summary>
    /// Picking up an equipped gem does not drag it; instead a nearby hole is found and the GUI is
    /// asked to confirm removal for that hole's gold cost, with Req_Remove_GemHole as the callback.
    /// </summary>
    public void Req_Mouse_Down ()
    {
        if (m_bRandomMove)
            return;

        m_fTime = 0;
        Set_SortOrder (1000);

        // 장착되어있는 보석이면
        if(m_bEquiped)
        {
            Collider2D[] colls = Physics2D.OverlapCircleAll (transform.localPosition, 0.5f);
            // A single overlap is ignored; the loop runs only when at least two colliders are
            // found.
            if(colls != null && colls.Length > 1)
            {
                for(int i=0; i<colls.Length; i++)
                {
                    if(colls[i].gameObject.tag == "GEM_HOLE")
                    {
                        // Each hole in range overwrites the stored hole and triggers its own
                        // removal request, so with several holes the last one is kept.
                        m_obj_EquipedHole = colls[i].gameObject.GetComponent<GemHole_Object> ();
                        m_cGemGUI_Ctrl.Req_Remove_GemHole (m_obj_EquipedHole.Req_Get_RemoveGold (), new GemGUI_Ctrl.Del_Remove_Gem (Req_Remove_GemHole));
                    }
                }
            }
        }

        // Only an unequipped gem publishes itself as the current selection.
        if (!m_bEquiped)
            Update_Info_GUI ();
    }

    /// <summary>
    /// Drop logic within radius 0.1: holes are offered the gem and gems are offered for combining.
    /// A successful combine returns immediately; every other outcome, including a successful equip,
    /// ends by clearing the selection.
    /// </summary>
    public void Req_Mouse_Up ()
    {
        if (m_bEquiped || m_bRandomMove)
            return;

        Set_SortOrder (100);

        // 내 주변에 닿은 콜라이더 있으면
        Collider2D[] colls = Physics2D.OverlapCircleAll (transform.localPosition, 0.1f);
        if (colls != null && colls.Length > 1)
        {
            for (int i = 0; i < colls.Length; i++)
            {
                // GemHole 이랑 충돌했으면
                if (colls[i].gameObject.tag == "GEM_HOLE")
                {
                    GemHole_Object obj = colls[i].gameObject.GetComponent<GemHole_Object> ();
                    // The hole decides whether it accepts this kind and index; its answer becomes
                    // the equipped flag.
                    m_bEquiped = obj.Req_Equip_Gem (m_nGemKind, m_nData_IDX);

                    if (m_bEquiped)
                    {
                        // Gem 정보 설정
                        m_nEquipedIDX = obj.nIDX;
                        m_fGemBonus = obj.Req_Get_Equiped_Bonus ();

                        // 포지션 설정해준다
                        Vector3 Pos = obj.transform.position;
                        // The gem sits 0.035 units above the hole centre; Set_Equip uses the same
                        // offset.
                        Pos.y += 0.035f;
                        Set_EquipAndRelease_Color (Pos);

                        // Gem Total Bonus 계산해준다
                        m_cGemCtrl.Evt_Update_Gem_Bonus (false);

                        // 이펙트 출력
                        m_cEffectManager.Req_Create_Effect_POS (EffectManager.EFFECT.JEWEL_EQUIP, this.transform.position);

                        // 장비 사운드출력
                        m_cSound_Manager.Req_Play_Sound (Enum.SOUND.JEWEL_EQUIP);
                    }                        
                }
                else if (colls[i].gameObject.tag == "GEM")
                {
                    Gem_Object obj = colls[i].gameObject.GetComponent<Gem_Object> ();

                    // 조합형 보석이면 조합해버린다잉
                    if (obj != this)
                    {
                        // The target is the one destroyed, so the dragged gem survives and is the
                        // one that levels up.
                        if (obj.Req_Consume_Gem (m_nGemKind, m_nData_IDX))
                        {
                            Combine_Gem ();
                            Update_Info_GUI ();

                            return;
                        }
                    }
                }
            }                
        }

        // 펼쳐짐
        Update_Info_GUI (true);
    }

    public void Req_Combine_Gem ()
    {
        Combine_Gem ();
    }

    /// <summary>
    /// Runs after the removal prompt is confirmed. It frees the hole, whitens the sprite and
    /// recomputes the total bonus. The release branch of Set_EquipAndRelease_Color does not move
    /// the gem, so the new glide starts from the hole position.
    /// </summary>
    void Req_Remove_GemHole ()
    {
        if(m_obj_EquipedHole != null)
        {
            m_obj_EquipedHole.Req_Release_Gem ();

            m_bEquiped = false;
            Set_EquipAndRelease_Color (new Vector3 (0f, 0f, 0f));

            // Gem Total Bonus 계산해준다
            m_cGemCtrl.Evt_Update_Gem_Bonus (false);

            m_obj_EquipedHole = null;

            // Recreate Pos

            Set_RandomPoint ();

            InvokeRepeating ("InvoKe_Move_DestPos", 0, 0.0165f);

            m_cSound_Manager.Req_Play_Sound (Enum.SOUND.JEWEL_DROP);
        }
    }

    /// <summary>
    /// Lays gems on an 8-column grid with 0.5 x 0.43 cells; IDX 10 gives row 1, column 2, so x = -2
    /// + 0.25 + 1.0 = -0.75 and y = 1.8 - 0.43 = 1.37. Rows are not limited.
    /// </summary>
    public void Req_Sort_Position (int IDX)
    {        
        float SIZE_X = 0.5f;
        float SIZE_Y = 0.43f;
        int nHeightCnt = IDX / SORTLINE_NUM;
        int nWidthCnt = IDX % SORTLINE_NUM;

        float pX = BOUND_LEFT + (SIZE_X / 2) + (nWidthCnt * SIZE_X);
        float pY = BOUND_UP - (nHeightCnt * SIZE_Y);

        transform.localPosition = new Vector3 (pX, pY, 0f);
    }

    /// <summary> BOSS FEVER SORD MOVE </summary>
    public void Req_MoveToSword (Vector3 vecSwordPos)
    {
        // The start sound and effect play only in the sword-upgrade state; the move itself happens
        // in any state.
        if(DataManager.m_nGameState == DataManager.GAME_STATE.SWORD_UPGRADE)
        {
            m_cSound_Manager.Req_Play_Sound (Enum.SOUND.JEWEL_CONBINE);
            m_cEffectManager.Req_Create_Effect_Transform (EffectManager.EFFECT.JEWEL_COMBINE, gameObject.transform);
        }

        m_vecSwordPos = vecSwordPos;

        // set Start Position
        float fDistancen = 0;
        int nAngle = 0;

        fDistancen = UnityEngine.Random.RandomRange (1.2f, 2.2f);
        nAngle = UnityEngine.Random.RandomRange (0, 360);

        // The gem is set 1.2 to 2.2 units out on local x. RotateAround then swings its world
        // position about the sword point by 0 to 359 degrees, turning the gem's own rotation as
        // well.
        transform.localPosition = new Vector3 (fDistancen, 0f, 0f);
        transform.RotateAround (m_vecSwordPos, new Vector3 (0, 0, 1), nAngle);

        // The same jitter shifts the target in x by up to 0.7 and in y by that value / 3.5; for
        // example 0.7 gives +0.7 and +0.2.
        float fErrorBound = UnityEngine.Random.RandomRange (-0.7f, 0.7f);

        float posX = m_vecSwordPos.x + fErrorBound;
        float posY = m_vecSwordPos.y + (fErrorBound / 3.5f);
        m_vecSwordPos = new Vector3(posX, posY, 0);


        // Delay
        float fDelayTime = UnityEngine.Random.RandomRange (1.5f, 2.5f);

        // Speed
        float fSpeed = UnityEngine.Random.RandomRange (0.015f, 0.025f);

        // Movement starts after a 1.5 to 2.5 s delay and ticks every 0.015 to 0.025 s, so gems
        // arrive at staggered times.
        InvokeRepeating ("Invoke_MoveToSword", fDelayTime, fSpeed);
    }

    void Set_Kind ()
    {
        // The integer Random.Range excludes its upper bound, so the kind value is 1, 2 or 3.
        int nKind = UnityEngine.Random.RandomRange (1, 4);
        m_nGemKind = (Enum.GEM_KIND)nKind;
    }

    /// <summary>
    /// Kinds other than the three listed keep their current sprite. This also records the highest
    /// index reached for the kind and sets the scale tier: levels 1-10 get 0.23, 11-20 get 0.26 and
    /// higher levels get 0.28.
    /// </summary>
    void Load_GemImage ()
    {
        switch (m_nGemKind)
        {
            case Enum.GEM_KIND.DAMAGE:
                m_spGem.sprite = Resources.Load<Sprite> ("Image/Game/GEM/Damage/" + nGEM_LEVEL);
                break;
            case Enum.GEM_KIND.CRITICAL_DMG:
                m_spGem.sprite = Resources.Load<Sprite> ("Image/Game/GEM/Critical_Damage/" + nGEM_LEVEL);
                break;
            case Enum.GEM_KIND.CRITICAL_RATE:
                m_spGem.sprite = Resources.Load<Sprite> ("Image/Game/GEM/Critical_Rate/" + nGEM_LEVEL);
                break;
        }

        Update_Gem_Unlock ();        

        if (nGEM_LEVEL <= 10)
            m_fScale_Max = 0.23f;
        else if(nGEM_LEVEL > 10 && nGEM_LEVEL <=20)
            m_fScale_Max = 0.26f;
        else
            m_fScale_Max = 0.28f;

        // During a combine, the next InvoKe_Scale tick overwrites this full scale and regrows the
        // gem from a small size.
        m_spGem.transform.localScale = new Vector3 (m_fScale_Max, m_fScale_Max, m_fScale_Max);
    }

    /// <summary>
    /// Glide target: x in [-1.7, 1.7], y in [-2, 0.8].
    /// </summary>
    void Set_RandomPoint ()
    {
        float PositionX = 0;
        float PositionY = 0;

        PositionX = UnityEngine.Random.RandomRange (BOUND_LEFT +0.3f, BOUND_RIGHT -0.3f);
        PositionY = UnityEngine.Random.RandomRange (-2f, BOUND_UP - 1f);

        m_vecDest = new Vector3 (PositionX, PositionY, 0);
    }

    /// <summary>
    /// Only the equipped branch moves and re-sorts the gem to order 20; releasing only restores the
    /// colour.
    /// </summary>
    void Set_EquipAndRelease_Color (Vector3 Pos)
    {
        if (m_bEquiped)
        {
            Set_SortOrder (20);
            transform.localPosition = Pos;
            m_spGem.color = Color.grey;
        }
        else
            m_spGem.color = Color.white;
    }

    /// <summary>
    /// Release clears the selection to NONE and -1, otherwise the selection is this gem's kind and
    /// index; the GUI refresh runs in both cases.
    /// </summary>
    void Update_Info_GUI (bool Release = false)
    {
        if (Release)
        {
            DataManager.m_nGem_Sel_Kind = Enum.GEM_KIND.NONE;
            DataManager.m_nGem_Sel_Index = -1;
        }
        else
        {
            DataManager.m_nGem_Sel_Kind = m_nGemKind;
            DataManager.m_nGem_Sel_Index = m_nData_IDX;
        }

        DataManager.Update_GUI ();
    }

    /// <summary>
    /// At the max index nothing happens except resetting the state. Otherwise the gem pops from
    /// scale 0, and the index rises by 1, 2 or 3 depending on a roll against the growth rate plus a
    /// possible 25 bonus.
    /// </summary>
    void Combine_Gem () // Gem Level Up 
    {
        if (m_nData_IDX >= (Table_Data.m_lstJEWEL_Damage.Count - 1))
        {
            m_nState = JEWEL_STATE.NONE;
            return;
        }

        Set_SortOrder (1000);
        m_fScale_Val = 0;
        CancelInvoke ("InvoKe_Scale");
        InvokeRepeating ("InvoKe_Scale", 0f, 0.0165f);

        // The roll spans 0 to 100.1, so a growth rate of 30 gives close to a 30% chance of a
        // multi-level jump.
        float fRandom = UnityEngine.Random.RandomRange (0, 100.1f);        

        // 두개 오르는 보석 조합???
        float fGrowth_Rate = DataManager.Skill_Increase_Value.nGrowth_Rate;
        // 은빛가루 25% 추가
        if (AddOnDataManager.bJEWEL_GROWTH_RATE)
            fGrowth_Rate += 25;
        
        // Sound and effects play only in the gem-upgrade state; the level change happens in any
        // state.
        if (fRandom < fGrowth_Rate)
        {
            // 은빛이 있으면 3개 올려준다
            if (AddOnDataManager.bJEWEL_GROWTH_3)
            {
                m_nData_IDX += 3;

                if (DataManager.m_nGameState == DataManager.GAME_STATE.GEM_UPGRADE)
                {
                    m_cSound_Manager.Req_Play_Sound (Enum.SOUND.JEWEL_COMBINE_DOUBLE);
                    m_cEffectManager.Req_Create_Effect_Transform (EffectManager.EFFECT.JEWEL_COMBINE_TRI, gameObject.transform);
                }                    
            }
            else
            {
                m_nData_IDX += 2;

                if (DataManager.m_nGameState == DataManager.GAME_STATE.GEM_UPGRADE)
                {
                    m_cSound_Manager.Req_Play_Sound (Enum.SOUND.JEWEL_COMBINE_DOUBLE);
                    m_cEffectManager.Req_Create_Effect_Transform (EffectManager.EFFECT.JEWEL_COMBINE_DOUBLE, gameObject.transform);
                }
            }
        }
        else
        {
            m_nData_IDX++;

            if (DataManager.m_nGameState == DataManager.GAME_STATE.GEM_UPGRADE)
            {
                m_cSound_Manager.Req_Play_Sound (Enum.SOUND.JEWEL_CONBINE);
                m_cEffectManager.Req_Create_Effect_Transform (EffectManager.EFFECT.JEWEL_COMBINE, gameObject.transform);
            }
        }

        // A multi-level jump can overshoot; with 30 entries, index 27 + 3 = 30 is clamped to 29.
        if(m_nData_IDX >= Table_Data.m_lstJEWEL_Damage.Count)
            m_nData_IDX = Table_Data.m_lstJEWEL_Damage.Count - 1;


        // Must run before Load_GemImage, which raises the unlock record; after that the new index
        // would no longer exceed the record and the first-reach popup would never show.
        Activate_ObjectView ();        
        Load_GemImage ();

        // Sale GUI
        SaleWnd_Ctrl.instance.Req_Activate_SaleWnd ();

        // Notice GUI
        NoticeWnd_Ctrl.instance.Req_Activate_NoticeWnd ();

        // Update Quest Info
        DataManager.Quest_List.m_arrQuestValue[3]++;
        // Quest counters 3, 4 and 5 each go up by one per combine.
        DataManager.Quest_List.m_arrQuestValue[4]++;
        DataManager.Quest_List.m_arrQuestValue[5]++;

        // Update Achievements
        GooglePlayManager.instance.Req_Update_Achievement ();

        // Update RankInfo
        DataManager.ReaderBoard.Readerboard_Gem += 1;

        AdbrixManager.Instance.Report_Get_Gem (nGEM_LEVEL);

        m_nState = JEWEL_STATE.NONE;
    }

    /// <summary>
    /// A level-1 gem always gets 999 whatever is requested, so even when equipped it does not drop
    /// to order 20.
    /// </summary>
    void Set_SortOrder(int SortOrder)
    {
        if (nGEM_LEVEL == 1)
            m_spGem.sortingOrder = 999;
        else
            m_spGem.sortingOrder = SortOrder;
    }

    /// <summary>
    /// For a restored gem, the hole is looked up by its saved index and given back the gem and
    /// bonus. m_obj_EquipedHole stays null here and is filled on the next mouse down.
    /// </summary>
    void Set_Equip ()
    {
        if(m_bEquiped)
        {
            GemHole_Object obj = m_cGemCtrl.Req_Get_HoleObject (m_nEquipedIDX);
            obj.Req_Equip_Gem (m_nGemKind, m_nData_IDX);
            obj.Req_Set_Equiped_Bonus (m_fGemBonus);

            // 포지션 설정해준다
            Vector3 Pos = obj.transform.position;
            Pos.y += 0.035f;
            Set_EquipAndRelease_Color (Pos);

            // Gem Total Bonus 계산해준다
            m_cGemCtrl.Evt_Update_Gem_Bonus (false);
        }
    }

    /// <summary>
    /// Keeps the per-kind record as the highest index ever reached; it never lowers the record.
    /// </summary>
    void Update_Gem_Unlock ()
    {
        switch (m_nGemKind)
        {
            case Enum.GEM_KIND.DAMAGE:
                if (m_nData_IDX > DataManager.UnLock.DamageGem_IDX)
                    DataManager.UnLock.DamageGem_IDX = m_nData_IDX;
                break;
            case Enum.GEM_KIND.CRITICAL_DMG:
                if (m_nData_IDX > DataManager.UnLock.CriticalDmgGem_IDX)
                    DataManager.UnLock.CriticalDmgGem_IDX = m_nData_IDX;
                break;
            case Enum.GEM_KIND.CRITICAL_RATE:
                if (m_nData_IDX > DataManager.UnLock.CriticalRateGem_IDX)
                    DataManager.UnLock.CriticalRateGem_IDX = m_nData_IDX;
                break;
        }
    }

    /// <summary>
    /// Shows the info popup only when the new index exceeds the kind's record and the game is in
    /// gem-upgrade state. The popup shows name, sprite, level and the stat range from that kind's
    /// table at the new index.
    /// </summary>
    void Activate_ObjectView ()
    {
        switch (m_nGemKind)
        {
            case Enum.GEM_KIND.DAMAGE:
                if (m_nData_IDX > DataManager.UnLock.DamageGem_IDX)
                {
                    string SpriteName = "Image/Game/GEM/Damage/" + nGEM_LEVEL;
                    string strKindName = Language_Data.Req_Get_Language_Name (m_nData_IDX, ref Language_Data.m_lstLanguageJewel_Attack);

                    if (DataManager.m_nGameState == DataManager.GAME_STATE.GEM_UPGRADE)
                    {
                        m_cObjectViewGUI_Ctrl.Req_Activate_Ctrl (strKindName, SpriteName, Enum.LIBRARY.JEWEL);
                        string strGUI_Text = Language_Data.Req_Get_Language_GUI ("ID_VIEW_ATTACK");
                        m_cObjectViewGUI_Ctrl.Req_Set_JewelInfo (m_nData_IDX+1, strGUI_Text + String.Format (" + {0} ~ {1}", Table_Data.m_lstJEWEL_Damage[m_nData_IDX].nDamage_Min, Table_Data.m_lstJEWEL_Damage[m_nData_IDX].nDamage_Max));
                    }
                }
                break;
            case Enum.GEM_KIND.CRITICAL_DMG:
                if (m_nData_IDX > DataManager.UnLock.CriticalDmgGem_IDX)
                {
                    string SpriteName = "Image/Game/GEM/Critical_Damage/" + nGEM_LEVEL;
                    string strKindName = Language_Data.Req_Get_Language_Name (m_nData_IDX, ref Language_Data.m_lstLanguageJewel_CriticalDmg);

                    if (DataManager.m_nGameState == DataManager.GAME_STATE.GEM_UPGRADE)
                    {
                        m_cObjectViewGUI_Ctrl.Req_Activate_Ctrl (strKindName, SpriteName, Enum.LIBRARY.JEWEL);
                        string strGUI_Text = Language_Data.Req_Get_Language_GUI ("ID_VIEW_CRITICAL_DMG");
                        m_cObjectViewGUI_Ctrl.Req_Set_JewelInfo (m_nData_IDX+1, strGUI_Text + String.Format (" + {0} ~ {1}", Table_Data.m_lstJEWEL_Critical_Dmg[m_nData_IDX].nCritical_Dmg_Min, Table_Data.m_lstJEWEL_Critical_Dmg[m_nData_IDX].nCritical_Dmg_Max));
                    }
                }
                break;
            case Enum.GEM_KIND.CRITICAL_RATE:
                if (m_nData_IDX > DataManager.UnLock.CriticalRateGem_IDX)
                {
                    string SpriteName = "Image/Game/GEM/Critical_Rate/" + nGEM_LEVEL;
                    string strKindName = Language_Data.Req_Get_Language_Name (m_nData_IDX, ref Language_Data.m_lstLanguageJewel_CriticalRate);

                    if (DataManager.m_nGameState == DataManager.GAME_STATE.GEM_UPGRADE)
                    {
                        m_cObjectViewGUI_Ctrl.Req_Activate_Ctrl (strKindName, SpriteName, Enum.LIBRARY.JEWEL);
                        string strGUI_Text = Language_Data.Req_Get_Language_GUI ("ID_VIEW_CRITICAL_RATE");
                        m_cObjectViewGUI_Ctrl.Req_Set_JewelInfo (m_nData_IDX+1, strGUI_Text + String.Format (" + {0} ~ {1}%", Table_Data.m_lstJEWEL_Critical_Rate[m_nData_IDX].fCritical_Rate_Min, Table_Data.m_lstJEWEL_Critical_Rate[m_nData_IDX].fCritical_Rate_Max));
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Each 0.0165 s tick adds 0.01 to the lerp factor and moves a growing fraction of the
    /// remaining distance, which eases the gem out. The glide stops once the factor passes 0.5,
    /// after about 50 ticks or roughly 0.8 s, without snapping exactly onto the target.
    /// </summary>
    void InvoKe_Move_DestPos ()
    {
        m_bRandomMove = true;

        m_fTime += 0.01f;

        transform.localPosition = Vector3.Lerp (transform.localPosition, m_vecDest, m_fTime);

        if (m_fTime > 0.5f)
        {
            m_nState = JEWEL_STATE.NONE;
            Set_SortOrder (100);
            m_fTime = 0;
            m_bRandomMove = false;

            CancelInvoke ("InvoKe_Move_DestPos");
        }
    }

    /// <summary>
    /// Adds 0.015 per tick; for a 0.23 maximum that takes 16 ticks to reach 0.24, then the scale
    /// snaps to the maximum and the gem drops to order 101.
    /// </summary>
    void InvoKe_Scale ()
    {
        m_fScale_Val += 0.015f;
        m_spGem.transform.localScale = new Vector3 (m_fScale_Val, m_fScale_Val, m_fScale_Val);

        if (m_fScale_Val >= m_fScale_Max)
        {
            Set_SortOrder (101);
            m_fScale_Val = 0;
            m_spGem.transform.localScale = new Vector3 (m_fScale_Max, m_fScale_Max, m_fScale_Max);

            CancelInvoke ("InvoKe_Scale");
        }
    }

    /// <summary>
    /// Lerps the world position with the shared factor. Within 0.02 of the target, it reads the exp
    /// for this index from the fever table, plays effects only in sword-upgrade state, hands the
    /// exp to FeverGem_Ctrl and destroys the gem.
    /// </summary>
    void Invoke_MoveToSword ()
    {
        m_fTime += 0.01f;

        transform.position = Vector3.Lerp (transform.position, m_vecSwordPos, m_fTime);

        if(Vector3.Distance(transform.position, m_vecSwordPos) <= 0.02f)
        {
            int JewelExp = Table_Data.m_lstFeverJewel[m_nData_IDX].Exp;

            if (DataManager.m_nGameState == DataManager.GAME_STATE.SWORD_UPGRADE)
            {
                m_cSound_Manager.Req_Play_Sound (Enum.SOUND.JEWEL_COMBINE_DOUBLE);

                m_cEffectManager.Req_Create_Effect_POS (EffectManager.EFFECT.JEWEL_COMBINE_TRI, this.gameObject.transform.localPosition);
                m_cEffectManager.Req_Create_GUI_Effect_POS_Label (EffectManager.GUI_EFFECT.DAMAGE, gameObject.transform.position, "+" + JewelExp.ToString (), false);
                
                // 이펙트 출력
                SwordUpgrade_Ctrl.instance.Req_HitHammer_Effect ();
            }

            FeverGem_Ctrl.instance.Req_Destriy_Jewel (JewelExp);            
            Destroy (gameObject);
        }
    }

    // Fast Touch
    private Vector3 screenPoint;
    /// <summary>
    /// Set in Req_TouchDown and read by Req_TouchMove, so a move without a prior down uses zero
    /// vectors.
    /// </summary>
    private Vector3 offset;   
}
