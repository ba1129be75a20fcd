/// <summary>
/// Participant states; Unknown is -1, so NotInvited is 0 and Unresponsive is 6.
/// </summary>
public enum GPGTurnBasedParticipantStatus
{
	Unknown = -1,
	NotInvited,
	Invited,
	Joined,
	Declined,
	Left,
	Finished,
	Unresponsive
}
