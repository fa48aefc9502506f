/*
 * Parses JSON text from file.content into a tree in which every node is a dynamic object holding
 * pos and a JsonValue value, with pos built by mkPos. A single cursor, pos, moves forward through
 * the text. parseRec skips whitespace, picks a branch from the first character, and recurses for
 * array elements and object values, while parseString reads quoted text and resolves escapes.
 * Reads past either end yield -1, which no branch accepts, so truncated input ends in an error.
 * Errors are JsonError values wrapped in HaxeException, and parsing stops at the first one.
 */
using System;
using haxe.lang;

namespace haxe.root {
	public class JsonParser : HxObject {
		public JsonParser(EmptyObject empty) {}


		public JsonParser(global::haxe.root.File file) {
			haxe.root.JsonParser.__hx_ctor__JsonParser(this, file);
		}


		/// <summary>
		/// The cursor starts at 0 and moves forward, except where a branch steps back one character
		/// to hand it to another reader.
		/// </summary>
		protected static void __hx_ctor__JsonParser(global::haxe.root.JsonParser __hx_this, global::haxe.root.File file) {
			__hx_this.file = file;
			__hx_this.pos = 0;
		}


		public global::haxe.root.File file;

		/// <summary>
		/// Index of the next character to read. Every read post-increments it, which is why the
		/// error helpers step back by one to point at the character just read.
		/// </summary>
		public int pos;

		/// <summary>
		/// min and max are stored as numeric fields next to the file object. Callers pass the
		/// cursor just after the first character as min, so a string whose quote sits at index 5 in
		/// "ab" gets min 6 and max 9.
		/// </summary>
		public virtual object mkPos(int min, int max) {
			return new global::haxe.lang.DynamicObject(new int[]{1136381564}, new object[]{this.file}, new int[]{5442212, 5443986}, new double[]{((double) (max) ), ((double) (min) )});
		}


