/*
 * Drives a player's tutorial entirely through the storage record under "self": one current stage
 * in tutorialStage, a priority-ordered tutorialStageQueue of waiting stages, a tutorialStagesDone
 * map that blocks restarts, and per-stage session targets in tutorialSessionListeners. Game events
 * such as signals hooked in the constructor, battle, clan, map and hero calls run tryStart checks
 * that feed setTutorStage. setTutorStage then makes a stage current, queues it or refuses it,
 * based on done flags, def restrictions and canStartTutorialStage. When a stage ends through
 * completeStage, trySkipStage or a plain release, releaseTutorStage promotes the first queued
 * stage that setTutorStage accepts. While a stage is current, getCommandState matches incoming
 * commands against that stage's def actions, and execute forwards matched ones to CommandsOverride
 * by method name.
 */
namespace evtedor.modules {
	/// <summary>
	/// Keeps no tutorial state in its own fields; every read and write goes through
	/// context.storage.data and context.storage, so two instances sharing one context see the same
	/// stage, queue and done flags.
	/// </summary>
	public class TutorialModule : global::haxe.lang.HxObject {
		
		/// <summary>
		/// Runs no setup: context and the helpers stay null until assigned, for instance through
		/// __hx_setField, so no tutorial method can be used on such an instance before that.
		/// </summary>
		public TutorialModule(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public TutorialModule(global::evtedor.Context context) {
			global::evtedor.modules.TutorialModule.__hx_ctor_evtedor_modules_TutorialModule(this, context);
		}
		
		
		/// <summary>
		/// Order matters here: commandsOverride is built before cheatTutorialHelper because that
		/// helper receives the same instance, so both work on one override object. The map and
		/// battle listeners and the three signal closures are registered last, after every field
		/// they may reach is already set.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_TutorialModule(global::evtedor.modules.TutorialModule __hx_this, global::evtedor.Context context) {
			__hx_this.context = context;
			__hx_this.commandsOverride = new global::evtedor.modules.tutorial.CommandsOverride(context.storage, context.defs, context.modules);
			__hx_this.resourcesHelper = new global::evtedor.modules.tutorial.ResourcesHelper(context);
			__hx_this.cheatTutorialHelper = new global::evtedor.modules.tutorial.CheatTutorialHelper(context, __hx_this.commandsOverride);
			global::evtedor.StateMapStorage map = context.modules.mapStorage;
			global::evtedor.modules.IMapChangeListener listener = new global::evtedor.modules.tutorial.TutorialListener(context);
			map.changeHandler.addListener(listener);
			context.modules.battle.changeHandler.addListener(new global::evtedor.modules.tutorial.TutorialBattleListener(context));
			// Each signal handler is a Closure naming a method of this instance; it is resolved by
			// name against this object's dynamic dispatch in __hx_invokeField, so those cases must
			// stay in step with the method names and parameter lists.
			context.modules.player.levelChanged.push(new global::haxe.lang.Closure(__hx_this, global::haxe.lang.Runtime.toString("onPlayerLevelChanged"), ((int) (1160624592) )));
			context.modules.clan.joinClanSignal.push(new global::haxe.lang.Closure(__hx_this, global::haxe.lang.Runtime.toString("onJoinClan"), ((int) (311482655) )));
			context.modules.heroExpertise.expertiseLevelChanged.push(new global::haxe.lang.Closure(__hx_this, global::haxe.lang.Runtime.toString("onExpertiseLevelChanged"), ((int) (1663308386) )));
		}
		
		
		/// <summary>
		/// Prefixes every message with "[Tutorial] " and hands haxe.Log.trace an object carrying
		/// this method, class and file name as call-site info, so queue changes can be told apart
		/// in the log.
		/// </summary>
		public static void tutorialTrace(string s) {
			global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.concat("[Tutorial] ", s), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"tutorialTrace", "evtedor.modules.TutorialModule", "TutorialModule.hx"}, new int[]{1981972957}, new double[]{((double) (578) )}));
		}
		
		
		/// <summary>
		/// Source of everything this module reads or changes: storage.data is the player's saved
		/// record, storage writes it, defs holds stage definitions and commonVariables, modules
		/// reaches sibling modules including context.modules.tutorial.
		/// </summary>
		public global::evtedor.Context context;
		
		/// <summary>
		/// Receiver of the reflective calls made by execute; getCommandState treats an action alias
		/// as an override only when this object has a field with that name. execute writes
		/// commandTime here just before each call.
		/// </summary>
		public global::evtedor.modules.tutorial.CommandsOverride commandsOverride;
		
		public global::evtedor.modules.tutorial.CheatTutorialHelper cheatTutorialHelper;
		
		/// <summary>
		/// Used here only by checkStateForClanWar to grant clan-war resources.
		/// </summary>
		public global::evtedor.modules.tutorial.ResourcesHelper resourcesHelper;
		
		private static global::System.Collections.Generic.Dictionary<string, int> __hx_toString_field_ids;
		
		/// <summary>
		/// Each player level change re-runs the enter-name check, which reads the current level
		/// from the player module and starts nothing below level 4.
		/// </summary>
		public virtual void onPlayerLevelChanged(int level) {
			this.tryStartEnterNameTutor();
		}
		
		
		/// <summary>
		/// Each expertise level change re-runs the hero-abilities check, which needs at least one
		/// hero with an open ability slot.
		/// </summary>
		public virtual void onExpertiseLevelChanged(int level) {
			this.tryStartHeroAbilitiesTutor();
		}
		
		
		/// <summary>
		/// Level 4 is the threshold: at level 3 nothing happens, at 4 or above enterName0 is
		/// requested at the queue's end through context.modules.tutorial. setTutorStage drops the
		/// request when the stage is done or already current, and queueStage ignores an id already
		/// queued, so repeated level-ups add no duplicates.
		/// </summary>
		public virtual void tryStartEnterNameTutor() {
			if (( this.context.modules.player.getCurrentLevel() >= 4 )) {
				this.context.modules.tutorial.setTutorStage(((string) ("enterName0") ), ((global::evtedor.modules.TutorialPriority) (global::evtedor.modules.TutorialPriority.atBottomOfQueue) ));
			}
		}
		
		
		/// <summary>
		/// Joining a clan also re-checks enter-name, then schedules clan3-chat for a later session
		/// through addSessionListener, which does nothing if that stage is already done.
		/// </summary>
		public virtual void onJoinClan() {
			this.tryStartEnterNameTutor();
			this.context.modules.tutorial.addSessionListener(((string) ("clan3-chat") ));
		}
		
		
		/// <summary>
		/// Runs at the start of a session. A stage left current from before is either skipped,
		/// since trySkipStage marks non-main stages done and clears them, or dropped because
		/// canStartTutorialStage no longer holds; both paths then call releaseTutorStage to promote
		/// the next queued stage. Main-tutor stages that still pass the gate stay current. Session
		/// listeners are checked last, so any stage they request is queued behind a stage promoted
		/// here.
		/// </summary>
		public virtual void sessionStart() {
			global::evtedor.modules.TutorialModule _gthis = this;
			// A record without self, or without a tutorialStage, leaves curStage null and the
			// method goes straight to the listener check.
			object _g17 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			string curStage = ( (( _g17 != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g17, "tutorialStage", 1499459136, true))) : (default(string)) );
			if (!(( curStage is null ))) {
				string c = curStage;
				// The || short-circuits: when trySkipStage returns true the stage is already
				// marked done and canStartTutorialStage is not consulted; a main-tutor stage
				// reaches the gate and is released only if the gate now fails.
				if (( _gthis.trySkipStage(c) || !( _gthis.canStartTutorialStage(c) ) )) {
					_gthis.releaseTutorStage();
				}
			}
			this.checkSessionListeners();
		}
		
		
		/// <summary>
		/// Classifies an incoming command against the current stage. No current stage, or no
		/// matching action in the stage def, gives none. An action alias that names a field of
		/// commandsOverride gives commandWithOverride, carrying the call args, stage id and def. An
		/// alias equal to the command itself gives commandWithoutOverride. Any other alias is
		/// treated as a config error and throws.
		/// </summary>
		public virtual global::evtedor.modules.TutorialStateOfCommand getCommandState(string commandName, global::haxe.root.Array args) {
			object _g9 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			string _g1 = ( (( _g9 != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g9, "tutorialStage", 1499459136, true))) : (default(string)) );
			string _hx_local_1 = _g1;
			if (( _hx_local_1 is null )) {
				return global::evtedor.modules.TutorialStateOfCommand.none;
			}
			else {
				string s = _hx_local_1;
				// The def for the current stage must exist under tutorial; a current id with no
				// def throws instead of letting the command through untagged.
				object _g2 = this.context.defs._get(new global::haxe.root.Array(new object[]{"tutorial", s}));
				if (( _g2 is null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:78: characters 37-82)");
				}
				object def = _g2;
				string overrideName = this.getTutorialMethod(commandName, def, args);
				if (( overrideName is null )) {
					return global::evtedor.modules.TutorialStateOfCommand.none;
				}
				else {
					// Reflect.field looks the alias up on the override object; only whether the
					// field exists decides the override path, and the fetched value is what
					// execute later calls.
					object _g5 = global::haxe.root.Reflect.field(this.commandsOverride, overrideName);
					if (!(( _g5 is null ))) {
						object o = _g5;
						return global::evtedor.modules.TutorialStateOfCommand.commandWithOverride(o, args, s, def);
					}
					else {
						if (( overrideName == commandName )) {
							return global::evtedor.modules.TutorialStateOfCommand.commandWithoutOverride(overrideName, s, def);
						}
						else {
							throw global::haxe.lang.HaxeException.wrap(( ( ( ( "Tutorial stage contains overide alias " + ( (( overrideName )) ) ) + " which is not in in CommandsOverride nor match commandName " ) + ( (( commandName )) ) ) + "." ));
						}
					}
				}
			}
		}
		
		
		/// <summary>
		/// Finds the first action in def.actions whose name equals commandName and returns its
		/// execute alias only if every entry of that action's args matches. Each key is parsed as
		/// an index into args, and the value there is compared as a string with the def's value. A
		/// mismatch, or args too short for an index, returns null at once and later actions with
		/// the same name are not tried. No action with that name also gives null.
		/// </summary>
		public virtual string getTutorialMethod(string commandName, object def, global::haxe.root.Array args) {
			int _g1 = 0;
			global::haxe.root.Array _g = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(def, "actions", 1731068925, true)) );
			while (( _g1 < _g.length )) {
				object action = _g.__get(_g1);
				 ++_g1;
				if (( ( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(action, "name", 1224700491, true)) ) == commandName )) {
					int _g11 = 0;
					// Example: an action with args {"1": "c7"} called with args ["u3", "c7"]
					// compares args[1], "c7", with "c7" and returns the action's execute alias;
					// with args ["u3"] index 1 is out of range and null comes back.
					global::haxe.root.Array _g3 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(global::haxe.lang.Runtime.getField(action, "args", 1081380189, true));
					while (( _g11 < _g3.length )) {
						string key1 = global::haxe.lang.Runtime.toString(_g3.__get(_g11));
						 ++_g11;
						int i = global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(key1));
						bool _g18 = false;
						// An index at or beyond args.length counts as a mismatch, so a shorter
						// call never matches a def that names that position.
						if (( args.length > i )) {
							string _hx_str = ( (( global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(action, "args", 1081380189, true), key1)) )) );
							_g18 = ( ( ( ( global::haxe.lang.Runtime.toString(args.__get(i)) )) != _hx_str ) );
						}
						else {
							_g18 = true;
						}
						if (_g18) {
							return null;
						}
					}
					// All indexed args matched. The alias may be the command's own name or a
					// CommandsOverride field name; getCommandState decides which of the two it is.
					return global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(action, "execute", 1275922997, true));
				}
			}
			return null;
		}
		
		
		/// <summary>
		/// Only the commandWithOverride case, enum index 1, can run. The time is stored on
		/// commandsOverride first so the override method can read it during the call. The method
		/// value held in overridedMethodField is then invoked reflectively on commandsOverride with
		/// the captured args, and its result is returned. Any other state throws, so callers must
		/// pass only states from getCommandState that carry an override.
		/// </summary>
		public virtual object execute(double time, global::evtedor.modules.TutorialStateOfCommand commandState) {
			if (( commandState._hx_index == 1 )) {
				this.commandsOverride.commandTime = ((double) (time) );
				return global::haxe.root.Reflect.callMethod(this.commandsOverride, ((global::evtedor.modules.TutorialStateOfCommand_commandWithOverride) (commandState) ).overridedMethodField, ((global::haxe.root.Array) (((global::evtedor.modules.TutorialStateOfCommand_commandWithOverride) (commandState) ).args) ));
			}
			else {
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Try to execute command with no overrides: ", global::haxe.root.Std.@string(commandState)), "."));
			}
		}
		
		
		/// <summary>
		/// Retreating ends a current microcontrol0 or swipe0 stage without marking it done.
		/// releaseTutorStage only clears tutorialStage and promotes the queue, so
		/// tryStartSwipeTutor or tryStartMicrocontrolTutor can offer the stage again at a later
		/// battle start. Any other current stage is left untouched.
		/// </summary>
		public virtual void battleRetreat() {
			object _g1 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			string curStage = ( (( _g1 != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g1, "tutorialStage", 1499459136, true))) : (default(string)) );
			if (!(( curStage is null ))) {
				string s = curStage;
				switch (s) {
					case "microcontrol0":
					{
						this.releaseTutorStage();
						break;
					}
					
					
					case "swipe0":
					{
						this.releaseTutorStage();
						break;
					}
					
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Keeps self.tutorialBattleCnt as a run of battles in which no action was named flare. The
		/// count, which counts as 0 when missing, rises by one for each such battle and drops to 0
		/// as soon as a battle contains a flare. Example: stored 2, a battle without flare writes
		/// 3; the next battle with one flare writes 0. tryStartMicrocontrolTutor compares this run
		/// against its threshold.
		/// </summary>
		public virtual void battleEndListener(global::haxe.root.Array actions, int duration) {
			object _g5 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			object _g3 = ( (( _g5 != null )) ? (global::haxe.lang.Runtime.getField(_g5, "tutorialBattleCnt", 2135749011, true)) : (null) );
			int tutorialBattleCnt = ( (( _g3 != null )) ? (global::haxe.lang.Runtime.toInt(_g3)) : (0) );
			bool _g1 = false;
			int _g = 0;
			while (( _g < actions.length )) {
				object act = actions.__get(_g);
				 ++_g;
				// Only whether a flare occurred matters, so the scan stops at the first one.
				if (( ( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(act, "name", 1224700491, true)) ) == "flare" )) {
					_g1 = true;
					break;
				}
				
			}
			
			if (!( _g1 )) {
				tutorialBattleCnt++;
			}
			else {
				tutorialBattleCnt = 0;
			}
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "tutorialBattleCnt"}), tutorialBattleCnt);
		}
		
		
		/// <summary>
		/// While any stage is current the method returns without recording anything. Otherwise
		/// openGlobalMap0 is written into tutorialStagesDone, so opening a cell while no stage runs
		/// retires that stage for good and setTutorStage refuses it from then on.
		/// </summary>
		public virtual void cellOpened(string cellId) {
			bool _g = false;
			object _g1 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			if (( ( (( _g1 != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g1, "tutorialStage", 1499459136, true))) : (default(string)) ) != null )) {
				_g = true;
			}
			if (_g) {
				return;
			}
			string openGlobalMap0 = "openGlobalMap0";
			object _g2 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			string _hx_local_3 = ( (( _g2 != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g2, "tutorialStage", 1499459136, true))) : (default(string)) );
			if (( ( !( _hx_local_3 is null ) ) && ( _hx_local_3 == openGlobalMap0 ) )) {
				this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "tutorialStage"}));
			}
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "tutorialStagesDone", openGlobalMap0}), true);
		}
		
		
		/// <summary>
		/// Marks strengthenSquad0 done whether or not it is current, and clears tutorialStage only
		/// if it is the current one. Unlike completeStage it neither follows nextStage nor calls
		/// releaseTutorStage, so any queued stage keeps waiting.
		/// </summary>
		public virtual void setStrengthenTutorComplete() {
			object _g = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			string _hx_local_1 = ( (( _g != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g, "tutorialStage", 1499459136, true))) : (default(string)) );
			if (( ( !( _hx_local_1 is null ) ) && ( _hx_local_1 == "strengthenSquad0" ) )) {
				this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "tutorialStage"}));
			}
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "tutorialStagesDone", "strengthenSquad0"}), true);
		}
		
		
		/// <summary>
		/// Reacts to losing a mine cell during a capture-mine stage. For captureMine0 the stage
		/// ends only if the lost cell is the one stored in tutorialCapturedCellId; that id is
		/// deleted, then releaseTutorStage clears the stage. Any other id matching the pattern,
		/// such as captureMine3, releases on the same cell match but keeps the stored id. Released
		/// stages are not marked done.
		/// </summary>
		public virtual void mineLost(string cellId) {
			global::evtedor.modules.TutorialModule _gthis = this;
			object _g = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			string _hx_local_1 = ( (( _g != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g, "tutorialStage", 1499459136, true))) : (default(string)) );
			if (!(( _hx_local_1 is null ))) {
				string s = _hx_local_1;
				if (( s == "captureMine0" )) {
					object _g17 = global::haxe.lang.Runtime.getField(_gthis.context.storage.data, "self", ((int) (1280347020) ), true);
					string _hx_tmp = ( (( _g17 != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g17, "tutorialCapturedCellId", 1522355737, true))) : (default(string)) );
					if (( ( !( _hx_tmp is null ) ) && ( _hx_tmp == cellId ) )) {
						_gthis.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "tutorialCapturedCellId"}));
						_gthis.releaseTutorStage();
					}
				}
				else {
					// The whole id must match: captureMine12 qualifies, while captureMine or
					// captureMineA do not, since the suffix needs at least one digit and nothing
					// after it.
					if (( new global::haxe.root.EReg("^captureMine\\d+$", "" ).match(s) )) {
						object _g18 = global::haxe.lang.Runtime.getField(_gthis.context.storage.data, "self", ((int) (1280347020) ), true);
						string _hx_tmp1 = ( (( _g18 != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g18, "tutorialCapturedCellId", 1522355737, true))) : (default(string)) );
						if (( ( !( _hx_tmp1 is null ) ) && ( _hx_tmp1 == cellId ) )) {
							_gthis.releaseTutorStage();
						}
					}
				}
			}
		}
		
		
		/// <summary>
		/// Leaving a clan retires a current clanWar0 to clanWar3 stage: it is cleared, marked done,
		/// and the next queued stage is promoted. The four cases differ only in the stage id. Other
		/// current stages, and clan-war stages that are only queued, are untouched.
		/// </summary>
		public virtual void leaveClan() {
			object _g = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			string _hx_local_1 = ( (( _g != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g, "tutorialStage", 1499459136, true))) : (default(string)) );
			string st = _hx_local_1;
			if (!(( st is null ))) {
				string tmp = st;
				switch (tmp) {
					case "clanWar0":
					{
						{
							// Works through context.modules.tutorial rather than this. The done
							// flag is set before releaseTutorStage runs, so the release cannot
							// bring the same clan-war stage back from the queue.
							global::evtedor.modules.TutorialModule _g2 = this.context.modules.tutorial;
							string st1 = ( (( "clanWar0" )) );
							global::evtedor.modules.TutorialModule _gthis = _g2;
							object _g1 = global::haxe.lang.Runtime.getField(_gthis.context.storage.data, "self", ((int) (1280347020) ), true);
							string _hx_tmp = ( (( _g1 != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g1, "tutorialStage", 1499459136, true))) : (default(string)) );
							if (( ( !( _hx_tmp is null ) ) && ( _hx_tmp == st1 ) )) {
								_gthis.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "tutorialStage"}));
							}
							_gthis.context.storage._set(new global::haxe.root.Array(new object[]{"self", "tutorialStagesDone", st1}), true);
							this.context.modules.tutorial.releaseTutorStage();
							break;
						}
						
						
					}
					
					
					case "clanWar1":
					{
						{
							global::evtedor.modules.TutorialModule _g21 = this.context.modules.tutorial;
							string st2 = ( (( "clanWar1" )) );
							global::evtedor.modules.TutorialModule _gthis1 = _g21;
							object _g11 = global::haxe.lang.Runtime.getField(_gthis1.context.storage.data, "self", ((int) (1280347020) ), true);
							string _hx_tmp = ( (( _g11 != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g11, "tutorialStage", 1499459136, true))) : (default(string)) );
							if (( ( !( _hx_tmp is null ) ) && ( _hx_tmp == st2 ) )) {
								_gthis1.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "tutorialStage"}));
							}
							_gthis1.context.storage._set(new global::haxe.root.Array(new object[]{"self", "tutorialStagesDone", st2}), true);
							this.context.modules.tutorial.releaseTutorStage();
							break;
						}
						
						
					}
					
					
					case "clanWar2":
					{
						{
							global::evtedor.modules.TutorialModule _g22 = this.context.modules.tutorial;
							string st3 = ( (( "clanWar2" )) );
							global::evtedor.modules.TutorialModule _gthis2 = _g22;
							object _g111 = global::haxe.lang.Runtime.getField(_gthis2.context.storage.data, "self", ((int) (1280347020) ), true);
							string _hx_tmp = ( (( _g111 != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g111, "tutorialStage", 1499459136, true))) : (default(string)) );
							if (( ( !( _hx_tmp is null ) ) && ( _hx_tmp == st3 ) )) {
								_gthis2.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "tutorialStage"}));
							}
							_gthis2.context.storage._set(new global::haxe.root.Array(new object[]{"self", "tutorialStagesDone", st3}), true);
							this.context.modules.tutorial.releaseTutorStage();
							break;
						}
						
						
					}
					
					
					case "clanWar3":
					{
						{
							global::evtedor.modules.TutorialModule _g23 = this.context.modules.tutorial;
							string st4 = ( (( "clanWar3" )) );
							global::evtedor.modules.TutorialModule _gthis3 = _g23;
							object _g112 = global::haxe.lang.Runtime.getField(_gthis3.context.storage.data, "self", ((int) (1280347020) ), true);
							string _hx_tmp = ( (( _g112 != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g112, "tutorialStage", 1499459136, true))) : (default(string)) );
							if (( ( !( _hx_tmp is null ) ) && ( _hx_tmp == st4 ) )) {
								_gthis3.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "tutorialStage"}));
							}
							_gthis3.context.storage._set(new global::haxe.root.Array(new object[]{"self", "tutorialStagesDone", st4}), true);
							this.context.modules.tutorial.releaseTutorStage();
							break;
						}
						
						
					}
					
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Swipe is tried first. If it makes swipe0 current, tryStartMicrocontrolTutor sees a
		/// current stage and backs off, so at most one of the two starts per battle.
		/// </summary>
		public virtual void battleStart() {
			this.tryStartSwipeTutor();
			this.tryStartMicrocontrolTutor();
		}
		
		
		/// <summary>
		/// Offers heroAbilities0 once any hero has an open ability slot. It returns early if the
		/// stage is done, current or already waiting in the queue, and it throws if self.heroes is
		/// missing. The first hero with a slot count above 0 is enough to request the stage at the
		/// queue's end.
		/// </summary>
		public virtual void tryStartHeroAbilitiesTutor() {
			string tutorName = "heroAbilities0";
			bool tutorDoneOrCurrent = false;
			object _g1 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			object _g = ( (( _g1 != null )) ? (global::haxe.lang.Runtime.getField(_g1, "tutorialStagesDone", 961821781, true)) : (default(object)) );
			if (( ( _g != null ) && global::haxe.lang.Runtime.toBool(global::haxe.root.Reflect.field(_g, tutorName)) )) {
				tutorDoneOrCurrent = true;
			}
			else {
				bool _g2 = false;
				object _g11 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
				string _hx_local_2 = ( (( _g11 != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g11, "tutorialStage", 1499459136, true))) : (default(string)) );
				if (( ( !( _hx_local_2 is null ) ) && ( _hx_local_2 == tutorName ) )) {
					_g2 = true;
				}
				tutorDoneOrCurrent = _g2;
			}
			if (( tutorDoneOrCurrent || this.isTutorInQueue(tutorName) )) {
				return;
			}
			bool _hx_local_0 = false;
			object _g12 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			object _g3 = ( (( _g12 != null )) ? (global::haxe.lang.Runtime.getField(_g12, "heroes", 138740456, true)) : (null) );
			object _g13 = ( (( _g3 != null )) ? (_g3) : (default(object)) );
			if (( _g13 is null )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:239: characters 22-61)");
			}
			object _hx_tmp = _g13;
			global::haxe.root.Array _g4 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(_hx_tmp);
			int _g31 = 0;
			while (( _g31 < _g4.length )) {
				string k1 = global::haxe.lang.Runtime.toString(_g4.__get(_g31));
				 ++_g31;
				// Keys of self.heroes are hero ids as strings, so each one is parsed back to int
				// for getHeroOpenSlotsCount.
				if (( ( this.context.modules.heroAbilities.getHeroOpenSlotsCount(global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k1))) ) > 0 )) {
					_hx_local_0 = true;
					break;
				}
				
			}
			
			if (!( _hx_local_0 )) {
				return;
			}
			this.setTutorStage(tutorName, global::evtedor.modules.TutorialPriority.atBottomOfQueue);
		}
		
		
		/// <summary>
		/// Offers expertiseCards0 when it is not yet done, at player level 4 or more, and when the
		/// heroes query finds a hero for it, with -1 meaning none. Unlike the hero-abilities check
		/// it does not look at the current stage or queue first; setTutorStage and queueStage
		/// handle those cases.
		/// </summary>
		public virtual void tryStartExpCardTutorial() {
			object _g1 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			object _g = ( (( _g1 != null )) ? (global::haxe.lang.Runtime.getField(_g1, "tutorialStagesDone", 961821781, true)) : (default(object)) );
			if (( ( _g != null ) && global::haxe.lang.Runtime.toBool(global::haxe.root.Reflect.field(_g, "expertiseCards0")) )) {
				return;
			}
			if (( this.context.modules.player.getCurrentLevel() < 4 )) {
				return;
			}
			if (( this.context.modules.heroes.queries.getHeroForExpertiseCardTutorial() == -1 )) {
				return;
			}
			this.setTutorStage(((string) ("expertiseCards0") ), ((global::evtedor.modules.TutorialPriority) (global::evtedor.modules.TutorialPriority.atBottomOfQueue) ));
		}
		
		
		/// <summary>
		/// Offers swipe0 only when it is not done, no stage is current, and the player has at least
		/// two usable squads. self.squads must exist, otherwise the method throws.
		/// </summary>
		public virtual void tryStartSwipeTutor() {
			bool _g16 = false;
			object _g12 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			object _g18 = ( (( _g12 != null )) ? (global::haxe.lang.Runtime.getField(_g12, "tutorialStagesDone", 961821781, true)) : (null) );
			if (( ( _g18 != null ) && global::haxe.lang.Runtime.toBool(global::haxe.root.Reflect.field(_g18, "swipe0")) )) {
				_g16 = true;
			}
			else {
				bool _g17 = false;
				object _g111 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
				string _hx_tmp = ( (( _g111 != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g111, "tutorialStage", 1499459136, true))) : (default(string)) );
				if (!(( _hx_tmp is null ))) {
					_g17 = true;
				}
				_g16 = _g17;
			}
			if (!( _g16 )) {
				object _g13 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
				object _g19 = ( (( _g13 != null )) ? (global::haxe.lang.Runtime.getField(_g13, "squads", 1492251769, true)) : (null) );
				if (( _g19 is null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:267: characters 26-65)");
				}
				object _g15 = _g19;
				// With one squad entry or none, the count is skipped entirely and nothing starts.
				if (( global::haxe.root.Reflect.fields(_g15).length > 1 )) {
					// A squad is usable when its units.count is above 0, or when it has no units
					// but carries a heroId whose hero record has no deathEndTime. Example: squads
					// A (count 5), B (count 0, hero alive) and C (count 0, no heroId) give 2,
					// which is more than 1, so swipe0 starts. Missing units, or a heroId with no
					// hero record, throws.
					int _g14 = 0;
					global::haxe.root.Array fields = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(_g15);
					int _g112 = 0;
					while (( _g112 < fields.length )) {
						string k = global::haxe.lang.Runtime.toString(fields.__get(_g112));
						 ++_g112;
						object _g110 = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(_g15, k), "units", 652700015, true);
						if (( _g110 is null )) {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:271: characters 39-65)");
						}
						object squad = _g110;
						if (( ( global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField_f(squad, "count", 1248019663, true)) ) > 0 )) {
							 ++_g14;
						}
						else {
							if (!(( global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(_g15, k), "heroId", 138734197, true) is null ))) {
								object _g113 = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(_g15, k), "heroId", 138734197, true);
								int id = 0;
								if (( _g113 is null )) {
									throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:279: characters 38-65)");
								}
								else {
									id = global::haxe.lang.Runtime.toInt(_g113);
								}
								object _g115 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
								object _g116 = ( (( _g115 != null )) ? (global::haxe.lang.Runtime.getField(_g115, "heroes", 138740456, true)) : (null) );
								object _hx_tmp = ( (( _g116 != null )) ? (global::haxe.root.Reflect.field(_g116, global::haxe.root.Std.@string(((object) (id) )))) : (default(object)) );
								if (( _hx_tmp is null )) {
									throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:280: characters 36-83)");
								}
								object _g117 = _hx_tmp;
								if (( global::haxe.lang.Runtime.getField(_g117, "deathEndTime", 823340212, true) is null )) {
									 ++_g14;
								}
								
							}
							
						}
						
					}
					
					if (( _g14 > 1 )) {
						this.setTutorStage(((string) ("swipe0") ), ((global::evtedor.modules.TutorialPriority) (global::evtedor.modules.TutorialPriority.atBottomOfQueue) ));
					}
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Offers microcontrol0 when it is not done, no stage is current, and tutorialBattleCnt (0
		/// if missing) has reached commonVariables.battlesWithoutMicrocontrol. Example: with
		/// threshold 3, a counter of 3 starts it and a counter of 2 does not. battleEndListener
		/// resets the counter to 0 after a flare.
		/// </summary>
		public virtual void tryStartMicrocontrolTutor() {
			bool _g16 = false;
			object _g12 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			object _g18 = ( (( _g12 != null )) ? (global::haxe.lang.Runtime.getField(_g12, "tutorialStagesDone", 961821781, true)) : (null) );
			if (( ( _g18 != null ) && global::haxe.lang.Runtime.toBool(global::haxe.root.Reflect.field(_g18, "microcontrol0")) )) {
				_g16 = true;
			}
			else {
				bool _g17 = false;
				object _g111 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
				string _hx_tmp = ( (( _g111 != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g111, "tutorialStage", 1499459136, true))) : (default(string)) );
				if (!(( _hx_tmp is null ))) {
					_g17 = true;
				}
				_g16 = _g17;
			}
			if (!( _g16 )) {
				int minBattlesCount = global::haxe.lang.Runtime.toInt(this.context.defs._get(new global::haxe.root.Array(new object[]{"commonVariables", "battlesWithoutMicrocontrol"})));
				object _g13 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
				object _g19 = ( (( _g13 != null )) ? (global::haxe.lang.Runtime.getField(_g13, "tutorialBattleCnt", 2135749011, true)) : (null) );
				if (( ( ( _g19 is null ) ? (0) : (global::haxe.lang.Runtime.toInt(_g19)) ) >= minBattlesCount )) {
					this.setTutorStage(((string) ("microcontrol0") ), ((global::evtedor.modules.TutorialPriority) (global::evtedor.modules.TutorialPriority.atBottomOfQueue) ));
				}
			}
		}
		
		
		/// <summary>
		/// Offers lockHero only after at least one hero has been sacrificed (sacrificedHeroesCount
		/// above 0) and while no hero has locked set to true; it is skipped once done. It uses
		/// dropCurrent, so a running stage is marked done and replaced.
		/// </summary>
		public virtual void tryStartLockHeroTutor() {
			bool doLocked = true;
			string lockedTutor = "lockHero";
			object _g1 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			object _g = ( (( _g1 != null )) ? (global::haxe.lang.Runtime.getField(_g1, "tutorialStagesDone", 961821781, true)) : (default(object)) );
			if (( ( _g != null ) && global::haxe.lang.Runtime.toBool(global::haxe.root.Reflect.field(_g, lockedTutor)) )) {
				return;
			}
			object _g11 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			object _g12 = ( (( _g11 != null )) ? (global::haxe.lang.Runtime.getField(_g11, "sacrificedHeroesCount", 79233012, true)) : (null) );
			if (( ( ( _g12 is null ) ? (0) : (global::haxe.lang.Runtime.toInt(_g12)) ) == 0 )) {
				return;
			}
			object _g13 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			object _g3 = ( (( _g13 != null )) ? (global::haxe.lang.Runtime.getField(_g13, "heroes", 138740456, true)) : (null) );
			object _g14 = ( (( _g3 != null )) ? (_g3) : (default(object)) );
			if (( _g14 is null )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:313: characters 22-61)");
			}
			object _hx_tmp = _g14;
			// Locked heroes are collected only to test whether there is any; a hero with no locked
			// field counts as not locked.
			global::haxe.root.Array _g4 = new global::haxe.root.Array(new object[]{});
			int _g31 = 0;
			global::haxe.root.Array _g15 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(_hx_tmp);
			while (( _g31 < _g15.length )) {
				string k1 = global::haxe.lang.Runtime.toString(_g15.__get(_g31));
				 ++_g31;
				bool _g17 = false;
				if (!(( global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(_hx_tmp, k1), "locked", 1506215178, true) is null ))) {
					object _g16 = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(_hx_tmp, k1), "locked", 1506215178, true);
					bool l = false;
					if (( _g16 is null )) {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:314: characters 96-124)");
					}
					else {
						l = global::haxe.lang.Runtime.toBool(_g16);
					}
					_g17 = ( ( l ) == doLocked );
				}
				else {
					_g17 = false;
				}
				if (_g17) {
					_g4.push(global::haxe.root.Reflect.field(_hx_tmp, k1));
				}
				
			}
			
			if (( _g4.length > 0 )) {
				return;
			}
			this.setTutorStage(((string) ("lockHero") ), ((global::evtedor.modules.TutorialPriority) (global::evtedor.modules.TutorialPriority.dropCurrent) ));
		}
		
		
		/// <summary>
		/// Offers heroFuse0 for the given hero and first makes sure the player holds the
		/// consumables its next fuse needs. The hero must exist in self.heroes, otherwise the
		/// method throws. The stage is skipped once done, or when the hero has already reached the
		/// last fuse step.
		/// </summary>
		public virtual void tryStartHeroFuseTutor(int heroId) {
			string tutorName = "heroFuse0";
			object _g1 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			object _g = ( (( _g1 != null )) ? (global::haxe.lang.Runtime.getField(_g1, "heroes", 138740456, true)) : (default(object)) );
			object _hx_tmp = ( (( _g != null )) ? (global::haxe.root.Reflect.field(_g, global::haxe.root.Std.@string(((object) (heroId) )))) : (default(object)) );
			if (( _hx_tmp is null )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:324: characters 20-67)");
			}
			object heroData = _hx_tmp;
			// maxFusion is the last index of defs.heroFuses: with 5 entries it is 4, and a hero
			// whose fusionCounter is 4 never gets the stage.
			int maxFusion = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"heroFuses"}))) ).length - 1;
			object _g11 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			object _g2 = ( (( _g11 != null )) ? (global::haxe.lang.Runtime.getField(_g11, "tutorialStagesDone", 961821781, true)) : (default(object)) );
			if (( ( ( _g2 != null ) && global::haxe.lang.Runtime.toBool(global::haxe.root.Reflect.field(_g2, tutorName)) ) || ( global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField_f(heroData, "fusionCounter", 245947224, true)) == maxFusion ) )) {
				return;
			}
			object resCost = this.context.modules.heroFuse.calculateHeroFuseCost(heroData);
			int _g12 = 0;
			// Tops up each consumable the fuse costs to exactly the required amount, with
			// ResourceChangeReason.Tutorial. Needing 3 while holding 1 adds 2; holding 3 or more
			// adds nothing. A consumable missing from heroBoostConsumables counts as 0.
			global::haxe.root.Array _g3 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(global::haxe.lang.Runtime.getField(resCost, "consumables", 1021241968, true));
			while (( _g12 < _g3.length )) {
				string key = global::haxe.lang.Runtime.toString(_g3.__get(_g12));
				 ++_g12;
				object ccnt = global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(resCost, "consumables", 1021241968, true), key);
				object _g13 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
				object _g20 = ( (( _g13 != null )) ? (global::haxe.lang.Runtime.getField(_g13, "heroBoostConsumables", 758636583, true)) : (null) );
				object _hx_tmp1 = ( (( _g20 != null )) ? (global::haxe.root.Reflect.field(_g20, key)) : (default(object)) );
				int cnt = ( (( _hx_tmp1 is null )) ? (0) : (global::haxe.lang.Runtime.toInt(_hx_tmp1)) );
				if (( cnt < global::haxe.lang.Runtime.toInt(ccnt) )) {
					this.context.modules.consumables.addOneConsumable(key, ( global::haxe.lang.Runtime.toInt(ccnt) - cnt ), global::evtedor.ResourceChangeReason.Tutorial);
				}
			}
			
			// The grant happens before this call, so it stands even when setTutorStage declines
			// the stage.
			this.setTutorStage(tutorName, global::evtedor.modules.TutorialPriority.dropCurrent);
		}
		
		
		/// <summary>
		/// Schedules a stage for a later session. It stores under tutorialSessionListeners the
		/// session number at which checkSessionListeners may start the stage: the current
		/// sessionNumber plus the per-stage offset in defs.tutorialSessionListeners. Example:
		/// session 7 and offset 2 store 9. Done stages are skipped, a missing sessionNumber or
		/// offset throws, and a second call for the same stage overwrites the earlier target.
		/// </summary>
		public virtual void addSessionListener(string tutorStage) {
			object _g = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			object _g1 = ( (( _g != null )) ? (global::haxe.lang.Runtime.getField(_g, "tutorialStagesDone", 961821781, true)) : (default(object)) );
			object _g2 = ( (( _g1 != null )) ? (global::haxe.root.Reflect.field(_g1, tutorStage)) : (default(object)) );
			if (( ( _g2 != null ) && global::haxe.lang.Runtime.toBool(_g2) )) {
				return;
			}
			object _g3 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			object _g11 = ( (( _g3 != null )) ? ((object) (global::haxe.lang.Runtime.getField_f(_g3, "sessionNumber", 294139583, true)) ) : (null) );
			if (( _g11 is null )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:367: characters 36-82)");
			}
			int sessionNumber = global::haxe.lang.Runtime.toInt(_g11);
			object _g12 = this.context.defs._get(new global::haxe.root.Array(new object[]{"tutorialSessionListeners", tutorStage}));
			if (( _g12 is null )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:368: characters 34-95)");
			}
			object _hx_tmp = _g12;
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "tutorialSessionListeners", tutorStage}), ( sessionNumber + global::haxe.lang.Runtime.toInt(_hx_tmp) ));
		}
		
		/// <summary>
		/// Central gate for starting stages. It returns true when the stage became current or was
		/// queued, and false when refused. Refusal comes from a done flag, an unmet restriction in
		/// the stage def, the stage already being current, or, when nothing is current,
		/// canStartTutorialStage. A missing stage def throws. force decides what happens when
		/// another stage is running: dropCurrent retires it first, atTopOfQueue pushes it to the
		/// queue front and takes its place, and other values queue the new stage by priority.
		/// </summary>
		public virtual bool setTutorStage(string stageId, global::evtedor.modules.TutorialPriority force) {
			object _g = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			object _g1 = ( (( _g != null )) ? (global::haxe.lang.Runtime.getField(_g, "tutorialStagesDone", 961821781, true)) : (default(object)) );
			// A truthy entry in tutorialStagesDone blocks the stage; a missing entry lets it
			// through.
			if (( ( _g1 != null ) && global::haxe.lang.Runtime.toBool(global::haxe.root.Reflect.field(_g1, stageId)) )) {
				return false;
			}
			object _g11 = this.context.defs._get(new global::haxe.root.Array(new object[]{"tutorial", stageId}));
			if (( _g11 is null )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:379: characters 31-73)");
			}
			object stageDef = _g11;
			// The restriction is checked through RestrictionsModule before anything is written, so
			// when it fails a dropCurrent request does not retire the running stage.
			if (!(( global::haxe.lang.Runtime.getField(stageDef, "restriction", 996864012, true) is null ))) {
				global::evtedor.modules.RestrictionsModule _g2 = this.context.modules.restrictions;
				object _g12 = global::haxe.lang.Runtime.getField(stageDef, "restriction", 996864012, true);
				object restr = _g12;
				if (( _g12 is null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:381: characters 74-108)");
				}
				if (!( _g2.areRestrictionsMet(restr) )) {
					return false;
				}
			}
			// dropCurrent marks the running stage done before clearing it, so that stage will not
			// be offered again; the new stage then goes through the no-current path below and its
			// start gate.
			if (( force == global::evtedor.modules.TutorialPriority.dropCurrent )) {
				object _g21 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
				string _hx_local_4 = ( (( _g21 != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g21, "tutorialStage", 1499459136, true))) : (default(string)) );
				if (!(( _hx_local_4 is null ))) {
					string stageId1 = _hx_local_4;
					this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "tutorialStagesDone", stageId1}), true);
				}
				
				this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "tutorialStage"}));
			}
			bool _hx_local_0 = false;
			object _g22 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			if (( ( (( _g22 != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g22, "tutorialStage", 1499459136, true))) : (default(string)) ) == null )) {
				_hx_local_0 = true;
			}
			if (!( _hx_local_0 )) {
				object _g23 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
				string _hx_local_5 = ( (( _g23 != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g23, "tutorialStage", 1499459136, true))) : (default(string)) );
				string stageInProgress = _hx_local_5;
				// Requesting the stage that is already running changes nothing and returns false.
				if (( stageId == stageInProgress )) {
					return false;
				}
				// The swap applies no canStartTutorialStage gate. The displaced stage goes to
				// queue index 0, so the next releaseTutorStage offers it first.
				if (( force == global::evtedor.modules.TutorialPriority.atTopOfQueue )) {
					this.addToQueueAsFirst(_hx_local_5);
					this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "tutorialStage"}), stageId);
				}
				else {
					// true is returned although the stage only waits; queueStage ignores an id
					// already in the queue.
					this.queueStage(stageId);
				}
				
			}
			else {
				// Only this path, where no stage is current, applies the per-stage start gates.
				if (!( this.canStartTutorialStage(stageId) )) {
					return false;
				}
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "tutorialStage"}), stageId);
			}
			return true;
		}
		
		
		/// <summary>
		/// Builds the new queue from copyObjectDynamic of the stored one, or from an empty array,
		/// puts stageId at index 0, and stores it with a single _set. Unlike queueStage it does not
		/// look at priority and does not check whether the id is already queued.
		/// </summary>
		public virtual void addToQueueAsFirst(string stageId) {
			object _g = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			global::haxe.root.Array _g1 = ( (( _g != null )) ? (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(_g, "tutorialStageQueue", 1175480113, true)) )) : (default(global::haxe.root.Array)) );
			global::haxe.root.Array queue = ((global::haxe.root.Array) (global::evtedor.core.CopyObject.copyObjectDynamic(( (( _g1 is null )) ? (new global::haxe.root.Array(new object[]{})) : (_g1) ))) );
			queue.insert(0, stageId);
			global::evtedor.modules.TutorialModule.tutorialTrace(global::haxe.lang.Runtime.concat("Tutorial moved to queue as furst: ", stageId));
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "tutorialStageQueue"}), queue);
		}
		
		
		/// <summary>
		/// Scans the stored queue in order; a missing queue counts as empty and gives false.
		/// </summary>
		public virtual bool isTutorInQueue(string stageId) {
			object _g = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			global::haxe.root.Array _g1 = ( (( _g != null )) ? (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(_g, "tutorialStageQueue", 1175480113, true)) )) : (default(global::haxe.root.Array)) );
			global::haxe.root.Array _g2 = ( (( _g1 is null )) ? (new global::haxe.root.Array(new object[]{})) : (_g1) );
			int _g11 = 0;
			while (( _g11 < _g2.length )) {
				string s = global::haxe.lang.Runtime.toString(_g2.__get(_g11));
				 ++_g11;
				if (( ( s ) == stageId )) {
					return true;
				}
			}
			
			return false;
		}
		
		
		/// <summary>
		/// Inserts a stage into the stored queue by descending priority, read from
		/// defs.tutorial.&lt;id&gt;.priority, with a missing priority counting as 0. The new id
		/// goes before the first entry with a strictly lower priority, so ties keep arrival order.
		/// Example: for queue [a(5), b(3)], c(3) is appended giving [a, b, c]; then d(4) lands at
		/// index 1 giving [a, d, b, c]. An id already queued returns without change.
		/// </summary>
		public virtual void queueStage(string stageId) {
			object _g = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			global::haxe.root.Array _g1 = ( (( _g != null )) ? (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(_g, "tutorialStageQueue", 1175480113, true)) )) : (default(global::haxe.root.Array)) );
			global::haxe.root.Array curQueue = ((global::haxe.root.Array) (global::evtedor.core.CopyObject.copyObjectDynamic(( (( _g1 is null )) ? (new global::haxe.root.Array(new object[]{})) : (_g1) ))) );
			int _g2 = 0;
			while (( _g2 < curQueue.length )) {
				string s = global::haxe.lang.Runtime.toString(curQueue.__get(_g2));
				 ++_g2;
				if (( ( s ) == stageId )) {
					return;
				}
			}
			
			object _g11 = this.context.defs._get(new global::haxe.root.Array(new object[]{"tutorial", stageId, "priority"}));
			int stagePriority = ( ( (( _g11 != null )) ? (global::haxe.lang.Runtime.toInt(_g11)) : (0) ) );
			bool _hx_local_0 = false;
			int _g12 = 0;
			int _g3 = curQueue.length;
			while (( _g12 < _g3 )) {
				int i = _g12++;
				object _g13 = this.context.defs._get(new global::haxe.root.Array(new object[]{"tutorial", global::haxe.lang.Runtime.toString(curQueue.__get(i)), "priority"}));
				if (( stagePriority > ( ( ( (( _g13 != null )) ? (global::haxe.lang.Runtime.toInt(_g13)) : (0) ) ) ) )) {
					_hx_local_0 = true;
					curQueue.insert(i, stageId);
					break;
				}
				
			}
			
			if (!( _hx_local_0 )) {
				curQueue.push(stageId);
			}
			global::evtedor.modules.TutorialModule.tutorialTrace(global::haxe.lang.Runtime.concat("Tutorial queued: ", stageId));
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "tutorialStageQueue"}), curQueue);
		}
		
		
		/// <summary>
		/// Ends the current stage without marking it done and promotes the queue. Ids are shifted
		/// off a copy of the queue and offered to setTutorStage one by one until one is accepted.
		/// With no stage current, setTutorStage either makes that id current or refuses it, so
		/// refused ids (done, restricted or failing their gate) fall out of the queue for good.
		/// Example: queue [a, b, c] with a done and b accepted leaves b current and queue [c].
		/// </summary>
		public virtual void releaseTutorStage() {
			global::evtedor.modules.TutorialModule _gthis = this;
			this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "tutorialStage"}));
			object _g = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			global::haxe.root.Array _g1 = ( (( _g != null )) ? (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(_g, "tutorialStageQueue", 1175480113, true)) )) : (default(global::haxe.root.Array)) );
			if (!(( _g1 is null ))) {
				global::haxe.root.Array idsCopy = ((global::haxe.root.Array) (global::evtedor.core.CopyObject.copyObjectDynamic(_g1)) );
				while (( idsCopy.length > 0 )) {
					// shift takes the id off the copy before the attempt, so an accepted id also
					// leaves the queue.
					if (_gthis.setTutorStage(global::haxe.lang.Runtime.toString(idsCopy.shift()), global::evtedor.modules.TutorialPriority.atBottomOfQueue)) {
						break;
					}
					
				}
				
				// Whatever remains is written back; an emptied queue is deleted rather than stored
				// as an empty array.
				if (( idsCopy.length > 0 )) {
					_gthis.context.storage._set(new global::haxe.root.Array(new object[]{"self", "tutorialStageQueue"}), idsCopy);
				}
				else {
					_gthis.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "tutorialStageQueue"}));
				}
				
			}
		}
		
		
		/// <summary>
		/// The main tutorial counts as done once a stage10 key exists in tutorialStagesDone;
		/// hasField tests only for the key, so its stored value is not looked at.
		/// </summary>
		public virtual bool checkMainTutorialDone() {
			bool _g = false;
			object _g1 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			object _g2 = ( (( _g1 != null )) ? (global::haxe.lang.Runtime.getField(_g1, "tutorialStagesDone", 961821781, true)) : (default(object)) );
			if (!(( _g2 is null ))) {
				_g = global::haxe.root.Reflect.hasField(_g2, "stage10");
			}
			else {
				_g = false;
			}
			return _g;
		}
		
		
		/// <summary>
		/// Marks stageId done, clears it if it is current, then follows the def's nextStage. A
		/// named next stage goes through setTutorStage at the queue's end; with none, the queue is
		/// promoted by releaseTutorStage. If stageId was not current, the running stage stays and
		/// the next stage is queued behind it. With a next stage, releaseTutorStage is not called,
		/// so other queued stages wait until that one ends.
		/// </summary>
		public virtual void completeStage(string stageId, object stageDef) {
			global::evtedor.modules.TutorialModule.tutorialTrace(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Stage ", stageId), " complete."));
			object _g = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			string _hx_local_3 = ( (( _g != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g, "tutorialStage", 1499459136, true))) : (default(string)) );
			if ((( ( !( _hx_local_3 is null ) ) && ( _hx_local_3 == stageId ) ))) {
				this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "tutorialStage"}));
			}
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "tutorialStagesDone", stageId}), true);
			string next = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(stageDef, "nextStage", 726697163, true));
			if (!(( next is null ))) {
				this.setTutorStage(next, global::evtedor.modules.TutorialPriority.atBottomOfQueue);
			}
			else {
				this.releaseTutorStage();
			}
		}
		
		
		/// <summary>
		/// A step the player takes outside the tutorial's own commands (e.g. rolling a skill for
		/// skills0) completes that stage, but only while it is the current one.
		/// </summary>
		public virtual void makeStepProgress(string stageId) {
			object _g = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			string curStage = ( (( _g != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g, "tutorialStage", 1499459136, true))) : (default(string)) );
			if (( ( !( curStage is null ) ) && ( curStage == stageId ) )) {
				this.completeStage(stageId, this.context.defs._get(new global::haxe.root.Array(new object[]{"tutorial", stageId})));
			}
		}
		
		
		/// <summary>
		/// Used at session start. A stage whose def sets mainTutor true is kept and false is
		/// returned. Any other stage is marked done and cleared if current, and true tells the
		/// caller to promote the queue. A missing def throws.
		/// </summary>
		public virtual bool trySkipStage(string curStage) {
			object _g = this.context.defs._get(new global::haxe.root.Array(new object[]{"tutorial", curStage}));
			if (( _g is null )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:494: characters 31-74)");
			}
			object mainTutor = global::haxe.lang.Runtime.getField(_g, "mainTutor", 835547325, true);
			if (( ( mainTutor != null ) && global::haxe.lang.Runtime.toBool(mainTutor) )) {
				return false;
			}
			object _g1 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			string _hx_local_6 = ( (( _g1 != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g1, "tutorialStage", 1499459136, true))) : (default(string)) );
			if ((( ( !( _hx_local_6 is null ) ) && ( _hx_local_6 == curStage ) ))) {
				this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "tutorialStage"}));
			}
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "tutorialStagesDone", curStage}), true);
			return true;
		}
		
		
		/// <summary>
		/// Works on a copy of tutorialSessionListeners. It first drops entries whose stage is
		/// already in tutorialStagesDone. It then starts the first remaining entry whose stored
		/// session number has been reached, removing that entry even if setTutorStage refuses it.
		/// Only one listener fires per call, and other due ones wait for the next call. The copy is
		/// written back only if something changed. Example: {a: 9, b: 12} at session 9 starts a and
		/// stores {b: 12}.
		/// </summary>
		public virtual void checkSessionListeners() {
			global::evtedor.modules.TutorialModule _gthis = this;
			object _g = global::haxe.lang.Runtime.getField(_gthis.context.storage.data, "self", ((int) (1280347020) ), true);
			object _g1 = ( (( _g != null )) ? (global::haxe.lang.Runtime.getField(_g, "tutorialSessionListeners", 873241351, true)) : (default(object)) );
			if (!(( _g1 is null ))) {
				object _hx_local_3 = global::evtedor.core.CopyObject.copyObjectDynamic(_g1);
				bool updated = false;
				object _g2 = global::haxe.lang.Runtime.getField(_gthis.context.storage.data, "self", ((int) (1280347020) ), true);
				object _g3 = ( (( _g2 != null )) ? (global::haxe.lang.Runtime.getField(_g2, "tutorialStagesDone", 961821781, true)) : (default(object)) );
				if (!(( _g3 is null ))) {
					int _g11 = 0;
					global::haxe.root.Array _g21 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(_g3);
					while (( _g11 < _g21.length )) {
						string stageId = global::haxe.lang.Runtime.toString(_g21.__get(_g11));
						 ++_g11;
						// deleteField returns true only when the key existed, so updated marks a
						// real prune.
						if (global::haxe.root.Reflect.deleteField(_hx_local_3, stageId)) {
							updated = true;
						}
						
					}
					
				}
				object _g22 = global::haxe.lang.Runtime.getField(_gthis.context.storage.data, "self", ((int) (1280347020) ), true);
				object _g31 = ( (( _g22 != null )) ? ((object) (global::haxe.lang.Runtime.getField_f(_g22, "sessionNumber", 294139583, true)) ) : (null) );
				if (( _g31 is null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:513: characters 33-79)");
				}
				int sessionNumber = global::haxe.lang.Runtime.toInt(_g31);
				int _g12 = 0;
				global::haxe.root.Array _g13 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(_hx_local_3);
				while (( _g12 < _g13.length )) {
					string item = global::haxe.lang.Runtime.toString(_g13.__get(_g12));
					 ++_g12;
					// A target at or below the current session number is due: a target of 9 fires
					// in session 9 or later, not in session 8.
					if (( sessionNumber >= global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(_hx_local_3, item)) )) {
						global::haxe.root.Reflect.deleteField(_hx_local_3, item);
						_gthis.setTutorStage(item, global::evtedor.modules.TutorialPriority.atBottomOfQueue);
						updated = true;
						break;
					}
					
				}
				
				if (updated) {
					_gthis.context.storage._set(new global::haxe.root.Array(new object[]{"self", "tutorialSessionListeners"}), _hx_local_3);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// A real-base stage needs a first enemy base cell on the global map; a null cell id means
		/// there is none and the gate fails.
		/// </summary>
		public virtual bool canStartRealBaseTutorial() {
			return !( ( this.context.modules.globalMap.getFirstPlayerEnemyBaseCellId() == null ) );
		}
		
		
		/// <summary>
		/// Uses the same enemy-base cell test as canStartRealBaseTutorial.
		/// </summary>
		public virtual bool canStartLoseRealPlayerTutorial() {
			return !( ( this.context.modules.globalMap.getFirstPlayerEnemyBaseCellId() == null ) );
		}
		
		
		/// <summary>
		/// Gate for openGlobalMap0. Its def must exist, otherwise the method throws, and it must
		/// carry args whose first field is cellId. The stage can start only while that cell is not
		/// among self.globalMap.openCells. With no args, or a different first field, the result is
		/// false. A missing globalMap or openCells counts as the cell not being open, so the result
		/// is true.
		/// </summary>
		public virtual bool canStartOpenGlobalMapTutorial() {
			bool _g = false;
			object _g1 = this.context.defs._get(new global::haxe.root.Array(new object[]{"tutorial", "openGlobalMap0"}));
			if (( _g1 is null )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:538: characters 18-82)");
			}
			object _g11 = global::haxe.lang.Runtime.getField(_g1, "args", 1081380189, true);
			if (!(( ( _g11 is null ) || ( global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(_g11).__get(0)) != "cellId" ) ))) {
				object _g2 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
				object _g3 = ( (( _g2 != null )) ? (global::haxe.lang.Runtime.getField(_g2, "globalMap", 1487753465, true)) : (null) );
				object _g4 = ( (( _g3 != null )) ? (global::haxe.lang.Runtime.getField(_g3, "openCells", 921025639, true)) : (null) );
				_g = ( ( (( _g4 != null )) ? (global::haxe.root.Reflect.field(_g4, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g11, "cellId", 75664925, true)))) : (default(object)) ) == null );
			}
			return _g;
		}
		
		
		/// <summary>
		/// Holds the per-stage start gates for boost0, realBase0, loseRealPlayer0 and
		/// openGlobalMap0; every other id may start. setTutorStage applies this only when no stage
		/// is current, and sessionStart uses it to drop a current stage whose condition no longer
		/// holds.
		/// </summary>
		public virtual bool canStartTutorialStage(string stageId) {
			bool _hx_local_0 = true;
			if (( ( stageId == "boost0" ) && !( this.canStartBoostTutorial() ) )) {
				_hx_local_0 = false;
			}
			if (( stageId == "realBase0" )) {
				if (!( this.canStartRealBaseTutorial() )) {
					_hx_local_0 = false;
				}
			}
			else if (( stageId == "loseRealPlayer0" )) {
				if (!( this.canStartLoseRealPlayerTutorial() )) {
					_hx_local_0 = false;
				}
			}
			else if (( ( stageId == "openGlobalMap0" ) && !( this.canStartOpenGlobalMapTutorial() ) )) {
				_hx_local_0 = false;
			}
			return _hx_local_0;
		}
		
		
		/// <summary>
		/// Brings the workshop to a collected state and grants clan-war resources. No workshop
		/// throws. A crafting workshop is set ready with 0.0 passed to setWorkshopReady. The state
		/// is then read again, and a ready workshop gets a collectCraft server command, with its
		/// itemId and false, appended to the transaction's changes. AddClanWarResouces runs
		/// whenever nothing has thrown.
		/// </summary>
		public virtual void checkStateForClanWar() {
			object _g = this.context.modules.map.getWorkshop();
			if (( _g is null )) {
				throw global::haxe.lang.HaxeException.wrap("Чтобы выполнять крафты, нужна мастерская");
			}
			object workshop = global::evtedor.CastTools.as_Workshop(_g);
			if (( ( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(workshop, "state", 67859985, true), "stateId", 912399436, true)) ) == "crafting" )) {
				this.context.modules.craft.setWorkshopReady(workshop, 0.0);
			}
			if (( ( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(workshop, "state", 67859985, true), "stateId", 912399436, true)) ) == "ready" )) {
				global::haxe.root.Array args = new global::haxe.root.Array(new object[]{global::haxe.lang.Runtime.getField_f(workshop, "itemId", 151629774, true), false});
				string f = ((string) ("collectCraft") );
				this.context.modules.transaction.changes.push(global::evtedor.core.Change.ExecuteServerCommand(f, args));
			}
			this.resourcesHelper.AddClanWarResouces();
		}
		
		
		/// <summary>
		/// boost0 may start only when the hero with id 0 exists and is at level 0 or below. A
		/// missing heroes record throws; a missing hero 0 or a level above 0 returns false.
		/// </summary>
		public virtual bool canStartBoostTutorial() {
			object _g = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", ((int) (1280347020) ), true);
			object _g1 = ( (( _g != null )) ? (global::haxe.lang.Runtime.getField(_g, "heroes", 138740456, true)) : (null) );
			object _g11 = ( (( _g1 != null )) ? (_g1) : (default(object)) );
			if (( _g11 is null )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TutorialModule.hx:599: characters 22-61)");
			}
			object _g2 = _g11;
			// Heroes are keyed by id as a string, so id 0 is looked up as "0".
			if (!( global::haxe.root.Reflect.hasField(_g2, global::haxe.root.Std.@string(((object) (0) ))) )) {
				return false;
			}
			if (( global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField_f(global::haxe.root.Reflect.field(_g2, global::haxe.root.Std.@string(((object) (0) ))), "level", 1919096196, true)) > 0 )) {
				return false;
			}
			return true;
		}
		
		
		/// <summary>
		/// Gives dynamic write access: the four fields are cast from value, which is returned; any
		/// other name goes to the base class.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 268583731:
				{
					this.resourcesHelper = ((global::evtedor.modules.tutorial.ResourcesHelper) (value) );
					return value;
				}
				
				
				case 358634015:
				{
					this.cheatTutorialHelper = ((global::evtedor.modules.tutorial.CheatTutorialHelper) (value) );
					return value;
				}
				
				
				case 49911604:
				{
					this.commandsOverride = ((global::evtedor.modules.tutorial.CommandsOverride) (value) );
					return value;
				}
				
				
				case 427267567:
				{
					this.context = ((global::evtedor.Context) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Gives dynamic read access: each method name yields a new Closure bound to this instance,
		/// each field name returns its current value, and unknown names fall through to the base
		/// class.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 856813647:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("canStartBoostTutorial"), 856813647);
				}
				
				
				case 413132914:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("checkStateForClanWar"), 413132914);
				}
				
				
				case 588386478:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("canStartTutorialStage"), 588386478);
				}
				
				
				case 587978491:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("canStartOpenGlobalMapTutorial"), 587978491);
				}
				
				
				case 1822281508:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("canStartLoseRealPlayerTutorial"), 1822281508);
				}
				
				
				case 2111369119:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("canStartRealBaseTutorial"), 2111369119);
				}
				
				
				case 1466964017:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("checkSessionListeners"), 1466964017);
				}
				
				
				case 1255526148:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("trySkipStage"), 1255526148);
				}
				
				
				case 1517722437:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("completeStage"), 1517722437);
				}
				
				
				case 274058753:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("checkMainTutorialDone"), 274058753);
				}
				
				
				case 2099357647:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("releaseTutorStage"), 2099357647);
				}
				
				
				case 1420722029:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("queueStage"), 1420722029);
				}
				
				
				case 2145437024:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("isTutorInQueue"), 2145437024);
				}
				
				
				case 1718706281:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("addToQueueAsFirst"), 1718706281);
				}
				
				
				case 1243463018:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("setTutorStage"), 1243463018);
				}
				
				
				case 1501281481:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("addSessionListener"), 1501281481);
				}
				
				
				case 838432596:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("tryStartHeroFuseTutor"), 838432596);
				}
				
				
				case 888889930:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("tryStartLockHeroTutor"), 888889930);
				}
				
				
				case 1790661878:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("tryStartMicrocontrolTutor"), 1790661878);
				}
				
				
				case 76068067:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("tryStartSwipeTutor"), 76068067);
				}
				
				
				case 1564201060:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("tryStartExpCardTutorial"), 1564201060);
				}
				
				
				case 2132509359:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("tryStartHeroAbilitiesTutor"), 2132509359);
				}
				
				
				case 904803338:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("battleStart"), 904803338);
				}
				
				
				case 1385304173:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("leaveClan"), 1385304173);
				}
				
				
				case 1041459735:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("mineLost"), 1041459735);
				}
				
				
				case 1275976579:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("setStrengthenTutorComplete"), 1275976579);
				}
				
				
				case 411688427:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("cellOpened"), 411688427);
				}
				
				
				case 84050199:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("battleEndListener"), 84050199);
				}
				
				
				case 2089607919:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("battleRetreat"), 2089607919);
				}
				
				
				case 1275922997:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("execute"), 1275922997);
				}
				
				
				case 1349334101:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("getTutorialMethod"), 1349334101);
				}
				
				
				case 1042299516:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("getCommandState"), 1042299516);
				}
				
				
				case 345929004:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("sessionStart"), 345929004);
				}
				
				
				case 311482655:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("onJoinClan"), 311482655);
				}
				
				
				case 746869946:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("tryStartEnterNameTutor"), 746869946);
				}
				
				
				case 1663308386:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("onExpertiseLevelChanged"), 1663308386);
				}
				
				
				case 1160624592:
				{
					return new global::haxe.lang.Closure(this, global::haxe.lang.Runtime.toString("onPlayerLevelChanged"), 1160624592);
				}
				
				
				case 268583731:
				{
					return this.resourcesHelper;
				}
				
				
				case 358634015:
				{
					return this.cheatTutorialHelper;
				}
				
				
				case 49911604:
				{
					return this.commandsOverride;
				}
				
				
				case 427267567:
				{
					return this.context;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Calls a method by name, taking its arguments by position from dynargs and converting
		/// them to the declared types. Methods with results return them; void methods break out and
		/// return null. Closures built from this object's method names, such as the signal handlers
		/// in the constructor, are dispatched here, so those cases must match the methods'
		/// parameters.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
			switch (hash) {
				case 856813647:
				{
					return this.canStartBoostTutorial();
				}
				
				
				case 413132914:
				{
					this.checkStateForClanWar();
					break;
				}
				
				
				case 588386478:
				{
					return this.canStartTutorialStage(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 587978491:
				{
					return this.canStartOpenGlobalMapTutorial();
				}
				
				
				case 1822281508:
				{
					return this.canStartLoseRealPlayerTutorial();
				}
				
				
				case 2111369119:
				{
					return this.canStartRealBaseTutorial();
				}
				
				
				case 1466964017:
				{
					this.checkSessionListeners();
					break;
				}
				
				
				case 1255526148:
				{
					return this.trySkipStage(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1517722437:
				{
					this.completeStage(global::haxe.lang.Runtime.toString(dynargs[0]), dynargs[1]);
					break;
				}
				
				
				case 274058753:
				{
					return this.checkMainTutorialDone();
				}
				
				
				case 2099357647:
				{
					this.releaseTutorStage();
					break;
				}
				
				
				case 1420722029:
				{
					this.queueStage(global::haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				
				case 2145437024:
				{
					return this.isTutorInQueue(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1718706281:
				{
					this.addToQueueAsFirst(global::haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				
				case 1243463018:
				{
					return this.setTutorStage(global::haxe.lang.Runtime.toString(dynargs[0]), ((global::evtedor.modules.TutorialPriority) (dynargs[1]) ));
				}
				
				
				case 1501281481:
				{
					this.addSessionListener(global::haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				
				case 838432596:
				{
					this.tryStartHeroFuseTutor(global::haxe.lang.Runtime.toInt(dynargs[0]));
					break;
				}
				
				
				case 888889930:
				{
					this.tryStartLockHeroTutor();
					break;
				}
				
				
				case 1790661878:
				{
					this.tryStartMicrocontrolTutor();
					break;
				}
				
				
				case 76068067:
				{
					this.tryStartSwipeTutor();
					break;
				}
				
				
				case 1564201060:
				{
					this.tryStartExpCardTutorial();
					break;
				}
				
				
				case 2132509359:
				{
					this.tryStartHeroAbilitiesTutor();
					break;
				}
				
				
				case 904803338:
				{
					this.battleStart();
					break;
				}
				
				
				case 1385304173:
				{
					this.leaveClan();
					break;
				}
				
				
				case 1041459735:
				{
					this.mineLost(global::haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				
				case 1275976579:
				{
					this.setStrengthenTutorComplete();
					break;
				}
				
				
				case 411688427:
				{
					this.cellOpened(global::haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				
				case 84050199:
				{
					this.battleEndListener(((global::haxe.root.Array) (dynargs[0]) ), global::haxe.lang.Runtime.toInt(dynargs[1]));
					break;
				}
				
				
				case 2089607919:
				{
					this.battleRetreat();
					break;
				}
				
				
				case 1275922997:
				{
					return this.execute(global::haxe.lang.Runtime.toDouble(dynargs[0]), ((global::evtedor.modules.TutorialStateOfCommand) (dynargs[1]) ));
				}
				
				
				case 1349334101:
				{
					return this.getTutorialMethod(global::haxe.lang.Runtime.toString(dynargs[0]), dynargs[1], ((global::haxe.root.Array) (dynargs[2]) ));
				}
				
				
				case 1042299516:
				{
					return this.getCommandState(global::haxe.lang.Runtime.toString(dynargs[0]), ((global::haxe.root.Array) (dynargs[1]) ));
				}
				
				
				case 345929004:
				{
					this.sessionStart();
					break;
				}
				
				
				case 311482655:
				{
					this.onJoinClan();
					break;
				}
				
				
				case 746869946:
				{
					this.tryStartEnterNameTutor();
					break;
				}
				
				
				case 1663308386:
				{
					this.onExpertiseLevelChanged(global::haxe.lang.Runtime.toInt(dynargs[0]));
					break;
				}
				
				
				case 1160624592:
				{
					this.onPlayerLevelChanged(global::haxe.lang.Runtime.toInt(dynargs[0]));
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			// Only the void cases, which break out of the switch, reach this point.
			return null;
		}
		
		
		/// <summary>
		/// Lists the four instance fields for reflection, then lets the base class add its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("resourcesHelper");
			baseArr.push("cheatTutorialHelper");
			baseArr.push("commandsOverride");
			baseArr.push("context");
			base.__hx_getFields(baseArr);
		}
		
	}
}
