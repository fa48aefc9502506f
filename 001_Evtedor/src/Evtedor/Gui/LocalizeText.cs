/*
 * In Awake, writes the localized string for _localeKey into the sibling Text; subclasses override
 * Localize to reshape it first.
 */
using Elravan.Locale;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui
{
	public class LocalizeText : MonoBehaviour
	{
		[SerializeField] protected string _localeKey;

		private void Awake()
		{
			Localize(Locale.TryGet(_localeKey));
		}

		protected virtual void Localize(string text)
		{
			GetComponent<Text>().text = text;
		}
	}
}
