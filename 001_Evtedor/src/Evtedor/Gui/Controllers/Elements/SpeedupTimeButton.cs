/*
 * A battle speed button that tells a tap from a hold. Pointer down saves the current speed index
 * and starts a coroutine. After a 0.5 s hold the coroutine flags the press as a hold and raises
 * the speed index every 0.3 s up to the last speed. On pointer up, a hold restores the saved speed
 * and a tap calls ChangeSpeed. The label always shows "x" plus the current speed.
 */
using System.Collections;
using Evtedor.Battle.Initialization;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class SpeedupTimeButton : MonoBehaviour
    {
        [SerializeField] private Text _speedButtonLabel;

        private BattleTimeManager _timeManager;

        private int _savedSpeed;
        private bool _speedupClickLocked;
        private IEnumerator _speedUpCoroutine;

        public void Init(BattleTimeManager timeManager)
        {
            _timeManager = timeManager;
            UpdateCurrentSpeed();
        }

        public void OnSpeedupPointerDown()
        {
            _savedSpeed = _timeManager.CurrentSpeedIndex;
            StartSpeedUpCoroutine();
        }

        public void OnSpeedupPointerUp()
        {
            StopSpeedUpCoroutine();

            // Set only once the coroutine has passed its 0.5 s wait, so releasing earlier counts
            // as a tap.
            if (_speedupClickLocked)
            {
                _timeManager.CurrentSpeedIndex = _savedSpeed;
                UpdateCurrentSpeed();

                // Cleared so the next press starts as a tap.
                _speedupClickLocked = false;
            }
            else
            {
                _timeManager.ChangeSpeed();
                UpdateCurrentSpeed();
            }
        }

        private void StartSpeedUpCoroutine()
        {
            StopSpeedUpCoroutine();

            _speedUpCoroutine = SpeedUpCoroutine();
            StartCoroutine(_speedUpCoroutine);
        }

        private void StopSpeedUpCoroutine()
        {
            if (_speedUpCoroutine != null)
            {
                StopCoroutine(_speedUpCoroutine);
                _speedUpCoroutine = null;
            }
        }

        private IEnumerator SpeedUpCoroutine()
        {
            yield return new WaitForSeconds(0.5f);
            _speedupClickLocked = true;

            // Example: SpeedsCount 3 from index 0 sets 1, waits, sets 2, waits, then stops at the
            // top speed.
            int speed = _timeManager.CurrentSpeedIndex + 1;

            while (speed < _timeManager.SpeedsCount)
            {
                _timeManager.CurrentSpeedIndex = speed;
                UpdateCurrentSpeed();
                yield return new WaitForSeconds(0.3f);

                speed += 1;
            }

            // Cleared at the end, so a later Stop call has nothing to stop.
            _speedUpCoroutine = null;
        }

        private void UpdateCurrentSpeed()
        {
            _speedButtonLabel.text = "x" + _timeManager.GetCurrentSpeed();
        }
    }
}
