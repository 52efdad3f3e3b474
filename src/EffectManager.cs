/*
 * Spawns visual effects by cloning template objects held in two inspector arrays, and parents the
 * clones under group objects so they can be cleared together. Callers pick a template through the
 * EFFECT or GUI_EFFECT enums, and private lookup methods turn those into array slots. The enum
 * values are not the slot numbers. GUI effects are placed by projecting a world position through
 * the main camera onto the NGUI camera, or at the auto-abrasive object. Initialize must run first:
 * it publishes the static instance and hides every template, which is why each clone is switched
 * on explicitly after its setup.
 */
using UnityEngine;
using UnityEngine.UI;

public class EffectManager : MonoBehaviour {
    [Header("Instance")]
	public static EffectManager instance;

    [Header("OBJECT")]
    public Camera m_MainCamera;
    public Camera m_NGUICamera;
    public GameObject m_objEffectGroup;
    public GameObject m_objGUI_Effect;
    public GameObject m_objGUI_EffectGroup;
    /// <summary>
    /// Its world position is where GUI effects spawn when IsAutoAbrasivePos is set.
    /// </summary>
    public GameObject m_objAutoAbrasive;

    [Header("EFFECTS")]
    public GameObject[] m_arrEffects;
    /// <summary>
    /// Slots 0–5 back the GUI_EFFECT values, and slot 6 is read only by
    /// Req_Create_GUI_Effect_Get_Point.
    /// </summary>
    public GameObject[] m_arrGUIEffects;

    /// <summary>
    /// Values are identifiers, not array indexes: HAMMER_SUCCESS (2) maps to slot 1 and
    /// HAMMER_SUCCESS_SHOP (1) to slot 24, so a new value needs its own case in Get_EffectObject.
    /// </summary>
    public enum EFFECT
    {
        HAMMER_SUCCESS_BUF = 0,
        HAMMER_SUCCESS_SHOP = 1,
        HAMMER_SUCCESS = 2,
        HAMMER_FAIL = 3,
        HAMMER_FAIL_SHOP = 4,

        JEWEL_TABLE_RED = 5,
        JEWEL_TABLE_BLUE = 6,
        JEWEL_TABLE_GREEN = 7,

        JEWEL_COMBINE = 8,
        JEWEL_COMBINE_DOUBLE = 9,
        JEWEL_COMBINE_TRI = 10,
        JEWEL_EQUIP = 11,

        ENEMY_HIT = 12,
        ENEMY_CRITICAL = 13,
        ENEMY_DEAD = 14,

        ABRASIVE_BOX = 15,

        HUNT_ATTACK_DOUBLE = 16,
        ATTACK_ALL = 17,
        ATTACK_ALL_START = 18,

        SWORD_HIT = 19,
        SWORD_HEAVY_HIT = 20,
        DEFENCE_HIT = 21,

        BOSS_DEAD_1 = 22,
        BOSS_DEAD_2 = 23,
        FIREBALL = 24,
        SWORD_VIEW = 25,

        GOLD_EXPLO = 26,
        ABRA_EXPLO = 27
    }

    public enum GUI_EFFECT
    {
        GET_GOLD = 0,
        GET_ABRASIVE,
        CRITICAL,
        DAMAGE,
        GET_AUTO_ABRASIVE,
        ATTACK_ALL_START
    }

    // Use this for initialization
    public void Initialize ()
    {
        // Only the first manager to initialize becomes the shared instance; later ones still set
        // up their own objects but are not published.
        if (instance == null)
        {
            instance = this;
        }

        // Templates are hidden so the scene copies stay out of view, and Instantiate copies that
        // inactive state, so every clone starts hidden until it is set up.
        foreach (GameObject effect in m_arrEffects)
        {
            effect.SetActive(false);
        }

        foreach (GameObject effect in m_arrGUIEffects)
        {
            effect.SetActive(false);
        }

        // The groups and the manager itself are forced on, since clones parented under an inactive
        // group would stay invisible.
        m_objEffectGroup.SetActive(true);
        m_objGUI_Effect.SetActive(true);
        m_objGUI_EffectGroup.SetActive(true);
        this.gameObject.SetActive(true);
	}

    public void Req_Create_Effect(EFFECT nEffect)
    {
        // The clone keeps the template's world position, because assigning transform.parent
        // preserves world coordinates.
        GameObject objCreateEffect = Instantiate(Get_EffectObject(nEffect));
        objCreateEffect.transform.parent = m_objEffectGroup.transform;
        objCreateEffect.SetActive(true);
    }

