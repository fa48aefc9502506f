using System.Linq;

namespace Evtedor.Utils
{
    /// <summary>
    /// Keeps what a player may type into a name or a message: letters, digits, punctuation,
    /// symbols and spaces, without control characters or halves of surrogate pairs (emoji).
    /// </summary>
    public static class CharsValidator
    {
        public static string RemoveNonCharacters(string text)
        {
            return new string(text.Where(c => !char.IsControl(c) && !char.IsSurrogate(c)).ToArray());
        }
    }
}
