// Stand-in for the gesture plug-in: the swipe and tap gestures, which the start makes from its
// commands and sends as the plug-in would.
using UnityEngine;

public class FingerGestures
{
	public enum SwipeDirection { Right, Left, Up, Down }
}

public class SwipeGesture
{
	public FingerGestures.SwipeDirection Direction;
	public GameObject StartSelection;
}

public class TapGesture
{
	public GameObject Selection;
}
