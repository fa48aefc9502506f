/*
 * Builds a dialog choice from three fields read unconditionally: a string array npcs, a subject
 * string and a string array textes. Both arrays are copied element by element into new C# string
 * arrays, with each element converted by Runtime.toString.
 */
using haxe.lang;
namespace lanvetor.evtedor.defData{
	
	public class MissionDialogDef_dialogs_element_choice
	{
		public MissionDialogDef_dialogs_element_choice(object value)
		{
			global::haxe.root.Array array = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "npcs", 1225444210, true)) );
			int count = array.length;
			string[] result = new string[count];
			// The loop decrements and then indexes. With length 2 it writes index 1, then index 0,
			// and stops when count reaches 0.
			while (( count-- > 0 ))
			{
				result[count] = global::haxe.lang.Runtime.toString(array.__get(count));
			}
			
			this._npcs = result;
			this._subject = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "subject", 696779180, true));
			global::haxe.root.Array textArray = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "textes", 1485335131, true)) );
			int textCount = textArray.length;
			string[] texts = new string[textCount];
			// Applies the same backwards copy to textes. Its length is independent of npcs, and
			// nothing here pairs the two arrays.
			while (( textCount-- > 0 ))
			{
				texts[textCount] = global::haxe.lang.Runtime.toString(textArray.__get(textCount));
			}
			
			this._textes = texts;
		}
		
		
		public string[] textes
		{
			get
			{
				return this._get_textes();
			}
		}
		
		public string subject
		{
			get
			{
				return this._get_subject();
			}
		}
		
		public string[] npcs
		{
			get
			{
				return this._get_npcs();
			}
		}
		
		
		protected string[] _npcs;
		
		protected string _subject;
		
		protected string[] _textes;
		
		protected string[] _get_npcs()
		{
			return this._npcs;
		}
		
		
		protected string _get_subject()
		{
			return this._subject;
		}
		
		
		protected string[] _get_textes()
		{
			return this._textes;
		}
		
	}
}
