/*
 * Keeps a static list of enabled NpcCanvas components, added in OnEnable and removed in OnDisable.
 * GetActiveInstances returns a copy, so callers can iterate while canvases toggle.
 */
using System.Collections.Generic;
using UnityEngine;
using Evtedor.Gui.Canvases;

namespace Evtedor.Gui.Canvases
{
	public class NpcCanvas : CanvasBase
	{
		private static readonly List<NpcCanvas> _instances = new List<NpcCanvas>();
		
		public static List<NpcCanvas> GetActiveInstances()
		{
			return new List<NpcCanvas>(_instances);
		}

		void OnEnable()
		{
			if (!_instances.Contains(this))
			{
				_instances.Add(this);
			}
		}
		
		void OnDisable()
		{
			if (_instances.Contains(this))
			{
				_instances.Remove(this);
			}
		}
	}
}
