/*
 * Runs the first boss stage. Objects are thrown in random batches until as many have been thrown
 * as the boss has HP, and each destroyed enemy removes one HP. The stage is cleared at 0 HP or
 * lost when stamina drops to 0 after an attack. Req_Activate_Ctrl sets HP and the background;
 * Req_Start_Boss then enables the attack controller with trigger colliders and starts throwing
 * after 1 second. UpdateInput forwards input only while this object is active and
 * DataManager.m_bStopAttack is clear.
 */
using UnityEngine;

public class Boss_Ctrl_1 : MonoBehaviour {

    [Header("Reperence Class")]
    public BossGUI_Ctrl m_cBossGUI_Ctrl;
    public Attack_Ctrl m_cAttack_Ctrl;

    [Header("Object")]
    public GameObject m_objThrowGroup;
    public BossThrow_Object m_cThrowObject;

    public SpriteRenderer m_spBack;

    /// <summary>
    /// Count of objects thrown so far this stage, capped at m_nBossHP_MAX by Invoke_Throw_Object.
    /// </summary>
    int m_nTotalCount;

    public void Initialize()
    {
        m_cThrowObject.gameObject.SetActive(false);

        m_objThrowGroup.gameObject.SetActive(false);
    }

    public void UpdateInput()
    {
        if (!this.gameObject.active)
            return;

        if (DataManager.m_bStopAttack)
        {
            return;
        }

        m_cAttack_Ctrl.UpdateInput();
    }

    public void Init_Boss()
    {
        m_nTotalCount = 0;

        DataManager.m_nBossHP_MAX = Table_Data.m_stBoss_1.nTotal;
        DataManager.m_nBossHP = DataManager.m_nBossHP_MAX;

        DataManager.Set_Stamina(true, 0);
        DataManager.Update_GUI();
    }

    public void Req_Activate_Ctrl()
    {
        Init_Boss();
        Load_BackImage();

        this.gameObject.SetActive(true);
    }

    public void Req_Deactivate_Ctrl()
    {
        // Stops the pending throw so that no object spawns after deactivation.
        this.CancelInvoke();
        m_cAttack_Ctrl.Req_Deactivate_Ctrl();
        m_objThrowGroup.gameObject.SetActive(false);
        Destroy_All();

        this.gameObject.SetActive(false);
    }

    public void Req_Start_Boss()
    {        
        m_cAttack_Ctrl.Req_Activate_Ctrl(true);

        m_objThrowGroup.gameObject.SetActive(true);

        Invoke("Invoke_Throw_Object", 1);
    }

    public void Evt_Enemy_Dead()
    {
        if (!this.gameObject.active)
            return;

        DataManager.m_nBossHP--;
        DataManager.Update_GUI();

        if(DataManager.m_nBossHP <= 0)
        {
            Stage_Clear();
        }
    }

    public void Evt_Attack_End()
    {
        if (!this.gameObject.active)
            return;

        if (DataManager.m_nBossHP > 0)
        {
            // The cast truncates, so 0.9 stamina counts as 0 and ends the stage.
            int nSTamina = (int)DataManager.m_fSword_Stamina_Hunt;
            if (nSTamina <= 0)
            {
                Stage_Over();
            }
        }
    }

    public void Evt_Stage_Over()
    {
        if (!this.gameObject.active)
            return;

        Stage_Over();
    }

    void Create_Throw_Object()
    {
        BossThrow_Object temp = Instantiate(m_cThrowObject);
        temp.transform.parent = m_objThrowGroup.transform;

        temp.Initialize(false);
    }

    void Destroy_All()
    {
        // Destroy takes effect at the end of the frame, so childCount stays fixed while this loop
        // runs.
        for (int i = 0; i < m_objThrowGroup.gameObject.transform.childCount; i++)
        {
            Destroy(m_objThrowGroup.gameObject.transform.GetChild(i).gameObject);
        }

        DataManager.Clear_Memory();
    }

    void Stage_Clear()
    {
        CancelInvoke();

        DataManager.Update_GoldPoint(Table_Data.m_lstBossStage[(int)Enum.BOSS_IDX.BOSS_1].nGold);
        DataManager.Update_AbrasivePoint(Table_Data.m_lstBossStage[(int)Enum.BOSS_IDX.BOSS_1].nAbresive);

        DataManager.ReaderBoard.Readerboard_Boss++;

        // The unlock index only rises; a higher value already stored is kept.
        if (DataManager.UnLock.BossIDX < 1)
            DataManager.UnLock.BossIDX = 1;

        m_cBossGUI_Ctrl.Req_Stage_Over(Table_Data.m_lstBossStage[(int)Enum.BOSS_IDX.BOSS_1].nGold,Table_Data.m_lstBossStage[(int)Enum.BOSS_IDX.BOSS_1].nAbresive,(int)Enum.BOSS_IDX.BOSS_1,true);

        DataManager.Update_GUI();
    }

    void Stage_Over()
    {
        CancelInvoke();

        m_cBossGUI_Ctrl.Req_Stage_Over(0, 0, (int)Enum.BOSS_IDX.BOSS_1, false);

        DataManager.Update_GUI();
    }

    void Load_BackImage()
    {
        m_spBack.sprite = Resources.Load<Sprite>("Image/Game/HUNT/BACKGROUND/4");
    }

    #region Invoke

    void Invoke_Throw_Object()
    {
        // The integer RandomRange excludes its maximum, hence the +1 that makes nCount_Max
        // reachable; for example, 2 and 4 give 2, 3 or 4 objects. The delay range gets 0.1 added
        // to its maximum.
        int nRandom = Random.RandomRange(Table_Data.m_stBoss_1.nCount_Min, Table_Data.m_stBoss_1.nCount_Max + 1);
        float fRandom = Random.RandomRange(Table_Data.m_stBoss_1.fDelay_Min, Table_Data.m_stBoss_1.fDelay_Max + 0.1f);

        for (int i = 0; i < nRandom; i++)
        {
            // Returning here also skips the reschedule, so throwing stops for good once the cap is
            // reached.
            if (m_nTotalCount >= DataManager.m_nBossHP_MAX)
                return;

            Create_Throw_Object();
            m_nTotalCount++;
        }

        Invoke("Invoke_Throw_Object", fRandom);
    }

    #endregion
}