		/// <summary>
		/// Returns one node per call and leaves pos just after it. Any text after the node is not
		/// examined here.
		/// </summary>
		public virtual object parseRec() {
			while (true) {
				string content = this.file.content;
				int index = this.pos++;
				// Out-of-range reads give -1, which reaches the default branch and is reported as
				// an invalid character.
				int c = ( ( index >= 0 ) && ( index < content.Length ) ) ? content[index] : -1;
				switch (c) {
					case 9:
					case 10:
					case 13:
					case 32:
					{
						// Whitespace is skipped by looping again; this break leaves only the
						// switch.
						break;
					}


					case 34:
					{
						// start is one past the opening quote, and parseString leaves pos just
						// after the closing quote.
						int start = this.pos;
						string s = this.parseString();
						object pos = this.mkPos(start, this.pos);
						haxe.root.JsonValue value = haxe.root.JsonValue.JString(s);
						return new global::haxe.lang.DynamicObject(new int[]{5594516, 834174833}, new object[]{pos, value}, new int[]{}, new double[]{});
					}


					case 45:
					case 48:
					case 49:
					case 50:
					case 51:
					case 52:
					case 53:
					case 54:
					case 55:
					case 56:
					case 57:
					{
						int start1 = this.pos;
						int c2 = c;
						// numberStart points at the first digit or minus sign, because pos has
						// already moved past it.
						int numberStart = this.pos - 1;
						// These flags track what may come next. neg means only a minus has been
						// read, and zero means the integer part is a lone 0. point and pm mark a
						// decimal point and an exponent letter, and e marks an exponent sign.
						// comma means the text read so far may end here.
						bool neg = c2 == 45;
						bool comma = !neg;
						bool zero = c2 == 48;
						bool point = false;
						bool e = false;
						bool pm = false;
						bool end = false;
						while (true) {
							index = this.pos++;
							c2 = ( ( index >= 0 ) && ( index < content.Length ) ) ? content[index] : -1;
							switch (c2) {
								case 43:
								case 45:
								{
									// A sign needs an exponent letter before it and may appear
									// only once, so 1e+5 passes and 1+5 fails.
									if (( ( ! ( pm ) ) || e ))
									{
										this.invalidNumber(numberStart);
									}
									
									comma = false;
									e = true;
									break;
								}


								case 46:
								{
									// A point may not follow a bare minus or an earlier point, so
									// -.5 and 1.2.3 are rejected.
									if (( neg || point ))
									{
										this.invalidNumber(numberStart);
									}
									
									comma = false;
									point = true;
									break;
								}


								case 48:
								{
									// A digit after a leading lone 0 is rejected unless a point
									// came between them, so 01 fails while 0.01 passes.
									if (( zero && ( ! ( point ) ) ))
									{
										this.invalidNumber(numberStart);
									}
									
									// After a minus, a 0 becomes the lone leading zero, so -01 is
									// rejected as well.
									if (neg)
									{
										neg = false;
										zero = true;
									}
									
									comma = true;
									break;
								}


								case 49:
								case 50:
								case 51:
								case 52:
								case 53:
								case 54:
								case 55:
								case 56:
								case 57:
								{
									if (( zero && ( ! ( point ) ) ))
									{
										this.invalidNumber(numberStart);
									}
									
									if (neg)
									{
										neg = false;
									}
									
									comma = true;
									zero = false;
									break;
								}


								case 69:
								case 101:
								{
									// An exponent letter cannot follow a bare minus, and only one
									// is allowed. 1e5 passes, while -e5 and 1e2e3 fail.
									if (( ( neg || zero ) || pm ))
									{
										this.invalidNumber(numberStart);
									}
									
									comma = false;
									pm = true;
									break;
								}


								default:
								{
									// Any other character ends the number. The number is valid
									// only if the last character read could close it, so 1., 1e
									// and a lone minus all fail. The cursor steps back so the
									// caller reads the terminator again.
									if (( ! ( comma ) ))
									{
										this.invalidNumber(numberStart);
									}
									
									this.pos--;
									end = true;
									break;
								}

							}

							if (end)
							{
								break;
							}
							
						}

						// The accepted text goes to Std.parseFloat whole. A value equal to its int
						// cast becomes JInt, so 12 and 1.0 both give JInt, while 1.5 and -0.5 give
						// JFloat.
						double f = global::haxe.root.Std.parseFloat(haxe.lang.StringExt.substr(this.file.content, numberStart, this.pos - numberStart));
						int i = ((int) (f) );
						object pos1 = this.mkPos(start1, this.pos);
						haxe.root.JsonValue value1 = ( ( i == f ) ? (haxe.root.JsonValue.JInt(i)) : (haxe.root.JsonValue.JFloat(f)) );
						return new global::haxe.lang.DynamicObject(new int[]{5594516, 834174833}, new object[]{pos1, value1}, new int[]{}, new double[]{});
					}


					case 91:
					{
						int start2 = this.pos;
						global::haxe.root.Array arr = new global::haxe.root.Array(new object[]{});
						// comma1 has three states: null before any element, true right after an
						// element, and false right after a comma.
						object comma1 = null;
						while (true) {
							index = this.pos++;
							int c6 = ( ( index >= 0 ) && ( index < content.Length ) ) ? content[index] : -1;
							switch (c6) {
								case 9:
								case 10:
								case 13:
								case 32:
								{
									break;
								}


								case 44:
								{
									// A comma is allowed only after an element, so [,1] and [1,,2]
									// fail.
									if (haxe.lang.Runtime.toBool(comma1))
									{
										comma1 = false;
									}
									else
									{
										this.invalidChar();
									}
									
									break;
								}


								case 93:
								{
									// A closing bracket right after a comma is rejected, so [1,]
									// fails while [] and [1] pass.
									if (haxe.lang.Runtime.eq(comma1, false))
									{
										this.invalidChar();
									}
									
									object pos2 = this.mkPos(start2, this.pos);
									haxe.root.JsonValue value2 = haxe.root.JsonValue.JArray(arr);
									return new global::haxe.lang.DynamicObject(new int[]{5594516, 834174833}, new object[]{pos2, value2}, new int[]{}, new double[]{});
								}


								default:
								{
									// Two elements with no comma between them are rejected.
									if (haxe.lang.Runtime.toBool(comma1))
									{
										this.invalidChar();
									}
									
									// Steps back so the recursive call reads the element from its
									// first character. parseRec also skips any whitespace before
									// it.
									this.pos--;
									arr.push(this.parseRec());
									comma1 = true;
									break;
								}

							}

						}
					}


					case 102:
					{
						// Each later letter is checked only if the earlier one matched, spelling
						// out the rest of false.
						int start3 = this.pos;
						bool fail = false;
						bool fail1 = false;
						bool fail2 = false;
						index = this.pos++;
						int c7 = ( ( index >= 0 ) && ( index < content.Length ) ) ? content[index] : -1;
						if (( c7 == 97 ))
						{
							index = this.pos++;
							int c8 = ( ( index >= 0 ) && ( index < content.Length ) ) ? content[index] : -1;
							fail2 = ! (( c8 == 108 ));
						}
						else
						{
							fail2 = true;
						}
						
						if (! (fail2))
						{
							index = this.pos++;
							int c9 = ( ( index >= 0 ) && ( index < content.Length ) ) ? content[index] : -1;
							fail1 = ! (( c9 == 115 ));
						}
						else
						{
							fail1 = true;
						}
						
						if (! (fail1))
						{
							index = this.pos++;
							int c10 = ( ( index >= 0 ) && ( index < content.Length ) ) ? content[index] : -1;
							fail = ! (( c10 == 101 ));
						}
						else
						{
							fail = true;
						}
						
						if (fail)
						{
							// Resetting pos to just after the f lets invalidChar step back onto
							// the f, so the error points at the start of the word.
							this.pos = start3;
							this.invalidChar();
						}
						
						object pos3 = this.mkPos(start3, this.pos);
						// Only a full match reaches here. The character after the word is not
						// checked and is left for the caller to accept or reject.
						haxe.root.JsonValue value3 = haxe.root.JsonValue.JBool(false);
						return new global::haxe.lang.DynamicObject(new int[]{5594516, 834174833}, new object[]{pos3, value3}, new int[]{}, new double[]{});
					}


					case 110:
					{
						int start4 = this.pos;
						bool fail3 = false;
						bool fail4 = false;
						index = this.pos++;
						int c11 = ( ( index >= 0 ) && ( index < content.Length ) ) ? content[index] : -1;
						if (( c11 == 117 ))
						{
							index = this.pos++;
							int c12 = ( ( index >= 0 ) && ( index < content.Length ) ) ? content[index] : -1;
							fail4 = ! (( c12 == 108 ));
						}
						else
						{
							fail4 = true;
						}
						
						if (! (fail4))
						{
							index = this.pos++;
							int c13 = ( ( index >= 0 ) && ( index < content.Length ) ) ? content[index] : -1;
							fail3 = ! (( c13 == 108 ));
						}
						else
						{
							fail3 = true;
						}
						
						if (fail3)
						{
							this.pos = start4;
							this.invalidChar();
						}
						
						// A correctly spelled null still ends in an error. The cursor moves back,
						// and the reported range runs from the n to one past the last l; for null
						// at index 0 that is min 0 and max 4.
						this.pos = this.pos - 1;
						throw haxe.lang.HaxeException.wrap(new global::haxe.root.JsonError("Null is not allowed", this.mkPos(start4 - 1, this.pos + 1)));
					}


					case 116:
					{
						int start5 = this.pos;
						bool fail5 = false;
						bool fail6 = false;
						index = this.pos++;
						int c14 = ( ( index >= 0 ) && ( index < content.Length ) ) ? content[index] : -1;
						if (( c14 == 114 ))
						{
							index = this.pos++;
							int c15 = ( ( index >= 0 ) && ( index < content.Length ) ) ? content[index] : -1;
							fail6 = ! (( c15 == 117 ));
						}
						else
						{
							fail6 = true;
						}
						
						if (! (fail6))
						{
							index = this.pos++;
							int c16 = ( ( index >= 0 ) && ( index < content.Length ) ) ? content[index] : -1;
							fail5 = ! (( c16 == 101 ));
						}
						else
						{
							fail5 = true;
						}
						
						if (fail5)
						{
							this.pos = start5;
							this.invalidChar();
						}
						
						object pos4 = this.mkPos(start5, this.pos);
						haxe.root.JsonValue value4 = haxe.root.JsonValue.JBool(true);
						return new global::haxe.lang.DynamicObject(new int[]{5594516, 834174833}, new object[]{pos4, value4}, new int[]{}, new double[]{});
					}


					case 123:
					{
						int start6 = this.pos;
						global::haxe.root.Array arr1 = new global::haxe.root.Array(new object[]{});
						// names records keys already paired with a value, so each new key is
						// checked against earlier members.
						global::haxe.ds.StringMap names = new global::haxe.ds.StringMap();
						string field = null;
						// field and start7 hold the pending key and its position between reading
						// it and reading its colon. comma2 uses the same null, true and false
						// states as the array branch.
						object start7 = null;
						object comma2 = null;
						while (true) {
							index = this.pos++;
							int c18 = ( ( index >= 0 ) && ( index < content.Length ) ) ? content[index] : -1;
							switch (c18) {
								case 9:
								case 10:
								case 13:
								case 32:
								{
									break;
								}


								case 34:
								{
									// A key right after a member with no comma between them is
									// rejected.
									if (haxe.lang.Runtime.toBool(comma2))
									{
										this.invalidChar();
									}
									
									int start8 = this.pos;
									field = this.parseString();
									start7 = this.mkPos(start8, this.pos);
									// The duplicate check runs as soon as the key is read, and its
									// error points at the key's position.
									if (names.exists(field))
									{
										throw haxe.lang.HaxeException.wrap(new global::haxe.root.JsonError(global::haxe.lang.Runtime.concat("Duplicate object field ", field), start7));
									}
									
									break;
								}


								case 44:
								{
									if (haxe.lang.Runtime.toBool(comma2))
									{
										comma2 = false;
									}
									else
									{
										this.invalidChar();
									}
									
									break;
								}


								case 58:
								{
									// A colon needs a pending key, so {:1} fails.
									if (( field == null ))
									{
										this.invalidChar();
									}
									
									names.set(field, true);
									object start9 = null;
									// The value is parsed recursively. The member entry keeps the
									// key position, the value node and the key name. The pending
									// key is then cleared, so the next key must follow a comma.
									object value5 = this.parseRec();
									start9 = new global::haxe.lang.DynamicObject(new int[]{746841097, 834174833, 1224700491}, new object[]{start7, value5, field}, new int[]{}, new double[]{});
									arr1.push(start9);
									field = null;
									start7 = null;
									comma2 = true;
									break;
								}


								case 125:
								{
									// A key without its value, or a comma right before the brace,
									// is rejected; {} passes.
									if (( ( field != null ) || haxe.lang.Runtime.eq(comma2, false) ))
									{
										this.invalidChar();
									}
									
									object pos5 = this.mkPos(start6, this.pos);
									haxe.root.JsonValue value6 = haxe.root.JsonValue.JObject(arr1);
									return new global::haxe.lang.DynamicObject(new int[]{5594516, 834174833}, new object[]{pos5, value6}, new int[]{}, new double[]{});
								}


								default:
								{
									// Any other character inside an object is rejected, including
									// a value that has no key.
									this.invalidChar();
									break;
								}

							}

						}
					}


					default:
					{
						// Also reached at end of input, where the read gave -1.
						this.invalidChar();
						break;
					}

				}

			}

		}


