/*
 * Keeps an ordered list of change records that other code appends to, and offers three ways to end
 * or inspect it. commit hands the caller the current list and starts a fresh one. rollback walks
 * the list from last to first, passes each recorded path and old value to dataRollbackHandler, and
 * then clears the list. generateChangesDescription turns the list into one text string through the
 * recursive describeValue. The field and method dispatch overrides let Haxe dynamic access reach
 * these members by name hash.
 */
using System;
using System.Linq;

namespace evtedor.core
{
    using haxe;
    using haxe.ds;
    using haxe.io;
    using haxe.lang;
    using haxe.root;

    public class TransactionManager : HxObject
    {
        /// <summary>
        /// Leaves changes null, so any later call that reads the list needs changes assigned first,
        /// through __hx_setField or directly.
        /// </summary>
        public TransactionManager(EmptyObject empty)
        {
        }

        public TransactionManager()
        {
            TransactionManager.__hx_ctor_evtedor_core_TransactionManager(this);
        }

        /// <summary>
        /// Starting with an empty list lets commit, rollback and generateChangesDescription run at
        /// once without a null check.
        /// </summary>
        protected static void __hx_ctor_evtedor_core_TransactionManager(global::evtedor.core.TransactionManager __hx_this)
        {
            __hx_this.changes = new global::haxe.root.Array(new object[] { });
        }

        /// <summary>
        /// The returned array now belongs to the caller. Later changes go into the new list, so the
        /// caller's batch stays fixed once commit returns.
        /// </summary>
        public virtual global::haxe.root.Array commit()
        {
            var changes = this.changes;
            this.changes = new global::haxe.root.Array(new object[] { });
            return changes;
        }

        /// <summary>
        /// Undoes the recorded changes in reverse order, so a path changed twice ends at its
        /// earliest old value. Example: set x from 1 to 2, then from 2 to 3, gives records (x,1)
        /// and (x,2). The handler gets (x,2) first and (x,1) second, so x ends at 1.
        /// dataRollbackHandler has to be assigned before this is called.
        /// </summary>
        public virtual void rollback()
        {
            int i = this.changes.length;
            // Post-decrement in the test means i runs from length-1 down to 0, and an empty list
            // skips the loop.
            while (i-- > 0)
            {
                global::evtedor.core.Change r = ((global::evtedor.core.Change)(this.changes.__get(i)));
                switch (r._hx_index)
                {
                    case 0:
                    {
                        // Set and Delete both store the value that existed before the change, so
                        // both restore through the same handler call with (path, oldValue).
                        object ___g = ((global::evtedor.core.Change_Set)(r)).oldValue;
                        this.dataRollbackHandler.__hx_invoke2_o(default(double), ((global::evtedor.core.Change_Set)(r)).path, default(double), ___g);
                        break;
                    }
                    case 1:
                    {
                        object ___g1 = ((global::evtedor.core.Change_Delete)(r)).oldValue;
                        this.dataRollbackHandler.__hx_invoke2_o(default(double), ((global::evtedor.core.Change_Delete)(r)).path, default(double), ___g1);
                        break;
                    }
                    // Records of every other kind change no stored data that this method can
                    // restore, so they are passed over without a handler call.
                    default:
                    {
                        break;
                    }
                }
            }

            // Clearing the list after the undo means a second rollback, or a later commit, will
            // not replay the same records.
            this.changes = new global::haxe.root.Array(new object[] { });
        }

