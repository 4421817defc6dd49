/*
 * Holds the shared state of a run: lives, game status, the speed tier that moving cards read, and
 * two timed boosts. In each Play frame without speedSwitch, the tier rises by one every timeSpace
 * seconds up to index 4. When a boost's timer passes its span, the saved tier or score multiplier
 * is restored, and the background swaps back from the effect texture. Music plays only in Play.
 * Other scripts read and write gameStatus, heartCurrent and the timers directly.
 */
using UnityEngine;

public class GameController : MonoBehaviour {
	public static string levelName;
	
	public int heartCurrent = 3;	
	public UITexture mainBgGo;
	public Texture2D effectBG;
	public Texture2D mainBG;
	
	public float[] speedArray;
	public int speedIndex;
	public int speedIndexCurrent;
	public int doubleIndexCurrent;
	public bool speedSwitch;
	public bool doubleSwitch;
	public int doubleCurrent;
	public float speedTimer;
	public float doubleTimer;
	public float speedTimeSpace = 20F;
	public float doubleTimeSpace = 20F;
	public float timer;
	public float timerCurrent;
	public float timeSpace = 20F;
	public GameStatus gameStatus = GameStatus.Play;
	
	public AudioSource		backAudioSource;
	public AudioClip		gameOverClip;
	public AudioClip		failClip;
	
	public string _saveName = "PlayerSave";
	
	public UITweener pauseTweener;
	
	public UILabel start_Lab;
	
	public bool isPause;
	// Use this for initialization
	
	void Awake(){
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		NGUITools.SetActive(start_Lab.gameObject, false);
	}
	
	void Update () {
		
		if(gameStatus==GameStatus.Play&&!speedSwitch){
			timer += Time.deltaTime;
			// With timeSpace 20, tier 0 becomes 1 after just over 20 seconds of Play. Since index
			// 4 is the cap, speedArray needs at least five entries.
			if(timer > timeSpace&&speedIndex<4){
				timer = 0;
				speedIndex++;
			}
		}
		//改变速度
		if(speedSwitch&&gameStatus==GameStatus.Play){
			speedTimer += Time.deltaTime;
			// On expiry, the tier saved in speedIndexCurrent comes back and timer resumes from
			// timerCurrent, so the normal speed-up clock carries on.
			if(speedTimer > speedTimeSpace){
				speedTimer = 0;
				speedIndex = speedIndexCurrent;
				gameStatus = GameStatus.Play;
				speedSwitch=false;
				timer = timerCurrent;
			}
		}
		//改变分数
		if(doubleSwitch&&gameStatus==GameStatus.Play){
			doubleTimer += Time.deltaTime;
			if(doubleTimer > doubleTimeSpace){
				doubleTimer = 0;
				doubleCurrent = doubleIndexCurrent;
				doubleSwitch=false;
			}
		}
		
		// The effect background shows while either boost is running.
		if(speedSwitch||doubleSwitch){
			mainBgGo.mainTexture = effectBG;
		}else{
			mainBgGo.mainTexture = mainBG;
		}
		
		if(gameStatus==GameStatus.Play){
			if(!backAudioSource.isPlaying){
				backAudioSource.Play();
			}
		}else{
			backAudioSource.Stop();	
		}
	
	}
	
	void OnApplicationPause(){
		
			if(!isPause){
				isPause = true;
				AndroidKey androidKey = GameObject.Find("AndroidKey").GetComponent<AndroidKey>();
				// Code 1 makes the next back-key press in AndroidKey return to the login scene,
				// the same as the in-game pause path there.
				androidKey.escapeKeyCount = 1;
				AppFlood.Preload (AppFlood.AD_FULLSCREEN, AppFlood.LIST_ALL, "Main Camera", "LoadFinish");
				gameStatus = GameStatus.Pause;
				timerCurrent = timer;
				pauseTweener.Play(true);
				start_Lab.text = string.Empty;
				NGUITools.SetActive(start_Lab.gameObject, true);
			}
	}
}
