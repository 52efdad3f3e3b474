/*
 * Shows one quest row: a localized title and script, progress as count over clear value with a
 * slider, the gem reward, and an icon, all indexed by the number given to Initialize. Progress
 * lives in DataManager's quest value array. Claiming subtracts the clear value and credits points
 * through DataManager, then redraws the row. Reset_Language redraws the texts.
 */
using UnityEngine;

public class Quest_ScrollItem : MonoBehaviour 
{
	[Header("Label")]
	public UILabel m_lb_Title;
	public UILabel m_lb_Script;
	public UILabel m_lb_ClearValue;
	public UILabel m_lb_GemPoint;

	[Header("GUI")]
	public UISlider m_sdValue;
	public UIButton m_BtnGetPoint;
	public UITexture m_texIcon;

	[Header("Language Label")]
	public UILabel	m_lbBtnGetReward;

	//---

	private int m_nIDX;

	public void Initialize(int nIDX) 
	{
		m_nIDX = nIDX;

		Init_GUI();
		Init_Language();

		Update_Value();
		Load_Icon();
	}

	private void Init_GUI()
	{
		m_lb_Title.text = Language_Data.Req_Get_Language_Name (m_nIDX, ref Language_Data.m_lstLanguageMission);
		m_lb_Script.text = Language_Data.Req_Get_Language_Scripts (m_nIDX, ref Language_Data.m_lstLanguageMission);

		/// Update
		m_lb_GemPoint.text = Table_Data.m_lstQuest [m_nIDX].GemPoint.ToString ();
	}

	public void Init_Language()
	{
		m_lbBtnGetReward.text = Language_Data.Req_Get_Language_GUI ("ID_MISSION_GET");
	}

	public void Reset_Language()
	{
		Init_Language ();
		Init_GUI ();
	}

	public void Req_Update_Value()
	{
		Update_Value();
	}

	public void Req_BtnGetPoint_All()
	{
		// Claims every full multiple at once, using integer division. Example: value 25 with clear
		// value 10 gives multiplier 2, pays twice the gem points and leaves 5. Unlike the single
		// claim, it does not call Update_GUI.
		if(DataManager.Quest_List.m_arrQuestValue[m_nIDX] >= Table_Data.m_lstQuest [m_nIDX].ClearValue)
		{
			int nMultiplier = DataManager.Quest_List.m_arrQuestValue[m_nIDX] / Table_Data.m_lstQuest [m_nIDX].ClearValue;
			int nShiningPoint = Table_Data.m_lstQuest [m_nIDX].GemPoint * nMultiplier;
			
			DataManager.Quest_List.m_arrQuestValue[m_nIDX] -= Table_Data.m_lstQuest [m_nIDX].ClearValue * nMultiplier;
			DataManager.Update_AbrasivePoint (nShiningPoint);

			Update_Value();
		}
	}

	/// <summary>
	/// Uses the same arithmetic as the bulk claim but changes no state, and returns 0 when not even
	/// one clear is reached.
	/// </summary>
	public int Req_GetPointTotal()
	{
		if(DataManager.Quest_List.m_arrQuestValue[m_nIDX] >= Table_Data.m_lstQuest [m_nIDX].ClearValue)
		{
			int nMultiplier = DataManager.Quest_List.m_arrQuestValue[m_nIDX] / Table_Data.m_lstQuest [m_nIDX].ClearValue;

			return Table_Data.m_lstQuest [m_nIDX].GemPoint * nMultiplier;
		}

		return 0;
	}

	/// <summary>
	/// Claims exactly one clear. The button is enabled only when progress reaches the clear value
	/// (see Update_Value).
	/// </summary>
	public void Evt_Btn_GetPoint()
	{
		DataManager.Quest_List.m_arrQuestValue [m_nIDX] -= Table_Data.m_lstQuest [m_nIDX].ClearValue;
		DataManager.Update_AbrasivePoint (Table_Data.m_lstQuest [m_nIDX].GemPoint);
		DataManager.Update_GUI ();

		Update_Value();

		Sound_Manager.instance.Req_Play_Sound (Enum.SOUND.BUTTON);
	}

	private void Update_Value()
	{
		m_lb_ClearValue.text = string.Format ("{0} / {1}", DataManager.Quest_List.m_arrQuestValue[m_nIDX], Table_Data.m_lstQuest [m_nIDX].ClearValue);
		// Computes the progress ratio; a ratio of 1 or more enables the claim button. Achievements
		// are refreshed on every update whenever the Google Play manager exists.
		m_sdValue.value = (float)DataManager.Quest_List.m_arrQuestValue [m_nIDX] / (float)Table_Data.m_lstQuest [m_nIDX].ClearValue;

		if (m_sdValue.value >= 1.0f) 
		{
			m_BtnGetPoint.isEnabled = true;
		} 
		else 
		{
			m_BtnGetPoint.isEnabled = false;
		}

		if (GooglePlayManager.instance != null) {
			GooglePlayManager.instance.Req_Update_Achievement();
		}
	}

	private void Load_Icon()
	{
		m_texIcon.mainTexture = Resources.Load<Texture2D> ("Image/GUI/Main_GUI/Page/Scroll_Icon/Mission/" + m_nIDX);
	}
}
