/*
 * Handles the Android back key (Escape) each frame, using escapeKeyCount as a code for which panel
 * is open so each press closes the right tweened panel. On the login scene, 0 opens the exit panel
 * and 6 closes it, while other codes close the achievement, shop or help panel. In game, 0 pauses
 * play, codes 2 and 3 step back through the shop pages, and any other value returns to the login
 * scene. GameController and InstantiateBarAndSwipe also set this counter.
 */
using UnityEngine;

public class AndroidKey : MonoBehaviour {
	
	public UITweener exitTweener;
	public UITweener achTweener;
	public UITweener shopATweener;
	public UITweener shopBTweener;
	public UITweener helpTweener;
	
	public AndroidKeyOfScene thisScene;
	public int escapeKeyCount;
	public GameController gameController;
	
	public UILabel start_lab;
	public SaveManage saveManager;

	void Update () {
		if(thisScene==AndroidKeyOfScene.Login){
			if(Input.GetKeyUp(KeyCode.Escape)){
				if(escapeKeyCount==0){
					// Code 6 marks the exit panel as open, so the next press closes it.
					escapeKeyCount = 6;
					exitTweener.Play(true);
				}else if(escapeKeyCount==6){
					escapeKeyCount = 0;
					exitTweener.Play(false);
				}else if(escapeKeyCount==1){
					escapeKeyCount = 0;
					achTweener.Play(false);
				}else if(escapeKeyCount==2){
					escapeKeyCount = 0;
					shopATweener.Play(false);
				}else if(escapeKeyCount==3){
					// Closing the second shop page falls back to code 2, the first page, which the
					// next press closes.
					escapeKeyCount = 2;
					shopBTweener.Play(false);
				}else if(escapeKeyCount==4){
					escapeKeyCount = 0;
					helpTweener.Play(false);
				}
			}
		}else{
			
			if(Input.GetKeyUp(KeyCode.Escape)){
				
				if(escapeKeyCount==0){
					if(gameController.gameStatus==GameStatus.Play){
						
						escapeKeyCount = 1;
						// Freezing timeScale stops frame-time-driven motion, and timerCurrent
						// keeps the speed-up timer's value.
						Time.timeScale = 0;
						gameController.gameStatus = GameStatus.Pause;
						gameController.timerCurrent = gameController.timer;
						if(saveManager._saveState.removeAD==0){
							AppFlood.Preload (AppFlood.AD_FULLSCREEN, AppFlood.LIST_ALL, "Main Camera", "LoadFinish");
						}
						exitTweener.Play (true);
						start_lab.text = string.Empty;
						NGUITools.SetActive(start_lab.gameObject, true);
					}
				
				}else if(escapeKeyCount==2){
						escapeKeyCount = 1;
						shopATweener.Play (false);
				}else if(escapeKeyCount==3){
						escapeKeyCount = 2;
						shopBTweener.Play (false);
				}else{
					Time.timeScale = 1;
					GameController.levelName="Login";
					Application.LoadLevel("Loading");
				}
				
				
			}
				
		}	
		
	}
}
