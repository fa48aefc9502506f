/*
 * Shows a tooltip popup next to a target. It is activated fully transparent and positioned at the
 * end of the frame, once layout has run, and only then made visible. Init resets the repositioner
 * with the tail transform and destroys any reward items created earlier.
 */
using System.Collections;
using Evtedor.SharedLogic;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Elravan.Locale;
using lanvetor.evtedor.defData;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class FreeChestTooltip : MonoBehaviour
	{
		[SerializeField]
		private RectTransform _tail;
		[SerializeField]
		private Transform _root;
		[SerializeField]
		private GameObject _topText;
		[SerializeField]
		private GameObject _uniqueRewardPrefab;
		[SerializeField]
		private GameObject _button;
	    [SerializeField]
	    private CanvasGroup _canvasGroup;

		private readonly List<GameObject> _items = new List<GameObject>();
		private readonly TooltipRepositioner _repositioner = new TooltipRepositioner();

		public void Show(Transform tailTarget)
		{
		    gameObject.SetActive(true);
            // Keeps the popup invisible during the frame before its position is known.
            _canvasGroup.alpha = 0f;
            // The as cast passes null when the target is not a RectTransform.
            StartCoroutine(Reposition(tailTarget as RectTransform));
		}

	    private IEnumerator Reposition(RectTransform tailTarget)
	    {
	        yield return new WaitForEndOfFrame();
	        // Positions the first child, not this transform.
	        _repositioner.Reposition(transform.GetChild(0), tailTarget);
	        _canvasGroup.alpha = 1f;
	    }

	    public void Hide()
		{
			gameObject.SetActive(false);
		}


		/// <summary>
		/// Collects the distinct values of fusion counter plus one over the hero rewards in every
		/// category, and a missing boost or counter counts as 0, so 1. For example, {1, 3} gives
		/// the range format with 1 and 3, and {2} gives "2".
		/// </summary>
		private string GetChestFusionCountersRange(ISharedLogic logic, string chestId)
		{
			var counters = new HashSet<int>();
			foreach (var categoriesList in logic.Defs.chests[chestId].rewardCategories.Values)
				foreach(var category in categoriesList)
					if (category.reward.hero != null)
						counters.Add((category.reward.hero.boost != null && category.reward.hero.boost.fusionCounter.HasValue ? category.reward.hero.boost.fusionCounter.Value : 0) + 1);
			var min = counters.Min();
			var max = counters.Max();
			return min == max ? min.ToString() : Locale.TryGet("chest_fusion_range_format", min, max);
		}

		public void Init(ISharedLogic logic, Transform dockTo)
		{
			_repositioner.Init(_tail);
			// Destroys the previous items before the list is cleared, so no object from an earlier
			// Init remains.
			foreach (var item in _items)
				Destroy(item);
			_items.Clear();
			_topText.SetActive(true);
		}
	}
}
