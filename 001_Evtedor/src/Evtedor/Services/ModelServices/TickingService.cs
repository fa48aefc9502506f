/*
 * Keeps two tick schedulers, global and local, built on the shared logic's time provider. Both
 * stay paused from creation or reset until StartTicking disposes their pause tokens. Reset clears
 * live schedulers or recreates gone ones, then pauses both again.
 */
using Elravan.Common;

namespace Evtedor.Services.ModelServices
{
	// график update'а для тиковой логики
	internal class TickingService : ServiceBase, ITickingService
	{
		private ITickScheduler _global;
		private ITickScheduler _local;

		/// <summary>
		/// Holding these tokens keeps the schedulers paused, and disposing them resumes ticking.
		/// </summary>
		private System.IDisposable _globalPauseToken;
		private System.IDisposable _localPauseToken;
			

		public ITickScheduler Global
		{
			get
			{
				return this._global;
			}
		}
		public ITickScheduler Local
		{
			get
			{
				return this._local;
			}
		}
		

		/// <summary>
		/// Both schedulers start paused, so nothing ticks before StartTicking is called.
		/// </summary>
		public override void OnContainerSet()
		{
			this._global = Elravan.Common.TickScheduler.Create(this.Use<Evtedor.SharedLogic.ISharedLogic>().TimeProvider);
			this._local = Elravan.Common.TickScheduler.Create(this.Use<Evtedor.SharedLogic.ISharedLogic>().TimeProvider);

			this._globalPauseToken = this._global.Pause();
			this._localPauseToken = this._local.Pause();

		}

		public void Reset()
		{
			// A scheduler that IsDestroyed reports as gone is recreated rather than cleared.
			if (this._global != null && !IsDestroyed(this._global))
			{
				this._global.Clear();
			} 
			else
			{
				this._global = Elravan.Common.TickScheduler.Create(this.Use<Evtedor.SharedLogic.ISharedLogic>().TimeProvider);
			}

			if (this._local != null && !IsDestroyed(this._local))
			{
				this._local.Clear();
			}
			else
			{
				this._local = Elravan.Common.TickScheduler.Create(this.Use<Evtedor.SharedLogic.ISharedLogic>().TimeProvider);
			}


			this._globalPauseToken = this._global.Pause();
			this._localPauseToken = this._local.Pause();
		}

		public void StartTicking()
		{
			// Tokens are nulled after disposal, so a second call does nothing.
			if (this._globalPauseToken != null)
			{
				this._globalPauseToken.Dispose();
				this._globalPauseToken = null;
			}

			if (this._localPauseToken != null)
			{
				this._localPauseToken.Dispose();
				this._localPauseToken = null;
			}
		}

		private bool IsDestroyed(ITickScheduler scheduler)
		{
			// This relies on the scheduler's own Equals override, because Reset has already
			// excluded a plain null reference.
			return scheduler.Equals(null);
		}
	}
}
