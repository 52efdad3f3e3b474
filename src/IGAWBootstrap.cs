/*
 * Setup creates one persistent "IGAWPlugin" object whose component initializes the plugin on Awake
 * and keeps its session in step with the app: started on Start and on resume, ended on pause and
 * on quit.
 */
using UnityEngine;



public class IGAWBootstrap : MonoBehaviour
{
	public static void Setup()
	{
		GameObject IGAWPlugin = GameObject.Find("IGAWPlugin");
        if (IGAWPlugin == null)
        {
    		GameObject go = new GameObject("IGAWPlugin");
    		go.AddComponent<IGAWBootstrap>();
    		DontDestroyOnLoad(go);
        }
	}
	
	void Awake() {
		IgaworksUnityAOS.IgaworksUnityPluginAOS.InitPlugin();
	}

	void Start() {
		IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.startSession();
	}
	
	void OnApplicationPause(bool pauseStatus) {
		if (pauseStatus) {
			IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.endSession();
		} else {
			IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.startSession();
		}
	}
	
	void OnApplicationQuit() {
		IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.endSession();
	}	
}
