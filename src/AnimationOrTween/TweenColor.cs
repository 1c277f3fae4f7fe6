using UnityEngine;

namespace AnimationOrTween {
/// <summary>
/// Reverse and Forward are -1 and 1, so they can be used as a play-direction sign; Toggle, 0, flips
/// whichever direction is current.
/// </summary>
public enum Direction { Reverse = -1, Toggle = 0, Forward = 1, }

/// <summary>
/// Condition that must be met for the disabling to actually take place.
/// Workaround for Unity's Animation.isPlaying returning 'true' even if the animation has finished playing.
/// </summary>

public enum DisableCondition { DisableAfterReverse = -1, DoNotDisable = 0, DisableAfterForward = 1, }

/// <summary>
/// When stopped, the opposite direction will become a 'toggle for activation' mode.
/// For instance, disable-> enable -> play, then enable -> disable -> reverse.
/// </summary>

public enum EnableCondition { DoNothing = 0, EnableThenPlay = 1, }

/// <summary>
/// Specify such a callback to have a tween executed along with some of common Tween commands.
/// Example: Toggle(Trigger.OnClick, myTweenTarget, AnimationOrTween.Direction.Toggle).
/// This sets up an OnClick notification on your button, which will result in AnimationOrTween.Toggle() being called.
/// It will automatically disable or enable the specified tween target GameObject and trigger the appropriate tween
/// depending on whether it's currently playing in the forward or the reverse direction. You can, of course,
/// do all the same operations manually. This script is here to save you time in cases where such logic is needed.
/// </summary>

public enum Trigger
{
	/// <summary>
	/// OnHover, OnPress, OnActivate and OnSelect fire on both states; the True and False variants
	/// fire on only one.
	/// </summary>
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
}
