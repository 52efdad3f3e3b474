/*
 * Builds the title backdrop. On activation it scatters random monsters over four depth lines, then
 * fans out swords one at a time, one for each sword level captured in Initialize. Swords fill
 * rings of ten, alternating left and right of straight up. Both spawners set the sprite and sort
 * order on a shared renderer just before each clone. Deactivation cancels the timer, destroys
 * spawned swords and monsters, and resets the index.
 */
using UnityEngine;
using System.Collections.Generic;

public class Title_Ctrl : MonoBehaviour {
	[Header("OBJECT")]
	public GameObject m_objSwordObjects;
	public GameObject m_objEnemyObjects;
	public GameObject m_objSword_Org;
	public GameObject m_objEnemyOrg;
	public SpriteRenderer m_spSword;
	public SpriteRenderer m_spEnemy;

	const float ANGLE = 16.0f;
	const float ANGLE_OFFSET = 8.0f;
	const float SIZE = 0.75f;
	const float POS = 0.8f;
	const float POS_OFFSET = 0.3f;
	const float TIME_MAX = 1.5f;

	/// <summary>
	/// The sword level is read once in Initialize and sets how many swords are fanned out.
	/// </summary>
	int m_nSwordLV;
	/// <summary>
	/// Index of the next sword to spawn; it is reset on deactivation.
	/// </summary>
	int m_nIDX;

	List<int> m_lstMonsterNum;

	public void Initialize()
	{
		m_nSwordLV = DataManager.Sword_Value.nLevel;
		m_nIDX = 0;

		Init_MonsterNumm ();

		m_objSwordObjects.SetActive (true);
		m_objEnemyObjects.SetActive (true);
		m_objSword_Org.SetActive (false);
		m_objEnemyOrg.SetActive (false);
		gameObject.SetActive (false);
	}

	void Init_MonsterNumm()
	{
		m_lstMonsterNum = new List<int>();
		// Sprite numbers under Image/Game/HUNT/ENEMY that the backdrop can pick from.
		m_lstMonsterNum.Add (1);
		m_lstMonsterNum.Add (4);
		m_lstMonsterNum.Add (10);
		m_lstMonsterNum.Add (13);
		m_lstMonsterNum.Add (17);
		m_lstMonsterNum.Add (21);
		m_lstMonsterNum.Add (29);
		m_lstMonsterNum.Add (33);
		m_lstMonsterNum.Add (37);
		m_lstMonsterNum.Add (40);
	}

	public void Req_Activate_Ctrl()
	{
		Set_Enemy ();
		Set_Sword ();
		gameObject.SetActive (true);
	}

	public void Req_Deactivate_Ctrl()
	{
		CancelInvoke ();
		Destroy_Sword ();
		// The monsters go too, and the fan starts again from the first sword on the next activation.
		for(int nObject = 0; nObject < m_objEnemyObjects.transform.GetChildCount(); nObject++)
		{
			Destroy (m_objEnemyObjects.transform.GetChild (nObject).gameObject);
		}
		m_nIDX = 0;
		gameObject.SetActive (false);
	}

	void Set_Sword()
	{
		// The fan spreads over TIME_MAX seconds after a 1.2 s delay; at level 10 a sword appears
		// every 0.15 s.
		InvokeRepeating ("Invoke_Create_Sword", 1.2f, TIME_MAX/m_nSwordLV);
	}

	void Set_Enemy()
	{
		int nCnt = UnityEngine.Random.Range(1, 3);
		Create_Enemy (1, nCnt);
		nCnt = UnityEngine.Random.Range(1, 3);
		Create_Enemy (2, nCnt);
		nCnt = UnityEngine.Random.Range(1, 4);
		Create_Enemy (3, nCnt);
		nCnt = UnityEngine.Random.Range(1, 4);
		Create_Enemy (4, nCnt);
	}

