/*
 * Drives the HUD. Start fills in the stored heart, speed and double-score counts from the save,
 * zeroes the score and draws the lives. ApplyHeart shows one icon per remaining life, and Update
 * drains each boost bar while that boost runs.
 */
using UnityEngine;

public class StatusController : MonoBehaviour {
	
	public UILabel heart_Lab;
	public UILabel speed_Lab;
	public UILabel double_Lab;
	public UILabel score_Lab;
	public UILabel lostScore_Lab;
	
	public GameObject[] heartStatus;
	
	public UIFilledSprite speed_Bar;
	public UIFilledSprite double_Bar;
	
	GameController gameController;
	SaveManage saveManage;
	// Use this for initialization
	void Start () {
		gameController = GameObject.Find("GameController").GetComponent<GameController>();
		saveManage = GameObject.Find("SaveManage").GetComponent<SaveManage>();
		heart_Lab.text = saveManage._saveState.heartSum + string.Empty;
		speed_Lab.text = saveManage._saveState.speedSum + string.Empty;
		double_Lab.text = saveManage._saveState.doubleSoucreSum + string.Empty;
		score_Lab.text = 0 + string.Empty;
		ApplyHeart();
	}
	
	public void ApplyHeart() {
		// Only counts 0 to 3 are handled, and any other count leaves the icons as they were.
		if(gameController.heartCurrent == 0){
			heartStatus[0].SetActive(false);
			heartStatus[1].SetActive(false);
			heartStatus[2].SetActive(false);
		}else if(gameController.heartCurrent == 1){
			heartStatus[0].SetActive(true);
			heartStatus[1].SetActive(false);
			heartStatus[2].SetActive(false);
		}else if(gameController.heartCurrent == 2){
			heartStatus[0].SetActive(true);
			heartStatus[1].SetActive(true);
			heartStatus[2].SetActive(false);
		}else if(gameController.heartCurrent == 3){
			heartStatus[0].SetActive(true);
			heartStatus[1].SetActive(true);
			heartStatus[2].SetActive(true);
		}
	}

	
	// Update is called once per frame
	void Update () {
		if(gameController.speedSwitch){	
			// The fill falls from 1 to 0 over the boost span, so 5 s into a 20 s boost gives 1 -
			// 5*(1/20) = 0.75.
			speed_Bar.fillAmount =  1 - gameController.speedTimer * (1 / gameController.speedTimeSpace);
		}
		if(gameController.doubleSwitch){
			double_Bar.fillAmount = 1 - gameController.doubleTimer * (1 / gameController.doubleTimeSpace);
		}
	}
}
