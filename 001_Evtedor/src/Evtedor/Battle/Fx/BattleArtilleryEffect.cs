/*
 * A BattleTimeEffect whose only override is the definition id "artillery".
 */
namespace Evtedor.Battle.Fx
{
	public class BattleArtilleryEffect : BattleTimeEffect
	{
		protected override string DefId
		{
			get { return "artillery"; }
		}
	}
}
