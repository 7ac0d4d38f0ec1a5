using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Play direction.
	/// </summary>

	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1,}

	/// <summary>
	/// Enable condition used by UIPlayTween.
	/// </summary>

	public enum EnableCondition { DoNothing = 0, EnableThenPlay = 1, }

	/// <summary>
	/// Disable condition used by UIPlayTween.
	/// </summary>

	public enum DisableCondition { DisableAfterReverse = -1, DoNotDisable = 0, DisableAfterForward = 1, }

	/// <summary>
	/// What will trigger a tween command on the UITweener script.
	/// </summary>

	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		/// <summary>
		/// The True/False variants fire on one edge of the event only; the plain form fires on
		/// both.
		/// </summary>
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
}
