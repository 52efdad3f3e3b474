/*
 * Shows one library entry full-screen: the image path is loaded into the sword, jewel or monster
 * sprite, and the matching background effect is switched on. Initialize and Req_Deactivate_Ctrl
 * hide every part, and deactivation also saves all data.
 */
using UnityEngine;
using System;

public class ObjectView_Ctrl : MonoBehaviour {
	
	[Header("OBJECT")]
	public GameObject m_objBackEffect;
	public GameObject m_objBackEnemyEffect;
	public SpriteRenderer m_spViewSword;
	public SpriteRenderer m_spViewJewel;
	public SpriteRenderer m_spViewMonster;

	public void Initialize( ) {

		m_objBackEffect.SetActive(false);
		m_objBackEnemyEffect.SetActive(false);
		m_spViewSword.gameObject.SetActive(false);
		m_spViewJewel.gameObject.SetActive(false);
		m_spViewMonster.gameObject.SetActive(false);

		gameObject.SetActive(false);
	}

	#region Control 

	public void Req_Activate_Ctrl(string strImagPath, Enum.LIBRARY LibKind) {

		// The image is set before the view becomes active, so the old sprite is not shown.
		Load_Image(strImagPath, LibKind);
		gameObject.SetActive(true);
	}

	public void Req_Deactivate_Ctrl( ) {

		m_objBackEffect.SetActive(false);
		m_objBackEnemyEffect.SetActive(false);
		m_spViewSword.gameObject.SetActive(false);
		m_spViewJewel.gameObject.SetActive(false);
		m_spViewMonster.gameObject.SetActive(false);

		gameObject.SetActive(false);
		// Saving happens on each close of the view.
		SaveManager.SaveData_All();
	}

	public void Load_Image(string strImagPath, Enum.LIBRARY LibKind) {

		// A view still open from another kind is cleared first, so only this image and its
		// background show.
		m_objBackEffect.SetActive(false);
		m_objBackEnemyEffect.SetActive(false);
		m_spViewSword.gameObject.SetActive(false);
		m_spViewJewel.gameObject.SetActive(false);
		m_spViewMonster.gameObject.SetActive(false);

		// Sword and jewel share one background effect, and monsters use the enemy one; any other
		// kind leaves everything hidden.
		switch(LibKind) {
			case Enum.LIBRARY.SWORD:
				m_spViewSword.sprite = Resources.Load<Sprite>(strImagPath);
				m_spViewSword.gameObject.SetActive(true);
				m_objBackEffect.SetActive(true);
				break;
			case Enum.LIBRARY.JEWEL:
				m_spViewJewel.sprite = Resources.Load<Sprite>(strImagPath);
				m_spViewJewel.gameObject.SetActive(true);
				m_objBackEffect.SetActive(true);
				break;
			case Enum.LIBRARY.MONSTER:
				m_spViewMonster.sprite = Resources.Load<Sprite>(strImagPath);
				m_spViewMonster.gameObject.SetActive(true);
				m_objBackEnemyEffect.SetActive(true);
				break;
		}
	}
	#endregion
}
