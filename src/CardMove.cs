/*
 * While the game is in Play, each physics step moves this object toward negative x at the speed
 * GameController's speedIndex picks from speedArray, and the object is destroyed when it touches
 * the collider named "End".
 */
using UnityEngine;

public class CardMove : MonoBehaviour {
	
	private GameController gameController;
	private Vector3 driection = Vector3.right;
	// Use this for initialization
	void Start () {
		gameController = GameObject.Find("GameController").GetComponent<GameController>();
	}
	
	void FixedUpdate () {
		if(gameController.gameStatus==GameStatus.Play){
			// Subtracting Vector3.right moves the object left, so a speed of 2 covers 2 units per
			// second.
			transform.position -= driection * gameController.speedArray[gameController.speedIndex] * Time.deltaTime;
		}
	}
	
	void OnTriggerEnter(Collider other) {
		
		if(other.collider.name=="End"){
			Destroy(gameObject);
		}
		
	}
}
