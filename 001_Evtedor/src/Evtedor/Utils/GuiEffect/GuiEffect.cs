using System;
using System.Collections;
using Evtedor.Utils.Desaturate;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Utils.GuiEffect
{
	/// <summary>
	/// Material and color effects on the graphics of a GUI object, each put on for an owner token
	/// and taken off again by Reset with that token; the latest effect still on shows.
	/// </summary>
	public static class GuiEffect
	{
		private const string DesaturateMaterialName = "Materials/Desaturate";
		private static readonly Color GrayColor = new Color(0.5f, 0.5f, 0.5f, 1f);
		private static Material _desaturateMaterial;

		/// <summary>
		/// Texts are desaturated only with withText; graphics under a SkipDesaturate stay as they are.
		/// </summary>
		public static void Desaturate(this GameObject go, object token, bool withText = false, Material material = null)
		{
			if (material == null)
			{
				if (_desaturateMaterial == null)
					_desaturateMaterial = Resources.Load<Material>(DesaturateMaterialName);
				material = _desaturateMaterial;
			}
			foreach (var graphic in go.GetComponentsInChildren<Graphic>(true))
			{
				if ((graphic is Text && !withText) || graphic.GetComponentInParent<SkipDesaturate>() != null)
					continue;
				State(graphic).Add(token, material, null);
			}
		}

		public static void DesaturateEnable(bool enable, GameObject go, object token, bool withText = false, Material material = null)
		{
			if (enable)
				Desaturate(go, token, withText, material);
			else
				Reset(go, token);
		}

		public static void DesaturateEnable(this GameObject go, bool enable, object token)
		{
			DesaturateEnable(enable, go, token);
		}

		public static void GrayEffect(this GameObject go, object token)
		{
			foreach (var graphic in go.GetComponentsInChildren<Graphic>(true))
				State(graphic).Add(token, null, GrayColor);
		}

		/// <summary>
		/// On the object's own graphic, or with withChildren on every graphic under it.
		/// </summary>
		public static void SetCustomMaterial(this GameObject go, object token, Material material, bool withChildren = false)
		{
			var graphics = withChildren ? go.GetComponentsInChildren<Graphic>(true) : go.GetComponents<Graphic>();
			foreach (var graphic in graphics)
				State(graphic).Add(token, material, null);
		}

		/// <summary>
		/// Takes off every effect the token put on the object and its children.
		/// </summary>
		public static void Reset(this GameObject go, object token)
		{
			foreach (var state in go.GetComponentsInChildren<GuiEffectState>(true))
				state.Remove(token);
		}

		/// <summary>
		/// Moves the anchored position to target over duration seconds, then calls onEnd.
		/// </summary>
		public static IEnumerator AnimateSlide(RectTransform rect, Vector2 target, float duration, Action onEnd = null)
		{
			var start = rect.anchoredPosition;
			for (float t = 0; t < duration; t += Time.deltaTime)
			{
				rect.anchoredPosition = Vector2.Lerp(start, target, t / duration);
				yield return null;
			}
			rect.anchoredPosition = target;
			if (onEnd != null)
				onEnd();
		}

		private static GuiEffectState State(Graphic graphic)
		{
			return graphic.GetComponent<GuiEffectState>() ?? graphic.gameObject.AddComponent<GuiEffectState>();
		}
	}
}
