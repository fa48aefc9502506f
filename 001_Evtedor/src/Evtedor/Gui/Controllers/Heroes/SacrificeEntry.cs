/*
 * Data for items in sacrifice lists: a base with button id, selection flag and acceptor id, plus
 * variants for a concrete hero, a hero def with fusion counter and a consumable.
 */
namespace Evtedor.Gui.Controllers.Heroes
{

public abstract class SacrificeEntry
{
    public string ButtonId;
    public bool Selected;
    public int AcceptorId;
}
#region Entries
public class SacrificeEntryHero : SacrificeEntry
{
    public int HeroId;
    public bool ShowFuseData;
}

public class SacrificeEntryHeroDef : SacrificeEntry
{
    public string DefId;
    public int FusionCounter;
    public bool sureDisabled;
}

public class SacrificeEntryConsmable : SacrificeEntry
{
    public string ConsumableId;
}
#endregion
}
