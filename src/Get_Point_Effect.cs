/*
 * Flies a gold or abrasive point icon from a start position to the matching point display, then
 * hands over to its Animator. Initialize picks the texture and target and starts a repeating move
 * tick; on arrival the tick stops, the Animator runs, and Evt_Effect_End destroys the object.
 */
using UnityEngine;

public class Get_Point_Effect : MonoBehaviour
{
    public GameObject				m_objGoldPoint;
    public GameObject				m_objAbrasivePoint;
    public UITexture				m_texPoint;

    private float					m_fTime;
    private Vector3					m_vecDest;

    // Initialize
    public void Initialize(Enum.POINT nKind, Vector3 vecStart)
    {
        m_fTime						= 0.0f;

        // The Animator stays off for the whole flight and is enabled only once Invoke_Move reaches
        // the target.
        gameObject.GetComponent<Animator>().enabled	= false;
        gameObject.transform.position				= vecStart;

        switch(nKind)
        {
            case Enum.POINT.GOLD:
            {
                m_texPoint.mainTexture	= Resources.Load<Texture>("Image/Game/EFFECT/Coin");
                m_vecDest = m_objGoldPoint.gameObject.transform.position;
            }
            break;

            case Enum.POINT.ABRASIVE:
            {
                m_texPoint.mainTexture	= Resources.Load<Texture>("Image/Game/EFFECT/Abrasive");
                m_vecDest = m_objAbrasivePoint.gameObject.transform.position;
            }
            break;
        }

        InvokeRepeating("Invoke_Move", 0.0f, 0.033f);
        gameObject.SetActive(true);
    }

    // Event : 이팩트 종료
    public void Evt_Effect_End()
    {
        Destroy(this.gameObject);
    }

    // Invoke : 화면에서 쓰일 포인트 이동 호출
    private void Invoke_Move()
    {
        // The Lerp fraction grows by 0.02 a tick (0.02, 0.04, …), so each tick covers a larger
        // share of the remaining distance; by about the 50th tick it reaches 1, Lerp clamps it and
        // lands on the target, and the distance test ends the loop.
        m_fTime											+= 0.02f;
        gameObject.transform.position					= Vector3.Lerp(gameObject.transform.position, m_vecDest, m_fTime);

        if(Vector3.Distance(gameObject.transform.position, m_vecDest) < 0.01f)
        {
            gameObject.GetComponent<Animator>().enabled = true;
            CancelInvoke();
        }
    }
}
