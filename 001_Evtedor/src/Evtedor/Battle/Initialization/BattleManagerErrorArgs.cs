/*
 * Wraps an error message as event arguments; it is set once in the constructor and cannot be
 * changed afterwards.
 */
using System;
using Evtedor.Gui.Controllers;

namespace Evtedor.Battle.Initialization
{
	public class BattleManagerErrorArgs : EventArgs
	{
		public BattleManagerErrorArgs(string errorMessage)
		{
			ErrorMessage = errorMessage;
		}

		public string ErrorMessage { get; private set; }
	}
}
