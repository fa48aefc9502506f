/*
 * Extends EventDef with a queue of mission stages, each built as a MissionStageDef from the queue
 * array after the base constructor runs.
 */
using haxe.lang;
namespace lanvetor.evtedor.defData{
	
	public class MissionDef : global::lanvetor.evtedor.defData.EventDef 
	{
		public MissionDef(object value) : base(value)
		{
			global::haxe.root.Array array = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "queue", 1575652753, true)) );
			int count = array.length;
			global::lanvetor.evtedor.defData.MissionStageDef[] result = new global::lanvetor.evtedor.defData.MissionStageDef[count];
			// Converts from the last index down to 0, which keeps the source order. An empty queue
			// gives an empty array, not null.
			while (( count-- > 0 ))
			{
				result[count] = new global::lanvetor.evtedor.defData.MissionStageDef(array.__get(count));
			}
			
			this._queue = result;
		}
		
		
		public global::lanvetor.evtedor.defData.MissionStageDef[] queue
		{
			get
			{
				return this._get_queue();
			}
		}
		
		
		protected global::lanvetor.evtedor.defData.MissionStageDef[] _queue;
		
		protected global::lanvetor.evtedor.defData.MissionStageDef[] _get_queue()
		{
			return this._queue;
		}
		
	}
}
