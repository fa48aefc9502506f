/*
 * Tracks whether a map slot is available: a slot without a restriction starts available, otherwise
 * Init either unlocks it at once or watches the restriction until it is satisfied, and Dispose
 * releases that watch.
 */
using System;

namespace Evtedor.Models
{
  public class MapSlotModel : IDisposable
  {
    public event Action<bool> AvailableChanged;
    private IRestrictionEntry _restrictionEntry;
    public readonly string Id;
    public readonly lanvetor.evtedor.defData.MapSlotDef Def;
    public bool Available { get; private set; }

    public MapSlotModel(string id, lanvetor.evtedor.defData.MapSlotDef def)
    {
      Id = id;
      Def = def;
      Available = Def.restriction == null;
    }

    public void Init(RestrictionManager restrictionManager)
    {
      if(Def.restriction == null) return;
      if (restrictionManager.IsRestrictionSatisfied(Def.restriction))
        MakeAvailable();
      else
      {
        _restrictionEntry = restrictionManager.WatchRestriction(Def.restriction);
        _restrictionEntry.Satisfied += MakeAvailable;
      }
    }

    public void MakeAvailable()
    {
      // Repeat calls return here, so AvailableChanged fires only on the one transition from
      // unavailable to available.
      if(Available) return;
      Available = true;
      if(AvailableChanged != null)
        AvailableChanged(Available);
    }

    public void Dispose()
    {
      if (_restrictionEntry != null)
      {
        _restrictionEntry.Dispose();
        _restrictionEntry = null;
      }
    }
  }
}
