using System.Collections.Generic;
using haxe.root;
using evtedor.battle;
using evtedor.battle.actions;
using Evtedor.Battle.View;
using Evtedor.Common;
using UnityEngine;

/// <summary>
/// Holds an effect type, the map item and unit dictionaries, the raw argument array and a position,
/// all set once in the constructor.
/// </summary>
public class Fx
{
    public Fx(Evtedor.Battle.Fx.BattleEffectType effectType, Dictionary<int, MapItem> mapItems,
        Dictionary<int, UnitView> units, Array args, Vector3 position)
    {
        EffectType = effectType;
        MapItems = mapItems;
        Units = units;
        Args = args;
        Position = position;
    }

    public Evtedor.Battle.Fx.BattleEffectType EffectType { get; private set; }
    public Vector3 Position { get; private set; }
    public Dictionary<int, MapItem> MapItems { get; private set; }
    public Dictionary<int, UnitView> Units { get; private set; }
    public Array Args { get; private set; }
}
