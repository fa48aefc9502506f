/*
 * Builds a horizontal row of plain star images for a value, reusing images from earlier Init calls
 * and creating more as needed; Clear destroys them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class HeroStarsProgressBar : HeroStarsBase
	{
		[SerializeField]
		private StarsSpritesData[] _starSprites;

		private List<Image> _stars = new List<Image>();

		public override void Init(int value, TextAnchor alignment = TextAnchor.MiddleCenter, Vector2? starImageSize = null)
		{
			// Reuses an existing layout group or adds one, then keeps children at their own sizes.
			HorizontalLayoutGroup hlg = gameObject.GetComponent<HorizontalLayoutGroup>() ?? gameObject.AddComponent<HorizontalLayoutGroup>();
			hlg.childForceExpandWidth = false;
			hlg.childForceExpandHeight = false;
			hlg.childAlignment = alignment;

			// Images past starCount from an earlier, longer row are left untouched.
			int starCount = _starSprites[value].StarCount;
			for (int i = 0; i < starCount; ++i)
			{
				Image image;
				LayoutElement le;
				if (i < _stars.Count)
				{
					image = _stars[i];
					le = image.gameObject.GetComponent<LayoutElement>();
				}
				else
				{
					GameObject go = new GameObject("Star");
					image = go.AddComponent<Image>();
					le = go.AddComponent<LayoutElement>();

					go.transform.SetParent(transform, false);
					_stars.Add(image);
				}
				
				image.sprite = _starSprites[value].StarSprite;
				// Without a given size, each star takes its sprite's pixel size. For example, a 32
				// by 32 sprite gets 32 for minimum and preferred width and height.
				if (!starImageSize.HasValue)
				{
					image.SetNativeSize();
					le.minWidth = le.preferredWidth = image.sprite.rect.width;
					le.minHeight = le.preferredHeight = image.sprite.rect.height;
				}
				else
				{
					le.minWidth = le.preferredWidth = starImageSize.Value.x;
					le.minHeight = le.preferredHeight = starImageSize.Value.y;
				}
			}
		}

		public override void Clear()
		{
			foreach (var star in _stars)
			{
				Destroy(star.gameObject);
			}
			_stars.Clear();
		}

		private void OnDestroy()
		{
			_stars = null;
		}

		[Serializable]
		public class StarsSpritesData
		{
			public Sprite StarSprite;
			public int StarCount;
		}
	}
}
