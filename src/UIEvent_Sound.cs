/*
 * Sound toggle driven by a checkbox: the stored SoundSwitch value sets the checkbox's starting
 * state in Awake, and each activation sets the listener volume and writes 1 or 0 back to
 * PlayerPrefs.
 */
using UnityEngine;

public class UIEvent_Sound : MonoBehaviour {

	public int soundIndex;
	public bool isSound;
	private bool inverse;

	void Awake()
	{
		soundIndex = PlayerPrefs.GetInt("SoundSwitch");
		inverse = soundIndex==1;
		UICheckbox popupCheckbox = GetComponent<UICheckbox>();
		popupCheckbox.startsChecked = inverse;
	}

	void OnActivate(bool isActive)
	{
		isSound = isActive;
		ChangeListener(isSound);
		CheckSound();
	}

	private void CheckSound()
	{
		if (isSound)
			soundIndex = 1;
		else
			soundIndex = 0;
		PlayerPrefs.SetInt("SoundSwitch",soundIndex);
	}

	private void ChangeListener(bool isSound)
	{
		if (isSound){
			AudioListener.volume = 0;
		}else{
			AudioListener.volume = 1;
		}
	}
}
