/*
 * Builds one lane item on Start: a random bar from the first openTheBra entries of barArray and a
 * random arrow from four direction pictures, both parented here. When it enters the "Success"
 * trigger while isSuccess is false, it costs one life. If no life is left, it ends the run
 * instead: it freezes time, shows the lost panel, sets the back-key code, adds the final score to
 * achievement progress and saves that progress.
 */
using UnityEngine;

public class InstantiateBarAndSwipe : MonoBehaviour {
	
	public int[] directionArray;
	public int directionIndex;
	public GameObject[] directionPictureArray;
	
	public GameObject[] barArray;
	public int barIndex;
	public bool isSuccess;
	
	public GameObject bar;
	public GameObject directionGo;
	
	// Use this for initialization
	void Start () {
		SaveManage saveManage = GameObject.Find("SaveManage").GetComponent<SaveManage>();
		barIndex = Random.Range(0, saveManage._saveState.openTheBra);
		// Range(0, 4) yields 0 to 3, so directionPictureArray needs four entries.
		directionIndex = Random.Range(0, 4);
		
		//instantiateBar
		bar = Instantiate(barArray[barIndex].gameObject, transform.position, Quaternion.identity) as GameObject;
		bar.transform.parent = transform;
		bar.transform.localScale = new Vector3(1,1,1);
		
		//instantiateDirectionPicture
		directionGo = Instantiate(directionPictureArray[directionIndex].gameObject, transform.position, Quaternion.identity) as GameObject;
		directionGo.transform.parent = transform;
		directionGo.transform.localScale = new Vector3(.5f,.5f,.5f);
	}
	
	void OnTriggerEnter(Collider other) {
		// An item whose isSuccess is true passes this trigger without penalty.
		if(other.collider.name=="Success"&&!isSuccess){
			StatusController statusController = GameObject.Find("StatusController").GetComponent<StatusController>();
			GameController gameController = GameObject.Find("GameController").GetComponent<GameController>();
			
			// The run ends on the miss after lives reach 0, not on the one that takes the last
			// life, so starting from 3 lives the fourth miss is fatal.
			if(gameController.heartCurrent > 0){
				gameController.heartCurrent--;
				statusController.ApplyHeart();
			}else{
				gameController.gameStatus = GameStatus.Lost;
				AudioSource.PlayClipAtPoint(gameController.gameOverClip, transform.position);
				
				Time.timeScale = 0;
				UITweener lostTweener = GameObject.Find("LostPanel").GetComponent<UITweener>();
				lostTweener.Play(true);	
				
				AndroidKey androidKey = GameObject.Find("AndroidKey").GetComponent<AndroidKey>();
				// Code 1 makes the next back-key press in AndroidKey leave for the login scene.
				androidKey.escapeKeyCount = 1;
				
				statusController.lostScore_Lab.text = statusController.score_Lab.text;
				//获取成就系统管理并且设置获取数据.
				AchievementManage achievementManage = GameObject.Find("AchievementManage").GetComponent<AchievementManage>();
				// The score label's text must parse as a number here, because float.Parse throws
				// on text that does not.
				float score = float.Parse(statusController.score_Lab.text);
				
				// Slots 0, 4 and 8 add the score up to their target; at 90 of 100, a score of 20
				// gives 100.
				if(achievementManage.achArray[0]<achievementManage.setAchArray[0]){
					achievementManage.achArray[0] = Mathf.Min(achievementManage.achArray[0] + score, achievementManage.setAchArray[0]);
				}
				
				if(achievementManage.achArray[4]<achievementManage.setAchArray[4]){
					achievementManage.achArray[4] = Mathf.Min(achievementManage.achArray[4] + score, achievementManage.setAchArray[4]);
				}
				
				if(achievementManage.achArray[8]<achievementManage.setAchArray[8]){
					achievementManage.achArray[8] = Mathf.Min(achievementManage.achArray[8] + score, achievementManage.setAchArray[8]);
				}
				// Slot 12 takes the score of this run as it stands, parsed as an int, with no
				// target cap.
				achievementManage.achArray[12] = int.Parse(statusController.score_Lab.text);
				
				achievementManage.WriteAchData();
				
			}
			
		}
	}
}
