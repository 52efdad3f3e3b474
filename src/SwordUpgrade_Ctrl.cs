/*
 * Runs the sword forging screen, where touches and an auto-forge timer become hammer hits. Each
 * hit rolls against the forge rate to gain sword experience. A level-up refreshes the sword
 * sprites, opens the info popup and drops a new small sword into the rack behind the main one.
 * Callers poll UpdateInput and Update_Auto_Skill, and UpdateInput also steps the shake effect that
 * Req_HitHammer_Effect starts. Game state, buff timers and sword level live on DataManager and are
 * read and written throughout, so Initialize must run first to build the hammer position list and
 * the rack.
 */
using UnityEngine;
using System.Collections.Generic;

public class SwordUpgrade_Ctrl : MonoBehaviour {
	/// <summary>
	/// Set by the first Initialize call only; later instances leave it unchanged.
	/// </summary>
	[Header("Instance")]
	public static SwordUpgrade_Ctrl instance;

	#region Public Variables
	[Header("Reperence Class")]
	public EffectManager m_cEffectManager;
	public Sound_Manager m_cSound_Manager;
	public ObjectViewGUI_Ctrl m_cObjectViewGUI_Ctrl;
	public FeverGem_Ctrl m_cFeverGem_Ctrl;
	public SwordGUI_Ctrl m_SwordGUI_Ctrl;

	[Header("Game Object")]
	public SpriteRenderer m_spSword;
	public SpriteRenderer m_spSword_OutLine;
	public SpriteRenderer m_spSword_Buf_Effect;
	public GameObject m_objBack_Sword_Org;
	public GameObject m_objBack_Sword_Group;
	#endregion

	#region Private Variables
	/// <summary>
	/// Rest local position of the sword, captured in Initialize; the shake offsets are applied
	/// around it.
	/// </summary>
	Vector3 m_vecSword;
	/// <summary>
	/// Eight effect positions: indices 0 to 5 are picked for successful hits and 6 to 7 for failed
	/// ones.
	/// </summary>
	List<Vector3> m_lstHammerVector;

	/// <summary>
	/// Shake steps remaining, with -1 meaning idle. Req_HitHammer_Effect sets it to 6 and
	/// Sword_Hit_Effect lowers it by one per call.
	/// </summary>
	int m_nShakeCnt;
	/// <summary>
	/// Records a level-up gained through jewel hits so that Req_Sword_JewelHit can show the info
	/// popup once jewel time is over.
	/// </summary>
	bool m_bSwordLevelUp = false;

	/// <summary>
	/// Start point, end point and Lerp progress of the slide for the newest rack sword.
	/// </summary>
	Vector3 m_vecBackSword_Start;
	Vector3 m_vecBackSword_Dest;
	float m_fBackSword_Time;
	#endregion
	
	public void Initialize()
	{
		if (instance == null) instance = this;

		m_cFeverGem_Ctrl.Initialize (m_spSword.transform.position);
		
		m_lstHammerVector = new List<Vector3> ();
		m_lstHammerVector.Add (new Vector3 (-0.38f, 0.1f));
		m_lstHammerVector.Add (new Vector3 (-0.67f, 0.01f));
		m_lstHammerVector.Add (new Vector3 (-1.08f, -0.08f));
		m_lstHammerVector.Add (new Vector3 (-1.4f, -0.17f));
		m_lstHammerVector.Add (new Vector3 (-1.8f, -0.26f));
		m_lstHammerVector.Add (new Vector3 (-2.09f, -0.33f));
		m_lstHammerVector.Add (new Vector3 (-2.2f, -1.89f));
		m_lstHammerVector.Add (new Vector3 (-3.66f, -1.83f));

		m_nShakeCnt = -1;
		m_vecSword = m_spSword.transform.localPosition;

		m_spSword_Buf_Effect.gameObject.SetActive (false);
		m_objBack_Sword_Org.SetActive (false);
		// The controller starts hidden until Req_Activate_Ctrl; the rack is still built under it.
		gameObject.SetActive (false);

		Init_Back_Sword ();
	}

