/// <summary>
/// Distinguishes two ways of ending something: a plain close or a dispose.
/// </summary>
internal enum CloseType
{
	Close,
	Dispose
}
