/*
 * Shows one hero entry's localized name, level and icon, and releases the loaded icon resource
 * when the object is destroyed.
 */
using UnityEngine;
using Elravan.Common.Resources;
using Elravan.Locale;
using Elravan.Resources;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
	public class RemovedHeroItem : MonoBehaviour 
	{
		[SerializeField]
		private Image _icon;
		[SerializeField]
		private Text _name;
		[SerializeField]
		private Text _level;

		private IResource<Sprite> _resource;

		public void Init(string name, string icon, int level)
		{
			_name.text = Locale.TryGet(name);
			// The level is zero-based here: a stored 0 is shown as level 1.
			_level.text = Locale.TryGet("formated_level", (level + 1));

			_resource = ResourceStorage.Instance.Get<Sprite>(icon);
			if (_resource != null)
				_resource.GetAsset((sprite) => { _icon.sprite = sprite; } );
		}

		private void OnDestroy()
		{
			if (_resource != null)
			{
				_resource.Dispose();
				_resource = null;
			}
		}
	}

}
