using UnityEngine;

#region BaseManager
//球出發的方式
public enum BallDirection		{Direction_Forward, Direction_Backward, Direction_Left, Direction_Right}
#endregion


#region 視窗們

/// <summary>
/// Main-menu pages; Empty means none is open.
/// </summary>
public enum SecondaryPages
{
	Setting = 0,
	Store,
	Daily,
	Detail,
	BigSale,
	Tutorial,
	Empty
}

public enum PopUpWindowType
{
	Empty = 0,
	NoBall,
	NoDiamond,
	IfPush,
	NoCard,
	IfUnlock,
	AdsReward,
	IfExitAds,
	IfExitGame,
	NoConnection
}

public enum InGamePopType
{
	Empty = 0,
	NoCard,
	NoAddFive,
	CannotNextLevel,
	CardUsing,
	MiniReward,
	FreeCardHint,
	Rate
}

public enum MainMenuState
{
	Title = 0,
	Mission,
	Mini,
	Empty,
}

public enum SmallGames
{
	MarchForward = 0,
	RollingSky,
	ShootTheBall,
}

#endregion

#region InGameItem

public enum ItermType
{
	NULL = 0, 
	FullEnergy,
	Oil,
	Autolanding,
	UnlimitedEnergy
}

#endregion

#region MainMenu

public enum FeatureViewPosType
{
	MIDDLE = 0,
	LEFT,
	RIGHT,
	MIDDLE_LONG
}

public enum GameType
{
	Empty = 0,
	Mission,
	Mini
}

public enum NextShowedItem
{
	Null = 0,
	Diamond,
	Ball,
	Card,
	AddFive
}

/// <summary>
/// Null and Null_End bound the real tutorial values, which start at 0.
/// </summary>
public enum TutorialType
{
	Null = -1,
	FirstLevelHighLight = 0,
	MiniGameHighLight,
	NormalTutorial,
	MarchForwardTutorial,
	RollingSkyTutorial,
	ShootTheBallTutorial,
	Null_End
}

/// <summary>
/// NULL and END bound the usable notification kinds.
/// </summary>
public enum NotificationType
{
	NULL = 0,
	DailyReward,
	HintLogin,
	SaleDeadLine,
	FreeBall,
	END
}

#endregion

#region Obstacle
//障礙物動態類型
public enum ObstacleState		{Move, Nothing}

public enum TrapRandomResult 	{ NoTrap = 0,
								SpeedUp,
								SlowDown,
								Elephant,
								Giraffe}
#endregion






namespace AnimationOrTween
{
	/// <summary>
	/// Tween animation direction.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The values are signed so they can be used as a play direction.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// What to do if the tweened object is currently disabled.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
	}

	/// <summary>
	/// What to do with the tweened object after the tween finishes?
	/// </summary>

	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// Specify hoe the trigger should behave on mouse events.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Play the tween when the mouse clicks on the object.
		/// </summary>

		OnClick,

		/// <summary>
		/// Play the tween when the mouse hovers over the object and reverse it when not.
		/// </summary>

		OnHover,

		/// <summary>
		/// Play the tween when the mouse presses down on the object and reverse it when released.
		/// </summary>

		OnPress,

		/// <summary>
		/// Only play the forward tween when the mouse hovers over the object, but don't play the reverse animation.
		/// </summary>

		OnHoverTrue,

		/// <summary>
		/// Only play the reverse tween when the mouse hovers over the object, but don't play the forward animation.
		/// </summary>

		OnHoverFalse,

		/// <summary>
		/// Only play the forward tween when the mouse presses down on the object, but don't play the reverse animation.
		/// </summary>

		OnPressTrue,

		/// <summary>
		/// Only play the reverse tween when the mouse presses down on the object, but don't play the forward animation.
		/// </summary>

		OnPressFalse,

		/// <summary>
		/// Play the tween when "value" is true and reverse it when it's false.
		/// </summary>

		OnActivate,

		/// <summary>
		/// Only play the tween when "value" is true.
		/// </summary>

		OnActivateTrue,

		/// <summary>
		/// Only play the tween when "value" is false.
		/// </summary>

		OnActivateFalse,

		/// <summary>
		/// Play the tween when the mouse double-clicks on the object.
		/// </summary>

		OnDoubleClick,

		/// <summary>
		/// Play the tween when the object is "selected" and reverse it when the object is no longer selected.
		/// </summary>

		OnSelect,

		/// <summary>
		/// Only play the tween when the object is "selected", but don't play the reverse animation.
		/// </summary>

		OnSelectTrue,

		/// <summary>
		/// Only play the reverse tween when the object is "selected", but don't play the forward animation.
		/// </summary>

		OnSelectFalse,
	}
}
