/*
 * Cycles Unity's global time scale through a fixed list of speed multipliers. Each ChangeSpeed
 * call moves to the next speed, and Uninit goes back to the first one.
 */
using UnityEngine;

namespace Evtedor.Battle.Initialization
{
	public class BattleTimeManager
	{
		private int _currentSpeedIndx;		
		private readonly float[] _speeds = new float[] {1f};

		public BattleTimeManager(float[] speeds)
		{
			_speeds = speeds;
		}

		public int CurrentSpeedIndex
		{
			get { return _currentSpeedIndx; }
			set
			{
				// The modulo wraps the index, so with 3 speeds, index 3 becomes 0.
				_currentSpeedIndx = value % _speeds.Length;
				Time.timeScale = _speeds[_currentSpeedIndx];
			}
		}

		public int SpeedsCount
		{
			get { return _speeds.Length; }
		}

		public void ChangeSpeed()
		{
			CurrentSpeedIndex++;
		}

		public float GetCurrentSpeed()
		{
			return _speeds[CurrentSpeedIndex];
		}

		public void Uninit()
		{
			CurrentSpeedIndex = 0;
		}
	}
}
