/*
 * Shows an item popup: its name, an image handed to ObjectView_Ctrl, and optional sword or jewel
 * stat labels. Req_Activate_Ctrl hides every stat label and disables the view button. One second
 * later Invoke_Enable_Btn enables the button and schedules an automatic close ten seconds after
 * that. The back key, the view button and the timer all close it the same way: cancel pending
 * invokes, deactivate ObjectView_Ctrl and hide this object. A Set call made before
 * Req_Activate_Ctrl is undone, because activation hides the labels the Set calls show.
 */
using UnityEngine;

public class ObjectViewGUI_Ctrl : MonoBehaviour {

	// *** Instance ***
	[Header ("Instance")]
	public static ObjectViewGUI_Ctrl instance;

	// *** Reperence Class ***
	[Header ("Reperence Class")]
	public ObjectView_Ctrl m_cObjectView_Ctrl;

	// *** GUI Object ***
	[Header ("GUI Object")]
	public UILabel		m_LbName;

	public UIButton		m_btnView;

    // Sword GUI
    public UILabel m_lbSwordAttack;
    public UILabel m_lbSwordStamina;
    public UILabel m_lbSwordCriticalDmg;
    public UILabel m_lbSwordCriticalRate;

    // Jewel GUI
    public UILabel m_lbJewelInfo;

    // Common GUI
    public UILabel m_lbLevel;

	// ========================================
	public void Initialize() {

		// Only the first object to initialize becomes the static instance; a later Initialize
		// leaves it in place.
		if( instance == null )
		{
			instance = this;
		}
		
		m_LbName.gameObject.SetActive(true);
		// The popup starts hidden and is only shown by Req_Activate_Ctrl.
		gameObject.SetActive(false);
	}
	
	// ========================================
	public void Req_Activate_Ctrl( string strName, string strImagPath, Enum.LIBRARY LibKind ) {
		
        // Opening is refused while the sale window is up or when the current page is not the main
        // page.
        if( SaleWnd_Ctrl.instance.gameObject.active == true )
            return;

        if (DataManager.m_nPageGUI != Enum.PAGE_GUI.NONE)
            return;

        m_lbLevel.gameObject.SetActive(false);

        m_lbSwordAttack.gameObject.SetActive(false);
        m_lbSwordStamina.gameObject.SetActive(false);
        m_lbSwordCriticalDmg.gameObject.SetActive(false);
        m_lbSwordCriticalRate.gameObject.SetActive(false);

        m_lbJewelInfo.gameObject.SetActive(false);

        // Drops an enable or auto-close timer left from an earlier open, so a reopen restarts the
        // full one-second plus ten-second sequence.
        CancelInvoke();

		m_LbName.text = strName;
		// The view button stays disabled until Invoke_Enable_Btn runs one second later.
		m_btnView.enabled = false;

		m_cObjectView_Ctrl.Req_Activate_Ctrl( strImagPath, LibKind );
		gameObject.SetActive(true);
		
		Invoke("Invoke_Enable_Btn", 1.0f);
	}
	
	// ========================================
	public void Req_BackKey () {

		CancelInvoke();

		m_cObjectView_Ctrl.Req_Deactivate_Ctrl();
		gameObject.SetActive(false);
	}
	
    // ========================================
    public void Req_Set_SwordInfo(int Attack, float Stamina, int CriticalDmg, float CriticalRate)
    {
        m_lbLevel.gameObject.SetActive(true);

        m_lbSwordAttack.gameObject.SetActive(true);
        m_lbSwordStamina.gameObject.SetActive(true);
        m_lbSwordCriticalDmg.gameObject.SetActive(true);
        m_lbSwordCriticalRate.gameObject.SetActive(true);

        // The level shown is the player's current sword level from DataManager, not a parameter.
        m_lbLevel.text = "Lv." + DataManager.Sword_Value.nLevel;

        m_lbSwordAttack.text = Language_Data.Req_Get_Language_GUI("ID_VIEW_ATTACK") + "\n\n" + Attack;
        m_lbSwordStamina.text = Language_Data.Req_Get_Language_GUI("ID_VIEW_STAMINA") + "\n\n" + Stamina;
        m_lbSwordCriticalDmg.text = Language_Data.Req_Get_Language_GUI("ID_VIEW_CRITICAL_DMG_2") + "\n" + CriticalDmg;
        // The "N2" format gives two decimals, so a rate of 7.5 shows as "7.50%".
        m_lbSwordCriticalRate.text = Language_Data.Req_Get_Language_GUI("ID_VIEW_CRITICAL_RATE_2") + "\n" + CriticalRate.ToString("N2") + "%";
    }
    // ========================================
    public void Req_Set_JewelInfo(int Level, string strInfo)
    {
        m_lbLevel.gameObject.SetActive(true);

        m_lbJewelInfo.gameObject.SetActive(true);

        m_lbLevel.text = "Lv."+Level;

        m_lbJewelInfo.text = strInfo;
    }

    // ========================================
    public void Evt_Btn_View () {

		CancelInvoke();
		
		m_cObjectView_Ctrl.Req_Deactivate_Ctrl();
		gameObject.SetActive(false);
        
        Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.BUTTON);
    }

    // ========================================
    private void Invoke_Enable_Btn () {

		m_btnView.enabled = true;
		
		// Invoke_Enable_Btn has already fired, so this only clears anything else pending before
		// the close timer starts.
		CancelInvoke();
		// Together with the first delay, the popup closes itself about 11 seconds after opening
		// unless closed sooner.
		Invoke("Invoke_Auto_Close", 10.0f);
	}

	// ========================================
	private void Invoke_Auto_Close () {
		
		CancelInvoke();
		
		m_cObjectView_Ctrl.Req_Deactivate_Ctrl();
		gameObject.SetActive(false);
	}
}