	public void Init_Reload()
	{
		Change_SwordImage ();

		// Clearing and rebuilding the rack makes it match the current sword index after a reload.
		Destroy_Back_Sword ();
		Init_Back_Sword ();
	}

	public void UpdateInput()
	{
		Sword_Hit_Effect ();

		// During jewel time, touches only feed the fever gem check; the shake step above still
		// runs.
		if(DataManager.m_bJewelTime)
		{
			m_cFeverGem_Ctrl.Req_Check_FeverJewelTime ();
			return;
		}

		// Touches are ignored when the hovered object is tagged GUI, or when something is hovered
		// while any page is open.
		if(UICamera.hoveredObject != null)
		if(UICamera.hoveredObject.gameObject.tag == "GUI" || DataManager.m_nPageGUI != Enum.PAGE_GUI.NONE)
		{
			return;
		}

		// At most three touches are read per frame, so up to three upgrades can start in one
		// frame.
		int nCnt = Input.touches.Length;
		if (nCnt > 3) nCnt = 3;

		for (int nIdx = 0; nIdx < nCnt; nIdx++) 
		{
			if (Input.touches [nIdx].phase == TouchPhase.Began)
			{
				DataManager.Update_SWORD_Fever ();

				m_SwordGUI_Ctrl.Req_Activate_ReviewWnd ();

				if(DataManager.Cool_Time.nExp_Buff_Sec > 0)
				{
					Sword_Upgrade(Enum.SWORD_UPGRADE.EXP_BUF);
				}
				else
				{
					Sword_Upgrade (Enum.SWORD_UPGRADE.NORMAL);
				}

				// Each started touch adds one to the first three quest counters and one to the
				// sword leaderboard count.
				DataManager.Quest_List.m_arrQuestValue [0]++;
				DataManager.Quest_List.m_arrQuestValue [1]++;
				DataManager.Quest_List.m_arrQuestValue [2]++;
				GooglePlayManager.instance.Req_Update_Achievement ();

				DataManager.ReaderBoard.Readerboard_Sword ++;
			}
		}
	}

	public void Update_Auto_Skill()
	{
		// Auto-forge fires when the buff is on, its interval is positive and the cooldown has
		// reached zero. The cooldown is reset to the interval before the triple hit, so it fires
		// once per interval.
		if(DataManager.Skill_Buff_State.bAuto_Forge_Buff && DataManager.Skill_Increase_Value.nAuto_Forge_Time > 0.0f && DataManager.Cool_Time.nAuto_Forge_Sec <= 0)
		{
			DataManager.Cool_Time.nAuto_Forge_Sec = DataManager.Skill_Increase_Value.nAuto_Forge_Time;
			Sword_Upgrade(Enum.SWORD_UPGRADE.AUTO);
		}
	}

	public void Req_Activate_Ctrl()
	{
		Change_SwordImage ();
		gameObject.SetActive (true);
	}

	public void Req_Deactivate_Ctrl()
	{
		m_cEffectManager.Req_DestroyAllEffect ();
		gameObject.SetActive (false);
	}

	public void Req_HitHammer_Effect()
	{
		m_nShakeCnt = 6;
	}

	public void Req_Sword_LevelUp()
	{
		// The level-up is applied in DataManager first, so the popup and sprites read the new
		// level.
		DataManager.Update_SWORD_LEVELUP ();

		m_cObjectViewGUI_Ctrl.Req_Activate_Ctrl (DataManager.Sword_Value.strSwordName, "Image/Game/SWORD/" + DataManager.Sword_Value.nLevel, Enum.LIBRARY.SWORD);
		m_cObjectViewGUI_Ctrl.Req_Set_SwordInfo (DataManager.Sword_Value.nSword_Damage, DataManager.Sword_Value.fSword_Stamina, DataManager.Sword_Value.nSword_Critical_Dmg, DataManager.Sword_Value.fSword_Critical_Rate);

		Change_SwordImage ();
	}

