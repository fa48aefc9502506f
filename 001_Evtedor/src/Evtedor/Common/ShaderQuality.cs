/*
 * Shader quality tiers, numbered upward from Low at zero.
 */
namespace Evtedor.Common
{
    public enum ShaderQuality
    {
        Low,
        Medium,
        High
    }
}
