using UnityEngine;

/// <summary>
/// Values of the two fighters in a duel (PvP or the boss 2 duel). Both sides are made the same
/// way: HP from the sword's damage, a normal hit 10% of it, a heavy hit 20% and a hit through the
/// guard 5%. The HP values fall as hits land; PVP_Ctrl clamps them at zero.
/// </summary>
public static class PVPDataManager
{
	private const int BOSS_LEVEL = 30;				// sword level of the boss 2 duel (PVPGUI_Ctrl shows the level 30 sword)
	private const int PVP_GOLD_RATE = 1000;			// gold per enemy level for a win
	private const int PVP_ABRASIVE_RATE = 2;		// abrasive per enemy level for a win

	public static int m_nPlayerHP;
	public static int m_nPlayerHP_MAX;
	public static int m_nPlayerDamage;
	public static int m_nPlayerHeavyDamage;
	public static int m_nPlayerDefenceDamage;

	public static int m_nEnemy_Lv;
	public static int m_nEnemyHP;
	public static int m_nEnemyHP_MAX;
	public static int m_nEnemyDamage;
	private static int m_nEnemyHeavyDamage;
	private static int m_nEnemyDefenceDamage;

	// The player's sword damage plus the PvP equipment (necklace, earring, ring).
	public static void Set_PVP_PlayerInfo()
	{
		int nDamage = DataManager.Get_Attack_Damage(false);
		int nAttack = nDamage + DataManager.Equipment_Value.nPVP_Damage;

		m_nPlayerHP_MAX = nDamage + DataManager.Equipment_Value.nPVP_HP;
		m_nPlayerHP = m_nPlayerHP_MAX;
		m_nPlayerDamage = (int)(nAttack * 0.1f);
		m_nPlayerHeavyDamage = (int)(nAttack * 0.2f);
		m_nPlayerDefenceDamage = (int)(nAttack * 0.05f);
	}

	public static void Set_PVP_EnemyInfo(bool bBoss, int nLevel, int nHP, int nDamage, int nHeavyDamage, int nDefenceDamage)
	{
		// The boss is a level 30 sword made the way PVPGUI_Ctrl.Set_AI_Level makes an opponent.
		if(bBoss)
		{
			float fRatio = (float)DataManager.Get_Attack_Damage(false) / (float)DataManager.Sword_Value.nLevel;

			nLevel = BOSS_LEVEL;
			nHP = (int)(nLevel * fRatio);
			nDamage = (int)(nHP * 0.1f);
			nHeavyDamage = (int)(nHP * 0.2f);
			nDefenceDamage = (int)(nHP * 0.05f);
		}

		m_nEnemy_Lv = nLevel;
		m_nEnemyHP_MAX = nHP;
		m_nEnemyHP = nHP;
		m_nEnemyDamage = nDamage;
		m_nEnemyHeavyDamage = nHeavyDamage;
		m_nEnemyDefenceDamage = nDefenceDamage;
	}

	// nKind is the fighter that was hit; the other fighter's damage for the action is taken off.
	// ACT_DEFENSE is a heavy hit that met the guard.
	public static void Update_PVP_Damage(Enum.MAN_KIND nKind, Enum.ACTION nAction)
	{
		switch(nKind)
		{
		case Enum.MAN_KIND.PLAYER:
			switch(nAction)
			{
			case Enum.ACTION.ACT_ATTACK:		m_nPlayerHP -= m_nEnemyDamage;			break;
			case Enum.ACTION.ACT_HEAVY_ATTACK:	m_nPlayerHP -= m_nEnemyHeavyDamage;		break;
			case Enum.ACTION.ACT_DEFENSE:		m_nPlayerHP -= m_nEnemyDefenceDamage;	break;
			}
			break;

		case Enum.MAN_KIND.ENEMY:
			switch(nAction)
			{
			case Enum.ACTION.ACT_ATTACK:		m_nEnemyHP -= m_nPlayerDamage;			break;
			case Enum.ACTION.ACT_HEAVY_ATTACK:	m_nEnemyHP -= m_nPlayerHeavyDamage;		break;
			case Enum.ACTION.ACT_DEFENSE:		m_nEnemyHP -= m_nPlayerDefenceDamage;	break;
			}
			break;
		}
	}

	public static int Get_PVP_Gold_Point()
	{
		return m_nEnemy_Lv * PVP_GOLD_RATE;
	}

	public static int Get_PVP_Avrasive_Point()
	{
		return m_nEnemy_Lv * PVP_ABRASIVE_RATE;
	}
}
