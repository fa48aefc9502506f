/*
 * Highlight either switched by a bool or held for a float time.
 */
namespace Evtedor.Common
{
    public interface IHighlightable
    {
        void Highlight(bool highlight);
        void Highlight(float time);
    }
}
