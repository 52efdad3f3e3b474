/*
 * Lays out one row of stage buttons and gives each button a stage index computed from its position
 * in the list; buttons past the list count are hidden.
 */
using UnityEngine;

public class Hunt_ScrollItem : MonoBehaviour
{
    public const int        BTN_WIDTH_CNT = 4;

    [Header("Game Object")]
    public StageBtn_Object[]        m_arrBtnStage;

    public void Initialize(int nStartIDX, int ListCount)
    {
        Set_Stage_Btn(nStartIDX, ListCount);
    }

    public void Req_UnLock_HuntStage()
    {
        for (int a = 0; a < m_arrBtnStage.Length; a++)
            m_arrBtnStage[a].Req_UnLock();
    }

    private void Set_Stage_Btn(int nStartIDX, int ListCount)
    {
        for (int a = 0; a < m_arrBtnStage.Length; a++)
        {
            // For example, with nStartIDX 2 and button 1 the stage is HUNT_STAGE_UNIT * 3 - 1;
            // position 0 gives -1, which is clamped to 0.
            int nStage = (DataManager.HUNT_STAGE_UNIT * (nStartIDX + a)) - 1;

            if (nStage < 0)
                nStage = 0;

            // The comparison is inclusive, so position ListCount itself still gets a button.
            if (nStartIDX + a <= ListCount)
                m_arrBtnStage[a].Initialize(nStage);
            else
                m_arrBtnStage[a].gameObject.SetActive(false);
        }
    }
}
