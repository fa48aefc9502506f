/*
 * Reacts to battle results and cell captures by queueing tutorial stages through
 * context.modules.tutorial.setTutorStage, each time with TutorialPriority.atBottomOfQueue. Every
 * trigger first reads self.tutorialStagesDone from the tutorial module's context storage and skips
 * a stage whose flag is truthy, then checks self data and context.defs to decide. battleEnd runs
 * the strengthen-squad check before the lost-battle check, and cellCaptured runs the mine,
 * open-map and story checks in that order. Besides queueing stages, the code writes
 * self.tutorialCapturedCellId and can reset an open cell's time to 0, both through
 * context.storage._set.
 */
using System;

namespace evtedor.modules.tutorial {
	public class TutorialBattleListener : haxe.lang.HxObject, IBattleResultChangeListener {
		/// <summary>
		/// Leaves context null until it is assigned, for example through __hx_setField.
		/// </summary>
		public TutorialBattleListener(haxe.lang.EmptyObject empty) {
		}
		
		
		public TutorialBattleListener(Context ctx) {
			global::evtedor.modules.tutorial.TutorialBattleListener.__hx_ctor_evtedor_modules_tutorial_TutorialBattleListener(this, ctx);
		}
		
		
		protected static void __hx_ctor_evtedor_modules_tutorial_TutorialBattleListener(global::evtedor.modules.tutorial.TutorialBattleListener __hx_this, Context ctx) {
			__hx_this.context = ctx;
		}
		
		
		/// <summary>
		/// Handles the end of a battle on cellId. After the strengthen-squad check, it queues
		/// loseRealPlayer0 only when that stage is not done, cellId is non-null, the open cell has
		/// no npcMapId and result.victory is false. A cellId missing from openCells also gives a
		/// null npcMapId, so it passes that test and then throws at the beforeCell lookup.
		/// </summary>
		public virtual void battleEnd(string cellId, global::evtedor.battle.ProcessResult result) {
			// Runs first and on its own, so strengthenSquad0 can be queued even when the rest of
			// this method does nothing.
			this.tryStartStrengthenSquadTutor();
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object globalMap = ( ( self != null ) ? (global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true)) : (null) );
			object openCells = ( ( globalMap != null ) ? (global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true)) : (null) );
			object openCell = ( ( openCells != null && cellId != null ) ? (global::haxe.root.Reflect.field(openCells, cellId)) : (null) );
			string npcMapId = ( ( openCell != null ) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(openCell, "npcMapId", 1890799606, true))) : (null) );
			// Done flags are read from the tutorial module's context storage, while cell data
			// comes from this listener's own context.
			object maybeTutorialDone = global::haxe.lang.Runtime.getField(this.context.modules.tutorial.context.storage.data, "self", 1280347020, true);
			object doneTutorials = ( ( maybeTutorialDone != null ) ? (global::haxe.lang.Runtime.getField(maybeTutorialDone, "tutorialStagesDone", 961821781, true)) : (null) );
			object loseRealPlayerTutorialFinished = ( ( doneTutorials != null ) ? (global::haxe.root.Reflect.field(doneTutorials, "loseRealPlayer0")) : (null) );
			if (( ( loseRealPlayerTutorialFinished == null ) || ! (global::haxe.lang.Runtime.toBool(loseRealPlayerTutorialFinished)) )) {
				// A won battle, a null cellId or a cell with an npcMapId ends the method here.
				if (( ( ( cellId != null ) && ( npcMapId == null ) )  && ! (result.victory) )) {
					object cell = this.context.defs._get(new global::haxe.root.Array<object>(new object[]{"globalMap", "cells", cellId}));
					if (( cell == null )) {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/tutorial/TutorialBattleListener.hx:22: characters 27-75)");
					}
					
					// Only zone cells trigger the stage; if the cell def is missing from
					// globalMap.cells, this throws.
					if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "type", 1292432058, true)) == "zone" )) {
						// Records the cell before the stage is queued, so tutorialCapturedCellId
						// already holds it when setTutorStage runs.
						this.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "tutorialCapturedCellId"}), ((object) (cellId) ));
						this.context.modules.tutorial.setTutorStage("loseRealPlayer0", TutorialPriority.atBottomOfQueue);
						// Open cells are read again from storage after setTutorStage instead of
						// reusing openCell, so the entry is read as it stands after that call.
						object currentSelf = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
						object currentGlobalMap = ( ( currentSelf != null ) ? (global::haxe.lang.Runtime.getField(currentSelf, "globalMap", 1487753465, true)) : (null) );
						object currentOpenCells = ( ( currentGlobalMap != null ) ? (global::haxe.lang.Runtime.getField(currentGlobalMap, "openCells", 921025639, true)) : (null) );
						object beforeCell = ( ( currentOpenCells != null ) ? (global::haxe.root.Reflect.field(currentOpenCells, cellId)) : (null) );
						if (( beforeCell == null )) {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/tutorial/TutorialBattleListener.hx:27: characters 46-106)");
						}
						
						// The object from copyObjectDynamic gets time 0.0 and is written back to
						// self.globalMap.openCells[cellId] by path through storage._set.
						object afterCell = global::evtedor.core.CopyObject.copyObjectDynamic(beforeCell);
						global::haxe.lang.Runtime.setField(afterCell, "time", 1291635725, ((object) (0.0) ));
						this.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "globalMap", "openCells", cellId}), afterCell);
					}
					
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Queues strengthenSquad0 when it is not done and any squad in self.squads has a
		/// units.count under 4, and the scan stops at the first such squad. Counts 5, 3, 6 stop at
		/// the second squad and queue the stage; counts 4, 5 queue nothing. Throws when self.squads
		/// is missing or when a squad visited before the stop has no units.
		/// </summary>
		public virtual void tryStartStrengthenSquadTutor() {
			object maybeTutorialDone = global::haxe.lang.Runtime.getField(this.context.modules.tutorial.context.storage.data, "self", 1280347020, true);
			object doneTutorials = ( ( maybeTutorialDone != null ) ? (global::haxe.lang.Runtime.getField(maybeTutorialDone, "tutorialStagesDone", 961821781, true)) : (null) );
			object strengthenSquadTutorialFinished = ( ( doneTutorials != null ) ? (global::haxe.root.Reflect.field(doneTutorials, "strengthenSquad0")) : (null) );
			if (( ( strengthenSquadTutorialFinished == null ) || ! (global::haxe.lang.Runtime.toBool(strengthenSquadTutorialFinished)) )) {
				bool realPlayerBattle = false;
				object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
				object maybeSquadMap = ( ( self != null ) ? (global::haxe.lang.Runtime.getField(self, "squads", 1492251769, true)) : (null) );
				if (( maybeSquadMap == null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/tutorial/TutorialBattleListener.hx:38: characters 26-65)");
				}
				
				int _g = 0;
				global::haxe.root.Array<object> _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(maybeSquadMap);
				while (( _g < _g1.length )) {
					object maybeUnitCount = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(maybeSquadMap, global::haxe.lang.Runtime.toString(_g1.__get(_g++))), "units", 652700015, true);
					if (( maybeUnitCount == null )) {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/tutorial/TutorialBattleListener.hx:40: characters 35-61)");
					}
					
					// getField_f gives a double that the cast truncates, so a count of 3.9 reads
					// as 3 and counts as under 4.
					if (( ((int) (global::haxe.lang.Runtime.getField_f(maybeUnitCount, "count", 1248019663, true)) ) < 4 )) {
						realPlayerBattle = true;
						break;
					}
					
				}
				
				if (realPlayerBattle) {
					this.context.modules.tutorial.setTutorStage("strengthenSquad0", TutorialPriority.atBottomOfQueue);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Queues the stage named by captureTutor unless its done flag is truthy, storing cellId as
		/// tutorialCapturedCellId first; a later call overwrites that id.
		/// </summary>
		public virtual void tryStartCaptureCellTutor(string captureTutor, string cellId) {
			object maybeTutorialDone = global::haxe.lang.Runtime.getField(this.context.modules.tutorial.context.storage.data, "self", 1280347020, true);
			object doneTutorials = ( ( maybeTutorialDone != null ) ? (global::haxe.lang.Runtime.getField(maybeTutorialDone, "tutorialStagesDone", 961821781, true)) : (null) );
			object doneTutorial = ( ( doneTutorials != null ) ? (global::haxe.root.Reflect.field(doneTutorials, captureTutor)) : (null) );
			if (( ( doneTutorial == null ) || ! (global::haxe.lang.Runtime.toBool(doneTutorial)) )) {
				this.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "tutorialCapturedCellId"}), ((object) (cellId) ));
				this.context.modules.tutorial.setTutorStage(captureTutor, TutorialPriority.atBottomOfQueue);
			}
			
		}
		
		
		/// <summary>
		/// Queues openGlobalMap0 only when it is not done, stage10 is done, and no open zone cell
		/// has a foreign playerId or an npcMapId.
		/// </summary>
		public virtual void tryStartOpenGlobalMapTutor() {
			string openGlobalMapTutor = "openGlobalMap0";
			bool firstStagesDone = false;
			object maybeTutorialDone = global::haxe.lang.Runtime.getField(this.context.modules.tutorial.context.storage.data, "self", 1280347020, true);
			object doneTutorials = ( ( maybeTutorialDone != null ) ? (global::haxe.lang.Runtime.getField(maybeTutorialDone, "tutorialStagesDone", 961821781, true)) : (null) );
			object doneOpeningMap = ( ( doneTutorials != null ) ? (global::haxe.root.Reflect.field(doneTutorials, openGlobalMapTutor)) : (null) );
			if (( ( doneOpeningMap == null ) || ! (global::haxe.lang.Runtime.toBool(doneOpeningMap)) )) {
				object maybeTutorialDone1 = global::haxe.lang.Runtime.getField(this.context.modules.tutorial.context.storage.data, "self", 1280347020, true);
				doneTutorials = ( ( maybeTutorialDone1 != null ) ? (global::haxe.lang.Runtime.getField(maybeTutorialDone1, "tutorialStagesDone", 961821781, true)) : (null) );
				object maybeStage10Done = ( ( doneTutorials != null ) ? (global::haxe.root.Reflect.field(doneTutorials, "stage10")) : (null) );
				// A missing or falsy stage10 flag leaves firstStagesDone false, and the method
				// ends without reading openCells.
				firstStagesDone = ( ( maybeStage10Done != null ) && global::haxe.lang.Runtime.toBool(maybeStage10Done) );
			}
			else {
				firstStagesDone = false;
			}
			
			if (firstStagesDone) {
				object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
				object maybeOpenCells = ( ( self != null ) ? (global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true)) : (null) );
				object maybeOpenCells1 = ( ( maybeOpenCells != null ) ? (global::haxe.lang.Runtime.getField(maybeOpenCells, "openCells", 921025639, true)) : (null) );
				if (( maybeOpenCells1 == null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/tutorial/TutorialBattleListener.hx:64: characters 29-81)");
				}
				
				// Every open cell needs a def in globalMap.cells, or this throws; cells whose def
				// type is not zone are skipped.
				int _g = 0;
				global::haxe.root.Array<object> _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(maybeOpenCells1);
				while (( _g < _g1.length )) {
					string cellId = global::haxe.lang.Runtime.toString(_g1.__get(_g));
					++_g;
					object mapCell = global::haxe.root.Reflect.field(maybeOpenCells1, cellId);
					object cellDef = this.context.defs._get(new global::haxe.root.Array<object>(new object[]{"globalMap", "cells", cellId}));
					if (( cellDef == null )) {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/tutorial/TutorialBattleListener.hx:67: characters 31-79)");
					}
					
					if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true)) == "zone" )) {
						// A zone cell whose playerId differs from self.userId ends the method
						// without queueing, and a null userId throws. A zone cell with no playerId
						// but an npcMapId also ends it. For cells A (zone, playerId equal to
						// userId) and B (zone, npcMapId set), the scan stops at B and nothing is
						// queued.
						if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(mapCell, "playerId", 1213433244, true)) != null )) {
							string tmp = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(mapCell, "playerId", 1213433244, true));
							if (( tmp == null )) {
								throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/tutorial/TutorialBattleListener.hx:70: characters 29-53)");
							}
							
							object userSelf = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
							string tmp1 = ( ( userSelf != null ) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(userSelf, "userId", 1106197254, true))) : (null) );
							if (( tmp1 == null )) {
								throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/tutorial/TutorialBattleListener.hx:70: characters 57-96)");
							}
							
							if (( tmp != tmp1 )) {
								return;
							}
							
						}
						else if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(mapCell, "npcMapId", 1890799606, true)) != null )) {
							return;
						}
						
					}
					
				}
				
				// Reached only when the scan finishes without returning, which includes an empty
				// openCells.
				this.context.modules.tutorial.setTutorStage(openGlobalMapTutor, TutorialPriority.atBottomOfQueue);
			}
			
		}
		
		
		/// <summary>
		/// Throws if the cell def is missing. A mine with heroLimit above 0 queues captureMine0,
		/// then the open-map check runs, then a story cell's captureTutorialStage is queued. Each
		/// capture call stores the same cellId as tutorialCapturedCellId.
		/// </summary>
		public virtual void cellCaptured(string cellId) {
			object cell = this.context.defs._get(new global::haxe.root.Array<object>(new object[]{"globalMap", "cells", cellId}));
			if (( cell == null )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/tutorial/TutorialBattleListener.hx:84: characters 23-71)");
			}
			
			if (( ( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "type", 1292432058, true)) == "mine" ) && ( ((int) (global::haxe.lang.Runtime.getField_f(CastTools.to_GlobalMapCellMineDef(cell), "heroLimit", 827600097, true)) ) > 0 ) )) {
				this.tryStartCaptureCellTutor("captureMine0", cellId);
			}
			
			this.tryStartOpenGlobalMapTutor();
			// A null result from as_GlobalMapCellStoryDef, or a null captureTutorialStage, skips
			// the story stage.
			object maybeStoryContent = CastTools.as_GlobalMapCellStoryDef(cell);
			if (( maybeStoryContent != null )) {
				string captureStage = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(maybeStoryContent, "captureTutorialStage", 903221722, true));
				if (( captureStage != null )) {
					this.tryStartCaptureCellTutor(captureStage, cellId);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Runtime write by field hash: only context is handled here, with a cast that throws for a
		/// value that is not a Context.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 427267567:
				{
					return this.context = ((Context) (value) );
				}
				
				default:
				{
					return base.__hx_setField(@field, hash, value, handleProperties);
				}
				
			}
		}
		
		
		/// <summary>
		/// Runtime read by field hash: methods come back as Closure objects bound to this instance,
		/// and context returns the field.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 2080437472:
				{
					return new global::haxe.lang.Closure(this, "cellCaptured", 2080437472);
				}
				
				case 75048046:
				{
					return new global::haxe.lang.Closure(this, "tryStartOpenGlobalMapTutor", 75048046);
				}
				
				case 809539733:
				{
					return new global::haxe.lang.Closure(this, "tryStartCaptureCellTutor", 809539733);
				}
				
				case 288333613:
				{
					return new global::haxe.lang.Closure(this, "tryStartStrengthenSquadTutor", 288333613);
				}
				
				case 400886147:
				{
					return new global::haxe.lang.Closure(this, "battleEnd", 400886147);
				}
				
				case 427267567:
				{
					return this.context;
				}
				
				default:
				{
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
		}
		
		
		/// <summary>
		/// battleEnd's second argument is cast directly to ProcessResult, so a value of another
		/// type throws InvalidCastException; the void methods return null.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
			switch (hash) {
				case 2080437472:
				{
					this.cellCaptured(global::haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				case 75048046:
				{
					this.tryStartOpenGlobalMapTutor();
					break;
				}
				
				case 809539733:
				{
					this.tryStartCaptureCellTutor(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]));
					break;
				}
				
				case 288333613:
				{
					this.tryStartStrengthenSquadTutor();
					break;
				}
				
				case 400886147:
				{
					this.battleEnd(global::haxe.lang.Runtime.toString(dynargs[0]), ((global::evtedor.battle.ProcessResult) (dynargs[1]) ));
					break;
				}
				
				default:
				{
					return base.__hx_invokeField(@field, hash, dynargs);
				}
				
			}
			
			return null;
		}
		
		
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			baseArr.push("context");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
		
		/// <summary>
		/// Supplies storage, defs and the tutorial module to every check; it is set by the
		/// constructor or through __hx_setField.
		/// </summary>
		public Context context;
		
	}
}
