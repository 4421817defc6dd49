using UnityEngine;

/// <summary>
/// Shows one achievement slot from AchievementManage's arrays at thisAchIndex: a locked icon when
/// progress is zero or less, a completed icon once it reaches the target, and otherwise a progress
/// bar with a percentage label.
/// </summary>
public class AchievementUpdate : MonoBehaviour {

	public AchievementManage achievementManage;
	
	public GameObject ach_No_Pic, ach_Yes_Pic, bar_Pic;
	
	public int thisAchIndex;
	
	public UILabel bar_Lab;
	
	private float currentSum;

	public void UpdateAchievement() {

		
		if (achievementManage.achArray[thisAchIndex] > 0)
		{
			NGUITools.SetActive(ach_No_Pic, false);
			NGUITools.SetActive(ach_Yes_Pic, false);
			NGUITools.SetActive(bar_Pic, true);
			
			if (achievementManage.achArray[thisAchIndex] >= achievementManage.setAchArray[thisAchIndex])
			{
				currentSum = achievementManage.setAchArray[thisAchIndex];
				
				NGUITools.SetActive(ach_No_Pic, false);
				NGUITools.SetActive(ach_Yes_Pic, true);
				NGUITools.SetActive(bar_Pic, false);
			}else {
				currentSum = achievementManage.achArray[thisAchIndex];
				
				// p is the fraction still missing: progress 30 of target 120 gives p = 0.75, which
				// becomes the fill amount, while the label shows 100 - 75 = "25%".
				float p = 1 - 1/achievementManage.setAchArray[thisAchIndex] * currentSum;
				string lab = Mathf.Round(100 - p*100) + "%";
				
				UIFilledSprite fillSprite = GetComponentInChildren<UIFilledSprite>();
				fillSprite.fillAmount = p;
				bar_Lab.text = lab;
				
			}
			
		
		}else {
			//keep closed
			NGUITools.SetActive(ach_No_Pic, true);
			NGUITools.SetActive(ach_Yes_Pic, false);
			NGUITools.SetActive(bar_Pic, false);
		}
		
	
	
		
	}
}
