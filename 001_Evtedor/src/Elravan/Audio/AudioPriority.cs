/*
 * Audio priority levels, numbered upward from Default at zero.
 */
namespace Elravan.Audio
{
    public enum AudioPriority
    {
        Default = 0,
        Create,
        Effect,
        Shot,
        Destroy,
        Ambient,
        Music,
        Never
    }
}
