/*
 * Shows one selectable language row with its native-script name and, when pressed, stores that
 * language and has the GUI reload its texts.
 */
using UnityEngine;

public class Language_ScrollItem : MonoBehaviour {
	//===============
	//Label
	//===============	
	[Header ("Label")]
	public UILabel m_lb_Language;

	//===============
	//GUI
	//===============
	[Header ("GUI")]
	public UIButton m_BtnLang;

	//===============
	//Value
	//===============
	private SystemLanguage	m_nLanguage;

	//===============
	//Init
	///초기화.
	public void Initialize(SystemLanguage nLanguage) {
		// Languages not listed keep the label's existing text.
		m_nLanguage	= nLanguage;
		switch(m_nLanguage) {
		case SystemLanguage.Korean					:
			m_lb_Language.text = "한국어";
			break;

		case SystemLanguage.ChineseSimplified		:
			m_lb_Language.text = "简体中文";
			break;

		// Plain Chinese shares the traditional-script label.
		case SystemLanguage.Chinese					:
		case SystemLanguage.ChineseTraditional		:
			m_lb_Language.text = "繁體中文";
			break;

		case SystemLanguage.Japanese				:
			m_lb_Language.text = "日本語";
			break;

		case SystemLanguage.English					:
			m_lb_Language.text = "English";
			break;
		}

		m_BtnLang.isEnabled	= true;
	}

	//===============
	//Evt
	///언어 선택.
	public void Evt_Btn_Select_Lang() {
		// The choice is stored first because the reset that follows rebuilds texts for the stored
		// language.
		AddOnDataManager.nLANGUAGE	= m_nLanguage;

		GUIManager.instance.Req_Reset_Language();
	}
}
