/*
 * Shows the current sword on its own. On activation the sprite fades in from transparent after 0.8
 * s. When the fade completes, up to three dust particle systems start, each with an emission rate
 * equal to an equipped gem value. Activation and deactivation both cancel any fade still running.
 */
using UnityEngine;

public class SwordView_Ctrl : MonoBehaviour {
	#region Public Variables
	[Header("Reperence Class")]
	public EffectManager m_cEffectManager;
	public Gem_Ctrl m_cGem_Ctrl;

	[Header("Game Object")]
	public SpriteRenderer m_spSword;
	public ParticleSystem m_psDust_Red;
	public ParticleSystem m_psDust_Green;
	public ParticleSystem m_psDust_Blue;
	#endregion
	
	public void Initialize()
	{
		gameObject.SetActive (false);
	}

	public void Init_Reload()
	{
		Change_SwordImage ();
	}

	public void Req_Activate_Ctrl()
	{
		CancelInvoke ();
		Change_SwordImage ();

		Color color = Color.white;
		color.a = 0.0f;
		m_spSword.color = color;

		// Alpha rises by 0.01 per tick, so the fade takes about 100 ticks at 0.0165 s, roughly
		// 1.65 s after the delay.
		InvokeRepeating ("Invoke_Sword_Apper", 0.8f, 0.0165f);
		m_psDust_Red.gameObject.SetActive (false);
		m_psDust_Green.gameObject.SetActive (false);
		m_psDust_Blue.gameObject.SetActive (false);

		gameObject.SetActive (true);
		m_cEffectManager.Req_Create_Effect (EffectManager.EFFECT.SWORD_VIEW);
	}

	public void Req_Deactivate_Ctrl()
	{
		CancelInvoke ();

		m_cEffectManager.Req_DestroyAllEffect ();
		m_psDust_Red.gameObject.SetActive (false);
		m_psDust_Green.gameObject.SetActive (false);
		m_psDust_Blue.gameObject.SetActive (false);

		gameObject.SetActive (false);
	}

	void Change_SwordImage()
	{
		m_spSword.sprite = Resources.Load<Sprite>("Image/Game/SWORD/" + DataManager.Sword_Value.nLevel);
	}

	void Activate_Dust_Effect()
	{
		// A gem kind with a value of 0 or less leaves its dust hidden. A damage value of 12 gives
		// 12 red particles per second.
		int nDamage = m_cGem_Ctrl.Req_Get_Equiped_Info (Enum.GEM_KIND.DAMAGE);
		int nCritical_Dmg = m_cGem_Ctrl.Req_Get_Equiped_Info (Enum.GEM_KIND.CRITICAL_DMG);
		int nCritical_Rate = m_cGem_Ctrl.Req_Get_Equiped_Info (Enum.GEM_KIND.CRITICAL_RATE);

		if (nDamage > 0) 
		{
			m_psDust_Red.gameObject.SetActive (true);
			// The EmissionModule is a struct, but setting its rate still writes through to the
			// particle system.
			ParticleSystem.EmissionModule tempEmit = m_psDust_Red.emission;
			tempEmit.rateOverTime = (float)nDamage;
		}

		if (nCritical_Dmg > 0) 
		{
			m_psDust_Green.gameObject.SetActive (true);
			ParticleSystem.EmissionModule tempEmit = m_psDust_Green.emission;
			tempEmit.rateOverTime = (float)nCritical_Dmg;
		}

		if (nCritical_Rate > 0) 
		{
			m_psDust_Blue.gameObject.SetActive (true);
			ParticleSystem.EmissionModule tempEmit = m_psDust_Blue.emission;
			tempEmit.rateOverTime = (float)nCritical_Rate;
		}
	}

	void Invoke_Sword_Apper()
	{
		Color color = m_spSword.color;
		color.a += 0.01f;
		m_spSword.color = color;

		if(color.a >= 1.0f)
		{
			Activate_Dust_Effect ();
			// CancelInvoke without a name stops every pending invoke on this component, which here
			// is only the fade.
			CancelInvoke ();
		}
	}
}
