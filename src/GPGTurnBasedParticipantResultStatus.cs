/// <summary>
/// Per-participant match outcomes, numbered 0 (Win) through 5 (Disagreed).
/// </summary>
public enum GPGTurnBasedParticipantResultStatus
{
	Win,
	Loss,
	Tie,
	None,
	Disconnect,
	Disagreed
}
