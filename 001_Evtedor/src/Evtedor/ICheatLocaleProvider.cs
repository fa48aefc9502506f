/*
 * Maps a text to the locale key it comes from.
 */
namespace Evtedor
{
    public interface ICheatLocaleProvider
    {
        string GetLocaleKey(string textText);
    }
}
