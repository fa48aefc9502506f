using Elravan.Native.DeviceInfo;
using Evtedor.Utils;
using UnityEngine;

namespace Elravan.Network.Requests
{
	/// <summary>
	/// Debug charts: once a second adds the frame rate and the memory in use to the two line
	/// charts of its prefab.
	/// </summary>
	public class Charts : MonoBehaviour
	{
		[SerializeField] private LineChart _fpsChart;
		[SerializeField] private LineChart _memoryChart;

		private IDeviceInfoProvider _deviceInfo;
		private FpsMeter _fpsMeter;
		private float _nextTime;

		public void Setup(IDeviceInfoProvider deviceInfo, FpsMeter fpsMeter)
		{
			_deviceInfo = deviceInfo;
			_fpsMeter = fpsMeter;
		}

		private void Update()
		{
			if (_fpsMeter == null || Time.unscaledTime < _nextTime)
				return;
			_nextTime = Time.unscaledTime + 1f;
			if (_fpsChart != null)
				_fpsChart.AddValue(_fpsMeter.CurFps);
			if (_memoryChart != null && _deviceInfo != null)
				_memoryChart.AddValue(_deviceInfo.GetUsedMemoryMb());
		}
	}
}
