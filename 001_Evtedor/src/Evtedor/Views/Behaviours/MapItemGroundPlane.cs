/*
 * Fades a ground plane out and back in by switching its material to a transparent shader and
 * driving the shader's _Transparent value each frame. HideGround saves the original shader and
 * starts the fade, and ShowGround runs it in reverse. Update restores the saved shader when the
 * show finishes, so HideGround must come first.
 */
namespace Evtedor.Views.Behaviours
{
	using System;
	using UnityEngine;

	public class MapItemGroundPlane : MapItemGroundBase
	{
		private enum TransitionState
		{
			None,
			Hiding,
			Showing
		}

		[SerializeField] private float _transitionTime = 0.15f;
		[SerializeField] private Renderer _planeRenderer;
		[SerializeField] private Shader _transparentShader;
		private Shader _initialShader;
		private float _norm;
		private float _startTime;
		private TransitionState _transitionState;

		public float TransitionTime
		{
			get { return _transitionTime; }
		}

		public void HideGround()
		{
			if (_planeRenderer == null)
				throw new Exception("Could not get ground plane renderer");
			_initialShader = _planeRenderer.material.shader;
			_planeRenderer.material.shader = GetTransparentShader();
			_planeRenderer.material.SetFloat("_Transparent", 0f);
			// Scales the curve so progress reaches exactly 1 at the end. With 0.15 s it is about
			// 44.4, and ShowGround reuses it.
			_norm = 1f / (_transitionTime*_transitionTime);
			_startTime = Time.time;
			_transitionState = TransitionState.Hiding;
		}

		public void ShowGround()
		{
			if (_initialShader == null)
				throw new Exception("Hide ground was not invoked");
			_startTime = Time.time;
			_transitionState = TransitionState.Showing;
		}

		public void CancelTransition()
		{
			if(_initialShader == null || _planeRenderer == null)
				return;
			_planeRenderer.material.shader = _initialShader;
		}

		void Update()
		{
			if(_transitionState == TransitionState.None)
				return;
			double time = Time.time - _startTime;
			if (time < _transitionTime)
			{
				double time2 = time*time;
				// Quadratic in time: hiding runs from 1 down to 0 and showing from 0 up to 1.
				// Halfway through, hiding is at 0.75 and showing at 0.25.
				double progress = (_transitionState == TransitionState.Hiding ? -(_norm*time2) + 1.0 : _norm*time2);
				 
				_planeRenderer.material.SetFloat("_Transparent", (float) progress);
			}
			else
			{
				if (_transitionState == TransitionState.Hiding)
					_planeRenderer.material.SetFloat("_Transparent", 0f);
				else
					_planeRenderer.material.shader = _initialShader;
				_transitionState = TransitionState.None;
			}
		}

		/// <summary>
		/// Looks the shader up by name only when none was assigned, then caches it.
		/// </summary>
		private Shader GetTransparentShader()
		{
			return _transparentShader ?? (_transparentShader = Shader.Find("Mobile/Enviroment/BuildingDecal-Transparent"));
		}
	}
}
