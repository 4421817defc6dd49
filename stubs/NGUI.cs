// Stand-in for the GUI plug-in: the widgets, the checkbox and the tweener that the scripts in src/
// use. Nothing is drawn; a tweener only keeps the direction it was last played in.
using AnimationOrTween;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public class UISprite : MonoBehaviour
{
	public enum Type { Simple, Sliced, Tiled, Filled }

	public virtual Type type { get { return Type.Simple; } }
}

public class UISlicedSprite : UISprite { }

public class UIFilledSprite : UISprite
{
	public float fillAmount = 1;
}

/// <summary>At Start takes startsChecked and sends OnActivate with it; each click flips it and sends it again.</summary>
public class UICheckbox : MonoBehaviour
{
	public bool startsChecked;
	public bool isChecked;

	void Start() { Activate(startsChecked); }

	void OnClick() { Activate(!isChecked); }

	void Activate(bool state)
	{
		isChecked = state;
		gameObject.SendMessage("OnActivate", state);
	}
}

public class UITweener : MonoBehaviour
{
	public Direction direction = Direction.Reverse;

	public void Play(bool forward) { direction = forward ? Direction.Forward : Direction.Reverse; }
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}
