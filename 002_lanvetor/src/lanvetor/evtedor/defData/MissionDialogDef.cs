/*
 * Wraps the dialogs array of a mission dialog. Each entry becomes a
 * MissionDialogDef_dialogs_element, which may carry a speech, a choice, both or neither.
 */
using haxe.lang;
namespace lanvetor.evtedor.defData{
	
	public class MissionDialogDef
	{
		public MissionDialogDef(object value)
		{
			global::haxe.root.Array array = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "dialogs", 1534143147, true)) );
			int count = array.length;
			global::lanvetor.evtedor.defData.MissionDialogDef_dialogs_element[] result = new global::lanvetor.evtedor.defData.MissionDialogDef_dialogs_element[count];
			// Walks the array backwards so that result indices match source indices. Zero entries
			// give an empty array.
			while (( count-- > 0 ))
			{
				result[count] = new global::lanvetor.evtedor.defData.MissionDialogDef_dialogs_element(array.__get(count));
			}
			
			this._dialogs = result;
		}
		
		
		public global::lanvetor.evtedor.defData.MissionDialogDef_dialogs_element[] dialogs
		{
			get
			{
				return this._get_dialogs();
			}
		}
		
		
		protected global::lanvetor.evtedor.defData.MissionDialogDef_dialogs_element[] _dialogs;
		
		protected global::lanvetor.evtedor.defData.MissionDialogDef_dialogs_element[] _get_dialogs()
		{
			return this._dialogs;
		}
		
	}
}
