/*
 * Holds one spoken line of dialog: the npc who speaks, a placement string and the text. All three
 * are read unconditionally as strings through Runtime.toString.
 */
using haxe.lang;
namespace lanvetor.evtedor.defData{
	
	public class MissionDialogDef_dialogs_element_speech
	{
		public MissionDialogDef_dialogs_element_speech(object value)
		{
			// Fields are read in the order npc, placement, text. Each is converted with
			// Runtime.toString rather than cast.
			this._npc = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "npc", 5495265, true));
			this._placement = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "placement", 833530341, true));
			this._text = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "text", 1291439277, true));
		}
		
		
		public string text
		{
			get
			{
				return this._get_text();
			}
		}
		
		public string placement
		{
			get
			{
				return this._get_placement();
			}
		}
		
		public string npc
		{
			get
			{
				return this._get_npc();
			}
		}
		
		
		protected string _npc;
		
		protected string _placement;
		
		protected string _text;
		
		protected string _get_npc()
		{
			return this._npc;
		}
		
		
		protected string _get_placement()
		{
			return this._placement;
		}
		
		
		protected string _get_text()
		{
			return this._text;
		}
		
	}
}
