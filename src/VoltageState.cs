/// <summary>
/// The ship's power as the room shows it; props with a state tell their alert story in ALERT.
/// </summary>
public enum VoltageState {
	STABLE,
	ALERT,
}