	public void Req_Sword_JewelHit(int nEXP)
	{
		// A true return from the experience update marks a level-up. The popup is deferred and
		// shown only when jewel time is over and the forge screen is active. Until then the flag
		// stays set for a later call.
		if(DataManager.Update_SWORD_EXP(nEXP))
		{
			m_bSwordLevelUp = true;

			Change_SwordImage ();
			AdbrixManager.Instance.Report_Sword_Level (DataManager.Sword_Value.nLevel);
		}

		if(!DataManager.m_bJewelTime && m_bSwordLevelUp)
		if(DataManager.m_nGameState == DataManager.GAME_STATE.SWORD_UPGRADE)
		{
			m_bSwordLevelUp = false;

			m_cObjectViewGUI_Ctrl.Req_Activate_Ctrl (DataManager.Sword_Value.strSwordName, "Image/Game/SWORD/" + DataManager.Sword_Value.nLevel, Enum.LIBRARY.SWORD);
			m_cObjectViewGUI_Ctrl.Req_Set_SwordInfo (DataManager.Sword_Value.nSword_Damage, DataManager.Sword_Value.fSword_Stamina, DataManager.Sword_Value.nSword_Critical_Dmg, DataManager.Sword_Value.fSword_Critical_Rate);
		}
	}

	void Change_SwordImage()
	{
		// All three renderers get the sprite for the current level, loaded by path; for example,
		// level 12 loads Image/Game/SWORD/12.
		m_spSword.sprite = Resources.Load<Sprite> ("Image/Game/SWORD/" + DataManager.Sword_Value.nLevel);
		m_spSword_OutLine.sprite = Resources.Load<Sprite> ("Image/Game/SWORD/" + DataManager.Sword_Value.nLevel);
		m_spSword_Buf_Effect.sprite = Resources.Load<Sprite> ("Image/Game/SWORD/" + DataManager.Sword_Value.nLevel);
	}

	void Sword_Upgrade(Enum.SWORD_UPGRADE nKind)
	{
		if(nKind == Enum.SWORD_UPGRADE.NORMAL)
		{
			Hammer_Hit ();
		}
		else if(nKind == Enum.SWORD_UPGRADE.EXP_BUF)
		{
			// Hits are staggered by 0.1 s. The exp buff gives two hits, at 0 and 0.1 s, and
			// auto-forge gives three, at 0, 0.1 and 0.2 s.
			for (int nIdx = 0; nIdx < 2; nIdx++) 
			{
				float fTime = 0.1f * nIdx;
				Invoke ("Hammer_Hit", fTime);
			}
		}
		else if(nKind == Enum.SWORD_UPGRADE.AUTO)
		{
			for (int nIdx = 0; nIdx < 3; nIdx++) 
			{
				float fTime = 0.1f * nIdx;
				Invoke ("Hammer_Hit", fTime);
			}
		}

		// The buff flash is spawned once per upgrade, not once per hit.
		if(DataManager.Cool_Time.nExp_Buff_Sec > 0)
		{
			Sword_Buf_Hit_Effect ();
		}
	}

