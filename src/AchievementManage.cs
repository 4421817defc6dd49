/*
 * Keeps achievement progress as floats saved in PlayerPrefs under _saveName as one comma-separated
 * string; ReadAchData loads it through StringToInt and WriteAchData stores it.
 */
using UnityEngine;

public class AchievementManage : MonoBehaviour {
	public float[] achArray;
	public float[] setAchArray;
	public Transform achParent;
	public int achSum;	
	public string _saveName;	//保存及读取的变量字符串

	//将数据方式读入
    public void ReadAchData()
    {
		string str = PlayerPrefs.GetString(_saveName);
		
    	// A missing key reads as an empty string, so the first run zeroes achSum entries and saves
    	// them at once.
    	if (str.Length <= 0)
    	{	//如果数据为空，就初始化并储存数据
    		for (int i = 0; i < achSum; i++)
    		{
    			achArray[i] = 0;
    		}
    		WriteAchData();
		}else {	//否则就读取
			
			string[] strData = str.Split(',');
			
			for (int i = 0; i < achSum; i++)
    		{
    			achArray[i] = StringToInt(strData[i]);
    		}
		}
    }	

	//将数据储存方式写入
    public void WriteAchData()
    {
    	// Writes exactly indices 0 to 12, each rounded to a whole number by the F0 format.
    	string score = string.Format("{0:F0},{1:F0},{2:F0},{3:F0},{4:F0},{5:F0},{6:F0},{7:F0},{8:F0},{9:F0},{10:F0},{11:F0},{12:F0}",
    		achArray[0], achArray[1], achArray[2], achArray[3], achArray[4], achArray[5], 
    		achArray[6], achArray[7], achArray[8], achArray[9], achArray[10], achArray[11], 
    		achArray[12]);    	
    	
    	PlayerPrefs.SetString(_saveName, score);
    }
    
    //将字符转为数字
    public int StringToInt(string number)
	{
		if (number.Length <= 0)
		{
			return 0;
		}else{
			int result = 0;
			char[] temp = number.ToCharArray();
		
			int index = 0;
			int sign = 1;
			int length = number.Length - 1;
			if(temp[0] == '-')
			{
				index = 1;
				sign = -1;
				length = number.Length - 2;
			}
			// Digits are summed from the most significant place: "-42" skips the sign, sums 4*10 +
			// 2*1 = 42, then negates; a lone "-" gives 0.
			for (int i = length; i >= 0; i--)
			{
				result = result + (int)((temp[index++] - '0') * Mathf.Pow(10, i));
			}
			result = result * sign;
			return result;
		}
		
	}
    

}
