/// <summary>
/// The icon a story dialog shows while its message is transferred, before the text; NONE shows the
/// text at once.
/// </summary>
public enum EnumDialogTransferIcon {
	NONE,
	disable,
}
