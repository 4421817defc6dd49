/*
 * CreateGirl spawns a random prefab from girlArray at this position, under parentPosition, at 1.5
 * scale. StartGame calls it for the first girl, and InstantiateGirl calls it for later ones.
 */
using UnityEngine;

public class InstantiateGirlController : MonoBehaviour {
	public GameObject[] girlArray;
	public Transform parentPosition;
	public int girlIndex;

	public void CreateGirl() {
		// Range(0, 7) yields 0 to 6, so girlArray needs at least seven entries.
		girlIndex = Random.Range(0, 7);
		GameObject girl = Instantiate(girlArray[girlIndex].gameObject, transform.position, Quaternion.identity) as GameObject;
		girl.gameObject.transform.parent = parentPosition;
		girl.transform.localScale = new Vector3(1.5f, 1.5f, 1);
	}
}
