/// <summary>
/// Dialog outcome codes numbered 0 to 5, from yes to closed.
/// </summary>
public enum MNDialogResult{
	YES=0,
	NO=1,
	RATED=2,
	REMIND=3,
	DECLINED=4,
	CLOSED=5
}
