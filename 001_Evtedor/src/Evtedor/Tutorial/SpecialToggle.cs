using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Tutorial
{
	/// <summary>
	/// A toggle the tutorial can lock: it registers with the ButtonsController while enabled, and
	/// stays non-interactable while any Lock owner token holds it.
	/// </summary>
	public class SpecialToggle : Toggle
	{
		[SerializeField]
		private bool _lockOnBatch = true;
		[SerializeField]
		private bool _desaturateTextOnLock = true;

		private readonly HashSet<object> _lockTokens = new HashSet<object>();

		public bool LockOnBatch
		{
			get { return _lockOnBatch; }
		}

		public bool DesaturateTextOnLock
		{
			get { return _desaturateTextOnLock; }
		}

		public void Lock(bool locked, object token)
		{
			if (locked)
				_lockTokens.Add(token);
			else
				_lockTokens.Remove(token);
			interactable = _lockTokens.Count == 0;
		}

		protected virtual void OnEnable()
		{
			ButtonsController.Instance.RegisterToggle(this);
		}

		protected virtual void OnDisable()
		{
			ButtonsController.Instance.UnregisterToggle(this);
		}
	}
}