        /// <summary>
        /// Builds one string by joining a bracketed token for each change, in recorded order.
        /// Example: a Set of path ["a","b"] to 5, then a Delete of ["c"], gives
        /// "[set(a.b:5)][delete(c)]". The list is only read here, not cleared.
        /// </summary>
        public virtual string generateChangesDescription()
        {
            var changesDescription = new global::haxe.root.StringBuf();
            int _g = 0;
            var _g1 = this.changes;
            while (_g < _g1.length)
            {
                var change = ((Change)(_g1.__get(_g)));
                _g = _g + 1;
                switch (change._hx_index)
                {
                    case 0:
                    {
                        // Set values go through describeValue with allowNull false, so a Set whose
                        // new value is null throws rather than printing.
                        changesDescription.b.Append("[set(");
                        var changeDescription = ((string)(((Change_Set)(change)).path.join(".")));
                        changesDescription.b.Append(Std.@string(changeDescription));
                        changesDescription.b.Append(':');
                        this.describeValue(((Change_Set)(change)).newValue, changesDescription, false);
                        changesDescription.b.Append(")]");
                        break;
                    }
                    case 1:
                    {
                        changesDescription.b.Append("[delete(");
                        var changeDescription1 = ((string)(((Change_Delete)(change)).path.join(".")));
                        changesDescription.b.Append(Std.@string(changeDescription1));
                        changesDescription.b.Append(")]");
                        break;
                    }
                    case 2:
                    {
                        changesDescription.b.Append("[useService(");
                        changesDescription.b.Append(Std.@string(((Change_UseService)(change)).id));
                        changesDescription.b.Append(")]");
                        break;
                    }
                    case 3:
                    {
                        // Prints type, ownerType and ownerId separated by commas, then a colon
                        // before the params. The params use allowNull false, so a null in them
                        // throws.
                        var createService = ((Change_CreateService)(change));
                        changesDescription.b.Append("[createService(");
                        changesDescription.b.Append(Std.@string(createService.type));
                        changesDescription.b.Append(",");
                        changesDescription.b.Append(Std.@string(createService.ownerType));
                        changesDescription.b.Append(",");
                        changesDescription.b.Append(Std.@string(createService.ownerId));
                        changesDescription.b.Append(":");
                        this.describeValue(createService.@params, changesDescription, false);
                        changesDescription.b.Append(")]");
                        break;
                    }
                    // Changes of kinds 4 and 5 add nothing to the description.
                    case 4:
                    {
                        break;
                    }

                    case 5:
                    {
                        break;
                    }

                    case 6:
                    {
                        var executeServerCommand = ((Change_ExecuteServerCommand)(change));
                        changesDescription.b.Append("[executeServerCommand(");
                        changesDescription.b.Append(Std.@string(executeServerCommand.name));
                        changesDescription.b.Append(",");
                        // This is the only caller that passes allowNull true, so null parameters
                        // of a server command print as null instead of throwing.
                        this.describeValue(executeServerCommand.@params, changesDescription, true);
                        changesDescription.b.Append(")]");
                        break;
                    }
                }
            }

            return changesDescription.b.ToString();
        }

