/*
 * Wraps a single nested object, tutorialStage, by passing it whole to
 * TutorialStageStatisticsFilterDef in the constructor; the property then returns that same
 * instance on every read.
 */
namespace lanvetor.evtedor.defData {
	public class StatisticsFilterDef {
		public StatisticsFilterDef( object value ) {
			this._tutorialStage = new lanvetor.evtedor.defData.TutorialStageStatisticsFilterDef(haxe.lang.Runtime.getField(value, "tutorialStage", 1499459136, true));
		}
		
		
		public lanvetor.evtedor.defData.TutorialStageStatisticsFilterDef tutorialStage { get {
			return this._get_tutorialStage();
		} }
		
		
		protected lanvetor.evtedor.defData.TutorialStageStatisticsFilterDef _get_tutorialStage( ) {
			return this._tutorialStage;
		}
		
		
		protected lanvetor.evtedor.defData.TutorialStageStatisticsFilterDef _tutorialStage;
		
	}
}
