/// <summary>
/// A user's standing in a match, numbered 0 (Invited) through 3 (MatchCompleted).
/// </summary>
public enum GPGTurnBasedUserMatchStatus
{
	Invited,
	AwaitingTurn,
	YourTurn,
	MatchCompleted
}
