/*
 * Spins a reward wheel. Awake spawns one WheelSlotController per slot point, Init sets the start
 * angle and fills the slots from reward categories, StartRotate aims at a sector, and Update turns
 * the wheel along an animation curve until the time runs out. Slot buttons are disabled while a
 * spin or a sector refresh runs and are re-enabled after its callback fires; the selector glow
 * appears only after a spin stops.
 */
using Elravan.Configuration;
using Elravan.Log;
using Evtedor.SharedLogic;
using Evtedor.Tutorial;
using lanvetor.evtedor.defData;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Lottery
{
	public class LotteryWheelController : MonoBehaviour
	{
		[SerializeField]
		private Transform[] _slotPoints;
		[SerializeField]
		private Transform _wheel;
		[SerializeField]
		private GameObject _scelectorGlow;
		[SerializeField]
		private GameObject _wheelItemPrefab;
		[SerializeField]
		private AnimationCurve _curve;
		[SerializeField]
		private float _maxRotatingTime = 10.0f;
		[SerializeField]
		private int _curveTurns = 9;

		/// <summary>
		/// Update does nothing while the state is "stop"; StartRotate switches it to "play" and
		/// OnRotationStoped switches it back.
		/// </summary>
		const string _stateStop = "stop";
		const string _statePlay = "play";
		const float _fullCircle = 360.0f;

		private ISharedLogic _logic;
		private WheelSlotController[] _slotItems;
		private string _currentState = _stateStop;
		private float _currentAngle = 0.0f;
		private Action _calbackFunction;

		private float _curveTimer = 0.0f;

		private void Awake()
		{
			_scelectorGlow.SetActive(false);
			_slotItems = new WheelSlotController[_slotPoints.Length];

			for (int i = 0; i < _slotPoints.Length; i++)
			{
				GameObject clone = Instantiate(_wheelItemPrefab, _slotPoints[i], false);
				_slotItems[i] = clone.GetComponent<WheelSlotController>();
				_slotItems[i].Init();
			}
		}

		public void Init(ISharedLogic logic, ChestRewardCategory[] rewardCategorys, float currentAngle = 0.0f)
		{
			_logic = logic;
			ResetWheel(rewardCategorys, currentAngle);
		}

		void ResetWheel(ChestRewardCategory[] rewardCategorys, float currentAngle = 0.0f)
		{
			SetWheelAngle(currentAngle);
			StartCoroutine(ResetWheelSectorsCoroutine(rewardCategorys, null, false));
		}

		public void StartRotate(int sectorId, Action calback)
		{
			SetItemsEnable(false);

			_curveTimer = 0.0f;
			// The target angle counts back from a full circle by one sector width per id, so 8
			// slots and sector 2 give 360 - 45*2 = 270 degrees.
			_currentAngle = _fullCircle - (_fullCircle / _slotItems.Length) * sectorId;
			_currentState = _statePlay;
			_scelectorGlow.SetActive(false);
			_calbackFunction = calback;
		}

		void SetItemsEnable(bool enable)
		{
			for (int i = 0; i < _slotItems.Length; i++)
			{
				_slotItems[i].GetComponent<SpecialButton>().enabled = enable;
			}
		}

		void OnRotationStoped()
		{		
			_currentState = _stateStop;
			_scelectorGlow.SetActive(true);

			if (_calbackFunction != null)
			{
				_calbackFunction();
			}

			SetItemsEnable(true);
		}

		void SetWheelAngle(float angle)
		{
			_wheel.eulerAngles = new Vector3(_wheel.eulerAngles.x, _wheel.eulerAngles.y, angle);
		}

		public void ResetWheelSectors(ChestRewardCategory[] rewardCategorys, Action calback)
		{
			StartCoroutine(ResetWheelSectorsCoroutine(rewardCategorys, calback, true));
		}

		private IEnumerator ResetWheelSectorsCoroutine(ChestRewardCategory[] rewardCategorys, Action calback, bool needToWait)
		{
			SetItemsEnable(false);
			_scelectorGlow.SetActive(false);

			for (int i = 0; i < _slotItems.Length; i++)
			{
				// rewardCategorys needs at least one entry per slot or the indexing throws; with
				// needToWait the slots refresh 0.1 s apart, followed by a 0.5 s pause.
				_slotItems[i].Reset(rewardCategorys[i].reward, _logic, needToWait);
				if (needToWait)
				{
					yield return new WaitForSeconds(0.1f);
				}
			}

			if (needToWait)
			{
				yield return new WaitForSeconds(0.5f);
			}

			if (calback != null)
			{
				calback();
			}
			
			SetItemsEnable(true);
		}

		void Update()
		{
			if (_currentState == _stateStop)
			{
				return;
			}

			_curveTimer += Time.deltaTime;

			// The curve value at the elapsed fraction scales the whole travel of full turns plus
			// the target, so 9 turns and 270 give 3510 degrees when the curve returns 1.
			_wheel.eulerAngles = new Vector3(_wheel.eulerAngles.x, _wheel.eulerAngles.y, _curve.Evaluate(_curveTimer / _maxRotatingTime) * (_curveTurns * _fullCircle + _currentAngle));

			// The spin stops once the elapsed time reaches _maxRotatingTime, after this frame's
			// angle has been set.
			if (_curveTimer / _maxRotatingTime >= 1.0f)
			{
				OnRotationStoped();
			}
		}
	}
}
