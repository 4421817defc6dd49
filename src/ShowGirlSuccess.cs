/*
 * Holds two GameObject references, girlStand and girlSuccess, and has no logic of its own.
 */
using UnityEngine;

public class ShowGirlSuccess : MonoBehaviour {
	
	public GameObject girlStand;
	public GameObject girlSuccess;
}
