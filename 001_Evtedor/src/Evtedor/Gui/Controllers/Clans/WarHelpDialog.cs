/*
 * Shows war help as pages, with previous and next buttons that wrap around. Each page change
 * clears the container's active children and rebuilds the page from its entry. The rebuilt page
 * holds subtitle texts, then hint texts split around inline image tags with an image element after
 * each text piece, and finally an optional sprite. All text and image objects are cloned from the
 * template fields into the container.
 */
using Evtedor.Gui.Controllers.Elements;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Evtedor.Gui.Data;
using UnityEngine;
using UnityEngine.UI;
using Locale = Elravan.Locale.Locale;

namespace Evtedor.Gui.Controllers.Clans
{
	[Resource("Gui/ClanWar/WarHelpDialog")]
	public class WarHelpDialog : GuiController
	{
		[SerializeField] private Text _title;
		[SerializeField] private Button _prevButton;
		[SerializeField] private Button _nextButton;
		[SerializeField] private Text _subTitlePref;
		[SerializeField] private Text _hint;
		[SerializeField] private ImageElement _image;
		[SerializeField] private RectTransform _container;
		[SerializeField] private PageIndicator _pageIndicator;
		private WarHelpEntry[] _helpEntries;
		class ImageTag
		{
			public string ImageAssetId;
			public int Index;

			public ImageTag(string imageAssetId, int index)
			{
				ImageAssetId = imageAssetId;
				Index = index;
			}
		}

		/// <summary>
		/// Matches inline tags such as &lt;imageAsset=name&gt;, where the name is letters, digits
		/// or underscores.
		/// </summary>
		private const string ImagePattern = "<imageAsset=\\w*>";

		internal void Init(WarHelpEntry[] entries, string titleLocaleKey)
		{
			_helpEntries = entries;
			_title.text = Locale.TryGet(titleLocaleKey).ToUpperInvariant();

			_pageIndicator.TotalPages = _helpEntries.Length;
			_pageIndicator.Changed += OnPageChanged;

			// With no entries no page is selected, so nothing is built.
			if (_helpEntries.Length > 0)
			{
				_pageIndicator.CurrentPage = 0;
			}
		}

		public void OnPrevClicked()
		{
			ChangePage(-1);
		}

		public void OnNextClicked()
		{
			ChangePage(1);
		}

		private void ChangePage(int delta)
		{
			// Adding TotalPages keeps the value non-negative: with 4 pages, going back from 0
			// gives (4+0-1)%4 = 3, and going forward from 3 gives 8%4 = 0.
			_pageIndicator.CurrentPage = (_pageIndicator.TotalPages + _pageIndicator.CurrentPage + delta)%_pageIndicator.TotalPages;
		}

		private string TrimSubtitleValue(string rawValue)
		{
			// Takes the first run of word characters and whitespace between '>' and '<', so
			// "<b>Attacks</b>" gives "Attacks"; with no match the result is empty.
			return Regex.Match(rawValue, ">[\\w\\s]*<").Value.TrimStart('>').TrimEnd('<');
		}

		private void Clear()
		{
			// Only active children are removed, so inactive objects in the container stay.
			_container.RemoveAllChildren(z => z.activeSelf == true);
		}

		List<ImageTag> ParseForImages(string input)
		{
			List<ImageTag> list = new List<ImageTag>();
			MatchCollection matches = Regex.Matches(input, ImagePattern);
			foreach (Match item in matches)
			{
				// The asset id is the text after the last '=' with the '>' trimmed off, and Index
				// is the tag's position in the raw hint.
				list.Add(new ImageTag(item.Value.Split('=').Last().Trim('>'), item.Index));
			}
			return list;
		}

		private void CreateHint(string rawHint)
		{
			// A null or empty hint creates no objects.
			if (string.IsNullOrEmpty(rawHint)) { return; }
			List<ImageTag> imageTags = ParseForImages(rawHint);
			string filteredHint = rawHint;
			int currHintIndex = 0;
			int removedLength = 0;
			if (imageTags.Count > 0)
			{
				filteredHint = Regex.Replace(rawHint, ImagePattern, string.Empty);

				foreach (var tag in imageTags)
				{
					// Tag positions refer to the raw hint, so the lengths of tags already removed
					// are subtracted. For "A<imageAsset=x>B", the tag at index 1 splits the
					// filtered "AB" into "A" followed by the image, and removedLength becomes 14.
					int tagStart = tag.Index - removedLength;
					var subHint = _hint.gameObject.InstantiateInParent<Text>(_container, false);
					subHint.text = filteredHint.Substring(currHintIndex, tagStart - currHintIndex);
					currHintIndex = tagStart;
					removedLength += ("<imageAsset=" + tag.ImageAssetId + ">").Length;

					var warHelpImage = _image.gameObject.InstantiateInParent<ImageElement>(_container, false);
					warHelpImage.Init(tag.ImageAssetId, true);
				}
			}

			// The trailing text piece is always created, even when it is empty.
			var hint = _hint.gameObject.InstantiateInParent<Text>(_container, false);
			hint.text = filteredHint.Substring(currHintIndex);
		}

		private void OnPageChanged(int page)
		{
			Clear();

			if (page >= 0 && page < _helpEntries.Length)
			{
				var helpEntry = _helpEntries[page];

				for (var i = 0; i < helpEntry.Hints.Length; i++)
				{
					// A subtitle whose Index is 0 goes before its hint and any other goes after
					// it; subtitles beyond the number of hints are not shown.
					var subtitleFirst = (i < helpEntry.Subtitles.Count && helpEntry.Subtitles[i].Index == 0);

					if (subtitleFirst)
					{
						var subTitle = _subTitlePref.gameObject.InstantiateInParent<Text>(_container, false);
						subTitle.text = TrimSubtitleValue(helpEntry.Subtitles[i].Value);
					}

					CreateHint(helpEntry.Hints[i]);

					if (!subtitleFirst && i < helpEntry.Subtitles.Count)
					{
						var subTitle = _subTitlePref.gameObject.InstantiateInParent<Text>(_container, false);
						subTitle.text = TrimSubtitleValue(helpEntry.Subtitles[i].Value);
					}
				}
			

				// The page sprite, if there is one, is placed after all the hints.
				if (helpEntry.Sprite == null)
				{
					return;
				}

				var content = _image.gameObject.InstantiateInParent<Image>(_container, false);
				content.sprite = helpEntry.Sprite;
				content.SetNativeSize();
			}
		}

		protected override void OnDispose()
		{
			base.OnDispose();
			_pageIndicator.Changed -= OnPageChanged;
		}
	}
}
