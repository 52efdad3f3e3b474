/*
 * Drives one PvP fighter's animation state machine and decides how incoming hits affect it.
 * Req_Action gates requested actions by the current ANI_STATE and starts clips through
 * Activate_AniClip, while animation events advance the state and pass this fighter's side to
 * PVP_Ctrl when an attack lands. Req_Check_Attack and Req_Check_HeavyAttack choose block or damage
 * from this fighter's state, spawn hit effects, and update PvP damage and the GUI. Initialize must
 * run first, because it sets the side that the effect offset, sword image and damage updates
 * depend on.
 */
using UnityEngine;

public class Player_Object : MonoBehaviour
{
    //-->Reperence Class
    [Header("Reperence Class")]
    public EffectManager								m_cEffectManager;
    public Sound_Manager								m_cSound_Manager;
    public PVP_Ctrl										m_cPvP_Ctrl;


    [Header("Objects")]
    public Animator										m_animCharacter;
    public SpriteRenderer								m_spSword;
    public GameObject									m_objBody;
    public GameObject									m_objEyeEffect;

    //-->타그 정보
    public enum ANI_STATE : int
    {
        NONE,
        NORMAL,
        MOVE_FORWARD,
        MOVE_BACKWARD,
        HEAVY_ATTACK,
        ATTACK,
        ATTACK_END,
        DEFENSE,
        DAMAGE,
        DELAY,
        VICTORY,
        DEFEAT
    };

    //-->Value
    private ANI_STATE									m_nAniState;
    /// <summary>
    /// The side of this fighter; it selects the effect offset and the sword image, and is the side
    /// passed to PVP_Ctrl and PVPDataManager.
    /// </summary>
    private Enum.MAN_KIND								m_nManKind;
    /// <summary>
    /// Horizontal offset for hit effects: +0.5 for YOU, -0.5 otherwise.
    /// </summary>
    private float										m_fEffectOffset_X;

    // 캐릭터 정보를 불러온다.
    // Initialize
    public void Initialize(Enum.MAN_KIND nManKind)
    {
        m_nAniState				= ANI_STATE.NORMAL;
        m_nManKind				= nManKind;

        if(m_nManKind == Enum.MAN_KIND.YOU)
            m_fEffectOffset_X		= 0.5f;
        else
            m_fEffectOffset_X		= -0.5f;

        // The fighter starts hidden; Req_Activate_Ctrl shows it.
        gameObject.SetActive(false);
    }

    // 이벤트 : 기본 애니메이션 종료
    public void Evt_AniNomalState()
    {
        // Sets NONE without playing a clip, so the next Activate_AniClip call always passes its
        // same-state check.
        m_nAniState				= ANI_STATE.NONE;
    }

    // 이벤트 : 일반 애니메이션 종료
    public void Evt_AniEnd()
    {
        // Clearing the state first makes the following clip restart even if it matches the
        // previous state; with DEFFENCE_PUSH held the fighter returns to defense, otherwise to
        // normal.
        m_nAniState				= ANI_STATE.NONE;

        if(PVPGUI_Ctrl.instance.DEFFENCE_PUSH == true)
            Activate_AniClip(ANI_STATE.DEFENSE);
        else
            Activate_AniClip(ANI_STATE.NORMAL);
    }

    // 이벤트 : 일반 공격
    public void Evt_Ani_Attack()
    {
        // ATTACK_END stops Req_Action from starting another attack until Evt_AniEnd clears it,
        // while moves and defense are accepted again.
        m_nAniState				= ANI_STATE.ATTACK_END;

        m_cPvP_Ctrl.Evt_Attack(m_nManKind);
    }

    // 이벤트 : 강 공격
    public void Evt_Ani_HeavyAttack()
    {
        m_nAniState				= ANI_STATE.ATTACK_END;

        m_cPvP_Ctrl.Evt_HevyAttack(m_nManKind);
    }

    // Evt_Ani_Attack_Sound : 애니메이션 - 공격 사운드
    public void Evt_Ani_Attack_Sound()
    {
        m_cSound_Manager.Req_Play_Sound(Enum.SOUND.ATTACK);
    }

