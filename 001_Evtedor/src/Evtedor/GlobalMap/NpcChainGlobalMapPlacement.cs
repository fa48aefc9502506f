/*
 * Exposes the placement container and finds a cell transform by its child name.
 */
using Evtedor.Common;
using Evtedor.Views.Behaviours;
using UnityEngine;


namespace Evtedor.GlobalMap
{

	public class NpcChainGlobalMapPlacement : GlobalMapItemPlacement
	{
		public Transform GetContainer()
		{
			return _container;
		}

		public Transform GetCellTransform(int x, int y)
		{
			// For x = 2, y = 3 the name is "Cell (2, 3)". The result is null when no such child
			// exists.
			var cellName = "Cell (" + x + ", " + y + ")";
			return _container.FindChild(cellName);
		}
	}
}
