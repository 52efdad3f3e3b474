/*
 * A stage select button that starts locked and unlocks once DataManager.UnLock.StageIDX reaches
 * its index.
 */
using UnityEngine;

public class StageBtn_Object : MonoBehaviour
{
	public UILabel							m_LbIndex;
	public UITexture						m_TexLock;
	public UIButton							m_BtnStage;

	public int								IDX { get { return m_nIDX; } }
	
	private int								m_nIDX;

	// Initialize
	public void Initialize(int IDX)
	{
		m_TexLock.gameObject.SetActive( true );
		m_LbIndex.gameObject.SetActive( false );

		this.m_nIDX		= IDX;

		// The label is one-based, so index 0 reads "1".
		if(m_LbIndex != null)
			m_LbIndex.text	= ( m_nIDX + 1 ) + "";

		m_BtnStage.isEnabled = false;

		gameObject.SetActive( true );
	}

    // Req_UnLock : 스테이지 버튼 잠금을 해제한다
    public void Req_UnLock()
    {
        // 현재 활성화된 스테이지. UnLock 된 스테이지만 버튼 활성화
        if (m_nIDX <= DataManager.UnLock.StageIDX)
        {
            // Every button with an index up to StageIDX unlocks, e.g. StageIDX 2 unlocks 0, 1 and
            // 2; the rest stay locked.
            m_TexLock.gameObject.SetActive(false);
            m_LbIndex.gameObject.SetActive(true);
            m_BtnStage.isEnabled = true;
        }
    }
}
