/*
 * Holds the progress value for a movable view and raises a change on every set, which the view
 * binds to reposition its marker.
 */
using System;
using System.Linq.Expressions;

namespace Evtedor.Gui.Controllers.Clans.Headhunting.CompetitionInfo
{
	public class HeadhuntingMovableViewModel : ViewModelBase
	{
		private float _progress;

		public HeadhuntingMovableViewModel(IViewModelFactory factory)
			: base(factory)
		{
		}

		public virtual float Progress
		{
			get { return _progress; }
			set
			{
				_progress = value;
				PropertyChanged(() => Progress);
			}
		}
	}
}
