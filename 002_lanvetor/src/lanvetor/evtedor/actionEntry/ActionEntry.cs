/*
 * Holds one action record's arg, name, position and time, first read from a dynamic runtime object
 * and later updated field by field through Dispatch, which raises the matching change event.
 * Callers pass a stack of path segments. ActionEntry handles only a segment that names one of its
 * own fields and is also the last in the path; it hands any other name back untouched by returning
 * false, so the caller can try another dispatcher. The public properties are read-only, so
 * Dispatch is the only way shown to change a value after construction.
 */
using System;
using System.Collections.Generic;
using haxe.root;
using haxe.lang;
namespace lanvetor.evtedor.actionEntry{
    public class ActionEntry : IDispatcher {
    	
    	public ActionEntry(object value) {
    		// arg and time arrive as doubles and are cast to int, which truncates toward zero: 3.7
    		// becomes 3 and -3.7 becomes -3.
    		this._arg = ((int) (((double) (((double) (global::haxe.lang.Runtime.getField_f(value, "arg", 4849238, true)))))) );
    		this._name = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "name", 1224700491, true));
    		this._posX = ((double) (((double) (((double) (global::haxe.lang.Runtime.getField_f(value, "posX", 1247577156, true)))))) );
    		this._posY = ((double) (((double) (((double) (global::haxe.lang.Runtime.getField_f(value, "posY", 1247577157, true)))))) );
    		this._time = ((int) (((double) (((double) (global::haxe.lang.Runtime.getField_f(value, "time", 1291635725, true)))))) );
    	}
    	
    	protected int _arg;
    	
    	protected string _name;
    	
    	protected double _posX;
    	
    	protected double _posY;
    	
    	protected int _time;
    	
    	/// <summary>
    	/// Each event fires only after its backing field is set, so a handler reading the matching
    	/// property sees the new value.
    	/// </summary>
    	public event Action<string> nameChanged;
    	
    	public event Action<double> posXChanged;
    	
    	public event Action<double> posYChanged;
    	
    	public event Action<int> timeChanged;
    	
    	public event Action<int> argChanged;
    	
    	
    	
    	protected int _get_arg() {
    		return this._arg;
    	}
    	
    	
    	protected string _get_name() {
    		return this._name;
    	}
    	
    	
    	protected double _get_posX() {
    		return this._posX;
    	}
    	
    	
    	protected double _get_posY() {
    		return this._posY;
    	}
    	
    	
    	protected int _get_time() {
    		return this._time;
    	}
    	
    	
    	public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
    		// An empty stack makes Pop throw InvalidOperationException before any field is
    		// touched.
    		string name = path.Pop();
    		// Despite its name, terminal is true when segments remain below this one. A stack
    		// holding only "time" leaves Count at 0, so terminal is false and the value is
    		// applied, while "time" on top of "x" throws.
    		bool terminal = path.Count > 0;
    		switch (name) {
    			case "arg":
    			{
    				if (! terminal) {
    					this._arg = global::haxe.lang.Runtime.toInt(value);
    					if (( this.argChanged != default(global::System.Action<int>) )) {
    						this.argChanged(this._arg);
    					}
    				}
    				else {
    					throw new Exception(("Invalid change dispatch: " + "arg"));
    				}
    				
    				break;
    			}
    			
    			
    			case "name":
    			{
    				if (! terminal) {
    					this._name = global::haxe.lang.Runtime.toString(value);
    					if (( this.nameChanged != default(global::System.Action<string>) )) {
    						this.nameChanged(this._name);
    					}
    				}
    				else {
    					throw new Exception(("Invalid change dispatch: " + "name"));
    				}
    				
    				break;
    			}
    			
    			
    			case "posX":
    			{
    				if (! terminal) {
    					this._posX = global::haxe.lang.Runtime.toDouble(value);
    					if (( this.posXChanged != default(global::System.Action<double>) )) {
    						this.posXChanged(this._posX);
    					}
    				}
    				else {
    					throw new Exception(("Invalid change dispatch: " + "posX"));
    				}
    				
    				break;
    			}
    			
    			
    			case "posY":
    			{
    				if (! terminal) {
    					this._posY = global::haxe.lang.Runtime.toDouble(value);
    					if (( this.posYChanged != default(global::System.Action<double>) )) {
    						this.posYChanged(this._posY);
    					}
    				}
    				else {
    					throw new Exception(("Invalid change dispatch: " + "posY"));
    				}
    				
    				break;
    			}
    			
    			
    			case "time":
    			{
    				if (! terminal) {
    					this._time = global::haxe.lang.Runtime.toInt(value);
    					if (( this.timeChanged != default(global::System.Action<int>) )) {
    						this.timeChanged(this._time);
    					}
    				}
    				else {
    					throw new Exception(("Invalid change dispatch: " + "time"));
    				}
    				
    				break;
    			}
    			
    			
    			default:
    			{
    				// Pushing the name back restores the stack exactly, so a false result leaves
    				// the path as the caller gave it.
    				path.Push(name);
    				return false;
    			}
    			
    		}
    		
    		return true;
    	}
    	
    	public int time {
    		get {
    			return this._get_time();
    		}
    		
    	}
    	
    	
    	public double posY {
    		get {
    			return this._get_posY();
    		}
    		
    	}
    	
    	
    	public double posX {
    		get {
    			return this._get_posX();
    		}
    		
    	}
    	
    	
    	public string name {
    		get {
    			return this._get_name();
    		}
    		
    	}
    	
    	
    	public int arg {
    		get {
    			return this._get_arg();
    		}
    		
    	}
    	
    	
    }
}
