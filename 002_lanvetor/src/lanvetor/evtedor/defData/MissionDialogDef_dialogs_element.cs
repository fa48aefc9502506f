/*
 * Represents one dialog step as two optional parts, a speech and a choice. Each part is
 * constructed only when its field exists. Either property can therefore be null, and both may be
 * set at once.
 */
using haxe.lang;
namespace lanvetor.evtedor.defData{
	
	public class MissionDialogDef_dialogs_element
	{
		public MissionDialogDef_dialogs_element(object value)
		{
			// An absent field leaves the reference null rather than creating an empty object.
			// Callers must check both properties before use.
			if (global::haxe.root.Reflect.hasField(value, "choice"))
			{
				this._choice = new global::lanvetor.evtedor.defData.MissionDialogDef_dialogs_element_choice(global::haxe.lang.Runtime.getField(value, "choice", 1085259617, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "speech"))
			{
				this._speech = new global::lanvetor.evtedor.defData.MissionDialogDef_dialogs_element_speech(global::haxe.lang.Runtime.getField(value, "speech", 989527586, true));
			}
			
		}
		
		
		public global::lanvetor.evtedor.defData.MissionDialogDef_dialogs_element_speech speech
		{
			get
			{
				return this._get_speech();
			}
		}
		
		public global::lanvetor.evtedor.defData.MissionDialogDef_dialogs_element_choice choice
		{
			get
			{
				return this._get_choice();
			}
		}
		
		
		protected global::lanvetor.evtedor.defData.MissionDialogDef_dialogs_element_choice _choice;
		
		protected global::lanvetor.evtedor.defData.MissionDialogDef_dialogs_element_speech _speech;
		
		protected global::lanvetor.evtedor.defData.MissionDialogDef_dialogs_element_choice _get_choice()
		{
			return this._choice;
		}
		
		
		protected global::lanvetor.evtedor.defData.MissionDialogDef_dialogs_element_speech _get_speech()
		{
			return this._speech;
		}
		
	}
}
