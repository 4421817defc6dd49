// Stand-in for the ad SDK; there is no ad network here, so no ad is shown. A call that names an
// object and a method answers in a later frame by sending that method a short JSON text made from
// the call's values; the other calls are printed.
using UnityEngine;

public static class AppFlood
{
	public const int AD_FULLSCREEN = 2, AD_ALL = 3;
	public const int LIST_ALL = 0;
	public const int PANEL_TOP = 0, PANEL_BOTTOM = 1;
	public const int BANNER_LARGE = 2, BANNER_BOTTOM = 1;
	static int adType;

	public static void Initialize(string appKey, string secretKey, int type)
	{
		adType = type;
		Say("Initialize", appKey, type);
	}

	public static void SetEventDelegate(string clickObject, string clickMethod, string closeObject, string closeMethod, string finishObject, string finishMethod)
	{
		Say("SetEventDelegate", clickObject, clickMethod, closeObject, closeMethod, finishObject, finishMethod);
	}

	public static void Preload(int type, int listType, string objectName, string method) { Answer(objectName, method, "Preload", type, listType); }
	public static void ConsumeAFPoint(int point, string objectName, string method) { Answer(objectName, method, "ConsumeAFPoint", point); }
	public static void QueryAFPoint(string objectName, string method) { Answer(objectName, method, "QueryAFPoint"); }
	public static void getADData(string objectName, string method) { Answer(objectName, method, "getADData"); }

	public static bool IsConnected() { return false; }
	public static int GetAdType() { return adType; }

	public static void ShowFullScreen() { Say("ShowFullScreen"); }
	public static void ShowPanel(int type) { Say("ShowPanel", type); }
	public static void ShowAFBannerView(int size, int position) { Say("ShowAFBannerView", size, position); }
	public static void RemoveAFBannerView() { Say("RemoveAFBannerView"); }
	public static void ShowList(int type) { Say("ShowList", type); }
	public static void ShowInterstitial() { Say("ShowInterstitial"); }
	public static void Destroy() { Say("Destroy"); }

	static void Say(string call, params object[] values)
	{
		Debug.Log("AppFlood." + call + "(" + string.Join(", ", values) + ")");
	}

	static void Answer(string objectName, string method, string call, params int[] values)
	{
		string json = "{\"call\":\"" + call + "\",\"values\":[" + string.Join(",", values) + "]}";
		Engine.Later(delegate
		{
			GameObject go = GameObject.Find(objectName);
			if (go != null) go.SendMessage(method, json);
		});
	}
}
