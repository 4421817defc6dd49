/*
 * Runs a three-second countdown on its own label, then shows "Go!", plays its tween, spawns the
 * first girl, loads achievement data and sets the game to Play, all once because isStart stays
 * true.
 */
using UnityEngine;

public class StartGame : MonoBehaviour {
	
	public bool isStart;
	public InstantiateGirlController instantiateGirlController;
	
	private float countDownTime;
	private GameController gameController;
	private string display = "START";
	// Use this for initialization
	void Start () {
		gameController = GameObject.Find("GameController").GetComponent<GameController>();
	}
	
	// Update is called once per frame
	void Update () {
		//开始倒计时 and instantiate a girl.
		if(!isStart){
			countDownTime += Time.deltaTime;
			// The label shows 3 at 0.4 s, 2 at 1.2 s and 1 at 2.5 s. At exactly 3.0 s it shows 0
			// for that frame, and once past 3 s it shows "Go!".
			display = (3 - (int)countDownTime).ToString();
			if(countDownTime > 3){
				display = "Go!";
				UITweener startTweener = GetComponent<UITweener>();
				startTweener.Play(true);
				instantiateGirlController.CreateGirl();
				countDownTime = 0;
				isStart = true;
				
				AchievementManage achievementManage = GameObject.Find("AchievementManage").GetComponent<AchievementManage>();
				achievementManage.ReadAchData();
				gameController.gameStatus = GameStatus.Play;
			}
			UILabel label = GetComponent<UILabel>();
			label.text = display;
		}
	}
}
