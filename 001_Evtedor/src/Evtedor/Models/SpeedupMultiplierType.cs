/*
 * String constants, one per speedup multiplier category, let callers compare and pass category
 * names without repeating literals; each value is the lower or camel case spelling of its
 * constant's name, and "default" covers the fallback category.
 */
namespace Evtedor.Models
{
    public class SpeedupMultiplierType
    {
        public const string Headquerters  = "headquerters";
        public const string Building      = "building"    ;
        public const string Recruiting    = "recruiting"  ;
        public const string Hero          = "hero"        ;
        public const string ClansSpeedups = "clansSpeedups";
        public const string Upgrades      = "upgrades"    ;
        public const string Craft         = "craft"       ;
        public const string Contracts     = "contracts"   ;
        public const string Default       = "default"     ;
    }
}
