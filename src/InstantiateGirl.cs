/*
 * When this object enters the trigger named "Start", it asks InstantiateGirlController to spawn
 * another girl.
 */
using UnityEngine;

public class InstantiateGirl : MonoBehaviour {
	
	void OnTriggerEnter(Collider other) {
		if(other.collider.name=="Start"){
			InstantiateGirlController girlController = GameObject.Find("InstantiateGirlController").GetComponent<InstantiateGirlController>();
			girlController.CreateGirl();
		}
	}
}
