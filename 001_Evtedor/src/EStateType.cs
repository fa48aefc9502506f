/// <summary>
/// Two kinds of state the code tells apart: Npc and Mine.
/// </summary>
public enum EStateType
{
	Npc,
	Mine
}
