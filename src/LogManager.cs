using UnityEngine;

/// <summary>
/// Writes the game's reports to the log, each marked with its kind.
/// </summary>
public class LogManager : MonoBehaviour {

	[Header("Instance")]
	public static LogManager instance;

	public void Initialize()
	{
		if(instance == null)
			instance = this;
	}

	public void Req_Report_Log(string strLog, Enum.LOG nLog)
	{
		Debug.Log("[" + nLog + "] " + strLog);
	}
}
