/*
 * A UI entry for one buff or skill kind. It shows only when that kind has a positive value and
 * belongs to the current game screen, and it displays the level and cooldown progress. Toggleable
 * kinds also show an on or off image. Req_Update_GUI runs the value check first, and only if the
 * entry stays active does it apply the screen filter and refresh the images, level and slider. The
 * button flips the matching flag in DataManager.Skill_Buff_State and refreshes the images at once.
 */
using UnityEngine;

public class Buff_Object : MonoBehaviour {
	[Header("Label")]
	public	UILabel	m_lb_Buff;
	public	UILabel	m_lb_Lv;
	[Header("GUI")]
	public	UITexture	m_texBuffImg_On;
	public	UITexture	m_texBuffImg_Off;
	public	UIButton	m_btnBuff;
	public	UISlider	m_sdBuffTime; 

	private	Enum.INCREASE_ITEM	m_nKind;

	public void Initialize(Enum.INCREASE_ITEM nItemKind, bool bButton){
		m_nKind = nItemKind;
		// bButton decides whether the toggle button and cooldown slider appear. Update_On_OFF
		// changes no images while the button is hidden.
		if(bButton){
			m_btnBuff.gameObject.SetActive(true);
			m_sdBuffTime.gameObject.SetActive(true);
		}else{
			m_btnBuff.gameObject.SetActive(false);
			m_sdBuffTime.gameObject.SetActive(false);
		}
		
		// This kind never shows a cooldown slider even when it has a button, and Update_Value has
		// no case for it.
		if(nItemKind == Enum.INCREASE_ITEM.HUNT_ATTACK_2)
		{
			m_sdBuffTime.gameObject.SetActive(false);
		}
		
		// Starts with the on image showing, and the off image is left as it is until Update_On_OFF
		// runs.
		m_texBuffImg_On.gameObject.SetActive(true);
	}
	
	public void Req_Update_GUI(){
		// The value check can show an entry that an earlier screen filter hid, and the screen
		// filter below then hides it again in the same call.
		Activate_On_Value();
		if(gameObject.active){
			Activate_On_Screen();
			Update_On_OFF();
			Update_Value();
		}
	}

	//--------------------------------------------------------------------------------
	// Event
	//--------------------------------------------------------------------------------
		
	public void Evt_Btn_BuffON_OFF(){
		// Kinds without a case here, such as the rate kinds and HUNT_ATTACK_2, flip nothing but
		// still refresh the images and play the click.
		switch(m_nKind){
		case Enum.INCREASE_ITEM.SWORD_AUTO_FORGE:
			DataManager.Skill_Buff_State.bAuto_Forge_Buff = !DataManager.Skill_Buff_State.bAuto_Forge_Buff;
			break;
		case Enum.INCREASE_ITEM.JEWEL_AUTO_DROP:
			DataManager.Skill_Buff_State.bAuto_Drop_Buff = !DataManager.Skill_Buff_State.bAuto_Drop_Buff;
			break;
		case Enum.INCREASE_ITEM.JEWEL_AUTO_COMBINE:
			DataManager.Skill_Buff_State.bAuto_Combine_Buff = !DataManager.Skill_Buff_State.bAuto_Combine_Buff;
			break;
		case Enum.INCREASE_ITEM.ABRASIVE_AUTO_GET:
			DataManager.Skill_Buff_State.bAuto_Abrasive_Buff = !DataManager.Skill_Buff_State.bAuto_Abrasive_Buff;
			break;
		case Enum.INCREASE_ITEM.SWORD_AUTO_HUNT:
			DataManager.Skill_Buff_State.bAuto_Hunt_Buff = !DataManager.Skill_Buff_State.bAuto_Hunt_Buff;
			break;
		}
		Update_On_OFF();
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
	}	

	//--------------------------------------------------------------------------------
	// 내부 함수
	//--------------------------------------------------------------------------------

