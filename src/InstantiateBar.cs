/*
 * On Start, spawns one random prefab from barArray as a child at this position. The choice is
 * limited to the first openTheBra entries of the save, because integer Random.Range excludes its
 * upper bound, so openTheBra 6 gives indices 0 to 5.
 */
using UnityEngine;

public class InstantiateBar : MonoBehaviour {
	
	public GameObject[] barArray;
	public GameObject bar;
	public bool isTouch;
	
	private int barIndex;

	// Use this for initialization
	void Start () {
		SaveManage saveManage = GameObject.Find("SaveManage").GetComponent<SaveManage>();
		barIndex = Random.Range(0, saveManage._saveState.openTheBra);
		bar = Instantiate(barArray[barIndex].gameObject, transform.position, Quaternion.identity) as GameObject;
		bar.transform.parent = transform;
		bar.transform.localScale = new Vector3(1,1,1);
	}
	
}