		/// <summary>
		/// Reads from just after an opening quote up to and including the closing quote, leaving
		/// pos after it. Text without escapes is cut straight out of content, and a StringBuf is
		/// made only at the first backslash.
		/// </summary>
		public virtual string parseString() {
			int start = this.pos;
			global::haxe.root.StringBuf buf = null;
			while (true) {
				string content = this.file.content;
				int index = this.pos++;
				int c = ( ( index >= 0 ) && ( index < content.Length ) ) ? content[index] : -1;
				if (( c == 34 ))
				{
					break;
				}
				
				if (( c == 92 ))
				{
					if (( buf == null ))
					{
						buf = new global::haxe.root.StringBuf();
					}
					
					// Copies the plain run before the backslash. pos is just past the backslash,
					// so the run is pos - start - 1 characters long.
					buf.b.Append(this.file.content, start, this.pos - start - 1);
					content = this.file.content;
					index = this.pos++;
					c = ( ( index >= 0 ) && ( index < content.Length ) ) ? content[index] : -1;
					switch (c) {
						case 34:
						case 47:
						case 92:
						{
							buf.b.Append((char) c);
							break;
						}


						case 98:
						{
							buf.b.Append('\b');
							break;
						}


						case 102:
						{
							buf.b.Append('\f');
							break;
						}


						case 110:
						{
							buf.b.Append('\n');
							break;
						}


						case 114:
						{
							buf.b.Append('\r');
							break;
						}


						case 116:
						{
							buf.b.Append('\t');
							break;
						}


						case 117:
						{
							object code = global::haxe.root.Std.parseInt(global::haxe.lang.Runtime.concat("0x", haxe.lang.StringExt.substr(this.file.content, this.pos, 4)));
							this.pos = this.pos + 4;
							buf.b.Append((char) haxe.lang.Runtime.toInt(code));
							break;
						}


						default:
						{
							// An unknown escape stops the parse, and the error range is the escape
							// letter itself.
							throw haxe.lang.HaxeException.wrap(new global::haxe.root.JsonError(global::haxe.lang.Runtime.concat("Invalid escape sequence \\", new string((char) c, 1)), this.mkPos(this.pos - 1, this.pos - 1)));
						}

					}

					// The next plain run starts after the escape.
					start = this.pos;
				}
				else if (( c == -1 ))
				{
					// Reaching end of input before a closing quote reports the start of the
					// current run. With no earlier escape, that is just after the opening quote.
					throw haxe.lang.HaxeException.wrap(new global::haxe.root.JsonError("Unclosed string", this.mkPos(start, start)));
				}
				
			}

			if (( buf == null ))
			{
				// Drops the closing quote. For "ab" with start 1 and pos 4, this takes 2
				// characters, giving ab.
				return haxe.lang.StringExt.substr(this.file.content, start, this.pos - start - 1);
			}
			
			buf.b.Append(this.file.content, start, this.pos - start - 1);
			return buf.b.ToString();
		}


