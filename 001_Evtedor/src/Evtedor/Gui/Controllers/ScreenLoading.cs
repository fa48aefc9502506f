/*
 * Shows loading progress for a LoadingQueue on a full-screen overlay, along with a localized
 * status line and rotating tips. SetProgressProvider hands over the queue. Each Update then turns
 * the queue's remaining weight into a bar fill between a start value and 1. It either interpolates
 * by the current tasks' reported progress or, when none is reported, tweens toward the next mark
 * with a coroutine. Every _infoTextDuration seconds a tip is drawn at random, without repeats,
 * from a first-session or regular list. Disposing stops coroutines, closes any error dialog,
 * clears the first-session flag and raises Closed.
 */
namespace Evtedor.Gui.Controllers {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.UI;
	using Evtedor.Gui.Controllers;
	using Elravan.Log;
	using Evtedor.Initialization;
	using Evtedor.Common;
	using Elravan.Locale;
	using Evtedor.Utils;

	[Resource("Gui/ScreenLoading")]
	public class ScreenLoading : GuiController {

		[SerializeField]
		RectTransform	_background;
		[SerializeField]
		RectTransform	_backgroundImage;
		[SerializeField]
		Image		_progressBar;
		[SerializeField]
		Text		_loadingText;
		[SerializeField]
		Text		_infoText;
		[SerializeField]
		float		_infoTextDuration = 7f;
		[SerializeField]
		List<string> 	_infoTextsList;
		[SerializeField]
		List<string>	_firstSessionInfoTextsList;

		LoadingQueue	_queue	= null;

		int		_maxTaskWeight		= 0;
		float	_startAt			= 0;
		float	_lastInfoTextTime;
		bool	_isFirstSession		= false;

		SimpleDialog	_errorDialog	= null;

		const string	_loadingLabel = "loading_label";

		public event Action	Closed;

		float	_queueProgress				= 0;
		float	_queueProgressNormalized	= 0;
		float	_progressNext				= 0;

		IEnumerator _fakeProgressAnimation;
		float		 _fakeProgressAnimationTotalTime = 40f;
		float		_progressCurrent				= -1f;

		void Awake() {
			float slackThreshold = 1.5f; 
			// width takes the larger screen side and height the smaller, so screenAspect is at
			// least 1 in either orientation.
			float width = Screen.width > Screen.height ? Screen.width : Screen.height;
			float height = Screen.height < Screen.width ? Screen.height : Screen.width;
			
			float screenAspect = width / height;

			if ( screenAspect < slackThreshold ) {
				// Since screenAspect is width / height, the expression reduces to 960 * 1.5 =
				// 1440. For 1024x768, aspect 1.333 gives 960 / 768 * 1024 * 1.5 / 1.333 = 1440.
				_background.sizeDelta = new Vector2( 960.0f / height * width * slackThreshold / screenAspect, _background.sizeDelta.y );
			}

			_loadingText.text	= Locale.ContainsKey(_loadingLabel) ? Locale.TryGet(_loadingLabel) : string.Empty;
			_isFirstSession		= Evtedor.Utils.Preferences.IsFirstSession;
			DeviceSafeAreaProvider.ResizeRectBySafeArea(_backgroundImage);
			InitCurInfoText();
		}

		public override void OnCreate() {
			_guiManager.CloseAllExcept(new List<Type>{ typeof(ScreenLoading)}, true);
		}

		protected override void OnDispose() {
			base.OnDispose();
			StopAllCoroutines();

			if ( _errorDialog != null ) {
				_errorDialog.Close();
			}
			
			StopFakeProgressAnimate();

			// Cleared on dispose, so a later loading screen reads false in Awake and takes tips
			// from _infoTextsList.
			Evtedor.Utils.Preferences.IsFirstSession = false;

			if( Closed != null ) {
				Closed();
			}
		}

		/// <summary>
		/// _maxTaskWeight is the queue's weight at this call and is the full-bar mark for
		/// GetProgress. keepProgress makes the new queue start from the bar's current fill instead
		/// of zero.
		/// </summary>
		public void SetProgressProvider( LoadingQueue queue, bool keepProgress = false ) {
			_startAt = keepProgress ? _progressBar.fillAmount : 0f;
			_queue = queue;
			_maxTaskWeight = _queue.Weight;
			_progressBar.fillAmount = _startAt;
		}