	void Hammer_Hit()
	{
		// The float roll lies between 0 and 100.1, so a forge rate of 30 succeeds about 30 percent
		// of the time. The integer spot is 0 to 5 because its maximum is exclusive.
		float rand = UnityEngine.Random.RandomRange (0.0f, 100.1f);
		int nSuccessSpot = UnityEngine.Random.RandomRange (0, 6);

		// An active exp buff makes every hit succeed regardless of the roll.
		if (rand < DataManager.Skill_Increase_Value.nSword_Forge_Rate || DataManager.Cool_Time.nExp_Buff_Sec > 0)
		{
			// Experience is granted in any game state, for example by auto-forge elsewhere. Only
			// the popup, effects, sounds and fever gold need SWORD_UPGRADE.
			if(DataManager.Update_SWORD_EXP ())
			{
				if(DataManager.m_nGameState == DataManager.GAME_STATE.SWORD_UPGRADE)
				{
					m_cObjectViewGUI_Ctrl.Req_Activate_Ctrl (DataManager.Sword_Value.strSwordName, "Image/Game/SWORD/" + DataManager.Sword_Value.nLevel, Enum.LIBRARY.SWORD);
					m_cObjectViewGUI_Ctrl.Req_Set_SwordInfo (DataManager.Sword_Value.nSword_Damage, DataManager.Sword_Value.fSword_Stamina, DataManager.Sword_Value.nSword_Critical_Dmg, DataManager.Sword_Value.fSword_Critical_Rate);
				}

				Add_Back_Sword ();
				Change_SwordImage ();
				AdbrixManager.Instance.Report_Sword_Level (DataManager.Sword_Value.nLevel);
			}

			if(DataManager.m_nGameState == DataManager.GAME_STATE.SWORD_UPGRADE)
			{
				// The effect is chosen in this order: exp buff first, then the shop hammer flag,
				// then the plain effect.
				if (DataManager.Cool_Time.nExp_Buff_Sec > 0)
				{
					m_cEffectManager.Req_Create_Effect_POS (EffectManager.EFFECT.HAMMER_SUCCESS_BUF, m_lstHammerVector [nSuccessSpot]);
				}
				else if (AddOnDataManager.bEXP_HAMMER)
				{
					m_cEffectManager.Req_Create_Effect_POS (EffectManager.EFFECT.HAMMER_SUCCESS_SHOP, m_lstHammerVector [nSuccessSpot]);
				} 
				else 
				{
					m_cEffectManager.Req_Create_Effect_POS (EffectManager.EFFECT.HAMMER_SUCCESS, m_lstHammerVector [nSuccessSpot]);
				}

				// During fever time, each successful hit on this screen also adds 20 gold points.
				if(DataManager.m_bFeverTime)
				{
					DataManager.Update_GoldPoint (20);
				}

				m_cSound_Manager.Req_Play_Sound (Enum.SOUND.HAMMER_SUCCESS);
			}
		}
		else 
		{
			if(DataManager.m_nGameState == DataManager.GAME_STATE.SWORD_UPGRADE)
			{
				// Failed hits use spot 6 or 7, the last two hammer positions.
				int nFailSpot = UnityEngine.Random.RandomRange (6, 8);

				if (AddOnDataManager.bEXP_HAMMER)
				{
					m_cEffectManager.Req_Create_Effect_POS (EffectManager.EFFECT.HAMMER_FAIL_SHOP, m_lstHammerVector [nFailSpot]);
				}
				else
				{
					m_cEffectManager.Req_Create_Effect_POS (EffectManager.EFFECT.HAMMER_FAIL, m_lstHammerVector [nFailSpot]);
				}

				m_cSound_Manager.Req_Play_Sound (Enum.SOUND.HAMMER_FAIL);
				m_cSound_Manager.Req_Play_Sound (Enum.SOUND.OOPS);
			}
		}

		// Both windows are asked to activate after every hit, whether it succeeded or failed and
		// in any game state.
		SaleWnd_Ctrl.instance.Req_Activate_SaleWnd ();
		NoticeWnd_Ctrl.instance.Req_Activate_NoticeWnd ();
	}

	void Sword_Hit_Effect()
	{
		// The shake plays only on the forge screen; elsewhere the counter stays where it is.
		if(DataManager.m_nGameState == DataManager.GAME_STATE.SWORD_UPGRADE)
		{
			if(m_nShakeCnt < 0)
				return;
			
			Vector3 vecPos = new Vector3();
			Color color = new Color ();
			color = Color.white;

			// The counter from 6 down to 0 gives rest, right, left, rest, right, left, rest. The
			// tint changes on the offset steps, so the sword ends white at its rest position when
			// the counter reaches -1.
			int nSwitch = m_nShakeCnt % 3;

			if(nSwitch == 0)
			{
				vecPos = m_vecSword;
			}
			else if(nSwitch == 1)
			{
				color = DataManager.hexToColor ("F96C00FF", false);
				vecPos = new Vector3 (m_vecSword.x - 0.03f, m_vecSword.y - 0.01f, m_vecSword.z);
			}
			else if(nSwitch == 2)
			{
				color = DataManager.hexToColor ("FF0000FF", false);
				vecPos = new Vector3 (m_vecSword.x + 0.03f, m_vecSword.y + 0.01f, m_vecSword.z);
			}

			m_spSword.transform.localPosition = vecPos;
			m_spSword.color = color;

			m_nShakeCnt--;
		}
	}

