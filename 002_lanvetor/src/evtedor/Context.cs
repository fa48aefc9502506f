/*
 * Runs one game session's state and commands. The constructor creates a single TransactionManager
 * and hands that same instance to DataStorage and ServiceProcessor. It also installs a rollback
 * handler that passes undo data back to storage. init loads state, definitions and services.
 * execute checks a command's ID and time, writes them under self.options, and runs the command
 * through the CommandExecutor. It then commits and returns the result, the committed changes, a
 * description and its hash, or rolls everything back on failure. switchToSelf and switchToOther
 * rewrite the top-level owner and map keys and commit at once, while applyChanges replays raw
 * change lists straight into storage.
 */
using System;
using haxe.root;
using haxe.lang;

namespace evtedor {

	///<summary>
	/// Обработка состоние и команд игры.
	///</summary>
	public class Context : HxObject {
		
		/// <summary>
		/// Runs none of the setup below, so every field stays null until it is filled some other
		/// way, for example through __hx_setField.
		/// </summary>
		public Context(EmptyObject empty) {
		}
		
		public Context(global::evtedor.core.Logger logger) {
			unchecked {
			#line 20 "src/evtedor/Context.hx"
			global::evtedor.Context.__hx_ctor_evtedor_Context(this, logger);
			}
		}
		
		
		/// <summary>
		/// Builds the parts in a fixed order. The TransactionManager must exist before DataStorage
		/// and ServiceProcessor, because both take it in their constructors.
		/// </summary>
		protected static void __hx_ctor_evtedor_Context(global::evtedor.Context __hx_this, global::evtedor.core.Logger logger) {
			unchecked {
			#line 20 "src/evtedor/Context.hx"
			{
				#line 21 "src/evtedor/Context.hx"
				__hx_this.logger = logger;
				#line 22 "src/evtedor/Context.hx"
				global::evtedor.core.Trace.setupTrace(logger);
				#line 26 "src/evtedor/Context.hx"
				__hx_this.transaction = new global::evtedor.core.TransactionManager();
				#line 35 "src/evtedor/Context.hx"
				__hx_this.storage = new global::evtedor.core.DataStorage(__hx_this.transaction);
				#line 36 "src/evtedor/Context.hx"
				// The handler captures this context and reads its storage field only when called,
				// so replacing storage later also redirects rollbacks to the new object.
				__hx_this.transaction.dataRollbackHandler = new global::evtedor.Context___hx_ctor_evtedor_Context_55__Fun(__hx_this);
				#line 55 "src/evtedor/Context.hx"
				__hx_this.defs = new global::evtedor.core.DefStorage();
				#line 56 "src/evtedor/Context.hx"
				__hx_this.serviceProcessor = new global::evtedor.services.ServiceProcessor(__hx_this.transaction);
				#line 58 "src/evtedor/Context.hx"
				__hx_this.modules = new global::evtedor.modules.Modules();
				#line 59 "src/evtedor/Context.hx"
				// Modules get the context only after storage, defs and serviceProcessor are
				// assigned, so those fields are already set for them; commands is still null at
				// this point.
				__hx_this.modules.init(__hx_this, __hx_this.serviceProcessor);
				#line 61 "src/evtedor/Context.hx"
				// The CommandExecutor is built last, after the modules have been initialised.
				__hx_this.commands = new Commands(__hx_this);
			}
			}
		}
		
		
		///<summary>
		/// Идентификатор (UID) сборки.
		///</summary>
		public static string getBuildId() {
			unchecked {
			#line 17 "src/evtedor/Context.hx"
			// Fixed build identifier; the returned text includes the surrounding double-quote
			// characters.
			return "\"8dd737393efc7b5b7c573d233cc228cc\"";
			}
		}
		
		
		///<summary>
		/// Инициализирует контекст из данных состояния, дефинициями и сервисами.
		///</summary>
		public virtual void init(object stateData, object defData, global::haxe.root.Array serviceResults) {
			unchecked {
			#line 66 "src/evtedor/Context.hx"
			// defTypeRegistry is a static field of CastTools, so each init call replaces it for
			// every Context in the process; the value is the _defIdToDef field of the definition
			// data.
			CastTools.defTypeRegistry = ((object) (global::haxe.lang.Runtime.getField(defData, "_defIdToDef", 1904399113, true)) );
			#line 67 "src/evtedor/Context.hx"
			this.storage.setData(stateData);
			#line 68 "src/evtedor/Context.hx"
			this.defs.setData(defData);
			#line 69 "src/evtedor/Context.hx"
			this.serviceProcessor.setServices(((global::haxe.root.Array<object>) (serviceResults)));
			}
		}
		
		
		///<summary>
		/// Задает данные дефиниций.
		///</summary>
		public void setDefs(object defData) {
			unchecked {
			#line 75 "src/evtedor/Context.hx"
			// Only the definition storage changes; CastTools.defTypeRegistry keeps whatever the
			// last init call put there.
			this.defs.setData(defData);
			}
		}
		
		
		///<summary>
		/// Добавляет сервисы.
		///</summary>
		public void addServices(global::haxe.root.Array serviceResults) {
			unchecked {
			#line 81 "src/evtedor/Context.hx"
			this.serviceProcessor.addServices(((global::haxe.root.Array<object>) (serviceResults)));
			}
		}
		
		
		///<summary>
		/// Обрабатывает (проверяет готовность) сервисы
		/// 
		/// time - время, в которое производится обработка
		///</summary>
		public void useServices(double time) {
			unchecked {
			#line 87 "src/evtedor/Context.hx"
			// The time is passed on unchanged and, unlike in execute, is not compared with
			// lastCommandTime.
			this.serviceProcessor.useServices(time);
			}
		}
		
		
		///<summary>
		/// Переключиться на себя
		///</summary>
		public virtual global::haxe.root.Array switchToSelf(object stateData) {
			unchecked {
			#line 93 "src/evtedor/Context.hx"
			// Removes the top-level owner key that switchToOther writes, then replaces map as a
			// whole. A one-key path like ["map"] is shorter than the two keys DataStorage needs
			// before it checks map ownership.
			this.storage._delete(new global::haxe.root.Array<object>(new object[]{"owner"}));
			#line 94 "src/evtedor/Context.hx"
			this.storage._set(new global::haxe.root.Array<object>(new object[]{"map"}), global::haxe.lang.Runtime.getField(stateData, "map", 5442204, true));
			#line 96 "src/evtedor/Context.hx"
			// Both writes are committed immediately and the committed change list is returned;
			// nothing here rolls back if a step throws.
			global::haxe.root.Array tmp = this.transaction.commit();
			#line 96 "src/evtedor/Context.hx"
			return tmp;
			}
		}
		
		
		///<summary>
		/// Переключиться на другого игрока
		///</summary>
		public virtual global::haxe.root.Array switchToOther(object stateData) {
			unchecked {
			#line 100 "src/evtedor/Context.hx"
			// A null owner throws before this method writes anything, so the map is only replaced
			// when an owner is supplied.
			object owner = global::haxe.lang.Runtime.getField(stateData, "owner", 947296307, true);
			#line 101 "src/evtedor/Context.hx"
			if (( owner != null )) {
				#line 101 "src/evtedor/Context.hx"
				this.storage._set(new global::haxe.root.Array<object>(new object[]{"owner"}), owner);
			}
			else {
				#line 103 "src/evtedor/Context.hx"
				throw ((global::haxe.lang.HaxeException) (global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/Context.hx:103: characters 28-50)")) );
			}
			
			#line 105 "src/evtedor/Context.hx"
			// As in switchToSelf, map is replaced as a whole and the result of commit is returned.
			this.storage._set(new global::haxe.root.Array<object>(new object[]{"map"}), global::haxe.lang.Runtime.getField(stateData, "map", 5442204, true));
			#line 107 "src/evtedor/Context.hx"
			global::haxe.root.Array tmp = this.transaction.commit();
			#line 107 "src/evtedor/Context.hx"
			return tmp;
			}
		}
		
		
		///<summary>
		/// Получить ID последней выполенной команды.
		/// Если ни одна команда не выполнялась, возвращается 0.
		///</summary>
		public virtual int getLastCommandId() {
			unchecked {
			#line 113 "src/evtedor/Context.hx"
			// Walks storage.data.self.options. A missing self or options yields 0, so on fresh
			// state the first accepted command ID is 1.
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			#line 114 "src/evtedor/Context.hx"
			object options = ( (self != null) ? (global::haxe.lang.Runtime.getField(self, "options", 1610494814, true)) : (null) );
			#line 116 "src/evtedor/Context.hx"
			// getField_f returns a number, so once options exists the boxed value is never null
			// and the toInt branch is taken.
			object lastCommandId = ( (options != null) ? (((object) (global::haxe.lang.Runtime.getField_f(options, "lastCommandId", 1256043728, true)) )) : (null) );
			#line 118 "src/evtedor/Context.hx"
			if (( lastCommandId != null )) {
				#line 118 "src/evtedor/Context.hx"
				return global::haxe.lang.Runtime.toInt(lastCommandId);
			}
			 else {
				#line 120 "src/evtedor/Context.hx"
				return 0;
			}
			
			}
		}
		
		
		///<summary>
		/// Выполняет команду. При ошибке изменения откатываются, и lastCommandId не инкрементируется.
		/// 
		/// commandId - ID выполняемой команды. Он должен быть на 1 болше, чем ID выполняемой ранее команды
		/// time - время выполнения команды. Не может быть меньше, чем `time` выполенной ранее команды.
		///</summary>
		public virtual object execute(int commandId, double time, string name, global::haxe.root.Array @params) {
			unchecked {
			#line 130 "src/evtedor/Context.hx"
			// Both checks run inside the try, so a rejected ID or time also goes through rollback
			// and cleanup before the exception leaves.
			try {
				#line 131 "src/evtedor/Context.hx"
				this.checkCommandTime(time);
				#line 133 "src/evtedor/Context.hx"
				// After checkCommandId passes, the returned value equals commandId. Writing it and
				// the time before the command runs means the command already sees the new
				// lastCommandId and lastCommandTime.
				int tmp = ((int) (this.checkCommandId(commandId)) );
				#line 133 "src/evtedor/Context.hx"
				this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "options", "lastCommandId"}), tmp);
				#line 134 "src/evtedor/Context.hx"
				this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "options", "lastCommandTime"}), time);
				#line 136 "src/evtedor/Context.hx"
				object result = this.commands.execute(time, name, @params);
				#line 138 "src/evtedor/Context.hx"
				// The description is taken from the transaction before commit is called; its hash
				// is stored next to it in the result.
				string changesDescription = this.transaction.generateChangesDescription();
				#line 141 "src/evtedor/Context.hx"
				global::haxe.root.Array changes = this.transaction.commit();
				#line 143 "src/evtedor/Context.hx"
				int tmp1 = Utils.hash(changesDescription);
				// Anonymous object with three object fields (command result, committed changes,
				// description text) and one number field holding the description's hash.
				return ((object) (new global::haxe.lang.DynamicObject(new int[]{142895325, 1288483075, 1913444537}, new object[]{result, changes, changesDescription}, new int[]{1158164430}, new double[]{((double) (tmp1) )})) );
			}
			catch (global::System.Exception exc) {
				#line 144 "src/evtedor/Context.hx"
				// Stores the caught exception in haxe.lang.Exceptions, undoes the transaction and
				// lets the executor clean up; the bare throw then rethrows the same exception with
				// its stack trace intact.
				global::haxe.lang.Exceptions.exception = exc;
				#line 146 "src/evtedor/Context.hx"
				this.transaction.rollback();
				#line 147 "src/evtedor/Context.hx"
				this.commands.cleanup();
				#line 148 "src/evtedor/Context.hx"
				throw;
			}
			
			}
		}
		
		
		///<summary>
		/// Проверка command_id
		///</summary>
		public virtual int checkCommandId(int commandId) {
			unchecked {
			#line 155 "src/evtedor/Context.hx"
			// Example: with lastCommandId 4 only 5 passes; a replayed 4 or a skipped-ahead 6 both
			// throw with the two numbers in the message.
			int expectedCommandId = this.getLastCommandId() + 1;
			#line 157 "src/evtedor/Context.hx"
			if (( commandId != expectedCommandId )) {
				#line 158 "src/evtedor/Context.hx"
				throw ((global::haxe.lang.HaxeException) (global::haxe.lang.HaxeException.wrap((("Попытка выполнения команды с ID, несоответствующим ожидаемому порядку (" + global::haxe.lang.Runtime.toString(((object) (commandId) ))) + (" != " + global::haxe.lang.Runtime.toString(((object) (expectedCommandId) )))) + ")")) );
			}
			
			#line 160 "src/evtedor/Context.hx"
			return expectedCommandId;
			}
		}
		
		
		///<summary>
		/// Проверка command_time
		///</summary>
		public virtual void checkCommandTime(double time) {
			unchecked {
			#line 167 "src/evtedor/Context.hx"
			// Same self.options walk as getLastCommandId. When self or options is missing the
			// floor is 0, so a negative time is rejected even for the first command.
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			#line 168 "src/evtedor/Context.hx"
			object options = ( (self != null) ? (global::haxe.lang.Runtime.getField(self, "options", 1610494814, true)) : (null) );
			#line 170 "src/evtedor/Context.hx"
			object lastCommandTime = ( (options != null) ? (((object) (global::haxe.lang.Runtime.getField_f(options, "lastCommandTime", 211422274, true)) )) : (null) );
			#line 172 "src/evtedor/Context.hx"
			double lastTime = ( (( lastCommandTime != null )) ? (global::haxe.lang.Runtime.toDouble(lastCommandTime)) : (((double) (0) )) );
			#line 174 "src/evtedor/Context.hx"
			// The comparison is strict, so a time equal to the last one is accepted. Example: with
			// last time 100, time 100 passes and 99.5 throws.
			if (( time < lastTime )) {
				#line 175 "src/evtedor/Context.hx"
				throw ((global::haxe.lang.HaxeException) (global::haxe.lang.HaxeException.wrap((("Попытка выполнения команды раньше последней выполненной (" + global::haxe.lang.Runtime.toString(((object) (time) ))) + (" < " + global::haxe.lang.Runtime.toString(((object) (lastTime) )))) + ")")) );
			}
			
			}
		}
		
		
		///<summary>
		/// Применяет к состоянию сразу несколько наборов изменений.
		///</summary>
		public virtual global::haxe.root.Array applyChanges(global::haxe.root.Array allChanges) {
			unchecked {
			#line 189 "src/evtedor/Context.hx"
			// Collects every converted change from all sets, in input order, and is returned at
			// the end.
			global::haxe.root.Array result = new global::haxe.root.Array<object>(new object[]{});
			#line 190 "src/evtedor/Context.hx"
			{
				#line 190 "src/evtedor/Context.hx"
				int _g = 0;
				#line 190 "src/evtedor/Context.hx"
				while (( _g < allChanges.length )) {
					#line 190 "src/evtedor/Context.hx"
					// Each element of allChanges is one set of raw change arrays.
					global::haxe.root.Array changes = ( (global::haxe.root.Array) (allChanges.__get(_g)) );
					#line 190 "src/evtedor/Context.hx"
					++ _g;
					#line 191 "src/evtedor/Context.hx"
					global::evtedor.Context_applyChanges_204__Fun mapper;
					// The mapper holds no state, so one instance is created on first use and kept
					// in the static __hx_current for all later calls.
					if (( global::evtedor.Context_applyChanges_204__Fun.__hx_current != null )) {
						mapper = global::evtedor.Context_applyChanges_204__Fun.__hx_current;
					}
					else {
						mapper = new global::evtedor.Context_applyChanges_204__Fun();
						global::evtedor.Context_applyChanges_204__Fun.__hx_current = mapper;
					}
					
					#line 191 "src/evtedor/Context.hx"
					global::haxe.root.Array cs = changes.map(mapper);
					#line 206 "src/evtedor/Context.hx"
					// Each set is written to storage before the next set is converted. If set N
					// holds a bad change kind, the sets before it stay applied and nothing here
					// undoes them.
					this.storage.applyChanges(cs);
					#line 207 "src/evtedor/Context.hx"
					result = result.concat(cs);
				}
				
			}
			
			#line 210 "src/evtedor/Context.hx"
			return result;
			}
		}
		
		
		///<summary>
		/// Патчит свойства в переданном объекте со свойствами на основе переданных групп.
		/// Эта функция изменяет переданный объект, не копируя его.
		///</summary>
		public virtual object getPatchedDefs(object defs, string[] groups) {
			unchecked {
			#line 218 "src/evtedor/Context.hx"
			// Passes the call straight to DefPatcher.applyDefPatches; nothing changes unless defs
			// carries a _patches field.
			return global::evtedor.core.DefPatcher.applyDefPatches(defs, groups);
			}
		}
		
		
		/// <summary>
		/// Game state; getLastCommandId, checkCommandTime and execute read and write its
		/// self.options entries.
		/// </summary>
		public global::evtedor.core.DataStorage storage;
		
		public global::evtedor.core.DefStorage defs;
		
		public global::evtedor.modules.Modules modules;
		
		public global::evtedor.core.Logger logger;
		
		public global::evtedor.services.ServiceProcessor serviceProcessor;
		
		/// <summary>
		/// Shared with storage and serviceProcessor. execute and both switch methods commit it, and
		/// execute rolls it back when anything inside it throws.
		/// </summary>
		public global::evtedor.core.TransactionManager transaction;
		
		/// <summary>
		/// Holds the Commands instance built from this context in the constructor; execute and its
		/// error path both use it.
		/// </summary>
		public global::evtedor.core.CommandExecutor commands;
		
		
		/// <summary>
		/// Dynamic field writes: each case maps a field-name hash to one of the seven fields and
		/// casts the value to that field's type; unknown hashes go to the base implementation.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			unchecked {
			switch (hash) {
				case 1045803208:
				{
					#line 28 "src/evtedor/Context.hx"
					this.commands = ((global::evtedor.core.CommandExecutor) (value) );
					#line 28 "src/evtedor/Context.hx"
					return value;
				}
				
				
				case 1266835934:
				{
					#line 23 "src/evtedor/Context.hx"
					this.transaction = ((global::evtedor.core.TransactionManager) (value) );
					#line 23 "src/evtedor/Context.hx"
					return value;
				}
				
				
				case 966316637:
				{
					#line 29 "src/evtedor/Context.hx"
					this.serviceProcessor = ((global::evtedor.services.ServiceProcessor) (value) );
					#line 29 "src/evtedor/Context.hx"
					return value;
				}
				
				
				case 1550374544:
				{
					#line 19 "src/evtedor/Context.hx"
					this.logger = ((global::evtedor.core.Logger) (value) );
					#line 19 "src/evtedor/Context.hx"
					return value;
				}
				
				
				case 2012930631:
				{
					#line 26 "src/evtedor/Context.hx"
					this.modules = ((global::evtedor.modules.Modules) (value) );
					#line 26 "src/evtedor/Context.hx"
					return value;
				}
				
				
				case 1114002190:
				{
					#line 24 "src/evtedor/Context.hx"
					this.defs = ((global::evtedor.core.DefStorage) (value) );
					#line 24 "src/evtedor/Context.hx"
					return value;
				}
				
				
				case 1151917883:
				{
					#line 22 "src/evtedor/Context.hx"
					this.storage = ((global::evtedor.core.DataStorage) (value) );
					#line 22 "src/evtedor/Context.hx"
					return value;
				}
				
				
				default:
				{
					#line 2 "src/evtedor/Context.hx"
					return base.__hx_setField(@field, hash, value, handleProperties);
				}
				
			}
			}
		}
		
		
		/// <summary>
		/// Dynamic reads: method hashes return a new Closure bound to this instance, field hashes
		/// return the current value, and anything else falls through to the base class.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
			switch (hash) {
				case 18846431:
				{
					#line 218 "src/evtedor/Context.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "getPatchedDefs", 18846431)) );
				}
				
				
				case 205126965:
				{
					#line 189 "src/evtedor/Context.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "applyChanges", 205126965)) );
				}
				
				
				case 524160784:
				{
					#line 166 "src/evtedor/Context.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "checkCommandTime", 524160784)) );
				}
				
				
				case 861653022:
				{
					#line 154 "src/evtedor/Context.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "checkCommandId", 861653022)) );
				}
				
				
				case 1275922997:
				{
					#line 130 "src/evtedor/Context.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "execute", 1275922997)) );
				}
				
				
				case 889085530:
				{
					#line 112 "src/evtedor/Context.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "getLastCommandId", 889085530)) );
				}
				
				
				case 43153345:
				{
					#line 99 "src/evtedor/Context.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "switchToOther", 43153345)) );
				}
				
				
				case 506045371:
				{
					#line 91 "src/evtedor/Context.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "switchToSelf", 506045371)) );
				}
				
				
				case 1062640133:
				{
					#line 85 "src/evtedor/Context.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "useServices", 1062640133)) );
				}
				
				
				case 380094943:
				{
					#line 79 "src/evtedor/Context.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "addServices", 380094943)) );
				}
				
				
				case 132813776:
				{
					#line 73 "src/evtedor/Context.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "setDefs", 132813776)) );
				}
				
				
				case 1169898256:
				{
					#line 65 "src/evtedor/Context.hx"
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "init", 1169898256)) );
				}
				
				
				case 1045803208:
				{
					#line 28 "src/evtedor/Context.hx"
					return this.commands;
				}
				
				
				case 1266835934:
				{
					#line 23 "src/evtedor/Context.hx"
					return this.transaction;
				}
				
				
				case 966316637:
				{
					#line 29 "src/evtedor/Context.hx"
					return this.serviceProcessor;
				}
				
				
				case 1550374544:
				{
					#line 19 "src/evtedor/Context.hx"
					return this.logger;
				}
				
				
				case 2012930631:
				{
					#line 26 "src/evtedor/Context.hx"
					return this.modules;
				}
				
				
				case 1114002190:
				{
					#line 24 "src/evtedor/Context.hx"
					return this.defs;
				}
				
				
				case 1151917883:
				{
					#line 22 "src/evtedor/Context.hx"
					return this.storage;
				}
				
				
				default:
				{
					#line 2 "src/evtedor/Context.hx"
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			}
		}
		
		
		/// <summary>
		/// Dynamic calls take arguments from dynargs by position and convert them with Runtime
		/// helpers. Methods without a result break out of the switch and return null.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
			unchecked {
			switch (hash) {
				case 18846431:
				{
					#line 218 "src/evtedor/Context.hx"
					return this.getPatchedDefs(((object) (dynargs[0]) ), ((string[]) (dynargs[1]) ));
				}
				
				
				case 205126965:
				{
					#line 189 "src/evtedor/Context.hx"
					return this.applyChanges(((global::haxe.root.Array) (dynargs[0]) ));
				}
				
				
				case 524160784:
				{
					#line 166 "src/evtedor/Context.hx"
					this.checkCommandTime(global::haxe.lang.Runtime.toDouble(dynargs[0]));
					#line 166 "src/evtedor/Context.hx"
					break;
				}
				
				
				case 861653022:
				{
					#line 154 "src/evtedor/Context.hx"
					return this.checkCommandId(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ));
				}
				
				
				case 1275922997:
				{
					#line 130 "src/evtedor/Context.hx"
					return this.execute(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ), global::haxe.lang.Runtime.toDouble(dynargs[1]), global::haxe.lang.Runtime.toString(dynargs[2]), ((global::haxe.root.Array) (dynargs[3]) ));
				}
				
				
				case 889085530:
				{
					#line 112 "src/evtedor/Context.hx"
					return ((object) (this.getLastCommandId()) );
				}
				
				
				case 43153345:
				{
					#line 99 "src/evtedor/Context.hx"
					return this.switchToOther(((object) (dynargs[0]) ));
				}
				
				
				case 506045371:
				{
					#line 91 "src/evtedor/Context.hx"
					return this.switchToSelf(((object) (dynargs[0]) ));
				}
				
				
				case 1062640133:
				{
					#line 85 "src/evtedor/Context.hx"
					this.useServices(global::haxe.lang.Runtime.toDouble(dynargs[0]));
					#line 85 "src/evtedor/Context.hx"
					break;
				}
				
				
				case 380094943:
				{
					#line 79 "src/evtedor/Context.hx"
					this.addServices(((global::haxe.root.Array) (dynargs[0]) ));
					#line 79 "src/evtedor/Context.hx"
					break;
				}
				
				
				case 132813776:
				{
					#line 73 "src/evtedor/Context.hx"
					this.setDefs(((object) (dynargs[0]) ));
					#line 73 "src/evtedor/Context.hx"
					break;
				}
				
				
				case 1169898256:
				{
					#line 65 "src/evtedor/Context.hx"
					this.init(((object) (dynargs[0]) ), ((object) (dynargs[1]) ), ((global::haxe.root.Array) (dynargs[2]) ));
					#line 65 "src/evtedor/Context.hx"
					break;
				}
				
				
				default:
				{
					#line 2 "src/evtedor/Context.hx"
					return base.__hx_invokeField(@field, hash, dynargs);
				}
				
			}
			
			#line 65 "src/evtedor/Context.hx"
			return default(object);
			}
		}
		
		
		/// <summary>
		/// Lists only the seven data fields, not the methods, before adding the base class's
		/// fields.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<string> baseArr) {
			unchecked {
			#line 2 "src/evtedor/Context.hx"
			baseArr.push("commands");
			#line 2 "src/evtedor/Context.hx"
			baseArr.push("transaction");
			#line 2 "src/evtedor/Context.hx"
			baseArr.push("serviceProcessor");
			#line 2 "src/evtedor/Context.hx"
			baseArr.push("logger");
			#line 2 "src/evtedor/Context.hx"
			baseArr.push("modules");
			#line 2 "src/evtedor/Context.hx"
			baseArr.push("defs");
			#line 2 "src/evtedor/Context.hx"
			baseArr.push("storage");
			#line 2 "src/evtedor/Context.hx"
			base.__hx_getFields(baseArr);
			}
		}
		
		
	}
	
	
	/// <summary>
	/// Stateless converter that applyChanges uses to turn one raw change array into a Change value.
	/// </summary>
	public class Context_applyChanges_204__Fun : global::haxe.lang.Function {
		
		public Context_applyChanges_204__Fun() : base(1, 0) {
		}
		
		
		public static global::evtedor.Context_applyChanges_204__Fun __hx_current;
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
			#line 191 "src/evtedor/Context.hx"
			// A value may arrive in the number slot with the object slot set to Runtime.undefined;
			// the code takes whichever slot holds it and treats it as an array.
			global::haxe.root.Array change = ( (global::haxe.root.Array) (( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (((global::haxe.root.Array) (((object) (__fn_float1) )) )) : (((global::haxe.root.Array) (__fn_dyn1) )) )) );
			#line 192 "src/evtedor/Context.hx"
			// Element 0 names the kind. Example: ["set", ["map","x"], 5] becomes
			// Change.Set(["map","x"], 5, null), and ["delete", ["map","x"]] becomes
			// Change.Delete(["map","x"], null); the old value is always null here.
			string action = global::haxe.lang.Runtime.toString(change.__get(0));
			#line 193 "src/evtedor/Context.hx"
			switch (action) {
				case "delete":
				{
					#line 194 "src/evtedor/Context.hx"
					return global::evtedor.core.Change.Delete(((global::haxe.root.Array) (change.__get(1)) ), default(object));
				}
				
				
				case "set":
				{
					#line 197 "src/evtedor/Context.hx"
					return global::evtedor.core.Change.Set(((global::haxe.root.Array) (change.__get(1)) ), change.__get(2), default(object));
				}
				
				
				default:
				{
					#line 200 "src/evtedor/Context.hx"
					// Any other kind stops the whole applyChanges call at this change.
					throw ((global::haxe.lang.HaxeException) (global::haxe.lang.HaxeException.wrap(("Invalid change kind: " + action))) );
				}
				
			}
			}
		}
		
	}
	
	
	/// <summary>
	/// Rollback handler installed on the TransactionManager; it keeps its context and forwards each
	/// call to that context's storage.
	/// </summary>
	public class Context___hx_ctor_evtedor_Context_55__Fun : global::haxe.lang.Function {
		
		public Context___hx_ctor_evtedor_Context_55__Fun(global::evtedor.Context _gthis) : base(2, 0) {
			unchecked {
			#line 36 "src/evtedor/Context.hx"
			this._gthis = _gthis;
		}
		}
		
		
		public override object __hx_invoke2_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
			unchecked {
			#line 55 "src/evtedor/Context.hx"
			// Same slot selection as the applyChanges mapper: the first argument is used as an
			// array and the second is passed on as is.
			global::haxe.root.Array d = ( (global::haxe.root.Array) (( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (((global::haxe.root.Array) (((object) (__fn_float1) )) )) : (((global::haxe.root.Array) (__fn_dyn1) )) )) );
			#line 55 "src/evtedor/Context.hx"
			object ex = ( (( __fn_dyn2 == global::haxe.lang.Runtime.undefined )) ? (((object) (__fn_float2) )) : (__fn_dyn2) );
			#line 55 "src/evtedor/Context.hx"
			this._gthis.storage.rollback(d, ex);
			#line 36 "src/evtedor/Context.hx"
			// The handler has no result, so null is always returned.
			return null;
		}
		}
		
		
		public global::evtedor.Context _gthis;
		
	}
}