    // Evt_Ani_HeavyAttack_Sound : 애니메이션 - 강 공격 사운드
    public void Evt_Ani_HeavyAttack_Sound()
    {
        m_cSound_Manager.Req_Play_Sound(Enum.SOUND.HEAVY_ATTACK);
    }

    // 캐릭터 활성화 컨트롤
    public void Req_Activate_Ctrl()
    {
        // NONE first, so Activate_AniClip(NORMAL) is not skipped when the state was already
        // NORMAL.
        m_nAniState								= ANI_STATE.NONE;

        Activate_AniClip(ANI_STATE.NORMAL);

        // Rebind resets the Animator before it restarts at normal speed.
        m_animCharacter.Rebind();
        m_animCharacter.speed					= 1.0f;
        m_animCharacter.enabled					= true;
        m_objEyeEffect.SetActive(true);

        // Only the YOU side takes its sword image from DataManager.Sword_Value; the other side
        // keeps whatever Req_Load_EnemyImage set.
        Load_SwordImage();
        this.gameObject.SetActive(true);
    }

    // 캐릭터 비활성화 컨트롤
    public void Req_Deactivate_Ctrl()
    {
        m_nAniState								= ANI_STATE.NONE;

        // Mirrors Req_Activate_Ctrl, but leaves the Animator off and hides the eye effect and the
        // object.
        m_animCharacter.Rebind();
        m_animCharacter.speed					= 1.0f;
        m_animCharacter.enabled					= false;
        m_objEyeEffect.SetActive(false);
        this.gameObject.SetActive(false);
    }

    // 캐릭터 액션 요청
    public bool Req_Action(Enum.ACTION nAct)
    {
        // Delay, victory and defeat skip every check and are always accepted; other actions are
        // refused while an attack, damage, delay, victory or defeat state holds. Example: during
        // ATTACK a move returns false; during ATTACK_END a move or defense is accepted but an
        // attack returns false.
        if( (nAct != Enum.ACTION.ACT_DELAY) &&
               (nAct != Enum.ACTION.ACT_VICTORY) &&
               (nAct != Enum.ACTION.ACT_DEFEAT) )
        {
            if( (m_nAniState == ANI_STATE.HEAVY_ATTACK) ||
                      (m_nAniState == ANI_STATE.ATTACK) ||
                      (m_nAniState == ANI_STATE.DAMAGE) ||
                      (m_nAniState == ANI_STATE.DELAY) ||
                      (m_nAniState == ANI_STATE.VICTORY) ||
                      (m_nAniState == ANI_STATE.DEFEAT) )
            {
                return false;
            }
            else if((nAct == Enum.ACTION.ACT_ATTACK) || (nAct == Enum.ACTION.ACT_HEAVY_ATTACK))
            {
                if(m_nAniState == ANI_STATE.ATTACK_END)
                    return false;
            }
        }

        // Every action that gets this far returns true, including ones with no case below.
        switch(nAct)
        {
            case Enum.ACTION.NONE:
                Activate_AniClip(ANI_STATE.NORMAL);
                break;

            case Enum.ACTION.ACT_MOVE_FORWARD:
                Activate_AniClip(ANI_STATE.MOVE_FORWARD);
                // Each accepted move call shifts the fighter 0.025 units along its local x.
                Move_Act(nAct);
                break;

            case Enum.ACTION.ACT_MOVE_BACKWARD:
                Activate_AniClip(ANI_STATE.MOVE_BACKWARD);
                Move_Act(nAct);
                break;

            case Enum.ACTION.ACT_HEAVY_ATTACK:
                Activate_AniClip(ANI_STATE.HEAVY_ATTACK);
                break;

            case Enum.ACTION.ACT_ATTACK:
                Activate_AniClip(ANI_STATE.ATTACK);
                break;

            case Enum.ACTION.ACT_DEFENSE:
                Activate_AniClip(ANI_STATE.DEFENSE);
                break;
                
            case Enum.ACTION.ACT_DELAY:
            {
                Activate_AniClip(ANI_STATE.DELAY);
            }
            break;

            case Enum.ACTION.ACT_VICTORY:
            {
                Activate_AniClip(ANI_STATE.VICTORY);
            }
            break;

            case Enum.ACTION.ACT_DEFEAT:
                Activate_AniClip(ANI_STATE.DEFEAT);
                // The eye effect is hidden only on defeat.
                m_objEyeEffect.SetActive(false);
                break;
        }
        return true;
    }

