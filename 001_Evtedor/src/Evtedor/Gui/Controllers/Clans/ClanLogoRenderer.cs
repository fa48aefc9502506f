/*
 * Draws a clan logo as two stacked UI images, a back and a front, each with a sprite and a tint
 * looked up from a ClanDef by the logo's indices. The public Init resolves the four indices and
 * creates a hidden sprite container on first use. It then passes names and colors to the private
 * Init, which fills and enables both images through SetSprite. Dispose undoes this by disabling
 * both images and removing their materials.
 */
using System.Diagnostics.CodeAnalysis;
using Elravan.Log;
using Evtedor.Clans;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
	[SuppressMessage("Gendarme.Rules.Correctness", "MethodCanBeMadeStaticRule")]
	public class ClanLogoRenderer : MonoBehaviour
	{
		[SerializeField] private SpritesContainer _spritesMapPrefab;
		[SerializeField] private Image _back;
		[SerializeField] private Image _front;
		[SerializeField] private Material _backMaterial;
		[SerializeField] private Material _frontMaterial;

		private SpritesContainer _spritesMap;

		public void Init(ClanLogo origLogo, ClanDef clanDef, bool setNativeSize = true)
		{
			var logo = origLogo;

			// An index outside its definition array is logged and leaves the sprite name null and
			// the color white, so drawing still goes ahead.
			string backSprite = null;
			if (logo.BackIndex < clanDef.backs.Length)
			{
				backSprite = clanDef.backs[logo.BackIndex];
			}
			else
			{
				Tracer.LogError(string.Format("Back index {0} is beyond the backs.length for clan", logo.BackIndex));
			}
			var backColor = Color.white;
			if (logo.BackColorIndex < clanDef.backColors.Length)
			{
				backColor = clanDef.backColors[logo.BackColorIndex].HexToColor();
			}
			else
			{
				Tracer.LogError(string.Format("BackColor index {0} is beyond the backColors.length for clan", logo.BackColorIndex));
			}

			string frontSprite = null;
			if (logo.FrontIndex < clanDef.fronts.Length)
			{
				frontSprite = clanDef.fronts[logo.FrontIndex];
			}
			else
			{
				Tracer.LogError(string.Format("Front index {0} is beyond the fronts.length for clan", logo.FrontIndex));
			}
			var frontColor = Color.white;
			if (logo.FrontColorIndex < clanDef.frontColors.Length)
			{
				frontColor = clanDef.frontColors[logo.FrontColorIndex].HexToColor();
			}
			else
			{
				Tracer.LogError(string.Format("FrontColor index {0} is beyond the frontColors.length for clan", logo.FrontColorIndex));
			}

			// The sprites container is instantiated on the first call and kept inactive, used only
			// for sprite lookup.
			if (_spritesMap == null)
			{
				_spritesMap = _spritesMapPrefab.gameObject.InstantiateInParent<SpritesContainer>(transform, false);
				_spritesMap.gameObject.SetActive(false);
			}
			// The container must exist before this call, since SetSprite looks every sprite name
			// up in it.
			Init(frontSprite, backSprite, frontColor, backColor, setNativeSize);
		}

		private void Init(string frontSprite, string backSprite, Color frontColor, Color backColor, bool setNativeSize)
		{
			SetSprite(ref _back, backSprite, _backMaterial, backColor, setNativeSize);
			SetSprite(ref _front, frontSprite, _frontMaterial, frontColor, setNativeSize);
			_back.enabled = true;
			_front.enabled = true;
		}

		public void Dispose()
		{
			if (_front != null)
			{
				_front.enabled = false;
				_front.material = null;
			}

			if (_back != null)
			{
				_back.enabled = false;
				_back.material = null;
			}
		}

		private void SetSprite(ref Image image, string spriteName, Material mat, Color color, bool setNativeSize)
		{
			// When the name resolves to no sprite, the image is left untouched and keeps whatever
			// sprite, size and material it had before.
			var sprite = _spritesMap.GetSprite(spriteName);
			if (sprite != null)
			{
				image.sprite = sprite;
				if (setNativeSize)
					image.SetNativeSize();
				// The tint is set on a fresh copy of the material, so changing its color never
				// alters the shared material asset or other images using it. A new copy is made on
				// every call.
				var copyMat = Instantiate(mat);
				copyMat.name += ("-COPY");
				image.material = copyMat;
				if (copyMat.HasProperty("_Color"))
					copyMat.SetColor("_Color", color);
				else
					Tracer.LogError("No property _Color in material of " + image + ". Change material or shader.");
			}
		}
	}
}
