/*
 * Draws and times the player's slash lines and the sweeping all-sword attack, then reports each
 * finished attack to the hunt or boss controller for the current game state. UpdateInput drives
 * touch slashes through Attack_Start, Attack_Drag and Attack_End. Automatic and combo slashes are
 * two-point lines that end themselves 0.2 seconds later through Invoke. Each line has a paired
 * EdgeCollider2D whose points are copied from the line while it is shown and moved far away when
 * it ends. Initialize must run first because it creates the sword list, and Req_Activate_Ctrl must
 * run before input is read because UpdateInput ignores an inactive object.
 */
using UnityEngine;
using System.Collections.Generic;

public class Attack_Ctrl : MonoBehaviour {

    public enum ATTACK_KIND { TOUCH = 0, AUTO, COMBO, }

    const float NORMAL_WIDTH = 0.2f;
    /// <summary>
    /// Wider line width, paired with m_arrMatAttack[1] whenever the double attack style applies.
    /// </summary>
    const float DOUBLE_WIDTH = 0.6f;
    /// <summary>
    /// Distance each all-attack sword moves per tick of Invoke_Attack_All; the same amount is added
    /// to m_fAttactAll_Range each tick.
    /// </summary>
    const float ATTACK_ALL_SPEED = 0.17f;

    [Header("Camera")]
    public Camera m_MainCamera;

    [Header("Reperence Class")]
    public Sound_Manager m_cSound_Manager;
    public Hunt_Ctrl m_cHuntCtrl;
    public HuntGUI_Ctrl m_cHuntGUI_Ctrl;
    public Boss_Ctrl_1 m_cBossCtrl_1;
    public Boss_Ctrl_3 m_cBossCtrl_3;
    public Boss_Ctrl_4 m_cBossCtrl_4;
    public Boss_Ctrl_5 m_cBossCtrl_5;

    [Header("Objects")]
    public Material[] m_arrMatAttack;
    public LineRenderer m_LineAttackTouch;
    public EdgeCollider2D m_LineColliderTouch;
    public LineRenderer m_LineAttackAuto;
    public EdgeCollider2D m_LineColliderAuto;
    public LineRenderer m_LineAttackCombo;
    public EdgeCollider2D m_LineColliderCombo;
    public GameObject m_objAttackAll_StartAni;
    public GameObject m_objSword_Org;
    public GameObject m_objSword;
    public SpriteRenderer m_spSword;
    public GameObject m_objAttackSkillLine_Org;

    /// <summary>
    /// Swords spawned by Create_Attack_All; Destroy_Attack_All destroys them and empties the list.
    /// </summary>
    List<GameObject> m_lstSwords;

    /// <summary>
    /// Last recorded vertex of the touch line, in world space with z forced to 0.
    /// </summary>
    Vector3 m_vecMousePos;
    float m_fAttactStartTime;
    /// <summary>
    /// Path length drawn so far in the current touch slash, compared against m_fAttactDist_Max
    /// taken from DataManager.Get_AttackRange.
    /// </summary>
    float m_fAttactDist;
    float m_fAttactDist_Max;
    int m_LineVertCount;
    /// <summary>
    /// Distance the all-attack swords have travelled; passing 5 deals damage once and passing 10
    /// ends the attack.
    /// </summary>
    float m_fAttactAll_Range;
    /// <summary>
    /// Set once damage has been dealt in the current all-attack, so the middle branch of
    /// Invoke_Attack_All runs only once.
    /// </summary>
    bool m_bAttactAll;
    int m_nAttackAll_SwordCnt;