	void Sword_Buf_Hit_Effect()
	{
		if(DataManager.m_nGameState == DataManager.GAME_STATE.SWORD_UPGRADE)
		{
			// Each call clones the hidden buff sprite as a new child of this object and activates
			// the clone.
			GameObject objSwordBuf = GameObject.Instantiate (m_spSword_Buf_Effect.gameObject);
			objSwordBuf.transform.parent = gameObject.transform;
			objSwordBuf.SetActive (true);
		}
	}

	void Init_Back_Sword()
	{
		// One rack sword is made for each index from 0 to nSword_IDX - 1, using the PVP sprite for
		// its number; index 0 loads Image/Game/PVP/SWORD/1.
		for (int nIdx = 0; nIdx < DataManager.Sword_Data.nSword_IDX; nIdx++) 
		{
			GameObject objSword = GameObject.Instantiate (m_objBack_Sword_Org);
			objSword.name = "BACK_SWORD_LV_" + (nIdx + 1);
			
			objSword.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("Image/Game/PVP/SWORD/" + (nIdx + 1), typeof(Sprite)) as Sprite;
			objSword.GetComponent<SpriteRenderer> ().sortingOrder = 1;
			
			objSword.transform.parent = m_objBack_Sword_Group.transform;

			objSword.transform.localPosition = new Vector3 (0.0f, 0.0f, 0.0f);
			objSword.transform.localScale = new Vector3 (0.6f, 0.6f, 0.6f);

			Set_Back_Sword (nIdx, objSword);
		}
	}

	void Add_Back_Sword()
	{
		// A slide still running is finished first, so its sword reaches the rack and only one slide ticks.
		if(IsInvoking ("Invoke_Add_BackSword"))
		{
			CancelInvoke ("Invoke_Add_BackSword");
			m_objBack_Sword_Group.transform.GetChild (m_objBack_Sword_Group.transform.GetChildCount () - 1).localPosition = m_vecBackSword_Dest;
		}

		m_fBackSword_Time = 0.0f;
		
		// The new sword takes the last index, nSword_IDX - 1, so DataManager must already hold the
		// raised index.
		int nIdx = DataManager.Sword_Data.nSword_IDX-1;

		GameObject objSword = GameObject.Instantiate (m_objBack_Sword_Org);
		objSword.name = "BACK_SWORD_LV_" + (nIdx + 1);

		objSword.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("Image/Game/PVP/SWORD/" + (nIdx + 1), typeof(Sprite)) as Sprite;
		objSword.GetComponent<SpriteRenderer> ().sortingOrder = 1;

		objSword.transform.parent = m_objBack_Sword_Group.transform;
		
		objSword.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		objSword.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
		
		Set_Back_Sword (nIdx, objSword);
		
		// The destination is the slot chosen by Set_Back_Sword. The start has the same x at height
		// 5.6, so the sword drops straight down.
		m_vecBackSword_Start = objSword.transform.localPosition;
		m_vecBackSword_Dest = objSword.transform.localPosition;
		
		m_vecBackSword_Start.y = 5.6f;
		
		objSword.transform.localPosition = m_vecBackSword_Start;
		
		// Ticks roughly every 0.033 s until Invoke_Add_BackSword cancels itself.
		InvokeRepeating ("Invoke_Add_BackSword", 0.0f, 0.033f);
	}
	
