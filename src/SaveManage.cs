/*
 * Keeps player progress in PlayerPrefs under _saveName as one comma-separated string of ten
 * integers. Awake reads it into _saveState so that other scripts' Start methods can use it. On a
 * first run the data is empty, so defaults with openTheBra 6 are written. On the login scene,
 * Start hides the gold marker of each social button already clicked. StringToInt parses each field
 * by hand.
 */
using UnityEngine;

public class SaveManage : MonoBehaviour {

	
	public SaveState _saveState;
	
	public AndroidKeyOfScene androidKeyOfScene;
	public GameObject faceBookGold;
	public GameObject twitterGold;
	public GameObject googleGold;
	
	public string _saveName;
	// Use this for initialization
	void Awake () {
		_saveState = ReadPlayerData();
	}
	
	void Start () {
		if(androidKeyOfScene==AndroidKeyOfScene.Login){
			if(_saveState.isClickFaceBook==1){
				NGUITools.SetActive(faceBookGold, false);
			}
			if(_saveState.isClickGoogle==1){
				NGUITools.SetActive(googleGold, false);
			}
			if(_saveState.isClickTwitter==1){
				NGUITools.SetActive(twitterGold, false);
			}
		}
	}
	
	public void WritePlayerData(SaveState gs) {
		// The field order here must match indices 0 to 9 in ReadPlayerData, since fields are read
		// back by position.
		string _data = (gs.isClickFaceBook + "," + gs.isClickTwitter + "," + gs.isClickGoogle + "," + gs.isClickWeiBo + "," + gs.goldSum + "," + 
				gs.heartSum + "," + gs.speedSum + "," + gs.doubleSoucreSum + "," + gs.openTheBra + "," + gs.removeAD);
		
		PlayerPrefs.SetString(_saveName, _data);
	}
	
	public SaveState ReadPlayerData() {
		string _data = PlayerPrefs.GetString(_saveName);
		
		SaveState gs = new SaveState();
		
		// PlayerPrefs.GetString returns an empty string for a missing key, so this branch handles
		// a first run and saves defaults at once.
		if(_data.Length <= 0){
			gs.isClickFaceBook = 0;
			gs.isClickTwitter = 0;
			gs.isClickGoogle = 0;
			gs.isClickWeiBo = 0;
			gs.goldSum = 0;
			gs.heartSum = 0;
			gs.speedSum = 0;
			gs.doubleSoucreSum = 0;
			gs.openTheBra = 6;
			gs.removeAD = 0;
			WritePlayerData(gs);
			return gs;
		}
		
		string[] sArray = _data.Split(',');
		gs.isClickFaceBook = StringToInt(sArray[0]);
		gs.isClickTwitter = StringToInt(sArray[1]);
		gs.isClickGoogle = StringToInt(sArray[2]);
		gs.isClickWeiBo = StringToInt(sArray[3]);
		gs.goldSum = StringToInt(sArray[4]);
		gs.heartSum = StringToInt(sArray[5]);
		gs.speedSum = StringToInt(sArray[6]);
		gs.doubleSoucreSum = StringToInt(sArray[7]);
		gs.openTheBra = StringToInt(sArray[8]);
		gs.removeAD = StringToInt(sArray[9]);
		return gs;
	}
		/// <summary>
		/// Adds each digit times the power of ten for its place, working left to right, and returns
		/// 0 for an empty string. For "-42", the sign becomes -1 and length becomes 1, which gives
		/// (4*10 + 2*1) * -1 = -42.
		/// </summary>
		public int StringToInt(string number)
	{
		if(number.Length <= 0)
		{
			return 0;
		}	
		
		int returnValue = 0;
		char[] all = number.ToCharArray();
		int startIndex = 0;
		int sign = 1;
		int length = number.Length - 1;
		if(all[0] == '-')
		{
			startIndex = 1;
			sign = -1;
			length = number.Length - 2;
		}
		
		for(int i=length;i>=0;i--)
		{
			returnValue += (int) ((all[startIndex++] - '0') * Mathf.Pow(10, i));
		}
		return returnValue*sign;
	}
}
