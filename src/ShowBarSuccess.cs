/*
 * Holds two GameObject references, standBar and successBar, and has no logic of its own.
 */
using UnityEngine;

public class ShowBarSuccess : MonoBehaviour {
	
	public GameObject standBar;
	public GameObject successBar;
}
