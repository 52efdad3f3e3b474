/*
 * A character portrait for notices, with a shared static instance, a texture chosen by number, and
 * an animator that runs only while the portrait is shown. Initialize registers the first
 * initialized object as the instance and hides it. Req_Activate_Ctrl loads the portrait for the
 * number, then turns on the animator and shows the object.
 */
using UnityEngine;

public class Character_Object : MonoBehaviour {
	[Header("Instance")]
	public static Character_Object	instance;
	[Header("OBJECTS")]
	public	Animator		m_aniCharacter;
	public	UITexture		m_texCharacter;
	
	//------------------------------------------------------------------------------
	// Unity Basic	

	public void Initialize(){
		// Only the first object to initialize becomes the instance, and later ones leave it
		// unchanged.
		if(instance == null){
			instance = this;
		}
		m_aniCharacter.enabled = false;
		gameObject.SetActive(false);
	}

	//-----------------------------------------------------------------------
	// Request & Event

	public void Req_Activate_Ctrl(int Num){
		Load_Icon(Num);
		m_aniCharacter.enabled = true;
		gameObject.SetActive(true);
	}

	public void Req_Deactivate_Ctrl(){
		m_aniCharacter.enabled = false;
		gameObject.SetActive(false);
	}

	//-----------------------------------------------------------------------
	// 내부 함수
	
	private void Load_Icon(int Num){
		// Several numbers share one image, so 4, 5, 6 and 17 all load the same texture. Numbers
		// with no case, such as 0, 1 or anything above 18, keep the texture that was already set.
		switch(Num){
		case 2:
		case 3:
		case 16:
			m_texCharacter.mainTexture = Resources.Load<Texture2D>("Image/GUI/Character/NOTI_2_3_16");
			break;
		case 4:
		case 5:
		case 6:
		case 17:
			m_texCharacter.mainTexture = Resources.Load<Texture2D>("Image/GUI/Character/NOTI_4_5_6_17");
			break;
		case 7:
		case 8:
		case 9:
		case 18:
			m_texCharacter.mainTexture = Resources.Load<Texture2D>("Image/GUI/Character/NOTI_7_8_9_18");
			break;
		case 10:
		case 11:
			m_texCharacter.mainTexture = Resources.Load<Texture2D>("Image/GUI/Character/NOTI_10_11");
			break;
		case 12:
			m_texCharacter.mainTexture = Resources.Load<Texture2D>("Image/GUI/Character/NOTI_12");
			break;
		case 13:
			m_texCharacter.mainTexture = Resources.Load<Texture2D>("Image/GUI/Character/NOTI_13");
			break;
		case 14:
			m_texCharacter.mainTexture = Resources.Load<Texture2D>("Image/GUI/Character/NOTI_14");
			break;
		case 15:
			m_texCharacter.mainTexture = Resources.Load<Texture2D>("Image/GUI/Character/NOTI_15");
			break;
		}
	}
}