    public void Req_Create_Effect_POS(EFFECT nEffect, Vector3 vecPos)
    {
        GameObject objCreateEffect = Instantiate(Get_EffectObject(nEffect));
        objCreateEffect.transform.parent = m_objEffectGroup.transform;
        // localPosition is relative to the effect group, so vecPos must be given in the group's
        // local space.
        objCreateEffect.transform.localPosition = vecPos;

        // The optional Effect_Destroyer is initialized while the clone is still inactive, so it is
        // ready before the clone first becomes active.
        Effect_Destroyer destroy = objCreateEffect.GetComponent<Effect_Destroyer>();
        if (destroy != null)
        {
            destroy.Initialize();
        }

        objCreateEffect.SetActive(true);
    }

    public void Req_Create_Effect_Transform(EFFECT nEffect, Transform Parent)
    {
        GameObject objCreateEffect = Instantiate(Get_EffectObject(nEffect));
        objCreateEffect.transform.parent = Parent;
        // Zero offset and unit scale put the clone exactly on Parent and undo the local scale
        // Unity computed to keep the template's world size when reparenting.
        objCreateEffect.transform.localPosition = new Vector3(0, 0, 0);
        objCreateEffect.transform.localScale = new Vector3(1, 1, 1);

        Effect_Destroyer destroy = objCreateEffect.GetComponent<Effect_Destroyer>();
        if (destroy != null)
        {
            destroy.Initialize();
        }

        objCreateEffect.SetActive(true);
    }

    public void Req_Create_GUI_Effect_POS_Label(GUI_EFFECT nEffect, Vector3 vecPos, string strLabel, bool IsAutoAbrasivePos = false)
    {
        Vector3 vecEndPos = new Vector3(0, 0, 0);

        // When set, the effect spawns at the auto-abrasive object and vecPos is not used.
        if(IsAutoAbrasivePos == true)
        {
            vecEndPos = m_objAutoAbrasive.transform.position;
        }
        else
        {
            // Assigning to a Vector2 drops z, so ScreenToWorldPoint receives a depth of zero. z is
            // then cleared so the effect sits at z 0.
            Vector2 vecScreenPoint = m_MainCamera.WorldToScreenPoint(vecPos);
            vecEndPos = m_NGUICamera.ScreenToWorldPoint(vecScreenPoint);
            vecEndPos.z = 0;
        }
        
        GameObject objCreateEffect = Instantiate(Get_GUI_EffectObject(nEffect));
        objCreateEffect.transform.parent = m_objGUI_EffectGroup.transform;
        objCreateEffect.transform.localScale = new Vector3(1, 1, 1);
        // The world position is set after parenting, so the group's transform does not shift the
        // projected point.
        objCreateEffect.transform.position = vecEndPos;

        Effect_Destroyer destroy = objCreateEffect.GetComponent<Effect_Destroyer>();
        if(destroy != null)
        {
            destroy.Initialize();
        }        

        // Only direct children are searched. Every child carrying a UILabel gets strLabel, and
        // labels deeper in the hierarchy keep their template text.
        for (int i = 0; i < objCreateEffect.transform.GetChildCount(); i++)
        {
            Transform trn = objCreateEffect.transform.GetChild(i);
            if(trn != null)
            {
                if(trn.GetComponent<UILabel>()!= null)
                {
                    trn.GetComponent<UILabel>().text = strLabel;
                }
            }
            
        }
        objCreateEffect.SetActive(true);
    }

    public void Req_Create_GUI_Effect_Get_Point(Enum.POINT nKind, Vector3 vecPos)
    {
        Vector3 vecEndPos = new Vector3(0, 0, 0);

        Vector2 vecScreenPoint = m_MainCamera.WorldToScreenPoint(vecPos);
        vecEndPos = m_NGUICamera.ScreenToWorldPoint(vecScreenPoint);
        vecEndPos.z = 0;

        // Slot 6 is read directly rather than through Get_GUI_EffectObject. The clone is neither
        // positioned nor activated here; the converted position is passed to
        // Get_Point_Effect.Initialize instead.
        GameObject objCreateEffect = Instantiate(m_arrGUIEffects[6]);
        objCreateEffect.transform.parent = m_objGUI_EffectGroup.transform;
        objCreateEffect.transform.localScale = new Vector3(1, 1, 1);
        objCreateEffect.GetComponent<Get_Point_Effect>().Initialize(nKind, vecEndPos);
    }