	void Create_Enemy(int nLine, int nCnt)
	{
		for (int nIdx = 0; nIdx < nCnt; nIdx++) 
		{
			// Picks run from 1 up to Count - 1, so they come from entries 1 to 9.
			int nNum = UnityEngine.Random.RandomRange (1, m_lstMonsterNum.Count);
			nNum = m_lstMonsterNum [nNum];

			m_spEnemy.sortingOrder = 10 - nLine;
			m_spEnemy.sprite = Resources.Load<Sprite> ("Image/Game/HUNT/ENEMY/" + nNum);

			GameObject objEnemy = GameObject.Instantiate (m_objEnemyOrg);
			objEnemy.transform.parent = m_objEnemyObjects.transform;

			// Animator speed is 0.2 to 0.5, and x runs from -2.0 to 1.9 in steps of 0.1.
			int nSpeed = UnityEngine.Random.RandomRange (2, 6);
			objEnemy.GetComponent<Animator> ().speed = nSpeed / 10.0f;

			int nPosX = UnityEngine.Random.RandomRange (-20, 20);
			float fPosX = nPosX / 10.0f;

			// Higher lines sit further up the screen and are drawn smaller.
			switch(nLine)
			{
			case 1:
				{
					objEnemy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					objEnemy.transform.localPosition = new Vector3 (fPosX, -4.88f, 1.0f);
				}
				break;
			case 2:
				{
					objEnemy.transform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
					objEnemy.transform.localPosition = new Vector3 (fPosX, -3.85f, 1.0f);
				}
				break;
			case 3:
				{
					objEnemy.transform.localScale = new Vector3 (POS, POS, POS);
					objEnemy.transform.localPosition = new Vector3 (fPosX, -2.71f, 1.0f);
				}
				break;
			case 4:
				{
					objEnemy.transform.localScale = new Vector3 (.7f, .7f, .7f);
					objEnemy.transform.localPosition = new Vector3 (fPosX, -2.12f, 1.0f);
				}
				break;
			}
			objEnemy.SetActive (true);
		}
	}

	void Invoke_Create_Sword()
	{
		// For example, index 23 is ring 2, slot 3, at radius 0.8 + 2 * 0.3 = 1.4.
		int nLine = m_nIDX / 10;
		int nNum = m_nIDX % 10;

		Load_Image (nLine, m_nIDX);

		GameObject objSword = GameObject.Instantiate (m_objSword_Org);
		objSword.transform.parent = m_objSwordObjects.transform;
		objSword.transform.localScale = new Vector3 (SIZE, SIZE, SIZE);
		objSword.transform.localPosition = new Vector3 (0.0f, POS+(nLine*POS_OFFSET), 0.0f);
		// The sword is placed straight up at the ring radius, then rotated around the z axis
		// through the group's local position, which turns both its position and its facing.
		objSword.transform.RotateAround (m_objSwordObjects.transform.localPosition, new Vector3(0f, 0.0f, 1.0f), Get_Angle(nLine,nNum));
		objSword.name = "SWORD_LV_" + (m_nIDX+1);
		objSword.SetActive (true);

		m_nIDX++;

		// Stops once as many swords as the level have been made.
		if (m_nIDX >= m_nSwordLV) 
		{
			CancelInvoke ();
		}
	}

	float Get_Angle(int Line, int Num)
	{
		float fRotate = 0.0f;
		// Even rings use 8, 24, 40 on even slots and -8, -24 on odd slots. Odd rings use 0, 16, 32
		// and -16, -32, so neighbouring rings interleave. Ring 0 slot 3 gives -(16 * 1) - 8 = -24.
		if (Line % 2 == 0) 
		{
			if (Num % 2 == 0)
			{
				fRotate = (ANGLE * (Num / 2) + ANGLE_OFFSET);
			} 
			else 
			{
				fRotate = (-(ANGLE * (Num / 2))-ANGLE_OFFSET);
			}
		}
		else 
		{
			if (Num % 2 == 0) 
			{
				fRotate = ANGLE * (Num / 2);
			} 
			else 
			{
				fRotate = -(ANGLE * (Num / 2)) - ANGLE;
			}
		}

		return fRotate;

	}

	void Destroy_Sword()
	{
		// Destroy is deferred to the end of the frame, so the loop reaches every child.
		for(int nObject = 0; nObject < m_objSwordObjects.transform.GetChildCount(); nObject++)
		{
			Destroy (m_objSwordObjects.transform.GetChild (nObject).gameObject);
		}
	}

	void Load_Image(int Line, int IDX)
	{
		// Later rings sort lower, so inner rings draw over outer ones; the sprite is the sword for
		// level IDX + 1.
		m_spSword.sortingOrder = 100 - Line;
		m_spSword.sprite = Resources.Load<Sprite> ("Image/Game/SWORD/" + (IDX+1));
	}
}
