/*
 * Keeps the advice text in line with the game state, re-evaluating it after every executed command
 * and on every map change. UpdateAdvice decides whether the stored advice survives, must be
 * replaced, or is hidden. ChooseNewAdvice writes any new choice back through commands, and
 * SetAdviceData renders the result into the text and the tooltip.
 */
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class AdviceMediator : MonoBehaviour
	{
		[SerializeField]
		private Text _adviceText;

		[SerializeField]
		private AdviceTooltip _adviceTooltip;

		[SerializeField]
		private RectTransform _tooltipAnchor;

		[SerializeField]
		private Material _highlightMaterial;

		[SerializeField]
		private Image _highlightImg;

		private ISharedLogic _logic;

		private AdviceData _adviceData;

		public void Init(IDataCenter dataCenter, ISharedLogic logic, IGuiManager guiManager)
		{
			// A second Init is ignored, so handlers are never subscribed twice.
			if (_logic != null)
			{
				return;
			}
			_logic = logic;
			_logic.CommandExecuted += UpdateAdvice;
			_logic.Data.mapChanged += OnMapChanged;
			_adviceTooltip.Init(dataCenter, guiManager, logic, _tooltipAnchor);
			UpdateAdvice();
		}

		private void OnMapChanged(MapData a)
		{
			UpdateAdvice();
		}

		public void Higlight(bool on)
		{
			if (on)
			{
				_highlightImg.material = _highlightMaterial;
			}
			else
			{
				_highlightImg.material = null;
			}
		}

		private void OnDestroy()
		{
			if (_logic != null)
			{
				_logic.CommandExecuted -= UpdateAdvice;
				_logic.Data.mapChanged -= OnMapChanged;
			}
		}

		private void UpdateAdvice()
		{
			AdviceData adviceData = _logic.Data.self.currentAdvice;
			bool isPrimaryMap = _logic.Queries.IsPrimaryOwnedMap();
			// Outcomes: when there is no advice, a new one is chosen only on the primary map. On
			// the primary map, existing advice is kept while its condition holds and replaced
			// otherwise. Elsewhere it is hidden if it needs the primary map or its condition
			// fails.
			if (adviceData == null)
			{
				if (isPrimaryMap)
				{
					adviceData = ChooseNewAdvice(null);
				}
			}
			else if (isPrimaryMap)
			{
				if (!_logic.Queries.CheckAdviceCondition(adviceData.id, adviceData.data))
				{
					adviceData = ChooseNewAdvice(adviceData);
				}
			}
			else if (_logic.Queries.AdviceConditionRequiresPrimaryMap(adviceData.id) || !_logic.Queries.CheckAdviceCondition(adviceData.id, adviceData.data))
			{
				// Only the display is cleared here; the stored advice is not changed by any
				// command.
				adviceData = null;
			}
			SetAdviceData(adviceData);
		}

		private AdviceData ChooseNewAdvice(AdviceData currentAdvice)
		{
			AdviceData adviceData = _logic.Queries.ChooseAdvice();
			// Commands are issued only when the choice actually changes; otherwise the current
			// advice is returned as it is.
			if (AdviceDataDiffer(currentAdvice, adviceData))
			{
				if (adviceData == null)
				{
					_logic.Commands.ClearCurrentAdviceId();
					return null;
				}
				_logic.Commands.SetCurrentAdviceId(adviceData.id, adviceData.data);
				return adviceData;
			}
			return currentAdvice;
		}

		private void SetAdviceData(AdviceData adviceData)
		{
			_adviceData = adviceData;
			string text;
			string data = null;
			if (_adviceData == null)
			{
				text = Elravan.Locale.Locale.TryGet("advice_default");
			}
			else
			{
				AdviceDef adviceDef = _logic.Defs.advices[_adviceData.id];
				if (adviceDef.condition.buildMapItem.HasValue)
				{
					string itemSlotDataId = _adviceData.data;
					data = Elravan.Locale.Locale.TryGet(_logic.Defs.mapItems[itemSlotDataId].name);
				}
				else if (adviceDef.condition.upgradeMapItem.HasValue)
				{
					// The data here has an id before a colon, so "forge:3" yields the item id
					// "forge".
					string[] dataParts = _adviceData.data.Split(':');
					string itemSlotDataId = dataParts[0];
					data = Elravan.Locale.Locale.TryGet(_logic.Defs.mapItems[itemSlotDataId].name);
				}
				text = Elravan.Locale.Locale.TryGet(adviceDef.desc, data);
			}
			_adviceText.text = text;
			_adviceTooltip.SetAdviceData(adviceData, data);
		}

		private bool AdviceDataDiffer(AdviceData a, AdviceData b)
		{
			// Reference equality also covers the case where both values are null.
			if (a == b)
			{
				return false;
			}
			if (a == null || b == null)
			{
				return true;
			}
			if (a.id != b.id || a.data != b.data)
			{
				return true;
			}
			return false;
		}

		public void ToggleHandler(bool on)
		{
			if (on)
			{
				_adviceTooltip.Show();
				// Opening the tooltip removes the attention highlight.
				Higlight(on: false);
			}
			else
			{
				_adviceTooltip.Hide();
			}
		}

		public void ReplaceClick()
		{
			// If ChooseAdvice returns the same id and data, the displayed advice stays the same.
			AdviceData adviceData = ChooseNewAdvice(_adviceData);
			SetAdviceData(adviceData);
		}
	}
}
