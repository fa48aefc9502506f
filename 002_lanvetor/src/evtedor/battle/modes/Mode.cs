/*
 * Battle rule hooks for start timing, per-tick updates, squad and HQ losses, and endings.
 */
namespace evtedor.battle.modes {
	public interface Mode   {
		int getStartTime();
		
		void executingAction(int time);
		
		void updating(int till);
		
		void update(int time);
		
		void squadKilled();
		
		void hqDestroyed();
		
		int battleEnding(bool victory);
		
	}
}
