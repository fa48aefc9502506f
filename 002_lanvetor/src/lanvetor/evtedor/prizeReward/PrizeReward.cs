/*
 * Keeps the current reward choice and applies change paths to it, raising choiceChanged whenever
 * the choice is replaced.
 */
namespace lanvetor.evtedor.prizeReward
{
public class PrizeReward : global::lanvetor.IDispatcher {
	public event global::System.Action<lanvetor.evtedor.prizeReward.PrizeReward_choice> choiceChanged;
	protected lanvetor.evtedor.prizeReward.PrizeReward_choice _choice;
	public PrizeReward (object value) {
		this._choice = new lanvetor.evtedor.prizeReward.PrizeReward_choice(global::haxe.lang.Runtime.getField(value, "choice", 1085259617, true));;
	}
	public lanvetor.evtedor.prizeReward.PrizeReward_choice choice {
		get {
			return this._get_choice();
		}
	}

	protected lanvetor.evtedor.prizeReward.PrizeReward_choice _get_choice () {
		return this._choice;
	}
	/// <summary>
	/// Pops one path segment and handles only "choice" with nothing under it, by building a new
	/// choice from value and then raising the event. A deeper path under choice throws. Any other
	/// segment is pushed back and false is returned, so the stack is left as it was passed in.
	/// </summary>
	public virtual bool Dispatch (global::System.Collections.Generic.Stack<string> path, object value) {
		string field = path.Pop();
		bool nested = (path.Count > 0);
		if ((field == "choice")) {
			if ((nested == false)) {
				this._choice = new lanvetor.evtedor.prizeReward.PrizeReward_choice(value);;
				if ((this.choiceChanged != null)) {
					this.choiceChanged(this._choice);
				}
			} else {
				throw new global::System.Exception("Invalid change dispatch: choice");
			}
		} else {
			path.Push(field);
			return false;
		}
		return true;
	}
}
}
