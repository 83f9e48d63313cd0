namespace AnimationOrTween
{
	/// <summary>
	/// Animation direction defines whether the animation should be played forward (to the end), or in reverse.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The values -1, 0 and 1 can act as a sign for the play direction.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// The conditions required to disable an object after tweening.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Values follow Direction: -1 means reverse and 1 means forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// Enable condition defines whether an object should be enabled or disabled before tweening begins.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Zero is the default for a field that is never set.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
	}

	/// <summary>
	/// Event trigger specifies when will the tween animation play.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Stored as integers, so changing a value changes what saved settings mean.
		/// </summary>
		OnClick = 0,
		OnHover = 1,
		OnPress = 2,
		OnHoverTrue = 3,
		OnHoverFalse = 4,
		OnPressTrue = 5,
		OnPressFalse = 6,
		OnActivate = 7,
		OnActivateTrue = 8,
		OnActivateFalse = 9,
		OnDoubleClick = 10,
		OnSelect = 11,
		OnSelectTrue = 12,
		OnSelectFalse = 13,
	}
}
