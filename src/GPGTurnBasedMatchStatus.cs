/// <summary>
/// Turn-based match states, numbered 0 (AutoMatching) through 5 (Deleted).
/// </summary>
public enum GPGTurnBasedMatchStatus
{
	AutoMatching,
	Active,
	Complete,
	Canceled,
	Expired,
	Deleted
}
