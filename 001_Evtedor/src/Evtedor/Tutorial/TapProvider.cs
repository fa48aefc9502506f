/*
 * Polls touch input each frame and runs registered tap callbacks. A plain action fires on any
 * touch. A world-point action fires only when the touch hits the ground within a radius of a given
 * point.
 */
using System;
using Evtedor.Common;
using UnityEngine;

namespace Evtedor.Tutorial
{
	public class TapProvider : MonoBehaviour
	{
		public class WorldPointData
		{
			public Vector3 CenterPoint { get; set; }
			public float Radius { get; set; }
			public Action OnClick { get; set; }
		}

		public WorldPointData ClickData
		{
			get { return _clickData; }
		}

		/// <summary>
		/// Active copy of _tapDone. Update copies it in at the end of a frame, so a plain action
		/// only starts firing on the frame after SetAction.
		/// </summary>
		private Action _approvedTapDone;
		private Action _tapDone;
		private WorldPointData _clickData;

		public void SetAction(Action action)
		{
			_tapDone = action;
		}

		public void SetAction(Action action, Vector3 clickPoint, float radius)
		{
			var wpData = new WorldPointData();
			wpData.CenterPoint = clickPoint;
			wpData.OnClick = action;
			wpData.Radius = radius;
			_clickData = wpData;
		}

		/// <summary>
		/// Clears both plain-action fields and the world-point data, so nothing fires from the next
		/// Update.
		/// </summary>
		public void ClearAction()
		{
			_tapDone = null;
			_approvedTapDone = null;
			_clickData = null;
		}

		public void Update()
		{
			if (_approvedTapDone != null||_clickData!=null)
			{
				if(AnyButtonMousePressed())
				{
					if (_approvedTapDone != null)
					{
						_approvedTapDone();
					}
					if (_clickData != null)
					{
						// Example: centre (0,0,0), radius 2 and a ground hit at (1,0,1) give a
						// distance of about 1.41, so OnClick runs.
						if (CheckGlobalTap(_clickData, GetClickPosition())) { _clickData.OnClick(); }
					}
				}
			}

			if (_tapDone != null)
			{
				_approvedTapDone = _tapDone;
			}
		}

		private Vector3 GetClickPosition()
		{
			return UnityEngine.Input.touches [0].position;
		}

		private bool AnyButtonMousePressed()
		{
			return UnityEngine.Input.touches.Length >0;
		}

		private bool CheckGlobalTap(WorldPointData data, Vector2 click)
		{
			var collisionPoint = CameraManager.Instance.GetGroundCollision(click);

			// A touch that misses the ground (null collision) never counts as a hit.
			if(collisionPoint != null && (collisionPoint.Value - data.CenterPoint).magnitude <= data.Radius)
			{
				return true;
			}

			return false;
		}

		private bool IsMousePressed(int id)
		{
			return UnityEngine.Input.GetMouseButtonUp (id);
		}
	}
}
