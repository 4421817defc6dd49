/*
 * When isFirstLoad is false and the saved removeAD flag is 0, Start initializes the AppFlood ad
 * SDK, sends its click, close and finish events to the object named "Main Camera", and preloads a
 * full-screen ad. LoadFinish then shows that ad, and the other callbacks only print the message
 * they receive.
 */
using UnityEngine;

public class ADManager : MonoBehaviour {
	public bool isFirstLoad;
	public SaveManage saveManager;

	void Start () {
		if(!isFirstLoad&&saveManager._saveState.removeAD==0){
			
			AppFlood.Initialize ("YOUR_APPFLOOD_APP_KEY", "YOUR_APPFLOOD_APP_SECRET", AppFlood.AD_ALL);
			// Each event is given as a GameObject name and a method name, which match the
			// string-taking handlers below.
			AppFlood.SetEventDelegate("Main Camera", "AdClicked", "Main Camera", "AdClosed", "Main Camera", "AdFinished");
			AppFlood.Preload (AppFlood.AD_FULLSCREEN, AppFlood.LIST_ALL, "Main Camera", "LoadFinish");
		}
	}

	void getADDataFinished(string message)
	{
		print ("UnityDebug;" + message);
	}

	void LoadFinish(string message)
	{
		print ("load finish, json:" + message);
		// The ad is shown from the load callback rather than right after Preload, so the show
		// follows a finished load.
		AppFlood.ShowFullScreen ();
	}
	
	void AdClicked(string message)
	{
		print ("ad clicked, json:" + message);
	}
	
	void AdClosed(string message)
	{
		print ("ad closed, json:" + message);
	}
	
	void AdFinished(string message)
	{
		print ("ad finished, json:" + message);
	}
	
	void QueryDelegate(string message)
	{
		print ("query finished, json:" + message);
	}
	
	void ConsumeFinished(string message)
	{
		print ("consume finished, json:" + message);
	}
}
