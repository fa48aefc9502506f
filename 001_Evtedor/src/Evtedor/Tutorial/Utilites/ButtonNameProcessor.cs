/*
 * Maps a button alias to a name and reports whether an alias has an override.
 */
namespace Evtedor.Tutorial.Utilites
{
	public interface ButtonNameProcessor
	{
		string GetName(string alias);
		bool HasOverride(string alias);
	}
}
