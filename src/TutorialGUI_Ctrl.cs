/*
 * Runs a step-numbered in-game tutorial whose position is kept in
 * DataManager.Tutorial.nTutorialStep, which goes from 0 to 16. Even steps 0–14 show one of eight
 * message pages, and the player closes each one with the Done button. Odd steps mostly show a
 * hint, enable at most one main button, and let Update poll game data each frame until the player
 * has done the task. Update_Tutorial rebuilds every visual for the current step, so each step
 * change is followed by a call to it. Rewards are paid when Evt_Reward_AniEnd moves onto steps 10,
 * 12 and 16, and bTutorialDone ends the flow.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialGUI_Ctrl : MonoBehaviour
{
#region REWARD CONST DATA
	/// <summary>
	/// Amounts paid by Tutorial_Reward and Evt_Btn_SKIP. REWARD_ABRASIVE_2 also serves as the step
	/// number 10 that Tutorial_Reward tests for the 2000 gold reward, besides being the 10 abrasive
	/// paid at step 12.
	/// </summary>
	const int	REWARD_GOLD_1		= 2000;
	const int	REWARD_GOLD_2		= 1000;
	const int	REWARD_ABRASIVE_2	= 10;
	const int	REWARD_GOLD_FISNISH	= 1000000;
	const int	REWARD_ABRASIVE_FINISH	= 500;
#endregion

#region REFERENCE CLASS
	[Header ("Reperence Class")]
	public		GUIManager			m_cGUIManager;
	public		Gem_Ctrl			m_cGem_Ctrl;
	public		GemGUI_Ctrl			m_cGemGUI_Ctrl;
	public		MainGUI_Ctrl		m_cMainGUI_Ctrl;
#endregion
	
#region REFEENCE OBJECT
	[Header ("Reperence Object")]
	public		Camera				m_MainCamera;
	public		Camera				m_NGUICamera;
	
	/// <summary>
	/// End point of the hand hint at step 7, which slides from the first gem in
	/// DataManager.m_lstGemObject to this object.
	/// </summary>
	public		GameObject			m_objGemHole_1;
	/// <summary>
	/// Update reads the active state of these two pages at steps 11 and 13. An open page hides that
	/// step's arrow hint, and the page is closed once both of the step's levels have been raised.
	/// </summary>
	public		GameObject			m_objSwordIncreaseScroll;
	public		GameObject			m_objSkillIncreaseScroll;
#endregion
	
#region TUTORIAL OBJECT
	[Header ("GUI Object")]
	public		GameObject			m_objBack;
	public		GameObject			m_objMsgBox;
	/// <summary>
	/// Moved by HandAnimation at steps 5 and 7. Deactivate_AniObject does not touch it, so Update
	/// hides it itself when those steps finish.
	/// </summary>
	public		GameObject			m_objHand;
	
	public		UILabel				m_lbTitle;
	public		UILabel				m_lbScript;
	public		UILabel				m_lbGoldReward;
	public		UILabel				m_lbGoldReward_Finish;
	public		UILabel				m_lbAbrasiveReward_Finish;
	public		UILabel				m_lbBtnDone;
	public		UILabel				m_lbPageCnt;
#endregion
	
#region MAIN BUTTON
	/// <summary>
	/// Deactiavte_Btns disables all 19 buttons below whenever a step is rebuilt. Actiavte_Btns
	/// re-enables only Upgrade, Battle or Skill at steps 3, 11 and 13, and all of them once
	/// bTutorialDone is true.
	/// </summary>
	[Header ("Main Buttons")]

#region LEFT TOP MAIN BUTTON
	public		UIButton			m_BtnUpgrade;
	public		UIButton			m_BtnBattle;
	public		UIButton			m_BtnSkill;
#endregion

#region LEFT BOTTOM MAIN BUTTON
	public		UIButton			m_BtnEquip;
	public		UIButton			m_BtnHunt;
	public		UIButton			m_BtnBoss;
	public		UIButton			m_BtnPVP;
	public		UIButton			m_BtnView;
#endregion

#region RIGHT MAIN BUTTON
	public		UIButton			m_BtnMission;
	public		UIButton			m_BtnLibrary;
	public		UIButton			m_BtnRank;
	public		UIButton			m_BtnAchieve;
#endregion
	
#region MAIN NOTY BUTTON
	public		UIButton			m_BtnMission_2;
	public		UIButton			m_BtnLibrary_2;
	public		UIButton			m_BtnRank_2;
	public		UIButton			m_BtnAchieve_2;
	public		UIButton			m_BtnReward;
	
	public		UIButton			m_BtnSNS_Bonus;
	public		UIButton			m_BtnSNS_Bonus_2;
#endregion

	/// <summary>
	/// Evt_Btn_SKIP hides this object once it is used.
	/// </summary>
	public		GameObject			m_BtnSkip;
#endregion
	
#region TUTORIAL OBJECT FOR ANIMATION
	[Header ("Ani Object")]
	public		GameObject			m_objTouchAni;
	public		GameObject			m_objJewelArrowAni;
	public		GameObject			m_objSlotArrowAni;
	public		GameObject			m_objGoldRewardAni;
	public		GameObject			m_objBattleArrowdAni;
	public		GameObject			m_objSkillArrowdAni;
	public		GameObject			m_objFinishRewardAni;
#endregion

#region SCRIPTS
	/// <summary>
	/// Init_Scripts fills each list with eight localized entries, and Activate_MsgBox shows entry i
	/// at step 2i, so both lists must keep the same order and length.
	/// </summary>
	List<string>	m_lstTitles;
	List<string>	m_lstScripts;
#endregion

	/// <summary>
	/// Interpolation factor for the hand hint between its two end points. Each HandAnimation call
	/// adds 0.03, and it wraps back to 0 once it reaches 1.
	/// </summary>
	float		m_fHand_Time;
	
#region INITIALIZE
	/// <summary>
	/// Must run before Req_Activate_Ctrl, because it creates the lists that Activate_MsgBox
	/// indexes. It hides every hint and message object, disables all tracked buttons and leaves the
	/// controller inactive.
	/// </summary>
	public	void	Initialize			()
	{
		m_objHand.SetActive	(false);
		m_lstTitles		= new List<string>();
		m_lstScripts		= new List<string>();
		
		Deactivate_MsgBox	();
		Deactivate_AniObject	();
		Deactiavte_Btns		();
		Init_Scripts		();
		
		gameObject.SetActive	(false);
	}
	
	/// <summary>
	/// Looks up the Done label and eight title/script pairs by key. The Add order fixes the page:
	/// ID_TUTORIAL_3 becomes index 3, which is shown as page 4/8 at step 6.
	/// </summary>
	void	Init_Scripts		()
	{
		m_lbBtnDone.text = Language_Data.Req_Get_Language_GUI ("ID_WND_BTN_DONE");
		
		string	Title_0		= Language_Data.Req_Get_Language_GUI ("ID_TUTORIAL_0");
		string	Script_0	= Language_Data.Req_Get_Language_GUI ("ID_TUTORIAL_SCRIPT_0");
		
		string	Title_1		= Language_Data.Req_Get_Language_GUI ("ID_TUTORIAL_1");
		string	Script_1	= Language_Data.Req_Get_Language_GUI ("ID_TUTORIAL_SCRIPT_1");
		
		string	Title_2		= Language_Data.Req_Get_Language_GUI ("ID_TUTORIAL_2");
		string	Script_2	= Language_Data.Req_Get_Language_GUI ("ID_TUTORIAL_SCRIPT_2");
		
		string	Title_3		= Language_Data.Req_Get_Language_GUI ("ID_TUTORIAL_3");
		string	Script_3	= Language_Data.Req_Get_Language_GUI ("ID_TUTORIAL_SCRIPT_3");
		
		string	Title_4		= Language_Data.Req_Get_Language_GUI ("ID_TUTORIAL_4");
		string	Script_4	= Language_Data.Req_Get_Language_GUI ("ID_TUTORIAL_SCRIPT_4");
		
		string	Title_5		= Language_Data.Req_Get_Language_GUI ("ID_TUTORIAL_5");
		string	Script_5	= Language_Data.Req_Get_Language_GUI ("ID_TUTORIAL_SCRIPT_5");
		
		string	Title_6		= Language_Data.Req_Get_Language_GUI ("ID_TUTORIAL_6");
		string	Script_6	= Language_Data.Req_Get_Language_GUI ("ID_TUTORIAL_SCRIPT_6");
		
		string	Title_7		= Language_Data.Req_Get_Language_GUI ("ID_TUTORIAL_7");
		string	Script_7	= Language_Data.Req_Get_Language_GUI ("ID_TUTORIAL_SCRIPT_7");
		
		m_lstTitles.Add (Title_0);
		m_lstTitles.Add (Title_1);
		m_lstTitles.Add (Title_2);
		m_lstTitles.Add (Title_3);
		m_lstTitles.Add (Title_4);
		m_lstTitles.Add (Title_5);
		m_lstTitles.Add (Title_6);
		m_lstTitles.Add (Title_7);
		
		m_lstScripts.Add (Script_0);
		m_lstScripts.Add (Script_1);
		m_lstScripts.Add (Script_2);
		m_lstScripts.Add (Script_3);
		m_lstScripts.Add (Script_4);
		m_lstScripts.Add (Script_5);
		m_lstScripts.Add (Script_6);
		m_lstScripts.Add (Script_7);
	}
#endregion
	
#region REQUEST EVENTS
	/// <summary>
	/// A finished tutorial only re-enables all buttons and hides the controller. Otherwise the
	/// current step is rebuilt before the object becomes visible, so a resumed tutorial opens on
	/// the right page or hint.
	/// </summary>
	public	void	Req_Activate_Ctrl	()
	{
		if (DataManager.Tutorial.bTutorialDone == true)
		{
			Deactivate_Ctrl		();
			return;
		}

		Update_Tutorial	();
		
		gameObject.SetActive	(true);
	}
#endregion
	
#region EVENTS
	/// <summary>
	/// Leaves a message page by moving from its even step to the following odd step, e.g. 4 to 5.
	/// Tutorial_Action runs after the rebuild and reads the new step, so the two gems are spawned
	/// only on entering step 5.
	/// </summary>
	public	void	Evt_Btn_Done		()
	{
		DataManager.Tutorial.nTutorialStep++;
		
		Update_Tutorial	();
		Tutorial_Action	();
		
		Sound_Manager.instance.Req_Play_Sound (Enum.SOUND.BUTTON);
	}

	/// <summary>
	/// Advances the step, then applies any reward tied to the new step before rebuilding the UI.
	/// Step 9 handling and step 11 handling call this method, and at 15 the move to 16 finishes the
	/// tutorial inside Tutorial_Reward. If bTutorialDone is already set, as after a skip, it only
	/// closes the controller.
	/// </summary>
	public	void	Evt_Reward_AniEnd	()
	{
		if (DataManager.Tutorial.bTutorialDone == true)
			Deactivate_Ctrl	();
		else
		{
			++DataManager.Tutorial.nTutorialStep;

			Tutorial_Reward	();
			Update_Tutorial	();
		}
	}

	/// <summary>
	/// Ends the tutorial at once with the same end state as step 16: finish rewards, a full jewel
	/// drop count, and one level in each sword and skill stat that steps 11 and 13 ask the player
	/// to raise. The controller stays active for the finish animation. Closing it is left to
	/// Evt_Reward_AniEnd, which sees bTutorialDone, goes straight to Deactivate_Ctrl and so
	/// re-enables every button.
	/// </summary>
	public void	Evt_Btn_SKIP		()
	{
		Deactivate_MsgBox	();
						
		// Step 16 is past every step handler, so Update and the Activate methods match nothing
		// from here on.
		DataManager.Tutorial.nTutorialStep = 16;
						
		// Both balances are set to 0 before the finish amounts are applied, so nothing held before
		// the skip remains in them.
		DataManager.Point_Data.nGold_Point	= 0;
		DataManager.Point_Data.nAbrasive_Point	= 0;
		DataManager.Update_GoldPoint		(REWARD_GOLD_FISNISH);
		DataManager.Update_AbrasivePoint	(REWARD_ABRASIVE_FINISH);

		// Same jewel drop count that Tutorial_Reward sets at step 16.
		DataManager.Jewel_Data.nJewel_Drop_Cnt	= DataManager.Skill_Increase_Value.nCapacity_Max;

		DataManager.Tutorial.bTutorialDone = true;
		
		m_BtnSkip.SetActive	(false);
		
		// Raising these levels, then recomputing the derived values, meets the conditions Update
		// waits for at steps 11 and 13.
		DataManager.Sword_Data.nStamina_Level++;
		DataManager.Sword_Data.nRange_Level++;
		
		DataManager.Set_Sword_Increase_Value	();
		
		DataManager.Skill_Data.nDrop_Number_Max_LV++;
		DataManager.Skill_Data.nCapacity_Max_LV++;
		
		DataManager.Set_Skill_Increase_Value	();
		
		m_objHand.SetActive		(false);
		m_objTouchAni.SetActive		(false);
		m_objJewelArrowAni.SetActive	(false);
		m_objSlotArrowAni.SetActive	(false);
		m_objGoldRewardAni.SetActive	(false);
		
		m_objBattleArrowdAni.SetActive	(false);
		m_objSkillArrowdAni.SetActive	(false);
		
		// Rebind resets the Animator so the finish animation starts from its first frame, and it
		// plays at normal speed.
		m_objFinishRewardAni.GetComponent <Animator>().Rebind ();
		m_objFinishRewardAni.GetComponent <Animator>().speed = 1.0f;
		
		// {0:#,###} adds group separators: 1000000 shows as +1,000,000 and 500 as +500 in a
		// culture that groups with commas.
		m_lbGoldReward_Finish.text = "+" + string.Format("{0:#,###}", REWARD_GOLD_FISNISH);
		m_lbAbrasiveReward_Finish.text = "+" + string.Format("{0:#,###}", REWARD_ABRASIVE_FINISH);
		m_objFinishRewardAni.SetActive	(true);
		
		m_cMainGUI_Ctrl.Req_Activate_BtnNoty_Effect	();
		m_cGemGUI_Ctrl.Req_Activate_BtnNoty_Effect	();

		AdbrixManager.Instance.Report_End_Tutorial ();
		
		m_cGUIManager.Req_Activate_Sword_Upgrade	();

		Sound_Manager.instance.Req_Play_Sound (Enum.SOUND.BUTTON);
	}
#endregion
	
#region FUNCTIONS

#region DEACTIVATE RESOURCE (OBJECT)
	/// <summary>
	/// Buttons are re-enabled before hiding. With bTutorialDone set, this turns on every tracked
	/// button.
	/// </summary>
	void	Deactivate_Ctrl		()
	{
		Actiavte_Btns();

		gameObject.SetActive			(false);
	}
#endregion

#region UPDATE/ACTIVATE TUTORIAL
	/// <summary>
	/// Each group is cleared and then set again for the current step, so objects from the previous
	/// step never linger. At step 9, Activate_AniObject advances the step and calls this method
	/// again from inside. The outer call's button pass then runs against the new step.
	/// </summary>
	void	Update_Tutorial		()
	{
		Deactivate_MsgBox();
		Activate_MsgBox	();
		
		Deactivate_AniObject();
		Activate_AniObject	();
		Deactiavte_Btns	();
		Actiavte_Btns	();
	}
	
	/// <summary>
	/// Fills the message box only on even steps 0–14. Page n/8 uses list index step/2 and
	/// Character_Object state step/2 + 2: step 6 shows index 3, page 4/8 and character 5. Odd steps
	/// and step 16 leave the box hidden.
	/// </summary>
	void	Activate_MsgBox		()
	{
		if (DataManager.Tutorial.nTutorialStep == 0)
		{
			m_lbTitle.text = m_lstTitles[0];
			m_lbScript.text = m_lstScripts[0];
			
			m_objBack.SetActive		(true);
			m_objMsgBox.SetActive		(true);
			
			Character_Object.instance.Req_Activate_Ctrl	(2);
			
			m_lbPageCnt.text	= "1/8";
		}
		else if (DataManager.Tutorial.nTutorialStep == 2)
		{
			m_lbTitle.text = m_lstTitles[1];
			m_lbScript.text = m_lstScripts[1];
			
			m_objBack.SetActive		(true);
			m_objMsgBox.SetActive		(true);
			
			Character_Object.instance.Req_Activate_Ctrl	(3);
			
			m_lbPageCnt.text	= "2/8";
		}
		else if (DataManager.Tutorial.nTutorialStep == 4)
		{
			m_lbTitle.text = m_lstTitles[2];
			m_lbScript.text = m_lstScripts[2];
			
			m_objBack.SetActive		(true);
			m_objMsgBox.SetActive		(true);
			
			Character_Object.instance.Req_Activate_Ctrl	(4);
			
			m_lbPageCnt.text	= "3/8";
			
			// Steps 4, 6 and 8 also invoke GUIManager.Evt_Btn_Upgrade when the game state is still
			// SWORD_UPGRADE. Steps 10 to 14 do not.
			if (DataManager.m_nGameState == DataManager.GAME_STATE.SWORD_UPGRADE)
				m_cGUIManager.Evt_Btn_Upgrade	();
		}
		else if (DataManager.Tutorial.nTutorialStep == 6)
		{
			m_lbTitle.text = m_lstTitles[3];
			m_lbScript.text = m_lstScripts[3];
			
			m_objBack.SetActive		(true);
			m_objMsgBox.SetActive		(true);
			
			Character_Object.instance.Req_Activate_Ctrl	(5);
			
			m_lbPageCnt.text	= "4/8";
			
			if (DataManager.m_nGameState == DataManager.GAME_STATE.SWORD_UPGRADE)
				m_cGUIManager.Evt_Btn_Upgrade	();
		}
		else if (DataManager.Tutorial.nTutorialStep == 8)
		{
			m_lbTitle.text = m_lstTitles[4];
			m_lbScript.text = m_lstScripts[4];
			
			m_objBack.SetActive		(true);
			m_objMsgBox.SetActive		(true);
			
			Character_Object.instance.Req_Activate_Ctrl	(6);

			m_lbPageCnt.text	= "5/8";
			
			if (DataManager.m_nGameState == DataManager.GAME_STATE.SWORD_UPGRADE)
				m_cGUIManager.Evt_Btn_Upgrade	();
		}
		else if (DataManager.Tutorial.nTutorialStep == 10)
		{
			m_lbTitle.text = m_lstTitles[5];
			m_lbScript.text = m_lstScripts[5];
			
			m_objBack.SetActive		(true);
			m_objMsgBox.SetActive		(true);

			m_lbPageCnt.text = "6/8";
			
			Character_Object.instance.Req_Activate_Ctrl (7);
		}
		else if (DataManager.Tutorial.nTutorialStep == 12)
		{
			m_lbTitle.text = m_lstTitles[6];
			m_lbScript.text = m_lstScripts[6];
			
			m_objBack.SetActive		(true);
			m_objMsgBox.SetActive		(true);

			m_lbPageCnt.text = "7/8";
			
			Character_Object.instance.Req_Activate_Ctrl (8);
		}
		else if (DataManager.Tutorial.nTutorialStep == 14)
		{
			m_lbTitle.text = m_lstTitles[7];
			m_lbScript.text = m_lstScripts[7];
			
			m_objBack.SetActive		(true);
			m_objMsgBox.SetActive		(true);

			m_lbPageCnt.text = "8/8";
			
			Character_Object.instance.Req_Activate_Ctrl (9);
		}
	}
	
	/// <summary>
	/// Shows the hint for an odd step. Steps 5 and 9 show no object: step 5 may only call
	/// GUIManager.Evt_Btn_Upgrade, and step 9 pays out immediately.
	/// </summary>
	void	Activate_AniObject	()
	{
		if (DataManager.Tutorial.nTutorialStep == 1)
		{
			m_objTouchAni.SetActive		(true);
		}
		if (DataManager.Tutorial.nTutorialStep == 3)
		{
			m_objJewelArrowAni.SetActive	(true);
		}
		if (DataManager.Tutorial.nTutorialStep == 5 && DataManager.m_nGameState == DataManager.GAME_STATE.SWORD_UPGRADE)
			m_cGUIManager.Evt_Btn_Upgrade();
		if (DataManager.Tutorial.nTutorialStep == 7)
		{
			m_objSlotArrowAni.SetActive	(true);

			if (DataManager.m_nGameState == DataManager.GAME_STATE.SWORD_UPGRADE)
				m_cGUIManager.Evt_Btn_Upgrade	();
		}
		// Step 9 has no player task. Evt_Reward_AniEnd moves to step 10 at once, grants 2000 gold
		// and rebuilds for page 6/8, all inside this call. The label reads +2000, with no group
		// separator.
		if (DataManager.Tutorial.nTutorialStep == 9)
		{
			m_lbGoldReward.text = "+" + REWARD_GOLD_1.ToString();
			
			Evt_Reward_AniEnd();
		}
		if (DataManager.Tutorial.nTutorialStep == 11)
		{
			m_objBattleArrowdAni.SetActive	(true);
		}
		if (DataManager.Tutorial.nTutorialStep == 13)
		{
			m_objSkillArrowdAni.SetActive	(true);
		}
		// Plays the finish animation from its first frame with the 1,000,000 gold and 500 abrasive
		// labels, and starts the notice effects of the main and gem GUIs. The move to step 16 is
		// left to Evt_Reward_AniEnd.
		if (DataManager.Tutorial.nTutorialStep == 15)
		{
			m_objFinishRewardAni.GetComponent <Animator>().Rebind ();
			m_objFinishRewardAni.GetComponent <Animator>().speed = 1.0f;
			
			m_lbGoldReward_Finish.text = "+" + string.Format("{0:#,###}", REWARD_GOLD_FISNISH);
			m_lbAbrasiveReward_Finish.text = "+" + string.Format("{0:#,###}", REWARD_ABRASIVE_FINISH);
			
			m_objFinishRewardAni.SetActive	(true);
			
			m_cMainGUI_Ctrl.Req_Activate_BtnNoty_Effect	();
			m_cGemGUI_Ctrl.Req_Activate_BtnNoty_Effect	();
		}
	}

	/// <summary>
	/// During the tutorial, only steps 3, 11 and 13 change buttons, each enabling the single button
	/// that step asks the player to press. It relies on Deactiavte_Btns having disabled all of them
	/// first.
	/// </summary>
	void	Actiavte_Btns		()
	{
		if (DataManager.Tutorial.bTutorialDone == true)
		{
			m_BtnUpgrade.isEnabled	= true;
			m_BtnBattle.isEnabled	= true;
			m_BtnSkill	.isEnabled	= true;
			
			m_BtnEquip	.isEnabled	= true;
			m_BtnHunt	.isEnabled	= true;
			m_BtnBoss	.isEnabled	= true;
			m_BtnPVP	.isEnabled	= true;
			m_BtnView	.isEnabled	= true;
			
			m_BtnMission	.isEnabled	= true;
			m_BtnLibrary	.isEnabled	= true;
			m_BtnRank	.isEnabled	= true;
			m_BtnAchieve	.isEnabled	= true;
			
			m_BtnMission_2	.isEnabled	= true;
			m_BtnLibrary_2	.isEnabled	= true;
			m_BtnRank_2	.isEnabled	= true;
			m_BtnAchieve_2	.isEnabled	= true;
			m_BtnReward	.isEnabled	= true;
			m_BtnSNS_Bonus	.isEnabled	= true;
			m_BtnSNS_Bonus_2.isEnabled	= true;
		}
		else
		{
			if (DataManager.Tutorial.nTutorialStep == 3)
			{
				m_BtnUpgrade.isEnabled	= true;
			}
			if (DataManager.Tutorial.nTutorialStep == 11)
			{
				m_BtnBattle.isEnabled	= true;
			}
			if (DataManager.Tutorial.nTutorialStep == 13)
			{
				m_BtnSkill.isEnabled	= true;
			}
		}
	}
	
	void	Deactivate_MsgBox	()
	{
		m_objBack.SetActive		(false);
		m_objMsgBox.SetActive		(false);

		Character_Object.instance.Req_Deactivate_Ctrl	();
	}
	
	/// <summary>
	/// Hides all seven hint objects. The hand hint is handled separately.
	/// </summary>
	void	Deactivate_AniObject	()
	{
		m_objTouchAni.SetActive		(false);
		m_objJewelArrowAni.SetActive	(false);
		m_objSlotArrowAni.SetActive	(false);
		m_objGoldRewardAni.SetActive	(false);
		m_objBattleArrowdAni.SetActive	(false);
		m_objSkillArrowdAni.SetActive	(false);
		m_objFinishRewardAni.SetActive	(false);
	}

	/// <summary>
	/// Disables the same 19 buttons that Actiavte_Btns can enable.
	/// </summary>
	void 	Deactiavte_Btns		()
	{
		m_BtnUpgrade	.isEnabled	= false;
		m_BtnBattle	.isEnabled	= false;
		m_BtnSkill	.isEnabled	= false;
				
		m_BtnEquip	.isEnabled	= false;
		m_BtnHunt	.isEnabled	= false;
		m_BtnBoss	.isEnabled	= false;
		m_BtnPVP	.isEnabled	= false;
		m_BtnView	.isEnabled	= false;
		
		m_BtnMission	.isEnabled	= false;
		m_BtnLibrary	.isEnabled	= false;
		m_BtnRank	.isEnabled	= false;
		m_BtnAchieve	.isEnabled	= false;
					
		m_BtnMission_2	.isEnabled	= false;
		m_BtnLibrary_2	.isEnabled	= false;
		m_BtnRank_2	.isEnabled	= false;
		m_BtnAchieve_2	.isEnabled	= false;
		m_BtnReward	.isEnabled	= false;
		m_BtnSNS_Bonus	.isEnabled	= false;
		m_BtnSNS_Bonus_2.isEnabled	= false;
	}
	
	/// <summary>
	/// Spawns two DAMAGE gems on entering step 5, which gives HandAnimation the two gems it moves
	/// between.
	/// </summary>
	void	Tutorial_Action	()
	{
		if (DataManager.Tutorial.nTutorialStep == 5)
		{
			m_cGem_Ctrl.Evt_Make_Gem_Btn (Enum.GEM_KIND.DAMAGE);
			m_cGem_Ctrl.Evt_Make_Gem_Btn (Enum.GEM_KIND.DAMAGE);
		}
	}

	/// <summary>
	/// Runs right after Evt_Reward_AniEnd increments the step, so each reward belongs to the step
	/// just entered: 10 after 9, 12 after 11, and 16 after 15.
	/// </summary>
	void	Tutorial_Reward	()
	{
		if (DataManager.Tutorial.nTutorialStep == REWARD_ABRASIVE_2)
		{
			DataManager.Update_GoldPoint		(REWARD_GOLD_1);
		}
		if (DataManager.Tutorial.nTutorialStep == 12)
		{
			DataManager.Update_GoldPoint		(REWARD_GOLD_2);
			DataManager.Update_AbrasivePoint	(REWARD_ABRASIVE_2);
		}
		// Final step: pays the finish reward and marks the tutorial done. It then closes the
		// controller, re-enabling all buttons, before calling
		// GUIManager.Req_Activate_Sword_Upgrade.
		if (DataManager.Tutorial.nTutorialStep == 16)
		{
			DataManager.Update_GoldPoint		(REWARD_GOLD_FISNISH);
			DataManager.Update_AbrasivePoint       (REWARD_ABRASIVE_FINISH);

			DataManager.Jewel_Data.nJewel_Drop_Cnt = DataManager.Skill_Increase_Value.nCapacity_Max;
			
			DataManager.Tutorial.bTutorialDone = true;
			Deactivate_Ctrl();
			
			AdbrixManager.Instance.Report_End_Tutorial ();

			m_cGUIManager.Req_Activate_Sword_Upgrade ();
		}
	}
	
	/// <summary>
	/// Update calls this every frame at steps 5 and 7. The first call only shows the hand and
	/// resets the timer. Later calls slide it from gem 0 to gem 1 at step 5, or from gem 0 to
	/// m_objGemHole_1 at step 7. With too few gems the hand stays where it is.
	/// </summary>
	void	HandAnimation	()
	{
		if (DataManager.Tutorial.nTutorialStep == 5)
		{
			if (m_objHand.active == true)
			{
				if (DataManager.m_lstGemObject.Count >= 2)
				{
					// The factor grows per frame, not per second. At 0.03 it passes 1 after about
					// 34 frames, so the sweep time depends on frame rate.
					m_fHand_Time += 0.03f;
	
					Vector3		_vPos_A		= new Vector3 (0.0f, 0.0f, 0.0f);
					// The gem's world position is projected to screen pixels through the main
					// camera, then back into the NGUI camera's space so the hand lines up over the
					// gem. Depth is dropped and z is set to 0.
					Vector2		_vPos_A_		= m_MainCamera.WorldToScreenPoint (DataManager.m_lstGemObject[0].transform.position);
					_vPos_A				= m_NGUICamera.ScreenToWorldPoint (_vPos_A_);
					_vPos_A.z							= 0.0f;
	
					Vector3		_vPos_B		= new Vector3 (0.0f, 0.0f, 0.0f);
					Vector2		_vPos_B_		= m_MainCamera.WorldToScreenPoint (DataManager.m_lstGemObject[1].transform.position);
					_vPos_B				= m_NGUICamera.ScreenToWorldPoint (_vPos_B_);
					_vPos_B.z							= 0.0f;
	
					Vector3		_vPos		= Vector3.Lerp (_vPos_A, _vPos_B, m_fHand_Time);
	
					m_objHand.transform.position	= _vPos;
	
					// Wrapping restarts the sweep from the first end point rather than reversing.
					if (m_fHand_Time >= 1.0f)
						m_fHand_Time = 0.0f;
				}
			}
			else
			{
				m_fHand_Time = 0.0f;
	
				m_objHand.SetActive	(true);
			}
		}
		
		if (DataManager.Tutorial.nTutorialStep == 7)
		{
			if (m_objHand.active == true)
			{
				if (DataManager.m_lstGemObject.Count >= 1)
				{
					m_fHand_Time += 0.03f;
				
					Vector3		_vPos_A			= new Vector3 (0.0f, 0.0f, 0.0f);
					Vector2		_vPos_A_		= m_MainCamera.WorldToScreenPoint (DataManager.m_lstGemObject[0].transform.position);
					_vPos_A					= m_NGUICamera.ScreenToWorldPoint (_vPos_A_);
					_vPos_A.z								= 0.0f;
				
					Vector3		_vPos_B			= new Vector3 (0.0f, 0.0f, 0.0f);
					Vector2		_vPos_B_		= m_MainCamera.WorldToScreenPoint (m_objGemHole_1.transform.position);
					_vPos_B					= m_NGUICamera.ScreenToWorldPoint (_vPos_B_);
					_vPos_B.z								= 0.0f;
				
					Vector3		_vPos			= Vector3.Lerp (_vPos_A, _vPos_B, m_fHand_Time);
				
					m_objHand.transform.position	= _vPos;
				
					if (m_fHand_Time >= 1.0f)
						m_fHand_Time = 0.0f;
				}
			}
			else
			{
				m_fHand_Time = 0.0f;
			
				m_objHand.SetActive	(true);
			}
		}
	}
#endregion
	
#endregion
	
#region UPDATE
	/// <summary>
	/// Polls the odd steps for completion. The checks are separate ifs, but every advance lands on
	/// an even step that none of them matches, so at most one step is taken per frame.
	/// </summary>
	void	Update		()
	{
		// Step 1 ends once the sword level reaches 2, and step 3 ends once the game state is
		// GEM_UPGRADE.
		if (DataManager.Tutorial.nTutorialStep == 1
		    && DataManager.Sword_Value.nLevel >= 2)
		{
			DataManager.Tutorial.nTutorialStep++;
			
			Update_Tutorial	();
		}
		if (DataManager.Tutorial.nTutorialStep == 3
            && DataManager.m_nGameState == DataManager.GAME_STATE.GEM_UPGRADE)
		{
			DataManager.Tutorial.nTutorialStep++;

			Update_Tutorial	();
		}
		
		// Steps 5 and 7 keep the hand hint running. Step 5 ends when Gem_Ctrl reports its check
		// done, and step 7 ends when a damage gem bonus exists. The hand is then hidden and its
		// timer reset for the next use.
		if (DataManager.Tutorial.nTutorialStep == 5)
		{
			HandAnimation();
			if (m_cGem_Ctrl.Req_Check_Tutorial_Done () == true)
			{
				DataManager.Tutorial.nTutorialStep++;

				Update_Tutorial	();

				m_fHand_Time = 0.0f;
				m_objHand	.SetActive	(false);
			}
		}
		
		if (DataManager.Tutorial.nTutorialStep == 7)
		{
			HandAnimation();
			if (DataManager.Gem_Bonus.nDamage > 0)
			{
				DataManager.Tutorial.nTutorialStep++;

				Update_Tutorial	();

				m_fHand_Time = 0.0f;
				m_objHand	.SetActive	(false);
			}
		}
		
		// Step 11: the arrow hides while the sword increase page is open. Once the range and
		// stamina levels are both above 0, the page is closed and Evt_Reward_AniEnd moves to step
		// 12, paying 1000 gold and 10 abrasive. The finish labels are reused to show those
		// amounts.
		if (DataManager.Tutorial.nTutorialStep == 11)
		{
			if (m_objSwordIncreaseScroll.active == true)
				m_objBattleArrowdAni.SetActive	(false);
			
			if (DataManager.Sword_Data.nRange_Level > 0
			    && DataManager.Sword_Data.nStamina_Level > 0)
			{
				if (m_objSwordIncreaseScroll.active == true)
				{
					m_cMainGUI_Ctrl.Evt_Btn_PageClose();
				}
				
				if (m_objGoldRewardAni.active == false)
				{
					m_lbGoldReward_Finish.text = "+" + REWARD_GOLD_2.ToString();
					m_lbAbrasiveReward_Finish.text = "+" + REWARD_ABRASIVE_2.ToString();
					
					Evt_Reward_AniEnd();
				}
			}
		}
		
		if (DataManager.Tutorial.nTutorialStep == 13)
		{
			if (m_objSkillIncreaseScroll.active == true)
				m_objSkillArrowdAni.SetActive	(false);
			// Step 13 works the same way for the skill page, but advances straight to step 14
			// without a reward.
			if (DataManager.Skill_Data.nCapacity_Max_LV > 0
			    && DataManager.Skill_Data.nDrop_Number_Max_LV > 0)
			{
				if (m_objSkillIncreaseScroll.active == true)
				{
					m_cMainGUI_Ctrl.Evt_Btn_PageClose();
				}
				
				DataManager.Tutorial.nTutorialStep++;
				
				Update_Tutorial();
			}
		}
	}
#endregion
}