		public virtual void invalidChar() {
			this.pos--;
			// Steps back onto the character just read, since every caller reads with a
			// post-increment, and reports that single position.
			throw haxe.lang.HaxeException.wrap(new global::haxe.root.JsonError(global::haxe.lang.Runtime.concat("Invalid char: ", haxe.lang.StringExt.charAt(this.file.content, this.pos)), this.mkPos(this.pos, this.pos)));
		}


		public virtual void invalidNumber(int start) {
			// The message quotes the number text from start up to the cursor, and the range ends
			// at the last character read.
			throw haxe.lang.HaxeException.wrap(new global::haxe.root.JsonError(global::haxe.lang.Runtime.concat("Invalid number: ", haxe.lang.StringExt.substr(this.file.content, start, this.pos - start)), this.mkPos(start, this.pos - 1)));
		}


		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			switch (hash) {
				case 5594516:
				{
					// Numeric writes truncate toward zero, so 3.9 sets the cursor to 3.
					this.pos = ((int) (value) );
					return value;
				}


				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}

			}

		}


		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 5594516:
				{
					this.pos = global::haxe.lang.Runtime.toInt(value);
					return value;
				}


				case 1136381564:
				{
					this.file = ((global::haxe.root.File) (value) );
					return value;
				}


				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}

			}

		}


		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 652994848:
				{
					return new global::haxe.lang.Closure(this, "invalidNumber", 652994848);
				}


				case 701410669:
				{
					return new global::haxe.lang.Closure(this, "invalidChar", 701410669);
				}


				case 208459108:
				{
					return new global::haxe.lang.Closure(this, "parseString", 208459108);
				}


				case 1450762973:
				{
					return new global::haxe.lang.Closure(this, "parseRec", 1450762973);
				}


				case 161752278:
				{
					return new global::haxe.lang.Closure(this, "mkPos", 161752278);
				}


				case 5594516:
				{
					return this.pos;
				}


				case 1136381564:
				{
					return this.file;
				}


				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}

			}

		}


		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			switch (hash) {
				case 5594516:
				{
					return ((double) (this.pos) );
				}


				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}

			}

		}


		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 652994848:
				{
					this.invalidNumber(global::haxe.lang.Runtime.toInt(dynargs[0]));
					break;
				}


				case 701410669:
				{
					this.invalidChar();
					break;
				}


				case 208459108:
				{
					return this.parseString();
				}


				case 1450762973:
				{
					return this.parseRec();
				}


				case 161752278:
				{
					return this.mkPos(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]));
				}


				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}

			}

			return null;
		}


		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("pos");
			baseArr.push("file");
			{
				base.__hx_getFields(baseArr);
			}

		}

	}

}