    // 캐릭터 : 기본 공격에 대한 개별 캐릭터의 상태 답변
    // Return - true  : 피해입음
    // Return - false : 막음
    public bool Req_Check_Attack()
    {
        // In DAMAGE the result is true with no new effect or damage, so a second hit during the
        // damage clip is not counted again.
        switch(m_nAniState)
        {
            // 플레이어가 데미지를 입은상태에서 추가 공격이 들어올경우.
            // 무시한다.
            case ANI_STATE.DAMAGE:
                return true;

            // 애니메이션 상태가 방어 상태인경우 => 방어 SPRITE 이펙트 호출
            case ANI_STATE.DEFENSE:
            {
                // Sword Hite Effect 업데이트 
                m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.DEFENCE_HIT, new Vector3(transform.localPosition.x + m_fEffectOffset_X, transform.localPosition.y + 0.7f) );

                // Slash Sound
                m_cSound_Manager.Req_Play_Sound(Enum.SOUND.DEFENCE);

                // A blocked normal attack spawns the guard effect 0.7 above the fighter and
                // records no damage. Example: YOU at local x 1.2 gets the effect at x 1.7.
                return false;
            }

            // 애니메이션 상태가 공격 상태인경우 => PVP Update
            default:
            {
                // 상태 업데이트
                Activate_AniClip(ANI_STATE.DAMAGE);

                // Sword Hite Effect 업데이트 
                m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.SWORD_HIT, new Vector3(transform.localPosition.x + m_fEffectOffset_X, transform.localPosition.y));

                // Update PVP Damage
                PVPDataManager.Update_PVP_Damage(m_nManKind, Enum.ACTION.ACT_ATTACK);

                // 플레이어의 데미지 갱신 => PVP 데미지 갱신
                DataManager.Update_GUI();

                // Activate_AniClip(DAMAGE) above also plays the hurt sound; the damage is recorded
                // as ACT_ATTACK for this side before the GUI refreshes.
                return true;
            }
        }
    }

    // 캐릭터 : 강 공격에 대한 개별 캐릭터의 상태 답변
    // Return - true  : 피해입음
    // Return - false : 막음
    public bool Req_Check_HeavyAttack()
    {
        // Unlike a normal attack, a heavy attack still damages a defending fighter.
        switch(m_nAniState)
        {
            case ANI_STATE.DAMAGE:
                return true;

            // Guarding still switches to DAMAGE, so both the defence sound and the hurt sound
            // play, and the damage is recorded as ACT_DEFENSE; the false result only tells the
            // caller the hit was guarded.
            case ANI_STATE.DEFENSE:
            {
                // 애니메이션 상태 업데이트
                m_cSound_Manager.Req_Play_Sound(Enum.SOUND.DEFENCE);
                Activate_AniClip(ANI_STATE.DAMAGE);

                // 이펙트
                m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.SWORD_HEAVY_HIT, new Vector3(transform.localPosition.x + m_fEffectOffset_X, transform.localPosition.y));

                // PVP Damage 갱신
                PVPDataManager.Update_PVP_Damage(m_nManKind, Enum.ACTION.ACT_DEFENSE);

                // 플레이어의 데미지 갱신 => PVP 데미지 갱신
                DataManager.Update_GUI();

                return false;
            }

            // 애니메이션 상태가 공격 상태인경우
            default:
            {
                // 상태 업데이트
                Activate_AniClip(ANI_STATE.DAMAGE);

                // Sword Hite Effect 업데이트 
                m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.SWORD_HEAVY_HIT, new Vector3(transform.localPosition.x + m_fEffectOffset_X, transform.localPosition.y));

                // PVP Damage 갱신
                PVPDataManager.Update_PVP_Damage(m_nManKind, Enum.ACTION.ACT_HEAVY_ATTACK);

                // 플레이어의 데미지 갱신 => PVP 데미지 갱신
                DataManager.Update_GUI();

                // An unguarded heavy hit records its damage as ACT_HEAVY_ATTACK.
                return true;
            }
        }
    }

    // Req_Load_EnemyImage : 캐릭터의 검 이미지를 레벨에 맞게 로드
    public void Req_Load_EnemyImage(int Level)
    {
        // Level is appended to the path, e.g. 3 loads "Image/Game/PVP/SWORD/3"; if Resources finds
        // no sprite there, the sword sprite becomes null.
        m_spSword.sprite		= Resources.Load<Sprite>("Image/Game/PVP/SWORD/" + Level );
    }

    // 애니메이션 상태 갱신
    private void Activate_AniClip(ANI_STATE state)
    {
        // A request for the current state is ignored, so a held defense does not restart its clip
        // or sound on every call; callers that need a restart set the state to NONE first.
        if(m_nAniState == state)
            return;

        m_nAniState = state;
        // The Animator is off while the clip is switched and turned back on afterwards; NONE has
        // no case and just re-enables it on the current clip.
        m_animCharacter.enabled = false;

        switch(m_nAniState)
        {
            case ANI_STATE.NORMAL:
                m_animCharacter.Play("PVP_Normal_Ani");
                break;

            case ANI_STATE.MOVE_FORWARD:
            // Both directions share one clip; Move_Act supplies the direction.
            case ANI_STATE.MOVE_BACKWARD:
                m_animCharacter.Play("PVP_Move_Ani");
                break;

            case ANI_STATE.HEAVY_ATTACK:
                m_animCharacter.Play("PVP_HeavyAttack_Ani");
                break;

            case ANI_STATE.ATTACK:
                m_animCharacter.Play("PVP_Attack_Ani");
                break;

            case ANI_STATE.DEFENSE:
            {
                m_animCharacter.Play("PVP_Defence_Ani");
                // Entering defense or damage also plays its sound here, so every caller gets the
                // sound with the clip.
                m_cSound_Manager.Req_Play_Sound(Enum.SOUND.DEFENCE);
                break;
            }

            case ANI_STATE.DAMAGE:
            {
                m_animCharacter.Play("PVP_Damage_Ani");
                m_cSound_Manager.Req_Play_Sound(Enum.SOUND.MAN_DAMAGE);
                break;
            }

            case ANI_STATE.DELAY:
            {
                m_animCharacter.Play("PVP_Delay_Ani");
            }
            break;

            case ANI_STATE.VICTORY:
            {
                m_animCharacter.Play("PVP_Victory_Ani");
            }
            break;
                
            case ANI_STATE.DEFEAT:
                m_animCharacter.Play("PVP_Defeat_Ani");
                break;
        }
        m_animCharacter.enabled						= true;
    }

    // Move 수행
    private void Move_Act(Enum.ACTION nAct)
    {
        switch(nAct)
        {
            case Enum.ACTION.ACT_MOVE_FORWARD:
                transform.Translate(new Vector3(0.025f, 0.0f, 0.0f));
                break;

            case Enum.ACTION.ACT_MOVE_BACKWARD:
                transform.Translate(new Vector3(-0.025f, 0.0f, 0.0f));
            break;
        }
    }

    // 플레이어 캐릭터(주인공)의 검 모양을 변경시킨다.
    private void Load_SwordImage()
    {
        // Only the YOU side loads a sword by the player's sword level, and only when the sprite
        // renderer is set.
        if( (m_spSword != null) && (m_nManKind == Enum.MAN_KIND.YOU) )
            m_spSword.sprite = Resources.Load<Sprite>("Image/Game/PVP/SWORD/" + DataManager.Sword_Value.nLevel );
    }
}
