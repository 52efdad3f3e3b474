/*
 * Forwards the reward animation's end event to the tutorial GUI while that GUI is active;
 * otherwise it just hides this object.
 */
using UnityEngine;

public class RewardAni_Object : MonoBehaviour
{
    [Header("Reperence Class")]
    public TutorialGUI_Ctrl				m_cTutorialGUI_Ctrl;

    public void Evt_Reward_AniEnd()
    {
        if (this.m_cTutorialGUI_Ctrl.gameObject.active)
        {
            this.m_cTutorialGUI_Ctrl.Evt_Reward_AniEnd();
        }
        else
            this.gameObject.SetActive(false);
    }
}