		void Update() {
			if ( _queue == null ) {
				return;
			}

			float queueProgress = _queue.ProgressCurrentTasks;
			float progress = GetProgress( _queue.Weight );
			
			// _progressCurrent starts at -1, so the first frame with a queue always enters here.
			// After that the base value only moves forward.
			if ( progress > _progressCurrent ) {
				_progressCurrent = progress;
				// _progressNext is where the bar stands once the running tasks finish, computed
				// from the weight still waiting in the queue.
				_progressNext = GetProgress( _queue.WeightQueued );
				
				if ( queueProgress < 0 ) {
					// A negative ProgressCurrentTasks gives nothing to interpolate by, so the bar
					// is tweened over the running weight's share of 40 seconds. For example, max
					// 100, Weight 60 and WeightQueued 40 give 20 / 100 * 40 = 8 s.
					float performTime = ((float)( _queue.Weight - _queue.WeightQueued ) / _maxTaskWeight) * _fakeProgressAnimationTotalTime;
					FakeProgressAnimate( _progressCurrent, _progressNext, performTime );
				}
				
				_progressBar.fillAmount = _progressCurrent;
			}
			
			if ( queueProgress >= 0 ) {
				// The bar sits between the two marks by the reported fraction, e.g. 0.4 + (0.6 -
				// 0.4) * 0.5 = 0.5.
				_progressBar.fillAmount = _progressCurrent + ( _progressNext - _progressCurrent ) * queueProgress;
			}	
			
			string newText = _queue.LoadingText;
			if ( newText != null )	{
				_loadingText.text = newText;
			}
			else {
				_loadingText.text = Locale.ContainsKey(_loadingLabel)? Locale.TryGet(_loadingLabel) : string.Empty;
			}

			if (Time.time - _lastInfoTextTime > _infoTextDuration)
				InitCurInfoText();
		}

		/// <summary>
		/// Maps remaining weight onto the range from _startAt to 1. For example, _startAt 0.2, max
		/// 100 and weight 40 give 0.6 done, 0.8 * 0.6 = 0.48, and a return value of 0.68.
		/// </summary>
		float GetProgress( float weight ) {
			_queueProgress = ( (float)(_maxTaskWeight - weight) / _maxTaskWeight );
			_queueProgressNormalized = ( 1.0f - _startAt ) * _queueProgress;
			
			return _startAt + _queueProgressNormalized;
		}

		void FakeProgressAnimate( float from, float to, float time ) {
			StopFakeProgressAnimate();
			_fakeProgressAnimation = FakeProgressAnimation( from, to, time );
			StartCoroutine( _fakeProgressAnimation );
		}

		void StopFakeProgressAnimate() {
			if ( _fakeProgressAnimation != null ) {
				StopCoroutine( _fakeProgressAnimation );
				_fakeProgressAnimation = null;
			}
		}

		/// <summary>
		/// The first fill is set during StartCoroutine itself. The last line sets the exact target,
		/// because the final Lerp step stops short of t = 1.
		/// </summary>
		IEnumerator FakeProgressAnimation( float from, float to, float time ) {
			float timePass = 0;
			while ( timePass < time ) {
				_progressBar.fillAmount = Mathf.Lerp( from, to, timePass / time );

				yield return null;
				timePass += Time.deltaTime;
			}

			_progressBar.fillAmount = to;
		}

		float ClampValue( float value ) {
			return Mathf.Clamp( value, 0.0f, 1.0f );
		}

		public void OnLocaleLoaded() {
			InitCurInfoText();
		}

		void InitCurInfoText() {
			// The timer resets even when the list is empty, so Update retries once per
			// _infoTextDuration.
			_lastInfoTextTime = Time.time;
			
			var textsList = _isFirstSession ? _firstSessionInfoTextsList : _infoTextsList;

			if (textsList.Count <= 0)
				return;

			var index = UnityEngine.Random.Range(0, textsList.Count);
			_infoText.text = Locale.ContainsKey(textsList[index]) ? Locale.TryGet(textsList[index]) : string.Empty;
			// The shown key is removed so it does not repeat; once the list is empty, the last tip
			// stays on screen.
			textsList.RemoveAt(index);
		}
			
		public void TryShowSendLogDialog() {
			StartCoroutine(CheckSendLog());
		}

		/// <summary>
		/// Waits 10 seconds for some other SimpleDialog to appear. If none does, it shows the
		/// reload dialog and keeps it in _errorDialog so OnDispose can close it. StopAllCoroutines
		/// in OnDispose cancels a pending wait.
		/// </summary>
		IEnumerator CheckSendLog() {
			var simpleDialog = _guiManager.TryGet<SimpleDialog>();

			if (simpleDialog == null) {
				yield return new WaitForSeconds(10f);

				simpleDialog = _guiManager.TryGet<SimpleDialog>();

				if (simpleDialog == null)
					_errorDialog = GameStateManager.ReloadAppDialog(new ComplexErrorCode(GameErrorCode.ExceptionError), true);
			}
		}
	}
}
