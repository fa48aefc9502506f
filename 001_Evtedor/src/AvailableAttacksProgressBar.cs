/*
 * Draws one cell per attack slot and picks each cell's sprite from the clan's deploy results and
 * the number of attacks still available. Init grows the cell list up to max and then restyles
 * every cell through the sprite map.
 */
using System.Collections.Generic;
using Elravan.Evtedor.Resources;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Data;
using UnityEngine;
using UnityEngine.UI;

public class AvailableAttacksProgressBar : MonoBehaviour
{
	[SerializeField] private GameObject _availableAttackCellPrefab;
	[SerializeField] private SpritesMap _spritesMap;

	private List<Image> _cells;

	public void Init(List<ClanDeployState> deploys, int availale, int max) 
	{
		if (_cells == null) 
		{
			_cells = new List<Image>();
		}
	
		// Cells are only ever added, so a later call with a smaller max keeps the extra cells, and
		// UpdateCells restyles them too.
		while (_cells.Count < max)
		{
			var cell = _availableAttackCellPrefab.gameObject.InstantiateInParent<Image>(gameObject);
			_cells.Add(cell);
		}
	
		UpdateCells(deploys, availale);
	}

	private void UpdateCells(List<ClanDeployState> deploys, int availale) 
	{
		for (var i = 0; i < _cells.Count; i++)
		{
			_cells[i].sprite = _spritesMap[GetSpriteKey(i, deploys, availale)];
		}
	}

	private string GetSpriteKey(int index, List<ClanDeployState> deploys, int available)
	{
		// Deploy results win over availability, and available is compared with the absolute index:
		// deploys [Success, other state], available 3, five cells give greenCell, redCell, filled,
		// empty, empty.
		var isSentToAttack = deploys != null && index < deploys.Count;
		if (isSentToAttack)
		{
			return deploys[index] == ClanDeployState.Success ? "greenCell" : "redCell";
		}

		var isAvailable = index < available;
		if (isAvailable)
		{
			return "filled";
		}

		return "empty";
	}
}
