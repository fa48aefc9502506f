/*
 * Fills one damage-ranking row with a name colored by side, enemy or friend, and the damage value
 * formatted by Formatter.SplitNumber.
 */
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class TopDamageElement : MonoBehaviour
	{
		[SerializeField]
		private Text _name;

		[SerializeField]
		private Text _value;

		[SerializeField]
		private Color _friendColor;

		[SerializeField]
		private Color _enemyColor;

		public void Init(string name, int value, bool isEnemy)
		{
			_name.text = name;
			_name.color = (isEnemy ? _enemyColor : _friendColor);
			_value.text = Formatter.SplitNumber(value);
		}
	}
}
