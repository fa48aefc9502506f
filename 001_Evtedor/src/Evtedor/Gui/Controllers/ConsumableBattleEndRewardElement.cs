/*
 * Fills one battle-end reward row for a hero boost consumable: the count as "x" followed by the
 * number, a localized description, and an icon loaded through the resource storage.
 */
namespace Evtedor.Gui.Controllers
{
	using Elravan.Resources;

	using UnityEngine;
	using UnityEngine.UI;

	using Evtedor;
	using Evtedor.Extension;

	using lanvetor.evtedor.defData;
	using lanvetor.evtedor.gameData;

	using Locale = Elravan.Locale.Locale;

	public class ConsumableBattleEndRewardElement : MonoBehaviour
	{
		[SerializeField]
		private Image _icon;

		[SerializeField]
		private Text _description;

		[SerializeField]
		private Text _count;

		public void Init(HeroBoostConsumableDef consumable, int count)
		{
			_count.text = "x" + count;
			_description.text = Locale.TryGet(consumable.BattleEndDescription());
			SetIcon(consumable.icon);
		}

		private void SetIcon(string iconId)
		{
			var icon = ResourceStorage.Instance.Get<Sprite>(iconId);
			// The sprite is assigned from a callback passed to GetAsset rather than returned.
			icon.GetAsset(sprite => _icon.sprite = sprite);
		}
	}
}