	private void Activate_On_Value(){
		float	fValue = 0.0f;
		switch(m_nKind){
		case Enum.INCREASE_ITEM.SWORD_AUTO_FORGE:
			fValue = DataManager.Skill_Increase_Value.nAuto_Forge_Time;
			break;
		case Enum.INCREASE_ITEM.SWORD_FORGE_RATE:
			fValue = DataManager.Skill_Increase_Value.nSword_Forge_Rate;
			break;
		case Enum.INCREASE_ITEM.JEWEL_AUTO_DROP:
			fValue = DataManager.Skill_Increase_Value.nAuto_Drop_Time;
			break;
		case Enum.INCREASE_ITEM.JEWEL_AUTO_COMBINE:
			fValue = DataManager.Skill_Increase_Value.nAuto_Combine_Time;
			break;
		case Enum.INCREASE_ITEM.JEWEL_GROWTH_RATE:
			fValue = DataManager.Skill_Increase_Value.nGrowth_Rate;
			break;
		case Enum.INCREASE_ITEM.ABRASIVE_AUTO_GET:
			fValue = DataManager.Skill_Increase_Value.nAuto_Abrasive_Time;
			break;
		case Enum.INCREASE_ITEM.SWORD_AUTO_HUNT:
			fValue = DataManager.Skill_Increase_Value.nAuto_Hunt_Time;
			break;
		case Enum.INCREASE_ITEM.HUNT_ATTACK_2:
			fValue = AddOnDataManager.nHUNT_ATTACK;
			break;
		}
		// A value of zero or below hides the entry, and any positive value shows it, whatever its
		// size.
		if(fValue > 0.0f){
			if(!gameObject.active){
				SetActive(true);
			}
		}else{
			if(gameObject.active){
				SetActive(false);
			}
		}
	}
	
	private void Activate_On_Screen(){
		// Each screen allows its own set of kinds, and ABRASIVE_AUTO_GET is allowed on both the
		// sword and gem screens. On the title, sword view, PvP and boss screens every entry hides.
		// A state with no case leaves the entry's visibility as it was.
		switch(DataManager.m_nGameState){
		case DataManager.GAME_STATE.SWORD_UPGRADE:
			if(m_nKind == Enum.INCREASE_ITEM.SWORD_AUTO_FORGE ||
			   m_nKind == Enum.INCREASE_ITEM.SWORD_FORGE_RATE ||
			   m_nKind == Enum.INCREASE_ITEM.ABRASIVE_AUTO_GET){
			   	if(!gameObject.active){
			   		SetActive(true);
			   	}
			}else{
				if(gameObject.active){
					SetActive(false);
				}
			}
			break;
		case DataManager.GAME_STATE.GEM_UPGRADE:
			if(m_nKind == Enum.INCREASE_ITEM.JEWEL_AUTO_DROP ||
		   			m_nKind == Enum.INCREASE_ITEM.JEWEL_AUTO_COMBINE ||
		   			m_nKind == Enum.INCREASE_ITEM.JEWEL_GROWTH_RATE ||
		   			m_nKind == Enum.INCREASE_ITEM.ABRASIVE_AUTO_GET){
		   		if(!gameObject.active){
		   			SetActive(true);
		   		}
		   	}else{
		   		if(gameObject.active){
		   			SetActive(false);
		   		}
		   	}
		   	break;
		case DataManager.GAME_STATE.HUNT:
		  	if(m_nKind == Enum.INCREASE_ITEM.SWORD_AUTO_HUNT ||
		  	   m_nKind == Enum.INCREASE_ITEM.HUNT_ATTACK_2){
		   		if(!gameObject.active){
		  			SetActive(true);
		   		}
		   	}else{
		   		if(gameObject.active){
		   			SetActive(false);
		   		}
		   	}
		  	break;
		case DataManager.GAME_STATE.TITLE:
		case DataManager.GAME_STATE.SWORD_VIEW:
		case DataManager.GAME_STATE.PVP:
		case DataManager.GAME_STATE.BOSS_1:
		case DataManager.GAME_STATE.BOSS_2:
		case DataManager.GAME_STATE.BOSS_3:
		case DataManager.GAME_STATE.BOSS_4:
		case DataManager.GAME_STATE.BOSS_5:
			if(gameObject.active){
				SetActive(false);
			}
			break;
		}
	}
	
