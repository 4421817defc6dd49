/*
 * Scene keys and the saved player counters that UI handlers decrement and write back through
 * SaveManage.
 */
using UnityEngine;

public enum AndroidKeyOfScene
{
	Login,
	MainScene
};

public struct SaveState{
	public int isClickFaceBook; 
	public int isClickTwitter; 
	public int isClickGoogle; 
	public int isClickWeiBo;
	public int goldSum;
	public int heartSum;
	public int speedSum;
	public int doubleSoucreSum;
	public int openTheBra;
	public int removeAD;
}
