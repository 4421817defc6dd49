/*
 * Spins this object: starting after 0.3 s, every 0.1 s it turns another -30 degrees about z,
 * making a full turn every 12 steps.
 */
using UnityEngine;

public class WaitLoading : MonoBehaviour {
	public int rotateAngle;
	// Use this for initialization
	void Start () {
		InvokeRepeating("RotateGo", .3f, .1f);
	}
	
	void RotateGo(){
		rotateAngle += 30;
		transform.rotation = Quaternion.Euler(new Vector3(0, 0, -rotateAngle));
	}
}
