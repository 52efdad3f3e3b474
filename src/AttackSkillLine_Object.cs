/*
 * Draws a short-lived straight attack line from a start point toward an end point, with a matching
 * trigger edge collider. Initialize shows the object and hands off to Attack_Auto. Attack_Auto
 * sets the line length to the attack range, aims it by angle, copies its two points into the
 * collider, plays the attack sound and schedules self-destruction 0.1 seconds later.
 */
using UnityEngine;

public class AttackSkillLine_Object : MonoBehaviour {
	[Header("Objects")]
	public	LineRenderer   m_LineAttackSkill;
	public 	EdgeCollider2D m_LineColliderSkill;

	public void Initialize(Vector3 StartPos, Vector3 EndPos){
		gameObject.SetActive(true);
		m_LineColliderSkill.isTrigger = true;
		Attack_Auto(StartPos, EndPos);                          //스킬의 경우 따로 해주고 있음.
	}

	//------------------------------------------------------------------------------------
	// 내부 함수
	//------------------------------------------------------------------------------------

	private void Attack_Auto(Vector3 StartPos, Vector3 EndPos){
		float	fAngle;
		Vector3	vecPos;

		// The end point only sets the direction, and the length always comes from
		// DataManager.Get_AttackRange(). For example, a range of 3 aimed straight up from (0,0)
		// gives an angle of 90 and a tip at about (0,3).
		fAngle = AngleBetweenVector2(StartPos, EndPos);
		vecPos = StartPos;
		vecPos.x += DataManager.Get_AttackRange();
		vecPos = RotatePointAroundPivot(vecPos, StartPos, new Vector3(0, 0, fAngle));
		m_LineAttackSkill.positionCount = 2;
		m_LineAttackSkill.SetPosition(0, StartPos);
		m_LineAttackSkill.SetPosition(1, vecPos);
		m_LineAttackSkill.gameObject.SetActive(true);
		// Must run after both SetPosition calls, because the collider points are read back from
		// the line renderer.
		Set_EdgeCollider_Auto();
		Sound_Manager.instance.Req_Play_Sound(Enum.SOUND.ATTACK);
		Invoke("Invoke_AttackEnd_Auto", 0.1f);
	}

	public void Attack_End(){
		Destroy(gameObject);
	}

	private void Set_EdgeCollider_Auto(){
		Vector2[]	vecLinePos = new Vector2[2];
		int			nIndex;
		
		// Only x and y are copied, since EdgeCollider2D takes Vector2 points and the z of the line
		// points is dropped.
		for(nIndex = 0; nIndex < vecLinePos.Length; ++nIndex){
			vecLinePos[nIndex].x = m_LineAttackSkill.GetPosition(nIndex).x;
			vecLinePos[nIndex].y = m_LineAttackSkill.GetPosition(nIndex).y;
		}
		
		m_LineColliderSkill.points = vecLinePos;
	}
	
	public Vector3 RotatePointAroundPivot(Vector3 point, Vector3 pivot, Vector3 angles){
		Vector3 dir = point - pivot;
		dir = Quaternion.Euler(angles) * dir;
		point = dir + pivot;
		return point;
	}
	
	private float AngleBetweenVector2(Vector2 vec1, Vector2 vec2){
		Vector2 diference = vec2 - vec1;
		// Vector2.Angle returns an unsigned 0..180, so a target below the start negates it. A
		// difference of (1,-1) yields -45.
		float sign = (vec2.y < vec1.y)? -1.0f : 1.0f;
		
		return Vector2.Angle(Vector2.right, diference) * sign;
	}
	
	//------------------------------------------------------------------------------------
	// Event
	//------------------------------------------------------------------------------------
		
	private void Invoke_AttackEnd_Auto(){
		Attack_End();
	}
}
