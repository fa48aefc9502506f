/*
 * Fills a battle-end clan row with the resulting multiplier and a damage percentage derived from
 * the resulting carrier HQ health.
 */
using lanvetor.evtedor.defData;
using Evtedor.Battle.Initialization;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

public class BattleEndDialogClanItem : MonoBehaviour
{
	[SerializeField] private Text _carrierDestroyedText;
	[SerializeField] private Text _multiplierCurText;
	[SerializeField] private Text _damageProgress;

	public void Init(DefData defs, ClanBattleData initial, ClanBattleData resulting)
	{
		_multiplierCurText.text = GetFormattedMultiplierText(resulting.Multiplier);
		// With CarrierHqHealth 5000 this gives 100 - 50 = 50, shown as "50%"; at 9950 it gives
		// 0.5, which is under 1 and so prints "0%".
		var damage = 100f - (resulting.CarrierHqHealth / 100f);
		_damageProgress.text = damage >= 1f ? string.Format("{0:####}%", damage) : "0%";
	}

	private static string GetFormattedMultiplierText(float multiplier)
	{
		return Formatter.FormatFractionalNumber(string.Format("x{0:##.##}", multiplier));
	}
}
