namespace Evtedor.Locales
{
	/// <summary>
	/// Turns a right-to-left string into the form a left-to-right text renderer shows correctly.
	/// </summary>
	public interface IRtlTextFixer
	{
		string Fix(string input);
	}
}
