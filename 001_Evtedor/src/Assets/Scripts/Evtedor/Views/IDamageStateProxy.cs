namespace Assets.Scripts.Evtedor.Views
{
    public interface IDamageStateProxy
    {
        bool IsDestroyed { get; }

        bool IsDamaged { get; }

        float HealthPercent { get; }

        /// <summary>
        /// global:: makes this resolve to the root Evtedor namespace. Inside
        /// Assets.Scripts.Evtedor.Views, a bare Evtedor would resolve to Assets.Scripts.Evtedor instead.
        /// </summary>
        global::Evtedor.Models.ITickingStateInfo TickingState { get; }
    }
}