    /// <summary>
    /// Every declared EFFECT has a case, so null comes back only for a value outside the enum, such
    /// as an integer cast to EFFECT.
    /// </summary>
    private GameObject Get_EffectObject(EFFECT effect)
    {
        switch(effect)
        {
            case EFFECT.HAMMER_SUCCESS_BUF:
                return m_arrEffects[0];
            case EFFECT.HAMMER_SUCCESS:
                return m_arrEffects[1];
            case EFFECT.HAMMER_FAIL:
                return m_arrEffects[2];
            case EFFECT.HAMMER_SUCCESS_SHOP:
                return m_arrEffects[24];
            case EFFECT.HAMMER_FAIL_SHOP:
                return m_arrEffects[25];
            case EFFECT.JEWEL_TABLE_RED:
                return m_arrEffects[3];
            case EFFECT.JEWEL_TABLE_BLUE:
                return m_arrEffects[4];
            case EFFECT.JEWEL_TABLE_GREEN:
                return m_arrEffects[5];
            case EFFECT.JEWEL_COMBINE:
                return m_arrEffects[6];
            case EFFECT.JEWEL_COMBINE_DOUBLE:
                return m_arrEffects[7];
            case EFFECT.JEWEL_EQUIP:
                return m_arrEffects[8];
            case EFFECT.ENEMY_HIT:
                return m_arrEffects[9];
            case EFFECT.ENEMY_CRITICAL:
                return m_arrEffects[10];
            case EFFECT.ENEMY_DEAD:
                return m_arrEffects[11];
            case EFFECT.ABRASIVE_BOX:
                return m_arrEffects[12];
            case EFFECT.SWORD_HIT:
                return m_arrEffects[13];
            case EFFECT.SWORD_HEAVY_HIT:
                return m_arrEffects[14];
            case EFFECT.DEFENCE_HIT:
                return m_arrEffects[15];
            case EFFECT.BOSS_DEAD_1:
                return m_arrEffects[16];
            case EFFECT.BOSS_DEAD_2:
                return m_arrEffects[17];
            case EFFECT.FIREBALL:
                return m_arrEffects[18];
            case EFFECT.SWORD_VIEW:
                return m_arrEffects[19];
            case EFFECT.JEWEL_COMBINE_TRI:
                return m_arrEffects[23];
            case EFFECT.HUNT_ATTACK_DOUBLE:
                return m_arrEffects[27];
            case EFFECT.ATTACK_ALL:
                return m_arrEffects[28];
            case EFFECT.ATTACK_ALL_START:
                return m_arrEffects[29];
            case EFFECT.GOLD_EXPLO:
                return m_arrEffects[30];
            case EFFECT.ABRA_EXPLO:
                return m_arrEffects[31];
        }

        return null;
    }

    /// <summary>
    /// Here the GUI_EFFECT values match their slot numbers 0–5.
    /// </summary>
    private GameObject Get_GUI_EffectObject(GUI_EFFECT effect)
    {
        switch(effect)
        {
            case GUI_EFFECT.GET_GOLD:
                return m_arrGUIEffects[0];
            case GUI_EFFECT.GET_ABRASIVE:
                return m_arrGUIEffects[1];
            case GUI_EFFECT.CRITICAL:
                return m_arrGUIEffects[2];
            case GUI_EFFECT.DAMAGE:
                return m_arrGUIEffects[3];
            case GUI_EFFECT.GET_AUTO_ABRASIVE:
                return m_arrGUIEffects[4];
            case GUI_EFFECT.ATTACK_ALL_START:
                return m_arrGUIEffects[5];
        }

        return null;
    }

    public void Req_DestroyAllEffect()
    {
        // Destroy takes effect at the end of the frame, so the children keep their indexes during
        // the loop and the index walk reaches each one.
        for (int nCntEffectObj = 0; nCntEffectObj < m_objEffectGroup.transform.GetChildCount(); nCntEffectObj++)
        {
            Destroy(m_objEffectGroup.transform.GetChild(nCntEffectObj).gameObject);
        }

        for (int nCntEffectObj = 0; nCntEffectObj < m_objGUI_EffectGroup.transform.GetChildCount(); nCntEffectObj++)
        {
            Destroy(m_objGUI_EffectGroup.transform.GetChild(nCntEffectObj).gameObject);
        }
    }

    /// <summary>
    /// Mirrors DataManager.m_bFeverTime onto four scene objects. Initialize hid them, so they stay
    /// off until this runs while the flag is true.
    /// </summary>
    public void Req_Fever_Effect()
    {
        m_arrEffects[20].SetActive(DataManager.m_bFeverTime);
        m_arrEffects[21].SetActive(DataManager.m_bFeverTime);
        m_arrEffects[22].SetActive(DataManager.m_bFeverTime);
        m_arrEffects[26].SetActive(DataManager.m_bFeverTime);
    }
}
