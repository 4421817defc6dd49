using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Rules determining what happens when OnEnable gets executed but the animation's already playing.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Ignore, don't do anything.
		/// </summary>
		DoNothing,

		/// <summary>
		/// Enable the target, then play.
		/// </summary>

		EnableThenPlay,
	}

	/// <summary>
	/// Rules determining what happens to the animation's game object when the animation finishes playing.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Do not disable afterwards, just leave the object active.
		/// </summary>

		DoNotDisable = 0,

		/// <summary>
		/// Disable the game object if the animation finished in reverse.
		/// </summary>

		DisableAfterReverse = -1,

		/// <summary>
		/// Disable the game object if the animation finished playing forward.
		/// </summary>

		DisableAfterForward = 1,
	}

	/// <summary>
	/// Event trigger conditions.
	/// </summary>

	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}

	/// <summary>
	/// Playback direction.
	/// </summary>

	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
