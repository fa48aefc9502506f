/// <summary>
/// Outcome of a dialog: confirmed with OK or cancelled.
/// </summary>
public enum DialogResult
{
	OK,
	Cancel
}
