/*
 * Test screen for the AppFlood SDK. Start initializes it and hooks click, close and finish events
 * to "Main Camera", and OnGUI draws a two-column grid of IMGUI buttons, each calling one SDK
 * feature and printing any value it returns. Asynchronous calls such as preload, point query,
 * point consume and ad data name a callback method on "Main Camera", and the handlers below print
 * what they receive. LoadFinish also shows the loaded full-screen ad. Escape shuts the SDK down
 * and quits.
 */
using UnityEngine;
public class AppFloodDemo : MonoBehaviour{
    /// <summary>
    /// Buttons are 200 by 60 with 15 spacing, so the left column sits at x = 15 and the right
    /// column at x = 200 + 15*2 = 230.
    /// </summary>
    private int button_width = 200;
    private int button_height = 60;
    private int padding = 15;
 
    void Start ()
    {
		print ("in start");
		AppFlood.Initialize ("YOUR_APPFLOOD_APP_KEY", "YOUR_APPFLOOD_APP_SECRET", AppFlood.AD_ALL);
		AppFlood.SetEventDelegate("Main Camera", "AdClicked", "Main Camera", "AdClosed", "Main Camera", "AdFinished");
    }
    void OnGUI ()
    {
		if(Input.GetKeyDown(KeyCode.Escape)) {
		        AppFlood.Destroy();
				Application.Quit();
		}

        if (GUI.Button(new Rect(padding, padding, button_width, button_height), "panel from bottom")) {
            AppFlood.ShowPanel(AppFlood.PANEL_BOTTOM);
        }
        if (GUI.Button(new Rect(button_width + padding*2, padding, button_width,button_height), "panel from top")) {
            AppFlood.ShowPanel(AppFlood.PANEL_TOP);
        }
        // This button only preloads, and the ad is shown later from LoadFinish once loading
        // completes.
        if (GUI.Button(new Rect(padding, button_height+padding*2, button_width, button_height), "full screen")) {
            AppFlood.Preload (AppFlood.AD_FULLSCREEN, AppFlood.LIST_ALL, "Main Camera", "LoadFinish");
        }
        if (GUI.Button(new Rect(button_width + padding*2 , button_height+padding*2, button_width, button_height), "test connect")) {
			bool isConnected = AppFlood.IsConnected();
			print ("connected:" + isConnected);
        }
        // Row n, counting from 0, has y = 60*n + 15*(n+1), so this third row sits at 60*2 + 15*3 =
        // 165.
        if (GUI.Button(new Rect(padding, button_height*2+padding*3, button_width, button_height), "consume point")) {
			// Asks to consume 2 points, and the result arrives through ConsumeFinished.
			AppFlood.ConsumeAFPoint(2, "Main Camera", "ConsumeFinished");
        }
		if (GUI.Button(new Rect(button_width + padding*2 , button_height*2+padding*3, button_width, button_height), "query point")) {
			AppFlood.QueryAFPoint("Main Camera", "QueryDelegate");
        }
        if (GUI.Button(new Rect(padding, button_height*3+padding*4, button_width, button_height), "get ad type")) {
			int adType = AppFlood.GetAdType();
			print ("ad type:" + adType);
        }
		if (GUI.Button(new Rect(button_width + padding*2 , button_height*3+padding*4, button_width, button_height), "get banner")) {
			AppFlood.ShowAFBannerView(AppFlood.BANNER_LARGE, AppFlood.BANNER_BOTTOM);
		}
		if (GUI.Button(new Rect(padding, button_height*4+padding*5, button_width, button_height), "get banner")) {
			AppFlood.ShowAFBannerView(AppFlood.BANNER_LARGE, AppFlood.BANNER_BOTTOM);
		}
		if (GUI.Button(new Rect(button_width + padding*2 , button_height*4+padding*5, button_width, button_height), "destroy banner")) {
			AppFlood.RemoveAFBannerView();
		}
		if (GUI.Button(new Rect(padding, button_height*5+padding*6, button_width, button_height), "show offerWall")) {
			AppFlood.ShowList(AppFlood.LIST_ALL);
		}

		if (GUI.Button(new Rect(button_width + padding*2 , button_height*5+padding*6, button_width, button_height), "get ad data")) {
			
			// The reply goes to getADDataFinished, which prints it without a label.
			AppFlood.getADData("Main Camera", "getADDataFinished");
		}
		
		if (GUI.Button(new Rect(padding, button_height*6+padding*7, button_width, button_height), "interstitial ad")) {
			AppFlood.ShowInterstitial();
		}
    }

	void getADDataFinished(string message)
	{
		print (message);
	}

	void LoadFinish(string message)
	{
		print ("load finish, json:" + message);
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
