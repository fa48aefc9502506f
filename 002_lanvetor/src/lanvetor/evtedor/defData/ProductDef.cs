/*
 * Reads a product record in which only valueId is required and six other fields are read only when
 * present. The flags discount, hidden, promo, replacedBySr and sr are Nullable<bool>, so null
 * means the source lacked the field, while false means it was given as false. offerSlot is a
 * string that stays null when absent. All values are set in the constructor and exposed read-only.
 */
using System;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class ProductDef
	{
		public ProductDef(object value) : base()
		{
			if (global::haxe.root.Reflect.hasField(value, "discount"))
			{
				// Runtime.toBool converts the raw value and the cast wraps it, so a present field
				// always yields true or false, never null.
				this._discount = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "discount", 728763585, true))) );
			}
			
			if (global::haxe.root.Reflect.hasField(value, "hidden"))
			{
				this._hidden = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "hidden", 1284898666, true))) );
			}
			
			if (global::haxe.root.Reflect.hasField(value, "offerSlot"))
			{
				// When offerSlot is absent, _offerSlot stays null, not an empty string.
				this._offerSlot = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "offerSlot", 255585722, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "promo"))
			{
				this._promo = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "promo", 1217389775, true))) );
			}
			
			if (global::haxe.root.Reflect.hasField(value, "replacedBySr"))
			{
				this._replacedBySr = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "replacedBySr", 544189478, true))) );
			}
			
			if (global::haxe.root.Reflect.hasField(value, "sr"))
			{
				// Same optional-flag pattern as discount, keyed by sr.
				this._sr = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "sr", 25759, true))) );
			}
			
			// Read without a hasField check, unlike every other field of this class.
			this._valueId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "valueId", 1886141868, true));
		}
		
		
		/// <summary>
		/// Each optional flag has three states: null when absent, otherwise false or true.
		/// </summary>
		protected global::System.Nullable<bool> _discount;
		
		protected global::System.Nullable<bool> _hidden;
		
		protected string _offerSlot;
		
		protected global::System.Nullable<bool> _promo;
		
		protected global::System.Nullable<bool> _replacedBySr;
		
		protected global::System.Nullable<bool> _sr;
		
		protected string _valueId;
		
		public string valueId
		{
			get
			{
				return this._get_valueId();
			}
			
		}
		
		
		public global::System.Nullable<bool> sr
		{
			get
			{
				return this._get_sr();
			}
			
		}
		
		
		public global::System.Nullable<bool> replacedBySr
		{
			get
			{
				return this._get_replacedBySr();
			}
			
		}
		
		
		public global::System.Nullable<bool> promo
		{
			get
			{
				return this._get_promo();
			}
			
		}
		
		
		public string offerSlot
		{
			get
			{
				return this._get_offerSlot();
			}
			
		}
		
		
		public global::System.Nullable<bool> hidden
		{
			get
			{
				return this._get_hidden();
			}
			
		}
		
		
		/// <summary>
		/// Readers need a default for the null case, for example discount ?? false.
		/// </summary>
		public global::System.Nullable<bool> discount
		{
			get
			{
				return this._get_discount();
			}
			
		}
		
		
		protected global::System.Nullable<bool> _get_discount()
		{
			return this._discount;
		}
		
		
		protected global::System.Nullable<bool> _get_hidden()
		{
			return this._hidden;
		}
		
		
		protected string _get_offerSlot()
		{
			return this._offerSlot;
		}
		
		
		protected global::System.Nullable<bool> _get_promo()
		{
			return this._promo;
		}
		
		
		protected global::System.Nullable<bool> _get_replacedBySr()
		{
			return this._replacedBySr;
		}
		
		
		protected global::System.Nullable<bool> _get_sr()
		{
			return this._sr;
		}
		
		
		protected string _get_valueId()
		{
			return this._valueId;
		}
		
		
	} // end ProductDef
	
} // end namespace lanvetor.evtedor.defData
