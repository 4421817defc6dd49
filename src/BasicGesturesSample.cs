using UnityEngine;

/// <summary>
/// Handles swipe and tap gestures while the game is in the Play state. A swipe that starts on a
/// "Girl" object scores when its direction matches that object's directionIndex, and it switches
/// the girl and bar visuals to their success versions. A tap on an untouched "WeiNiang" object
/// costs a heart. With no hearts left, the tap ends the game, opens the lost panel and adds the
/// final score to achievement progress before saving it.
/// </summary>
public class BasicGesturesSample : SampleBase
{
	public GameController gameController;
	public StatusController statusController;
	public AchievementManage achievementManage;
	
	void OnSwipe( SwipeGesture gesture )
	{
		if (gameController.gameStatus == GameStatus.Play)
		{
			GameObject currentObject = gesture.StartSelection;
			if ((currentObject != null) && (currentObject.tag == "Girl"))
			{
				InstantiateBarAndSwipe script = currentObject.gameObject.GetComponent<InstantiateBarAndSwipe>();
				ShowGirlSuccess girlSuccess = currentObject.gameObject.GetComponent<ShowGirlSuccess>();
				ShowBarSuccess barSuccess = currentObject.GetComponentInChildren<ShowBarSuccess>();
				// directionIndex 0, 1, 2 and 3 pair with Up, Down, Left and Right; each match adds
				// doubleCurrent to the score, which is parsed back from the score_Lab text.
				if (script.directionIndex == 0 && gesture.Direction == FingerGestures.SwipeDirection.Up)
				{
					script.isSuccess = true;
					statusController.score_Lab.text = (int.Parse( statusController.score_Lab.text ) + gameController.doubleCurrent) + "";
					girlSuccess.girlStand.SetActive(false);
					girlSuccess.girlSuccess.SetActive(true);
					barSuccess.standBar.SetActive(false);
					barSuccess.successBar.SetActive(true);
				}else if (script.directionIndex == 1 && gesture.Direction == FingerGestures.SwipeDirection.Down)
				{
					script.isSuccess = true;
					statusController.score_Lab.text = (int.Parse( statusController.score_Lab.text ) + gameController.doubleCurrent) + "";
					girlSuccess.girlStand.SetActive(false);
					girlSuccess.girlSuccess.SetActive(true);
					barSuccess.standBar.SetActive(false);
					barSuccess.successBar.SetActive(true);
				}else if (script.directionIndex == 2 && gesture.Direction == FingerGestures.SwipeDirection.Left)
				{
					script.isSuccess = true;
					statusController.score_Lab.text = (int.Parse( statusController.score_Lab.text ) + gameController.doubleCurrent) + "";
					girlSuccess.girlStand.SetActive(false);
					girlSuccess.girlSuccess.SetActive(true);
					barSuccess.standBar.SetActive(false);
					barSuccess.successBar.SetActive(true);
				}else if (script.directionIndex == 3 && gesture.Direction == FingerGestures.SwipeDirection.Right)
				{
					script.isSuccess = true;
					statusController.score_Lab.text = (int.Parse( statusController.score_Lab.text ) + gameController.doubleCurrent) + "";
					girlSuccess.girlStand.SetActive(false);
					girlSuccess.girlSuccess.SetActive(true);
					barSuccess.standBar.SetActive(false);
					barSuccess.successBar.SetActive(true);
				}else {
                	// Any other direction, or an index outside 0 to 3, marks the attempt as failed
                	// without changing the score.
                	script.isSuccess = false;
                }
			}
		}
	}
	
	void OnTap( TapGesture gesture )
	{
		if (gameController.gameStatus == GameStatus.Play && gesture.Selection != null)
		{
			if (gesture.Selection.tag == "WeiNiang")
			{
				InstantiateBar script = gesture.Selection.gameObject.GetComponent<InstantiateBar>();
               	// isTouch is set first, so later taps on the same object are ignored for as long
               	// as the flag stays set.
               	if (script.isTouch == false)
               	{
               		script.isTouch = true;
               		AudioSource.PlayClipAtPoint(gameController.failClip, transform.position);
               		// The game ends only on a tap made with zero hearts: with one heart, the tap
               		// drops it to 0, and the next such tap loses.
               		if (gameController.heartCurrent > 0)
               		{
               			ShowGirlSuccess girlSuccess = gesture.Selection.gameObject.GetComponent<ShowGirlSuccess>();
               			girlSuccess.girlStand.SetActive(false);
               			girlSuccess.girlSuccess.SetActive(true);
						gameController.heartCurrent--;
						statusController.ApplyHeart();
               		}else {
               			gameController.gameStatus = GameStatus.Lost;
                   		AudioSource.PlayClipAtPoint(gameController.gameOverClip, transform.position);
               			// Setting the time scale to 0 halts scaled-time movement, so play stops at
               			// the moment of loss.
               			Time.timeScale = 0;
               			
               			//錯誤視窗出現
            			UITweener lostTweener = GameObject.Find("LostPanel").GetComponent<UITweener>();
               			lostTweener.Play(true);
            			
            			AndroidKey androidKey = GameObject.Find("AndroidKey").GetComponent<AndroidKey>();
            			androidKey.escapeKeyCount = 1;
            			
						statusController.lostScore_Lab.text = statusController.score_Lab.text;
						
						//成就的写入存储
						AchievementManage achTemp = GameObject.Find("AchievementManage").GetComponent<AchievementManage>();

           				float myScore = float.Parse(statusController.score_Lab.text);
					// Entries 0, 4 and 8 grow up to their target; an overshooting score is capped,
					// e.g. 90 + 20 with target 100 gives 100.
					if (achTemp.achArray[0] < achTemp.setAchArray[0])
					{
						achTemp.achArray[0] = Mathf.Min(achTemp.achArray[0] + myScore, achTemp.setAchArray[0]);
					}
					if (achTemp.achArray[4] < achTemp.setAchArray[4])
					{
						achTemp.achArray[4] = Mathf.Min(achTemp.achArray[4] + myScore, achTemp.setAchArray[4]);
					}
					if (achTemp.achArray[8] < achTemp.setAchArray[8])
					{
						achTemp.achArray[8] = Mathf.Min(achTemp.achArray[8] + myScore, achTemp.setAchArray[8]);
					}
					// Entry 12 has no cap and keeps adding each lost game's score, parsed here as
					// an integer.
					achTemp.achArray[12] = achTemp.achArray[12] + int.Parse(statusController.score_Lab.text);
										
					// Persists all thirteen entries through PlayerPrefs under the manager's
					// _saveName.
					achTemp.WriteAchData();
               		}
              	}
			}
		}
	}
}
