using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	
	public UILabel progress_Lab;
	
	AsyncOperation async = null;
	
	int progress;
	
	// Use this for initialization
	void Start () {
		StartCoroutine (loadScene ());
	}
	
	IEnumerator loadScene(){
		// The target scene name comes from the static levelName set before this scene loads.
		async = Application.LoadLevelAsync(GameController.levelName);
		yield return async;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Progress from 0 to 1 is shown as a whole percent, e.g. 0.9 gives 90%.
		progress = (int)(async.progress * 100);

		progress_Lab.text = progress.ToString () + "%";
	}
}
