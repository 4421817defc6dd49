/*
 * When the button named Btn_Back is clicked, copies the saved heart, double and speed totals into
 * this component's labels so they show what the shop's Buy buttons wrote.
 */
using UnityEngine;

public class UIEvent_ChangeMainShop : MonoBehaviour {

	public UILabel heart_Lab,double_Lab,speed_Lab;
	private SaveManage saveManage;

	void Start()
	{
		saveManage = GameObject.Find("SaveManage").GetComponent<SaveManage>();

	}

	
	void OnClick()
	{
		switch(name)
		{
			case "Btn_Back":
				heart_Lab.text = saveManage._saveState.heartSum + string.Empty;	
				double_Lab.text = saveManage._saveState.doubleSoucreSum + string.Empty;	
				speed_Lab.text = saveManage._saveState.speedSum + string.Empty;	
			break;
		}
	}
}