    /// <summary>
    /// Hides the templates and lines, creates the sword list and deactivates this object, so later
    /// methods that touch m_lstSwords need this call first.
    /// </summary>
    public void Initialize()
    {
        m_objAttackSkillLine_Org.SetActive(false);

        m_LineAttackTouch.gameObject.SetActive(false);
        m_LineAttackAuto.gameObject.SetActive(false);
        m_LineAttackCombo.gameObject.SetActive(false);

        m_objSword_Org.SetActive(false);
        m_objAttackAll_StartAni.SetActive(false);

        m_lstSwords = new List<GameObject>();

        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Reads only the first touch. Began starts a slash, Moved extends it, and Ended closes it,
    /// bumps three quest counters and requests an achievement update. Stationary and Canceled do
    /// nothing.
    /// </summary>
    public void UpdateInput()
    {
        if (!this.gameObject.active)
            return;

        // A touch over a GUI-tagged UI object must not slash, so an in-progress touch line is
        // closed and input is dropped for this frame.
        if (UICamera.hoveredObject != null && UICamera.hoveredObject.gameObject.tag == "GUI")
        {
            if (m_LineAttackTouch.gameObject.active)
                Attack_End(ATTACK_KIND.TOUCH);

            return;
        }

        if (Input.touchCount > 0)
        {
            if (Input.touches[0].phase == TouchPhase.Began)
            {
                Attack_Start();
            }
            else if (Input.touches[0].phase == TouchPhase.Moved)
            {
                Attack_Drag();
            }
            else if (Input.touches[0].phase == TouchPhase.Ended)
            {
                Attack_End(ATTACK_KIND.TOUCH);

                DataManager.Quest_List.m_arrQuestValue[9]++;
                DataManager.Quest_List.m_arrQuestValue[10]++;
                DataManager.Quest_List.m_arrQuestValue[11]++;

                GooglePlayManager.instance.Req_Update_Achievement();
            }
        }
    }

    /// <summary>
    /// Sets all three lines to normal width and material, then switches them to the double style
    /// only outside the boss states when AddOnDataManager.bHUNT_ATTACK_ON is set. bTrigger makes
    /// the three colliders triggers or solid, and the sword sprite is reloaded for the current
    /// sword level.
    /// </summary>
    public void Req_Activate_Ctrl(bool bTrigger)
    {
        m_LineAttackTouch.SetWidth(NORMAL_WIDTH, NORMAL_WIDTH);
        m_LineAttackTouch.material = m_arrMatAttack[0];
        m_LineAttackAuto.SetWidth(NORMAL_WIDTH, NORMAL_WIDTH);
        m_LineAttackAuto.material = m_arrMatAttack[0];
        m_LineAttackCombo.SetWidth(NORMAL_WIDTH, NORMAL_WIDTH);
        m_LineAttackCombo.material = m_arrMatAttack[0];

        if (DataManager.m_nGameState != DataManager.GAME_STATE.BOSS_1 &&
            DataManager.m_nGameState != DataManager.GAME_STATE.BOSS_2 &&
            DataManager.m_nGameState != DataManager.GAME_STATE.BOSS_3 &&
            DataManager.m_nGameState != DataManager.GAME_STATE.BOSS_4 &&
            DataManager.m_nGameState != DataManager.GAME_STATE.BOSS_5 &&
            AddOnDataManager.bHUNT_ATTACK_ON
            )
        {
            m_LineAttackTouch.SetWidth(DOUBLE_WIDTH, DOUBLE_WIDTH);
            m_LineAttackTouch.material = m_arrMatAttack[1];
            m_LineAttackAuto.SetWidth(DOUBLE_WIDTH, DOUBLE_WIDTH);
            m_LineAttackAuto.material = m_arrMatAttack[1];
            m_LineAttackCombo.SetWidth(DOUBLE_WIDTH, DOUBLE_WIDTH);
            m_LineAttackCombo.material = m_arrMatAttack[1];
        }

        m_LineAttackTouch.gameObject.SetActive(false);
        m_LineAttackAuto.gameObject.SetActive(false);
        m_LineAttackCombo.gameObject.SetActive(false);

        m_LineColliderTouch.isTrigger = bTrigger;
        m_LineColliderAuto.isTrigger = bTrigger;
        m_LineColliderCombo.isTrigger = bTrigger;

        Load_SwordImage();

        m_objSword.SetActive(false);

        this.gameObject.SetActive(true);
    }

    public void Req_Deactivate_Ctrl()
    {
        m_LineAttackTouch.gameObject.SetActive(false);
        m_LineAttackAuto.gameObject.SetActive(false);
        m_LineAttackCombo.gameObject.SetActive(false);

        m_objSword.SetActive(false);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// 광역공격 실행하기
    /// </summary>
    public void Req_Attack_All()
    {
        // Clears any running or pending all-attack first, so a repeated request does not stack a
        // second ring of swords.
        Init_Attack_All();

        m_objAttackAll_StartAni.SetActive(true);

        EffectManager.instance.Req_Create_GUI_Effect_POS_Label(EffectManager.GUI_EFFECT.ATTACK_ALL_START, m_objSword_Org.transform.parent.transform.position, Language_Data.Req_Get_Language_GUI("ID_ATTACK_ALL_GUI_EFFECT"), false);
        EffectManager.instance.Req_Create_Effect_POS(EffectManager.EFFECT.ATTACK_ALL_START, m_objSword_Org.transform.parent.transform.position);

        // The swords appear 0.3 seconds after the start animation and effects.
        Invoke("Create_Attack_All", 0.3f);
    }

    public void Req_Init_Stage()
    {
        m_LineAttackTouch.gameObject.SetActive(false);
        m_LineAttackAuto.gameObject.SetActive(false);
        m_LineAttackCombo.gameObject.SetActive(false);

        m_objSword.SetActive(false);

        Init_Attack_All();
    }

    public void Req_Attack_Auto(Vector3 TouchPos, float Angle)
    {
        Attack_Auto(TouchPos, Angle);        
    }

    public void Req_Attack_Combo(Vector3 EnemyPos)
    {
        Attack_Combo(EnemyPos);
    }

    /// <summary>
    /// This toggle looks only at the flag and not at the game state, unlike Req_Activate_Ctrl.
    /// </summary>
    public void Req_DoubleAttack_ONOFF()
    {
        if(AddOnDataManager.bHUNT_ATTACK_ON)
        {
            m_LineAttackTouch.SetWidth(DOUBLE_WIDTH, DOUBLE_WIDTH);
            m_LineAttackTouch.material = m_arrMatAttack[1];
            m_LineAttackAuto.SetWidth(DOUBLE_WIDTH, DOUBLE_WIDTH);
            m_LineAttackAuto.material = m_arrMatAttack[1];
            m_LineAttackCombo.SetWidth(DOUBLE_WIDTH, DOUBLE_WIDTH);
            m_LineAttackCombo.material = m_arrMatAttack[1];
        }
        else
        {
            m_LineAttackTouch.SetWidth(NORMAL_WIDTH, NORMAL_WIDTH);
            m_LineAttackTouch.material = m_arrMatAttack[0];
            m_LineAttackAuto.SetWidth(NORMAL_WIDTH, NORMAL_WIDTH);
            m_LineAttackAuto.material = m_arrMatAttack[0];
            m_LineAttackCombo.SetWidth(NORMAL_WIDTH, NORMAL_WIDTH);
            m_LineAttackCombo.material = m_arrMatAttack[0];
        }
    }

    //////////////////////////////////////////////////////////////////////////////////////////////////////
    /// 사용자가 직접 공격 하기
    //////////////////////////////////////////////////////////////////////////////////////////////////////
    void Attack_Start()
    {
        // Starts a fresh touch line with a single vertex at the touch point, resets the path
        // length and records the start time for the 2-second limit in Attack_Drag.
        m_LineVertCount = 1;
        m_fAttactDist = 0;
        m_fAttactStartTime = Time.time;

        m_fAttactDist_Max = DataManager.Get_AttackRange();

        m_vecMousePos = m_MainCamera.ScreenToWorldPoint(Input.touches[0].position);
        m_vecMousePos.z = 0;

        m_LineAttackTouch.positionCount = m_LineVertCount;
        m_LineAttackTouch.SetPosition(0, m_vecMousePos);

        m_LineAttackTouch.gameObject.SetActive(true);

        m_cSound_Manager.Req_Play_Sound(Enum.SOUND.ATTACK);
    }

    //////////////////////////////////////////////////////////////////////////////////////////////////////
    /// 자동으로 공격 하기
    //////////////////////////////////////////////////////////////////////////////////////////////////////
    void Attack_Auto(Vector3 StartPos, float Angle)
    {
        Vector3 auto_Pos = StartPos;

        auto_Pos.x += DataManager.Get_AttackRange();
        auto_Pos = RotatePointAroundPivot(auto_Pos, StartPos, new Vector3(0, 0, Angle));

        m_LineAttackAuto.positionCount = 2;
        m_LineAttackAuto.SetPosition(0, StartPos);
        m_LineAttackAuto.SetPosition(1, auto_Pos);

        m_LineAttackAuto.gameObject.SetActive(true);
        // The collider points are copied after SetPosition so that they match the new ends.
        Set_EdgeCollider_Auto();

        m_cSound_Manager.Req_Play_Sound(Enum.SOUND.ATTACK);
        
        // NORMAL_WIDTH doubles as the delay, so the slash ends itself 0.2 seconds later.
        Invoke("Invoke_AttackEnd_Auto", NORMAL_WIDTH);
    }

    //////////////////////////////////////////////////////////////////////////////////////////////////////
    /// 결합 공격 하기
    //////////////////////////////////////////////////////////////////////////////////////////////////////
    void Attack_Combo(Vector3 StartPos)
    {
        // A combo slash that is still showing is closed, which charges its stamina and reports it.
        // Its pending timed end is then cancelled so that it cannot close the new slash early.
        if (m_LineAttackCombo.gameObject.active)
        {
            Attack_End(ATTACK_KIND.COMBO);
            CancelInvoke("Invoke_AttackEnd_Combo");
        }

        Vector3 auto_Pos = StartPos;

        auto_Pos.x += DataManager.Get_AttackRange();
        // The combo direction is random, while the line always starts at the enemy position passed
        // in.
        float fAngle = Random.RandomRange(0f, 360f);
        auto_Pos = RotatePointAroundPivot(auto_Pos, StartPos, new Vector3(0, 0, fAngle));

        m_LineAttackCombo.positionCount = 2;
        m_LineAttackCombo.SetPosition(0, StartPos);
        m_LineAttackCombo.SetPosition(1, auto_Pos);

        m_LineAttackCombo.gameObject.SetActive(true);
        Set_EdgeCollider_Combo();

        m_cSound_Manager.Req_Play_Sound(Enum.SOUND.ATTACK);
        
        Invoke("Invoke_AttackEnd_Combo", NORMAL_WIDTH);
    }

    //////////////////////////////////////////////////////////////////////////////////////////////////////
    /// 사용자가 화면투치로 직전 공격하기
    //////////////////////////////////////////////////////////////////////////////////////////////////////
    void Attack_Drag()
    {
        // A slash ends after 2 seconds or once its path has passed the maximum range.
        if(Time.time - m_fAttactStartTime > 2 || m_fAttactDist > m_fAttactDist_Max)
        {
            Attack_End(ATTACK_KIND.TOUCH);
            return;
        }

        Vector3 touch_Pos = m_MainCamera.ScreenToWorldPoint(Input.touches[0].position);
        touch_Pos.z = 0;
        
        float fDist = Vector3.Distance(touch_Pos, m_vecMousePos);

        // When this step would overshoot the range, the new point is cut to the remaining length
        // along the direction from the last vertex toward the touch. For example, with max 5, 4
        // already drawn and a step of 3, the point lands 1 unit from the last vertex.
        if(m_fAttactDist + fDist > m_fAttactDist_Max)
        {
            Vector3 auto_Pos = m_vecMousePos;
            auto_Pos.x += m_fAttactDist_Max - m_fAttactDist;
            
            float fAngle = AngleBetweenVector2(m_vecMousePos, touch_Pos);
            auto_Pos = RotatePointAroundPivot(auto_Pos, m_vecMousePos, new Vector3(0, 0, fAngle));

            touch_Pos = auto_Pos;
        }

        // The full step is added even when clamped, so the total moves past the maximum (4 + 3 = 7
        // > 5) and the next call ends the slash.
        m_fAttactDist += fDist;

        // Moves of 0.05 units or less add no vertex and leave the last vertex in place, though
        // their distance was still added above.
        if (fDist > 0.05f)
        {
            m_LineVertCount++;
            m_vecMousePos = touch_Pos;

            m_LineAttackTouch.positionCount = m_LineVertCount;
            m_LineAttackTouch.SetPosition(m_LineVertCount - 1, m_vecMousePos);

            Set_EdgeCollider_Touch();
        }

        // The sword sprite follows the touch point, or the clamped point, on every Moved event.
        Set_Sword_Pos(touch_Pos);
    }

    /// <summary>
    /// Stamina cost is 1, or 2 in the hunt state with the double flag on. Each kind returns early
    /// when its line is already hidden. Otherwise the line is emptied and hidden, its collider is
    /// moved away, the GUI is refreshed and the end is reported to the controller for the current
    /// state.
    /// </summary>
    public void Attack_End(ATTACK_KIND AttackKind)
    {
        m_objSword.SetActive(false);

        int nstamina = 1;

        if(DataManager.m_nGameState == DataManager.GAME_STATE.HUNT && AddOnDataManager.bHUNT_ATTACK_ON)
        {
            nstamina = 2;
        }


        // Auto and combo charge stamina before checking whether their line is still shown.
        if (AttackKind == ATTACK_KIND.AUTO)
        {
            DataManager.Set_Stamina(false, nstamina);

            if (m_LineAttackAuto.gameObject.active)
            {
                m_LineAttackAuto.positionCount = 0;
                m_LineAttackAuto.gameObject.SetActive(false);
                ReSet_EdgeCollider_Auto();
            }
            else
                return;
        }

        if (AttackKind == ATTACK_KIND.COMBO)
        {
            DataManager.Set_Stamina(false, nstamina);

            if (m_LineAttackCombo.gameObject.active)
            {
                m_LineAttackCombo.positionCount = 0;
                m_LineAttackCombo.gameObject.SetActive(false);
                ReSet_EdgeCollider_Combo();
            }
            else
                return;
        }
        else if (AttackKind == ATTACK_KIND.TOUCH)
        {
            // Only a touch line with more than one vertex costs stamina, so a tap without a drag
            // is free.
            if (m_LineAttackTouch.positionCount > 1)
            {
                DataManager.Set_Stamina(false, nstamina);
            }

            if (m_LineAttackTouch.gameObject.active)
            {
                m_LineAttackTouch.positionCount = 0;
                m_LineAttackTouch.gameObject.SetActive(false);
                ReSet_EdgeCollider_Touch();
            }
            else
                return;
        }

        DataManager.Update_GUI();

        // The end is reported to the hunt controller or to the matching boss controller; BOSS_2
        // gets no report.
        if (DataManager.m_nGameState == DataManager.GAME_STATE.HUNT)
        {
            m_cHuntCtrl.Evt_Attack_End();
        }
        else
        {
            switch (DataManager.m_nGameState)
            {
                case DataManager.GAME_STATE.BOSS_1: m_cBossCtrl_1.Evt_Attack_End(); break;
                case DataManager.GAME_STATE.BOSS_2: break;
                case DataManager.GAME_STATE.BOSS_3: m_cBossCtrl_3.Evt_Attack_End(); break;
                case DataManager.GAME_STATE.BOSS_4: m_cBossCtrl_4.Evt_Attack_End(); break;
                case DataManager.GAME_STATE.BOSS_5: m_cBossCtrl_5.Evt_Attack_End(); break;
            }
        }
    }

    /// <summary>
    /// Spawns five skill lines under this object, each initialized with two positions requested
    /// from the hunt controller.
    /// </summary>
    void Attack_Skill()
    {
        for(int i = 0; i < 5; i ++)
        {
            GameObject temp = Instantiate(m_objAttackSkillLine_Org);
            temp.transform.parent = this.transform;

            temp.GetComponent<AttackSkillLine_Object>().Initialize(m_cHuntCtrl.Req_GetEnemy_Pos(), m_cHuntCtrl.Req_GetEnemy_Pos());
        }
    }

    /// <summary>
    /// Copies every line vertex into the collider, dropping z, so the collider follows the whole
    /// drawn path.
    /// </summary>
    void Set_EdgeCollider_Touch()
    {
        Vector2[] points = new Vector2[m_LineAttackTouch.positionCount];
        for (int i = 0; i < points.Length; i++)
        {
            points[i].x = m_LineAttackTouch.GetPosition(i).x;
            points[i].y = m_LineAttackTouch.GetPosition(i).y;
        }

        m_LineColliderTouch.points = points;
    }

    /// <summary>
    /// Instead of disabling the collider, moves it to a short segment near (1000,1000), far from
    /// the origin; the Auto and Combo versions do the same.
    /// </summary>
    void ReSet_EdgeCollider_Touch()
    {
        Vector2[] points = new Vector2[2];
        for (int i = 0; i < points.Length; i++)
        {
            points[i].x = 1000+i;
            points[i].y = 1000+i;
        }

        m_LineColliderTouch.points = points;
    }

    /// <summary>
    /// Auto and combo lines always hold exactly two points, so a fixed two-element array covers
    /// them.
    /// </summary>
    void Set_EdgeCollider_Auto()
    {
        Vector2[] points = new Vector2[2];
        for (int i = 0; i < points.Length; i++)
        {
            points[i].x = m_LineAttackAuto.GetPosition(i).x;
            points[i].y = m_LineAttackAuto.GetPosition(i).y;
        }

        m_LineColliderAuto.points = points;
    }

    void ReSet_EdgeCollider_Auto()
    {
        Vector2[] points = new Vector2[2];
        for (int i = 0; i < points.Length; i++)
        {
            points[i].x = 1000 + i;
            points[i].y = 1000 + i;
        }

        m_LineColliderAuto.points = points;
    }

    void Set_EdgeCollider_Combo()
    {
        Vector2[] points = new Vector2[2];
        for (int i = 0; i < points.Length; i++)
        {
            points[i].x = m_LineAttackCombo.GetPosition(i).x;
            points[i].y = m_LineAttackCombo.GetPosition(i).y;
        }

        m_LineColliderCombo.points = points;
    }
    void ReSet_EdgeCollider_Combo()
    {
        Vector2[] points = new Vector2[2];
        for (int i = 0; i < points.Length; i++)
        {
            points[i].x = 1000 + i;
            points[i].y = 1000 + i;
        }

        m_LineColliderCombo.points = points;
    }
    /// <summary>
    /// Turns the sword sprite on at the first move of a slash; Attack_End turns it off again.
    /// </summary>
    void Set_Sword_Pos(Vector3 Pos)
    {
        if(!m_objSword.active)
            m_objSword.SetActive(true);

        m_objSword.gameObject.transform.position = Pos;
    }

    /// <summary>
    /// The sprite path ends with the sword level, so level 3 loads the sprite named 3;
    /// Resources.Load returns null when nothing exists at that path.
    /// </summary>
    void Load_SwordImage()
    {
        m_spSword.sprite = Resources.Load<Sprite>("Image/Game/PVP/SWORD/" + DataManager.Sword_Value.nLevel.ToString());
    }

    /// <summary>
    /// Rotate Point
    /// </summary>
    public Vector3 RotatePointAroundPivot(Vector3 point, Vector3 pivot, Vector3 angles)
    {
        // Rotates the offset from the pivot by the Euler angles and adds the pivot back; with
        // angles (0,0,90), a point 2 units right of the pivot ends 2 units above it.
        return Quaternion.Euler(angles) * (point - pivot) + pivot;
    }

    /// <summary>
    /// Returns the angle of vec2 - vec1 from +x in degrees, from -180 to 180, negative when vec2 is
    /// below vec1. For example, (0,0) to (0,-1) gives -90.
    /// </summary>
    private float AngleBetweenVector2(Vector2 vec1, Vector2 vec2)
    {
        Vector2 diference = vec2 - vec1;
        float sign = (vec2.y < vec1.y) ? -1.0f : 1.0f;

        return Vector2.Angle(Vector2.right, diference) * sign;
    }

    #region ATTACK_ALL

    /// <summary>
    /// Cancels pending sword creation and movement, clears the damage flag and range, and destroys
    /// any swords, returning to the state before Req_Attack_All.
    /// </summary>
    void Init_Attack_All()
    {
        m_objAttackAll_StartAni.SetActive(false);

        CancelInvoke("Create_Attack_All");
        CancelInvoke("Invoke_Attack_All");
        
        m_bAttactAll = false;
        m_fAttactAll_Range = 0;
        m_nAttackAll_SwordCnt = 0;

        Destroy_Attack_All();
    }

    /// <summary>
    /// Places one sword per sword level evenly on a circle. Each copy starts 3 units above the
    /// parent's origin and is turned i times 360/level about the z axis, so level 4 puts swords at
    /// 0, 90, 180 and 270 degrees. Each sword uses the sprite numbered i+1, and level 0 creates
    /// none.
    /// </summary>
    void Create_Attack_All()
    {
        int curSward = DataManager.Sword_Value.nLevel;
        float fAngle = 360f / curSward;

        for (int i = 0; i < curSward; i++)
        {
            GameObject temp = Instantiate(m_objSword_Org);
            temp.transform.parent = m_objSword_Org.transform.parent;
            temp.transform.localPosition = new Vector3(0, 0, 0);
            temp.transform.Translate(new Vector3(0, 3, 0));
            temp.transform.RotateAround(new Vector3(0, temp.transform.parent.transform.position.y, 0), new Vector3(0, 0, 1), i * fAngle);
            temp.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Image/Game/SWORD/" + (i+1).ToString());

            m_lstSwords.Add(temp);

            temp.SetActive(true);
        }

        // Movement starts after 0.5 seconds and repeats every 0.0165 seconds, about once per frame
        // at 60 Hz.
        InvokeRepeating("Invoke_Attack_All", 0.5f, 0.0165f);        
    }

    void Destroy_Attack_All()
    {
        for (int i = 0; i < m_lstSwords.Count; i++)
        {
            // Destroy removes the objects at the end of the frame; clearing the list right away
            // keeps later ticks from moving them.
            Destroy(m_lstSwords[i].gameObject);
        }

        m_lstSwords.Clear();

        DataManager.Clear_Memory();
    }

    void Invoke_AttackEnd_Auto()
    {
        Attack_End(ATTACK_KIND.AUTO);
    }

    void Invoke_AttackEnd_Combo()
    {
        Attack_End(ATTACK_KIND.COMBO);
    }

    /// <summary>
    /// Each tick moves every sword and adds 0.17 to the range. The range passes 5 on the 30th tick
    /// (5.1), which deals damage once. It passes 10 on the 59th tick (10.03), which removes the
    /// swords, stops the repeat and calls Req_Enable_Attack_All on the GUI.
    /// </summary>
    void Invoke_Attack_All()
    {
        for (int i = 0; i < m_lstSwords.Count; i++)
        {
            // Translate works in each sword's local space, so every sword moves along its own
            // rotated axis.
            m_lstSwords[i].transform.Translate(new Vector3(0, -ATTACK_ALL_SPEED, 0));
        }

        m_fAttactAll_Range += ATTACK_ALL_SPEED;

        if (m_fAttactAll_Range > 10) // 끝까지 도달 한 경우
        {
            m_objAttackAll_StartAni.SetActive(false);

            Destroy_Attack_All();
            CancelInvoke("Invoke_Attack_All");

            m_cHuntGUI_Ctrl.Req_Enable_Attack_All();
        }
        else if (m_fAttactAll_Range > 5 && !m_bAttactAll) // 가운데 도달 했을 경우
        {
            m_cHuntCtrl.Evt_Attack_All(DataManager.Get_AttackAll_Damage());
            EffectManager.instance.Req_Create_Effect_POS(EffectManager.EFFECT.ATTACK_ALL, m_objSword_Org.transform.parent.transform.position);

            m_bAttactAll = true;

            // The hunt controller is told the attack ended right after the damage, not when the
            // swords finish moving.
            m_cHuntCtrl.Evt_Attack_End();
        }
    }

    #endregion ATTACK_ALL
}
