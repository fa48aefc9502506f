/*
 * Extends the read/write path store so that each write first passes the writeLock check and the
 * validateModification callback. Each write then records a Set or Delete entry in the shared
 * TransactionManager's changes array, through the overridden add*Change hooks. Recorded entries
 * can be replayed onto data with applyChanges, or undone one at a time with rollback. rollback
 * writes an old value back, or removes the field when the old value is null. Neither applyChanges
 * nor rollback goes through _set or _delete, so both skip the lock, the validator and change
 * recording. The __hx_ methods map field names and their hashes to these members for dynamic
 * access.
 */
using System;
using global::System.Globalization;
using global::System.Text;

namespace evtedor.core
{
	public class GenericDataStorage : global::evtedor.core.ReadWriteStorage
	{
		public GenericDataStorage(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY)
		{
		}
		
		/// <summary>
		/// Passes the EmptyObject marker to the base, so no base constructor body runs there. The
		/// static body below then runs the setup once, in order.
		/// </summary>
		public GenericDataStorage(global::evtedor.core.TransactionManager transaction) : base(global::haxe.lang.EmptyObject.EMPTY)
		{
			global::evtedor.core.GenericDataStorage.__hx_ctor_evtedor_core_GenericDataStorage(this, transaction);
		}
		
		
		protected static void __hx_ctor_evtedor_core_GenericDataStorage(global::evtedor.core.GenericDataStorage __hx_this, global::evtedor.core.TransactionManager transaction)
		{
			// writeLock starts false, so the storage is writable right after construction.
			__hx_this.writeLock = false;
			// Runs ReadWriteStorage's setup, which in turn runs ReadStorage's, giving data its
			// initial empty object before any write can happen.
			global::evtedor.core.ReadWriteStorage.__hx_ctor_evtedor_core_ReadWriteStorage(__hx_this);
			global::evtedor.core.GenericDataStorage___hx_ctor_evtedor_core_GenericDataStorage_115__Fun validator;
			// Reuses one validator instance kept in the function class's static __hx_current and
			// creates it only when that slot is empty. Every storage built here therefore starts
			// with that same callback.
			if (( global::evtedor.core.GenericDataStorage___hx_ctor_evtedor_core_GenericDataStorage_115__Fun.__hx_current != null ))
			{
				validator = global::evtedor.core.GenericDataStorage___hx_ctor_evtedor_core_GenericDataStorage_115__Fun.__hx_current;
			}
			else
			{
				validator = new global::evtedor.core.GenericDataStorage___hx_ctor_evtedor_core_GenericDataStorage_115__Fun();
				global::evtedor.core.GenericDataStorage___hx_ctor_evtedor_core_GenericDataStorage_115__Fun.__hx_current = validator;
			}
			__hx_this.validateModification = validator;
			// The transaction is kept by reference, so every recorded change lands in its changes
			// array. With a null transaction, the first recorded write throws when it reaches
			// changes.
			__hx_this.transaction = transaction;
		}
		
		
		/// <summary>
		/// When true, _set and _delete throw before validating or writing. applyChanges and
		/// rollback do not look at it.
		/// </summary>
		public bool writeLock;
		
		public global::evtedor.core.TransactionManager transaction;
		
		/// <summary>
		/// Called with the path before each _set or _delete. Its return value is ignored, so the
		/// only way it can stop a write is by throwing.
		/// </summary>
		public global::haxe.lang.Function validateModification;
		
