/*
 * Immutable pair of health and damage modifier values for a map item; the shared Default instance
 * sets both to 1.
 */
namespace Evtedor.Models
{
    public class MapItemStatModifier
    {
        public readonly double HealthModifier;
        public readonly double DamageModifier;
  
        public static readonly MapItemStatModifier Default = new MapItemStatModifier(healthModifier: 1, damageModifier: 1);
  
        public MapItemStatModifier(double healthModifier, double damageModifier)
        {
            HealthModifier = healthModifier;
            DamageModifier = damageModifier;
        }
    }
}