        /// <summary>
        /// Writes a compact text form of a value into buf, recursing into arrays and object fields.
        /// The allowNull flag is passed down to every nested value. So one null anywhere inside
        /// throws when it is false.
        /// </summary>
        public virtual void describeValue(object value, global::haxe.root.StringBuf buf, bool allowNull)
        {
            if (value == default(object))
            {
                if (allowNull)
                {
                    buf.b.Append(((string)("null")));
                }
                else
                {
                    throw global::haxe.lang.HaxeException.wrap("null value in changes is not supported");
                }
            }
            else
            {
                if ((value is string))
                {
                    // Strings are wrapped in single quotes, and their content is appended as is.
                    buf.b.Append('\'');
                    buf.b.Append(Std.@string(value));
                    buf.b.Append('\'');
                }
                else
                {
                    if ((value is bool))
                    {
                        buf.b.Append(Std.@string(value));
                    }
                    else
                    {
                        if (((value is global::System.Double || value is int || value is uint)))
                        {
                            // Whole numbers print as they are, even when stored as double, because
                            // Runtime.isInt catches doubles with no fraction.
                            if (value is int || value is uint || global::haxe.lang.Runtime.isInt(value))
                            {
                                buf.b.Append(Std.@string(value));
                            }
                            else
                            {
                                // Other doubles are rounded half up to three decimals. Example:
                                // 1.23456 becomes floor(1234.56+0.5)/1000 = 1.235, and -1.2345
                                // becomes floor(-1234.5+0.5)/1000 = -1.234.
                                double floatString = global::System.Math.Floor(global::haxe.lang.Runtime.toDouble(value) * 1000.0 + 0.5) / 1000.0;
                                buf.b.Append(Std.@string(floatString));
                            }
                        }
                        else
                        {
                            if ((value is global::haxe.root.Array))
                            {
                                var arr = ((global::haxe.root.Array)(value));
                                // The first flag puts commas only between elements, so [1,2] has
                                // no trailing comma and an empty array prints as [].
                                var first = true;
                                buf.b.Append('[');
                                int _g = 0;
                                int _g1 = arr.length;
                                while (_g < _g1)
                                {
                                    var i = _g++;
                                    if (first)
                                    {
                                        first = false;
                                    }
                                    else
                                    {
                                        buf.b.Append(((string)(",")));
                                    }
                                    this.describeValue(arr.__get(i), buf, allowNull);
                                }

                                buf.b.Append(']');
                            }
                            else
                            {
                                // Any value that is not null, a string, a bool, a number or an
                                // Array is treated as an object and printed by its reflected
                                // fields.
                                var fields = global::haxe.root.Reflect.fields(value);
                                // Sorting the field names ordinally makes the output independent
                                // of field order. Example: an object with b:1 and a:'x' prints as
                                // {a:'x',b:1}. Uppercase names sort before lowercase ones.
                                global::System.Array.Sort((global::System.Array)fields.__a, 0, fields.length, global::System.StringComparer.Ordinal);
                                var first1 = true;
                                buf.b.Append('{');
                                int _g2 = 0;
                                var _g11 = fields;
                                while (_g2 < _g11.length)
                                {
                                    var field = ((string)(global::haxe.lang.Runtime.toString(_g11.__get(_g2))));
                                    _g2 = _g2 + 1;
                                    if (first1)
                                    {
                                        first1 = false;
                                    }
                                    else
                                    {
                                        buf.b.Append(((string)(",")));
                                    }
                                    buf.b.Append(Std.@string(field));
                                    buf.b.Append(((string)(":")));
                                    this.describeValue(((object)(global::haxe.root.Reflect.field(value, ((string)(field))))), buf, allowNull);
                                }

                                buf.b.Append('}');
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches a dynamic field write on the precomputed hash of the name. Only
        /// dataRollbackHandler and changes are handled here, and anything else goes to the base
        /// class.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties)
        {
            switch (hash)
            {
                case 1281379580:
                {
                    this.dataRollbackHandler = ((global::haxe.lang.Function)(value));
                    return value;
                }

                case 1288483075:
                {
                    this.changes = ((global::haxe.root.Array)(value));
                    return value;
                }

                default:
                {
                    return base.__hx_setField(field, hash, value, handleProperties);
                }
            }
        }

        /// <summary>
        /// Method names come back as Closure objects bound to this instance, and the two data
        /// fields come back as their current values. Unknown names defer to the base class.
        /// </summary>
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            switch (hash)
            {
                case 1741174630:
                {
                    return new global::haxe.lang.Closure(((object)(this)), ((string)("describeValue")), ((int)(1741174630)));
                }

                case 1978289486:
                {
                    return new global::haxe.lang.Closure(((object)(this)), ((string)("generateChangesDescription")), ((int)(1978289486)));
                }

                case 522700836:
                {
                    return new global::haxe.lang.Closure(((object)(this)), ((string)("rollback")), ((int)(522700836)));
                }

                case 1194225655:
                {
                    return new global::haxe.lang.Closure(((object)(this)), ((string)("commit")), ((int)(1194225655)));
                }

                case 1281379580:
                {
                    return ((object)(this.dataRollbackHandler));
                }

                case 1288483075:
                {
                    return ((object)(this.changes));
                }

                default:
                {
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
                }
            }
        }

        /// <summary>
        /// Calls a method by name hash with its arguments as an object array. describeValue and
        /// rollback return nothing, so they break out and the method returns null. commit and
        /// generateChangesDescription return their results directly.
        /// </summary>
        public override object __hx_invokeField(string field, int hash, object[] dynargs)
        {
            switch (hash)
            {
                case 1741174630:
                {
                    // The third argument goes through Runtime.toBool, so a boxed or dynamic flag
                    // is converted before the call.
                    this.describeValue(((object)(dynargs[0])), ((global::haxe.root.StringBuf)(dynargs[1])), ((bool)(global::haxe.lang.Runtime.toBool(dynargs[2]))));
                    break;
                }

                case 1978289486:
                {
                    return this.generateChangesDescription();
                }

                case 522700836:
                {
                    this.rollback();
                    break;
                }

                case 1194225655:
                {
                    return ((object)(this.commit()));
                }

                default:
                {
                    return base.__hx_invokeField(field, hash, dynargs);
                }
            }

            return default(object);
        }

        /// <summary>
        /// Reports the names of this class's own data fields and then those of the base class, so
        /// reflection over an instance sees both.
        /// </summary>
        public override void __hx_getFields(global::haxe.root.Array baseArr)
        {
            baseArr.push(((string)("dataRollbackHandler")));
            baseArr.push(((string)("changes")));
            {
                base.__hx_getFields(baseArr);
            }
        }

        /// <summary>
        /// Callback given (path, oldValue) for each Set or Delete record during rollback. It is
        /// null until assigned, and rollback calls it with no check.
        /// </summary>
        public global::haxe.lang.Function dataRollbackHandler;

        /// <summary>
        /// Change records in the order they were made. rollback reads them from the end, and the
        /// other methods read them from the start.
        /// </summary>
        public global::haxe.root.Array changes;
    }
}

namespace evtedor._Ids
{
    public sealed class PerkEffectAlias_Impl_
    {
        public PerkEffectAlias_Impl_()
        {
        }
        /// <summary>
        /// Returns its argument unchanged, so converting this string-based alias to a perk effect
        /// id changes neither the value nor null.
        /// </summary>
        public static string toPerkEffectId(string this1)
        {
            return this1;
        }
    }
}