		/// <summary>
		/// Replays an array of Change values onto data in array order, writing fields directly so
		/// nothing is validated or recorded again. Index 0 is treated as Change_Set and index 1 as
		/// Change_Delete; any other index is skipped.
		/// </summary>
		public virtual void applyChanges(global::haxe.root.Array changes)
		{
			int changeIndex = 0;
			while (( changeIndex < changes.length ))
			{
				global::evtedor.core.Change change = ((global::evtedor.core.Change) (changes.__get(changeIndex)) );
				changeIndex = ( changeIndex + 1 );
				switch (change._hx_index)
				{
					case 0:
					{
						object newValue = ((global::evtedor.core.Change_Set) (change) ).newValue;
						global::haxe.root.Array path = ((global::evtedor.core.Change_Set) (change) ).path;
						object current = this.data;
						// lastIndex marks the field to write. With an empty path it is -1 and the
						// loop writes nothing.
						int lastIndex = ( path.length - 1 );
						int partIndex = 0;
						int partCount = path.length;
						while (( partIndex < partCount ))
						{
							int i = partIndex++;
							string pathPart = global::haxe.lang.Runtime.toString(path.__get(i));
							if (( i == lastIndex ))
							{
								// Stores the result of CopyObject.copyObjectDynamic on newValue,
								// not newValue itself.
								global::haxe.root.Reflect.setField(current, pathPart, global::evtedor.core.CopyObject.copyObjectDynamic(newValue));
							}
							else
							{
								object child = global::haxe.root.Reflect.field(current, pathPart);
								// Unlike _set, this does not create a missing intermediate object;
								// the change is dropped. For path ["a","b"] with no field a,
								// nothing is written.
								if (( child == default(object) ))
								{
									break;
								}
								current = child;
							}
						}
						break;
					}
					
					
					case 1:
					{
						global::haxe.root.Array path1 = ((global::evtedor.core.Change_Delete) (change) ).path;
						object current1 = this.data;
						int lastIndex1 = ( path1.length - 1 );
						int partIndex1 = 0;
						int partCount1 = path1.length;
						while (( partIndex1 < partCount1 ))
						{
							int i1 = partIndex1++;
							string pathPart1 = global::haxe.lang.Runtime.toString(path1.__get(i1));
							if (( i1 == lastIndex1 ))
							{
								global::haxe.root.Reflect.deleteField(current1, pathPart1);
							}
							else
							{
								object child1 = global::haxe.root.Reflect.field(current1, pathPart1);
								// A missing intermediate object leaves nothing to delete, so the
								// walk stops.
								if (( child1 == default(object) ))
								{
									break;
								}
								current1 = child1;
							}
						}
						break;
					}
					
					
					default:
					{
						break;
					}
					
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Overrides the empty hook that ReadWriteStorage._set calls. It appends a Set entry
		/// holding the path, the new value and the previous value to the transaction.
		/// </summary>
		public override   void addSetChange(global::haxe.root.Array path, object newValue, object oldValue)
		{
			this.transaction.changes.push(global::evtedor.core.Change.Set(path, newValue, oldValue));
		}
		
		
		/// <summary>
		/// Appends a Delete entry that keeps the removed value, so rollback can write it back.
		/// </summary>
		public override   void addDeleteChange(global::haxe.root.Array path, object oldValue)
		{
			this.transaction.changes.push(global::evtedor.core.Change.Delete(path, oldValue));
		}
		
		
		public override   void _set(global::haxe.root.Array path, object value)
		{
			// The lock check comes before the validator, so a locked storage throws without
			// calling the validator.
			if (this.writeLock)
			{
				throw global::haxe.lang.HaxeException.wrap("DataStorage.writeLock");
			}
			this.validateModification.__hx_invoke1_o(default(double), path);
			// Only after the check and the validation does the base walk the path, create missing
			// parents and record changes through addSetChange.
			base._set(path, value);
		}
		
		
		public override   void _delete(global::haxe.root.Array path)
		{
			if (this.writeLock)
			{
				throw global::haxe.lang.HaxeException.wrap("DataStorage.writeLock");
			}
			this.validateModification.__hx_invoke1_o(default(double), path);
			base._delete(path);
		}
		
		
		/// <summary>
		/// Restores one recorded value. A non-null oldValue is written back, and a null one removes
		/// the field. Entries must be undone from last to first to restore the starting state.
		/// Example: after Set(p, 1, null) then Set(p, 2, 1), undoing in reverse leaves p deleted,
		/// while undoing in forward order leaves p = 1.
		/// </summary>
		public virtual   void rollback(global::haxe.root.Array path, object oldValue)
		{
			object current = this.data;
			int lastIndex = ( path.length - 1 );
			{
				int partIndex = 0;
				int partCount = path.length;
				while (( partIndex < partCount ))
				{
					int i1 = partIndex++;
					string pathPart = global::haxe.lang.Runtime.toString(path.__get(i1));
					if (( i1 == lastIndex ))
					{
						if (( oldValue == default(object) ))
						{
							global::haxe.root.Reflect.deleteField(current, pathPart);
						}
						else
						{
							global::haxe.root.Reflect.setField(current, pathPart, oldValue);
						}
					}
					else
					{
						// A missing parent stops the walk, so the restore is skipped instead of
						// the chain being rebuilt.
						object child = global::haxe.root.Reflect.field(current, pathPart);
						if (( child == default(object) ))
						{
							break;
						}
						current = child;
					}
				}
			}
		}
		
		
		/// <summary>
		/// Dynamic field writes are matched by field-name hash. Unknown hashes fall through to
		/// ReadStorage, which handles data.
		/// </summary>
		public override   object __hx_setField(string field, int hash, object @value, bool handleProperties)
		{
			switch (hash)
			{
				case 1876668690:
				{
					this.validateModification = ((global::haxe.lang.Function) (@value) );
					return @value;
				}
				
				
				case 1266835934:
				{
					this.transaction = ((global::evtedor.core.TransactionManager) (@value) );
					return @value;
				}
				
				
				case 1349226602:
				{
					// Converts the dynamic value with Runtime.toBool before storing it in the bool
					// field.
					this.writeLock = global::haxe.lang.Runtime.toBool(@value);
					return @value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, @value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Methods are returned as Closure objects bound to this instance; fields are returned as
		/// their current values.
		/// </summary>
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash)
			{
				case 522700836:
				{
					return new global::haxe.lang.Closure(this, "rollback", 522700836);
				}
				
				
				case 1876668690:
				{
					return this.validateModification;
				}
				
				
				case 1498403274:
				{
					return new global::haxe.lang.Closure(this, "_delete", 1498403274);
				}
				
				
				case 1059250339:
				{
					return new global::haxe.lang.Closure(this, "_set", 1059250339);
				}
				
				
				case 609887164:
				{
					return new global::haxe.lang.Closure(this, "addDeleteChange", 609887164);
				}
				
				
				case 376318033:
				{
					return new global::haxe.lang.Closure(this, "addSetChange", 376318033);
				}
				
				
				case 205126965:
				{
					return new global::haxe.lang.Closure(this, "applyChanges", 205126965);
				}
				
				
				case 1266835934:
				{
					return this.transaction;
				}
				
				
				case 1349226602:
				{
					return this.writeLock;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// The four inherited write methods are dispatched by name through Runtime.slowCallField.
		/// rollback and applyChanges call the typed methods directly and then return null.
		/// </summary>
		public override   object __hx_invokeField(string field, int hash, object[] dynargs)
		{
			switch (hash)
			{
				case 376318033:
				case 609887164:
				case 1059250339:
				case 1498403274:
				{
					return global::haxe.lang.Runtime.slowCallField(this, field, dynargs);
				}
				
				
				case 522700836:
				{
					this.rollback(((global::haxe.root.Array) (dynargs[0]) ), dynargs[1]);
					break;
				}
				
				
				case 205126965:
				{
					this.applyChanges(((global::haxe.root.Array) (dynargs[0]) ));
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Lists this class's three fields first, then lets the base append data.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array baseArr)
		{
			baseArr.push("validateModification");
			baseArr.push("transaction");
			baseArr.push("writeLock");
			base.__hx_getFields(baseArr);
		}
		
	}
}