	private void Update_On_OFF(){
		bool	bActivate = false;
		switch(m_nKind){
		case Enum.INCREASE_ITEM.SWORD_AUTO_FORGE:
			bActivate = DataManager.Skill_Buff_State.bAuto_Forge_Buff;
			break;
		case Enum.INCREASE_ITEM.JEWEL_AUTO_DROP:
			bActivate = DataManager.Skill_Buff_State.bAuto_Drop_Buff;
			break;
		case Enum.INCREASE_ITEM.JEWEL_AUTO_COMBINE:
			bActivate = DataManager.Skill_Buff_State.bAuto_Combine_Buff;
			break;
		case Enum.INCREASE_ITEM.ABRASIVE_AUTO_GET:
			bActivate = DataManager.Skill_Buff_State.bAuto_Abrasive_Buff;
			break;
		case Enum.INCREASE_ITEM.SWORD_AUTO_HUNT:
			bActivate = DataManager.Skill_Buff_State.bAuto_Hunt_Buff;
			break;
		case Enum.INCREASE_ITEM.HUNT_ATTACK_2:
			bActivate = AddOnDataManager.bHUNT_ATTACK_ON;
			break;
		}
		// The images only change while the button is showing. Entries made without a button keep
		// the images Initialize left.
		if(m_btnBuff.gameObject.active){
			if(bActivate){
				// Either image may be unassigned, so each is checked for null on its own.
				if(m_texBuffImg_On != null){
					if(!m_texBuffImg_On.gameObject.active){
						m_texBuffImg_On.gameObject.SetActive(true);
					}
				}
				if(m_texBuffImg_Off != null){
					if(m_texBuffImg_Off.gameObject.active){
						m_texBuffImg_Off.gameObject.SetActive(false);
					}
				}
			}else{
				if(m_texBuffImg_On != null){
					if(m_texBuffImg_On.gameObject.active){
						m_texBuffImg_On.gameObject.SetActive(false);
					}
				}
				if(m_texBuffImg_Off != null){
					if(!m_texBuffImg_Off.gameObject.active){
						m_texBuffImg_Off.gameObject.SetActive(true);
					}			
				}
			}
		}
	}
	
	private void Update_Value(){
		switch(m_nKind){
		case Enum.INCREASE_ITEM.SWORD_AUTO_FORGE:
			m_lb_Lv.text = "LV." + DataManager.Skill_Data.nAuto_Forge_LV.ToString();
			// The slider value is this kind's cooldown seconds divided by its time value from
			// Skill_Increase_Value.
			m_sdBuffTime.value = DataManager.Cool_Time.nAuto_Forge_Sec / DataManager.Skill_Increase_Value.nAuto_Forge_Time;
			break;
		// Rate kinds have only a level label and no cooldown slider.
		case Enum.INCREASE_ITEM.SWORD_FORGE_RATE:
			m_lb_Lv.text = "LV." + DataManager.Skill_Data.nSword_Forge_Rate_LV.ToString();
			break;
		case Enum.INCREASE_ITEM.JEWEL_AUTO_DROP:
			m_lb_Lv.text = "LV." + DataManager.Skill_Data.nAuto_Drop_Lv.ToString();			
			m_sdBuffTime.value = DataManager.Cool_Time.nAuto_Drop_Sec / DataManager.Skill_Increase_Value.nAuto_Drop_Time;
			break;
		case Enum.INCREASE_ITEM.JEWEL_AUTO_COMBINE:
			m_lb_Lv.text = "LV." + DataManager.Skill_Data.nAuto_Combine_LV.ToString();
			m_sdBuffTime.value = DataManager.Cool_Time.nAuto_Combine_Sec / DataManager.Skill_Increase_Value.nAuto_Combine_Time;
			break;
		case Enum.INCREASE_ITEM.JEWEL_GROWTH_RATE:
			m_lb_Lv.text = "LV." + DataManager.Skill_Data.nGrowth_Rate_LV.ToString();
			break;
		case Enum.INCREASE_ITEM.ABRASIVE_AUTO_GET:
			m_lb_Lv.text = "LV." + DataManager.Skill_Data.nAuto_Abrasive_LV.ToString();
			m_sdBuffTime.value = DataManager.Cool_Time.nAuto_Abrasive_Sec / DataManager.Skill_Increase_Value.nAuto_Abrasive_Time;
			break;
		case Enum.INCREASE_ITEM.SWORD_AUTO_HUNT:
			m_lb_Lv.text = "LV." + DataManager.Skill_Data.nAuto_Hunt_LV.ToString();
			m_sdBuffTime.value = DataManager.Cool_Time.nAuto_Hunt_Sec / DataManager.Skill_Increase_Value.nAuto_Hunt_Time;
			break;
		}
	}

	/// <summary>
	/// Calls SetActive only when the state actually changes.
	/// </summary>
	private void SetActive(bool bActivate){
		if(gameObject.active != bActivate){
			gameObject.SetActive(bActivate);
		}
	}
}
