/*
 * Grid layout values edited in the inspector, which Apply copies onto a GridLayoutGroup.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui
{
    [Serializable]
	public class GridLayoutSettings
	{
        [SerializeField] private Vector2 _cellSize;
        [SerializeField] private Vector2 _spacing;
        [SerializeField] private RectOffset _padding;
        [SerializeField] private int _constraintCount = 1;

        public GridLayoutSettings()
        {
        }

		public void Apply(GridLayoutGroup layout)
		{
            layout.cellSize = _cellSize;
            layout.spacing = _spacing;
            // constraintCount defaults to 1. It only takes effect when the layout's constraint is
            // a fixed row or column count, and Apply does not set the constraint.
            layout.constraintCount = _constraintCount;
			layout.padding = _padding;
			
		}
	}
}
