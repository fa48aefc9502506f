/*
 * Shows a terms text as a stack of Text nodes cloned from a template, one node per chunk. Init
 * clears the layout, asks SplitText for line-aligned chunks of about 65000 / 8 = 8125 characters,
 * makes each clone's TextSizeFitter refit, then rebuilds the layout at once. The template must
 * carry a TextSizeFitter.
 */
namespace Evtedor.Gui.Controllers
{
	using System.Collections.Generic;
	using System.Text;
	using UnityEngine;
	using UnityEngine.UI;

	[Resource("Gui/Terms/ScreenTerms")]
	public class ScreenTerms : GuiController
	{
		private const int VertexLimitation = 65000;
		
		[SerializeField]
		private VerticalLayoutGroup _layout;
		
		[SerializeField]
		private Text _template;

		public void Init(string terms)
		{
			_layout.transform.RemoveAllChildren();
			var chunks = SplitText(terms, VertexLimitation / 8);
			foreach (var chunk in chunks)
			{
				var node = _template.gameObject.InstantiateInParent<Text>(_layout.transform, false);
				node.text = chunk.ToString();
				var sizeFitter = node.GetComponent<TextSizeFitter>();
				sizeFitter.ForceUpdate();
			}
			LayoutRebuilder.ForceRebuildLayoutImmediate(_layout.RectTransform());
		}

		/// <summary>
		/// Packs whole lines into chunks and starts a new chunk when the next line would push the
		/// count past the limit. Joining newlines are not counted. A line longer than the limit
		/// stays whole in its own chunk, and if the first line is that long an empty chunk comes
		/// first. With limit 10 and lines of 6, 4 and 1 characters, the first two join (count 10)
		/// and the third starts a second chunk. Empty text gives one empty chunk.
		/// </summary>
		private List<StringBuilder> SplitText(string text, int charLimitation)
		{
		    var strings = new List<StringBuilder>();
			string[] lines = text.Split('\n');
			var current = new StringBuilder();
			int currentLength = 0;
			foreach (var line in lines)
			{
				int length = line.Length;
				if (currentLength + length > charLimitation)
				{
					strings.Add(current);
					current = new StringBuilder();
					currentLength = 0;
				}

				if (current.Length > 0)
				{
					current.Append('\n' + line);
				}
				else
				{
					current.Append(line);
				}
				currentLength += length;
			}
			strings.Add(current);
			return strings;
		}

		public void OnDoneButtonClick()
		{
			Close();
		}
	}
}