	void Invoke_Add_BackSword()
	{
		// The slide pauses while the info popup is open, and the last child of the group is the
		// sword being slid.
		if(!m_cObjectViewGUI_Ctrl.gameObject.active)
		{
			Transform objSword = m_objBack_Sword_Group.transform.GetChild (m_objBack_Sword_Group.transform.GetChildCount () - 1);
			
			// Each tick adds 0.07, so progress passes 1.0 on the 15th tick at 1.05. Lerp clamps t,
			// so that tick lands exactly on the destination.
			m_fBackSword_Time += 0.07f;
			objSword.localPosition = Vector3.Lerp(m_vecBackSword_Start, m_vecBackSword_Dest, m_fBackSword_Time);
			
			if(m_fBackSword_Time > 1.0f)
			{
				CancelInvoke ("Invoke_Add_BackSword");
			}
		}
	}
	
	void Destroy_Back_Sword()
	{
		// Destroy takes effect at the end of the frame, so the child count does not shrink during
		// the loop and every child is reached.
		for(int nObject = 0; nObject < m_objBack_Sword_Group.transform.GetChildCount(); nObject++)
		{
			Destroy (m_objBack_Sword_Group.transform.GetChild (nObject).gameObject);
			DataManager.Clear_Memory ();
		}
	}

	void Set_Back_Sword(int IDX, GameObject objSword)
	{
		// Rows by index are 0 to 19, 20 to 79, 80 to 89 and 90 to 99, with sort order rising with
		// index so later swords draw on top. For example, index 25 goes to x = -2.65 + 0.088 * 5 =
		// -2.21, y 0.62, angle 10 - 1.65 = 8.35. An index of 100 or more keeps the position and
		// rotation set by the caller and is only activated.
		if(IDX < 20)
		{
			int inIDX = IDX;
			float x1 = -1.9f + (0.09f * inIDX);
			float y1 = 1.03f;
			float Angle1 = UnityEngine.Random.Range (-5.0f, 5.0f);
			
			objSword.transform.localPosition = new Vector3(x1, y1, 0.0f);
			objSword.transform.eulerAngles = new Vector3(0, 0, Angle1);
			objSword.GetComponent<SpriteRenderer> ().sortingOrder = 10 + IDX;
		}
		else if(IDX >= 20 && IDX < 80)
		{
			int inIDX = IDX - 20;
			float x2 = -2.65f + (0.088f * inIDX);
			float y2 = 0.62f;
			float Angle2 = 10.0f - 0.33f * inIDX;

			objSword.transform.localPosition = new Vector3(x2, y2, 0.0f);
			objSword.transform.eulerAngles = new Vector3(0, 0, Angle2);
			objSword.GetComponent<SpriteRenderer> ().sortingOrder = 21 + IDX;
		}
		else if (IDX >= 80 && IDX < 90)
		{
			int inIDX = IDX - 80;
			float x3 = -2.95f + (0.2f * inIDX);
			float y3 = 0.4f;
			float Angle3 = 15.0f - 0.5f * inIDX;
			
			objSword.transform.localPosition = new Vector3(x3, y3, 0.0f);
			objSword.transform.eulerAngles = new Vector3(0, 0, Angle3);
			objSword.GetComponent<SpriteRenderer> ().sortingOrder = 81 + IDX;
		}
		else if (IDX >= 90 && IDX < 100)
		{
			// Mirrors the third row: it starts at x 3.14, moves left, and the angle rises from
			// -15.
			int inIDX = IDX - 90;
			float x4 = 3.14f - (0.2f * inIDX);
			float y4 = 0.4f;
			float Angle4 = -15.0f + 0.5f * inIDX;
			
			objSword.transform.localPosition = new Vector3(x4, y4, 0.0f);
			objSword.transform.eulerAngles = new Vector3(0, 0, Angle4);
			objSword.GetComponent<SpriteRenderer> ().sortingOrder = 91 + IDX;
		}

		objSword.SetActive (true);
	}
}
