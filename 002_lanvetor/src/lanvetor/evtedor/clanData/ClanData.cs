/*
 * Holds one clan's state as typed fields, built from a raw dynamic object and then updated in
 * place by path-addressed change messages. The constructor reads each known field through
 * haxe.lang.Runtime, copying arrays element by element and wrapping nested objects and maps in
 * their own typed classes; most fields are read only when Reflect.hasField finds them, so absent
 * ones stay null. Dispatch takes a stack of field names and a new value, offers it to ClanDataBase
 * first, then either replaces a field here and raises its Changed event or passes the rest of the
 * path to the nested member that owns it. Outside code reads state only through read-only
 * properties and hears of changes only through the events, which the constructor never raises.
 */
using System;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.clanData{
	/// <summary>
	/// Adds clan fields on top of ClanDataBase; implementing IDispatcher makes it reachable through
	/// the same Dispatch(path, value) call it uses on its own nested members.
	/// </summary>
	public class ClanData : global::lanvetor.evtedor.clanData.ClanDataBase, global::lanvetor.IDispatcher{
		/// <summary>
		/// The base class reads the raw object first, then this body fills this class's fields; the
		/// key names read here are the same names Dispatch switches on.
		/// </summary>
		public ClanData(object value):base(value){
			// Optional numbers are wrapped in Nullable only when the key exists, so a missing key
			// leaves null rather than 0 and readers can tell "not sent" apart from zero.
			if (global::haxe.root.Reflect.hasField(value, "ammoOverhead")) {
				this.@_ammoOverhead = new Nullable<int>(global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "ammoOverhead", 987264482, true)));
			}
			if (global::haxe.root.Reflect.hasField(value, "countersValidTo")) {
				this.@_countersValidTo = new Nullable<double>(global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "countersValidTo", 1087532128, true)));
			}
			// creationTime, matchmakingRating, version and resources are read with no presence
			// check, unlike the fields around them, so the raw object is expected to carry all
			// four.
			this.@_creationTime = global::haxe.lang.Runtime.getField_f(value, "creationTime", 60652492, true);
			if (global::haxe.root.Reflect.hasField(value, "findingEnemy")) {
				this.@_findingEnemy = new Nullable<double>(global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "findingEnemy", 438350655, true)));
			}
			if (global::haxe.root.Reflect.hasField(value, "freeSpeedUps")) {
				// Copies the raw array into a new int[] from the last index down to 0, keeping
				// element order: with 3 elements the loop fills indexes 2, 1, 0. An empty raw
				// array gives a zero-length int[], not null.
				global::haxe.root.Array rawSpeedUps = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "freeSpeedUps", 881745213, true)) );
				int speedUpIndex = rawSpeedUps.length;
				int[] speedUps = new int[speedUpIndex];
				// Post-decrement: the test sees the old count and the body the count minus one, so
				// index length itself is never written.
				while (speedUpIndex-- > 0) {
					speedUps[speedUpIndex] = global::haxe.lang.Runtime.toInt(rawSpeedUps.__get(speedUpIndex));
				}
				this.@_freeSpeedUps = speedUps;
			}
			if (global::haxe.root.Reflect.hasField(value, "lastFactoryTime")) {
				this.@_lastFactoryTime = new Nullable<double>(global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "lastFactoryTime", 1427759937, true)));
			}
			if (global::haxe.root.Reflect.hasField(value, "lastWarResultInfo")) {
				// Nested objects are wrapped in their own class here so that later partial paths
				// can be forwarded to them through IDispatcher in Dispatch.
				this.@_lastWarResultInfo = new global::lanvetor.evtedor.clanData.ClanWarResult(global::haxe.lang.Runtime.getField(value, "lastWarResultInfo", 173649661, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "matchmakingBlacklist")) {
				// Same backward copy as freeSpeedUps, but each element goes through
				// Runtime.toString, giving a string[] of the same length and order.
				global::haxe.root.Array rawBlacklist = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "matchmakingBlacklist", 894525901, true)) );
				int blacklistIndex = rawBlacklist.length;
				string[] blacklist = new string[blacklistIndex];
				while (blacklistIndex-- > 0) {
					blacklist[blacklistIndex] = global::haxe.lang.Runtime.toString(rawBlacklist.__get(blacklistIndex));
				}
				this.@_matchmakingBlacklist = blacklist;
			}
			if (global::haxe.root.Reflect.hasField(value, "matchmakingExcludes")) {
				// Built the same way as matchmakingBlacklist but stored in a separate array, so
				// the two lists never share an instance.
				global::haxe.root.Array rawExcludes = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "matchmakingExcludes", 616739369, true)) );
				int excludeIndex = rawExcludes.length;
				string[] excludes = new string[excludeIndex];
				while (excludeIndex-- > 0) {
					excludes[excludeIndex] = global::haxe.lang.Runtime.toString(rawExcludes.__get(excludeIndex));
				}
				this.@_matchmakingExcludes = excludes;
			}
			// Read through the float accessor and then cast, so a fractional raw value is
			// truncated toward zero: 12.9 becomes 12, -3.7 becomes -3.
			this.@_matchmakingRating = ((int) (global::haxe.lang.Runtime.getField_f(value, "matchmakingRating", 1378456045, true)) );
			if (global::haxe.root.Reflect.hasField(value, "perkGradeResearch")) {
				this.@_perkGradeResearch = new global::lanvetor.evtedor.clanData.PerkGradeResearch(global::haxe.lang.Runtime.getField(value, "perkGradeResearch", 2122359172, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "removed")) {
				// Three states result: null when the key is absent, otherwise true or false as
				// Runtime.toBool converts the raw value.
				this.@_removed = new Nullable<bool>(global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "removed", 1929387936, true)));
			}
			if (global::haxe.root.Reflect.hasField(value, "requests")) {
				// _gthis is this under another name. The map gets a key cast of type string to
				// string and a value cast of type object to ClanJoinRequest, together with the raw
				// requests object.
				global::lanvetor.evtedor.clanData.ClanData _gthis = ((global::lanvetor.evtedor.clanData.ClanData) (this) );
				// Each cast delegate is bound to one helper instance kept in that class's static
				// __hx_current; it is created on the first construction and reused by every later
				// ClanData.
				global::System.Func<string, string> keyCast = new global::System.Func<string, string>(( (global::lanvetor.evtedor.clanData.ClanData_new_711__Fun_4.__hx_current != null) ? (global::lanvetor.evtedor.clanData.ClanData_new_711__Fun_4.__hx_current) : (global::lanvetor.evtedor.clanData.ClanData_new_711__Fun_4.__hx_current = new global::lanvetor.evtedor.clanData.ClanData_new_711__Fun_4()) ).Delegate);
				global::System.Func<object, global::lanvetor.evtedor.clanData.ClanJoinRequest> valueCast = new global::System.Func<object, global::lanvetor.evtedor.clanData.ClanJoinRequest>(( (global::lanvetor.evtedor.clanData.ClanData_new_711__Fun_3.__hx_current != null) ? (global::lanvetor.evtedor.clanData.ClanData_new_711__Fun_3.__hx_current) : (global::lanvetor.evtedor.clanData.ClanData_new_711__Fun_3.__hx_current = new global::lanvetor.evtedor.clanData.ClanData_new_711__Fun_3()) ).Delegate);
				_gthis.@_requests = new global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.clanData.ClanJoinRequest, global::lanvetor.evtedor.clanData.ClanJoinRequest>(keyCast, valueCast, global::haxe.lang.Runtime.getField(value, "requests", 801015364, true));
			}
			// No hasField guard here, so unlike requests and unusedReward a resources map is built
			// on every construction.
			global::lanvetor.evtedor.clanData.ClanData _gthis1 = ((global::lanvetor.evtedor.clanData.ClanData) (this) );
			global::System.Func<string, string> keyCast1 = new global::System.Func<string, string>(( (global::lanvetor.evtedor.clanData.ClanData_new_711__Fun_2.__hx_current != null) ? (global::lanvetor.evtedor.clanData.ClanData_new_711__Fun_2.__hx_current) : (global::lanvetor.evtedor.clanData.ClanData_new_711__Fun_2.__hx_current = new global::lanvetor.evtedor.clanData.ClanData_new_711__Fun_2()) ).Delegate);
			// The value cast turns each raw entry into an int with Runtime.toInt; keys stay
			// strings.
			global::System.Func<object, int> valueCast1 = new global::System.Func<object, int>(( (global::lanvetor.evtedor.clanData.ClanData_new_711__Fun_1.__hx_current != null) ? (global::lanvetor.evtedor.clanData.ClanData_new_711__Fun_1.__hx_current) : (global::lanvetor.evtedor.clanData.ClanData_new_711__Fun_1.__hx_current = new global::lanvetor.evtedor.clanData.ClanData_new_711__Fun_1()) ).Delegate);
			_gthis1.@_resources = new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>(keyCast1, valueCast1, global::haxe.lang.Runtime.getField(value, "resources", 967890917, true));
			if (global::haxe.root.Reflect.hasField(value, "sentWarInvitation")) {
				this.@_sentWarInvitation = new global::lanvetor.evtedor.clanData.ClanWarInvitation(global::haxe.lang.Runtime.getField(value, "sentWarInvitation", 301299945, true));
			}
			// Uses the same string-key, int-value conversion as resources, through its own pair of
			// helper classes.
			if (global::haxe.root.Reflect.hasField(value, "unusedReward")) {
				global::lanvetor.evtedor.clanData.ClanData _gthis2 = ((global::lanvetor.evtedor.clanData.ClanData) (this) );
				global::System.Func<string, string> keyCast2 = new global::System.Func<string, string>(( (global::lanvetor.evtedor.clanData.ClanData_new_711__Fun_0.__hx_current != null) ? (global::lanvetor.evtedor.clanData.ClanData_new_711__Fun_0.__hx_current) : (global::lanvetor.evtedor.clanData.ClanData_new_711__Fun_0.__hx_current = new global::lanvetor.evtedor.clanData.ClanData_new_711__Fun_0()) ).Delegate);
				global::System.Func<object, int> valueCast2 = new global::System.Func<object, int>(( (global::lanvetor.evtedor.clanData.ClanData_new_711__Fun.__hx_current != null) ? (global::lanvetor.evtedor.clanData.ClanData_new_711__Fun.__hx_current) : (global::lanvetor.evtedor.clanData.ClanData_new_711__Fun.__hx_current = new global::lanvetor.evtedor.clanData.ClanData_new_711__Fun()) ).Delegate);
				_gthis2.@_unusedReward = new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>(keyCast2, valueCast2, global::haxe.lang.Runtime.getField(value, "unusedReward", 528620837, true));
			}
			// Same float-read-then-cast as matchmakingRating; the constructor sets it without
			// raising versionChanged.
			this.@_version = ((int) (global::haxe.lang.Runtime.getField_f(value, "version", 2096228120, true)) );
			if (global::haxe.root.Reflect.hasField(value, "warInvitation")) {
				this.@_warInvitation = new global::lanvetor.evtedor.clanData.ClanWarInvitation(global::haxe.lang.Runtime.getField(value, "warInvitation", 634727777, true));
			}
		}
		
		/// <summary>
		/// Changed only by the constructor and by Dispatch; readers use the version property.
		/// </summary>
		protected int _version;
		
		/// <summary>
		/// Every public property in this class follows this chain: property, then protected _get_
		/// method, then the protected field, with no setter.
		/// </summary>
		public int version{
			get{ return  this._get_version(); }
		}
		
		protected int _get_version(){
			return this.@_version;
		}
		
		/// <summary>
		/// Null when the raw object has no warInvitation key or after a dispatch with a null value.
		/// </summary>
		protected global::lanvetor.evtedor.clanData.ClanWarInvitation _warInvitation;
		/// <summary>
		/// Raised by Dispatch after a whole-value replacement, with the new value which may be
		/// null; not raised when a longer path is forwarded into the existing invitation.
		/// </summary>
		public event global::System.Action<global::lanvetor.evtedor.clanData.ClanWarInvitation> warInvitationChanged;
		
		public global::lanvetor.evtedor.clanData.ClanWarInvitation warInvitation{
			get{ return  this._get_warInvitation(); }
		}
		
		protected global::lanvetor.evtedor.clanData.ClanWarInvitation _get_warInvitation(){
			return this.@_warInvitation;
		}
		
		/// <summary>
		/// Raised only from Dispatch with the new int; construction sets _version silently.
		/// </summary>
		public event global::System.Action<int> versionChanged;
		/// <summary>
		/// Stays null when the raw object has no unusedReward key, so readers must check for null
		/// before use.
		/// </summary>
		protected global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> _unusedReward;
		public event global::System.Action<global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>> unusedRewardChanged;
		
		public global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> unusedReward{
			get{ return  this._get_unusedReward(); }
		}
		
		protected global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> _get_unusedReward(){
			return this.@_unusedReward;
		}
		
		/// <summary>
		/// A second ClanWarInvitation slot kept apart from warInvitation; each has its own Dispatch
		/// case and its own event.
		/// </summary>
		protected global::lanvetor.evtedor.clanData.ClanWarInvitation _sentWarInvitation;
		public event global::System.Action<global::lanvetor.evtedor.clanData.ClanWarInvitation> sentWarInvitationChanged;
		
		public global::lanvetor.evtedor.clanData.ClanWarInvitation sentWarInvitation{
			get{ return  this._get_sentWarInvitation(); }
		}
		
		protected global::lanvetor.evtedor.clanData.ClanWarInvitation _get_sentWarInvitation(){
			return this.@_sentWarInvitation;
		}
		
		/// <summary>
		/// Map from string keys to int values, built from the raw resources object.
		/// </summary>
		protected global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> _resources;
		/// <summary>
		/// Fires only when the whole map is replaced; a change forwarded into the existing map does
		/// not raise it.
		/// </summary>
		public event global::System.Action<global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>> resourcesChanged;
		
		public global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> resources{
			get{ return  this._get_resources(); }
		}
		
		protected global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> _get_resources(){
			return this.@_resources;
		}
		
		/// <summary>
		/// Map from string keys to ClanJoinRequest values; null when the raw object has no requests
		/// key.
		/// </summary>
		protected global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.clanData.ClanJoinRequest, global::lanvetor.evtedor.clanData.ClanJoinRequest> _requests;
		public event global::System.Action<global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.clanData.ClanJoinRequest, global::lanvetor.evtedor.clanData.ClanJoinRequest>> requestsChanged;
		
		public global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.clanData.ClanJoinRequest, global::lanvetor.evtedor.clanData.ClanJoinRequest> requests{
			get{ return  this._get_requests(); }
		}
		
		protected global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.clanData.ClanJoinRequest, global::lanvetor.evtedor.clanData.ClanJoinRequest> _get_requests(){
			return this.@_requests;
		}
		
		/// <summary>
		/// Nullable bool: null when never sent or cleared by a null dispatch, otherwise true or
		/// false.
		/// </summary>
		protected global::System.Nullable<bool> _removed;
		public event global::System.Action<global::System.Nullable<bool>> removedChanged;
		
		public global::System.Nullable<bool> removed{
			get{ return  this._get_removed(); }
		}
		
		protected global::System.Nullable<bool> _get_removed(){
			return this.@_removed;
		}
		
		/// <summary>
		/// Null until supplied; once set, longer paths under perkGradeResearch are forwarded into
		/// this object.
		/// </summary>
		protected global::lanvetor.evtedor.clanData.PerkGradeResearch _perkGradeResearch;
		public event global::System.Action<global::lanvetor.evtedor.clanData.PerkGradeResearch> perkGradeResearchChanged;
		
		public global::lanvetor.evtedor.clanData.PerkGradeResearch perkGradeResearch{
			get{ return  this._get_perkGradeResearch(); }
		}
		
		protected global::lanvetor.evtedor.clanData.PerkGradeResearch _get_perkGradeResearch(){
			return this.@_perkGradeResearch;
		}
		
		/// <summary>
		/// Plain int: a dispatch can change it but never clear it to null.
		/// </summary>
		protected int _matchmakingRating;
		public event global::System.Action<int> matchmakingRatingChanged;
		
		public int matchmakingRating{
			get{ return  this._get_matchmakingRating(); }
		}
		
		protected int _get_matchmakingRating(){
			return this.@_matchmakingRating;
		}
		
		/// <summary>
		/// Each dispatch replaces the array instance rather than editing it, so a reference kept by
		/// a subscriber still holds the old contents.
		/// </summary>
		protected string[] _matchmakingExcludes;
		public event global::System.Action<string[]> matchmakingExcludesChanged;
		
		/// <summary>
		/// The getter hands out the stored array itself, so writing into it changes this object's
		/// state without raising any event.
		/// </summary>
		public string[] matchmakingExcludes{
			get{ return  this._get_matchmakingExcludes(); }
		}
		
		protected string[] _get_matchmakingExcludes(){
			return this.@_matchmakingExcludes;
		}
		
		/// <summary>
		/// Same replace-not-edit rule as matchmakingExcludes: a new string[] is built on every
		/// full-path dispatch.
		/// </summary>
		protected string[] _matchmakingBlacklist;
		public event global::System.Action<string[]> matchmakingBlacklistChanged;
		
		public string[] matchmakingBlacklist{
			get{ return  this._get_matchmakingBlacklist(); }
		}
		
		protected string[] _get_matchmakingBlacklist(){
			return this.@_matchmakingBlacklist;
		}
		
		/// <summary>
		/// Null when absent; a full-path dispatch rebuilds it from the raw value, a longer one
		/// forwards into it.
		/// </summary>
		protected global::lanvetor.evtedor.clanData.ClanWarResult _lastWarResultInfo;
		public event global::System.Action<global::lanvetor.evtedor.clanData.ClanWarResult> lastWarResultInfoChanged;
		
		public global::lanvetor.evtedor.clanData.ClanWarResult lastWarResultInfo{
			get{ return  this._get_lastWarResultInfo(); }
		}
		
		protected global::lanvetor.evtedor.clanData.ClanWarResult _get_lastWarResultInfo(){
			return this.@_lastWarResultInfo;
		}
		
		/// <summary>
		/// Nullable double, null when the key is absent or a null value is dispatched.
		/// </summary>
		protected global::System.Nullable<double> _lastFactoryTime;
		public event global::System.Action<global::System.Nullable<double>> lastFactoryTimeChanged;
		
		public global::System.Nullable<double> lastFactoryTime{
			get{ return  this._get_lastFactoryTime(); }
		}
		
		protected global::System.Nullable<double> _get_lastFactoryTime(){
			return this.@_lastFactoryTime;
		}
		
		/// <summary>
		/// Replaced as a whole by dispatch; Runtime.toInt is applied to each element when it is
		/// built.
		/// </summary>
		protected int[] _freeSpeedUps;
		public event global::System.Action<int[]> freeSpeedUpsChanged;
		
		public int[] freeSpeedUps{
			get{ return  this._get_freeSpeedUps(); }
		}
		
		protected int[] _get_freeSpeedUps(){
			return this.@_freeSpeedUps;
		}
		
		/// <summary>
		/// Nullable double with the same null rules as lastFactoryTime.
		/// </summary>
		protected global::System.Nullable<double> _findingEnemy;
		public event global::System.Action<global::System.Nullable<double>> findingEnemyChanged;
		
		public global::System.Nullable<double> findingEnemy{
			get{ return  this._get_findingEnemy(); }
		}
		
		protected global::System.Nullable<double> _get_findingEnemy(){
			return this.@_findingEnemy;
		}
		
		/// <summary>
		/// Plain double, always present after construction; a dispatch replaces it but never clears
		/// it.
		/// </summary>
		protected double _creationTime;
		public event global::System.Action<double> creationTimeChanged;
		
		public double creationTime{
			get{ return  this._get_creationTime(); }
		}
		
		protected double _get_creationTime(){
			return this.@_creationTime;
		}
		
		/// <summary>
		/// Nullable double, set from the raw object only when its key exists.
		/// </summary>
		protected global::System.Nullable<double> _countersValidTo;
		public event global::System.Action<global::System.Nullable<double>> countersValidToChanged;
		
		public global::System.Nullable<double> countersValidTo{
			get{ return  this._get_countersValidTo(); }
		}
		
		protected global::System.Nullable<double> _get_countersValidTo(){
			return this.@_countersValidTo;
		}
		
		/// <summary>
		/// Nullable int, set from the raw object only when its key exists.
		/// </summary>
		protected global::System.Nullable<int> _ammoOverhead;
		public event global::System.Action<global::System.Nullable<int>> ammoOverheadChanged;
		
		public global::System.Nullable<int> ammoOverhead{
			get{ return  this._get_ammoOverhead(); }
		}
		
		protected global::System.Nullable<int> _get_ammoOverhead(){
			return this.@_ammoOverhead;
		}
		
		/// <summary>
		/// Applies one change addressed by path: the top entry names a member of this object and
		/// any entries below it name fields inside that member. Returns true when the base class or
		/// this class handled the top name, false when neither knows it.
		/// </summary>
		public override bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value){
			// The base class gets the first try, so a name ClanDataBase handles never reaches the
			// switch below.
			if (base.Dispatch(path, value)) {
				return true;
			}
			// Pop removes this level's name and partial records whether deeper names remain. With
			// "requests" on top and "abc" under it, "requests" is popped and partial is true.
			string pathName = path.Pop();
			bool partial = path.Count > 0;
			string errorMessage = default(string);
			switch (pathName){
				// Scalar fields have no inner fields: a one-entry path replaces the value (null
				// clears it) and raises the event, and a longer path throws.
				case "ammoOverhead":{
					if (!partial) {
						this.@_ammoOverhead = ((value == null) ? default(global::System.Nullable<int>) : new Nullable<int>(global::haxe.lang.Runtime.toInt(value)));
						if (this.ammoOverheadChanged != null) {
							this.ammoOverheadChanged(this.@_ammoOverhead);
						}
					}
					else {
						// Gives a message such as "Invalid change dispatch: ammoOverhead"; the
						// popped name is not pushed back before the throw.
						errorMessage = "Invalid change dispatch: " + ((string) (pathName) );
						throw new global::System.Exception(errorMessage);
					}
					break;
				}
				
				
				case "countersValidTo":{
					if (!partial) {
						this.@_countersValidTo = ((value == null) ? default(global::System.Nullable<double>) : new Nullable<double>(global::haxe.lang.Runtime.toDouble(value)));
						if (this.countersValidToChanged != null) {
							this.countersValidToChanged(this.@_countersValidTo);
						}
					}
					else {
						errorMessage = "Invalid change dispatch: " + ((string) (pathName) );
						throw new global::System.Exception(errorMessage);
					}
					break;
				}
				
				
				case "creationTime":{
					if (!partial) {
						// No null branch: the value is converted straight to double, so the event
						// always receives a number.
						this._creationTime = global::haxe.lang.Runtime.toDouble(value);
						if (this.creationTimeChanged != null) {
							this.creationTimeChanged(this._creationTime);
						}
					}
					else {
						errorMessage = "Invalid change dispatch: " + ((string) (pathName) );
						throw new global::System.Exception(errorMessage);
					}
					break;
				}
				
				
				case "findingEnemy":{
					if (!partial) {
						this.@_findingEnemy = ((value == null) ? default(global::System.Nullable<double>) : new Nullable<double>(global::haxe.lang.Runtime.toDouble(value)));
						if (this.findingEnemyChanged != null) {
							this.findingEnemyChanged(this.@_findingEnemy);
						}
					}
					else {
						errorMessage = "Invalid change dispatch: " + ((string) (pathName) );
						throw new global::System.Exception(errorMessage);
					}
					break;
				}
				
				
				// A null value clears the array; otherwise the raw array is copied into a new
				// int[] with the same backward loop the constructor uses.
				case "freeSpeedUps":{
					if (!partial) {
						int[] __temp_freeSpeedUps = default(int[]);
						if (value == null) {
							__temp_freeSpeedUps = ((int[]) (null) );
						}
						else {
							global::haxe.root.Array rawSpeedUps = ((global::haxe.root.Array) (value) );
							int speedUpIndex = rawSpeedUps.length;
							int[] speedUps = new int[speedUpIndex];
							while (speedUpIndex-- > 0) {
								speedUps[speedUpIndex] = global::haxe.lang.Runtime.toInt(rawSpeedUps.__get(speedUpIndex));
							}
							__temp_freeSpeedUps = ((int[]) (speedUps) );
						}
						this.@_freeSpeedUps = __temp_freeSpeedUps;
						if (this.freeSpeedUpsChanged != null) {
							this.freeSpeedUpsChanged(this.@_freeSpeedUps);
						}
					}
					else {
						errorMessage = "Invalid change dispatch: " + ((string) (pathName) );
						throw new global::System.Exception(errorMessage);
					}
					break;
				}
				
				
				case "lastFactoryTime":{
					if (!partial) {
						this.@_lastFactoryTime = ((value == null) ? default(global::System.Nullable<double>) : new Nullable<double>(global::haxe.lang.Runtime.toDouble(value)));
						if (this.lastFactoryTimeChanged != null) {
							this.lastFactoryTimeChanged(this.@_lastFactoryTime);
						}
					}
					else {
						errorMessage = "Invalid change dispatch: " + ((string) (pathName) );
						throw new global::System.Exception(errorMessage);
					}
					break;
				}
				
				
				// Nested members accept longer paths: a one-entry path rebuilds or clears the
				// member and raises the event, while a longer path hands the remaining stack to
				// the current member, whose own events report the change; this object's event is
				// not raised then, and the forwarded call's return value is not checked.
				case "lastWarResultInfo":{
					if (!partial) {
						this.@_lastWarResultInfo = ((value == null) ? null : new global::lanvetor.evtedor.clanData.ClanWarResult(value));
						if (this.lastWarResultInfoChanged != null) {
							this.lastWarResultInfoChanged(this.@_lastWarResultInfo);
						}
					}
					else {
						((global::lanvetor.IDispatcher) (this.@_lastWarResultInfo) ).Dispatch(path, value);
					}
					break;
				}
				
				
				case "matchmakingBlacklist":{
					// A null value leaves the field null; any other value must be a Haxe Array,
					// whose elements are converted with Runtime.toString.
					if (!partial) {
						string[] __temp_matchmakingBlacklist = default(string[]);
						if (value == null) {
							__temp_matchmakingBlacklist = ((string[]) (null) );
						}
						else {
							global::haxe.root.Array rawBlacklist = ((global::haxe.root.Array) (value) );
							int blacklistIndex = rawBlacklist.length;
							string[] blacklist = new string[blacklistIndex];
							while (blacklistIndex-- > 0) {
								blacklist[blacklistIndex] = global::haxe.lang.Runtime.toString(rawBlacklist.__get(blacklistIndex));
							}
							__temp_matchmakingBlacklist = ((string[]) (blacklist) );
						}
						this.@_matchmakingBlacklist = __temp_matchmakingBlacklist;
						if (this.matchmakingBlacklistChanged != null) {
							this.matchmakingBlacklistChanged(this.@_matchmakingBlacklist);
						}
					}
					else {
						errorMessage = "Invalid change dispatch: " + ((string) (pathName) );
						throw new global::System.Exception(errorMessage);
					}
					break;
				}
				
				
				case "matchmakingExcludes":{
					if (!partial) {
						string[] __temp_matchmakingExcludes = default(string[]);
						if (value == null) {
							__temp_matchmakingExcludes = ((string[]) (null) );
						}
						else {
							global::haxe.root.Array rawExcludes = ((global::haxe.root.Array) (value) );
							int excludeIndex = rawExcludes.length;
							string[] excludes = new string[excludeIndex];
							while (excludeIndex-- > 0) {
								excludes[excludeIndex] = global::haxe.lang.Runtime.toString(rawExcludes.__get(excludeIndex));
							}
							__temp_matchmakingExcludes = ((string[]) (excludes) );
						}
						this.@_matchmakingExcludes = __temp_matchmakingExcludes;
						if (this.matchmakingExcludesChanged != null) {
							this.matchmakingExcludesChanged(this.@_matchmakingExcludes);
						}
					}
					else {
						errorMessage = "Invalid change dispatch: " + ((string) (pathName) );
						throw new global::System.Exception(errorMessage);
					}
					break;
				}
				
				
				// Converted with Runtime.toInt and stored; the event receives the stored int.
				case "matchmakingRating":{
					if (!partial) {
						this.@_matchmakingRating = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						if (this.matchmakingRatingChanged != null) {
							this.matchmakingRatingChanged(this.@_matchmakingRating);
						}
					}
					else {
						errorMessage = "Invalid change dispatch: " + ((string) (pathName) );
						throw new global::System.Exception(errorMessage);
					}
					break;
				}
				
				
				// The forwarding branch reaches the same object through the perkGradeResearch
				// property, which returns this field.
				case "perkGradeResearch":{
					if (!partial) {
						this.@_perkGradeResearch = ((value == null) ? null : new global::lanvetor.evtedor.clanData.PerkGradeResearch(value));
						if (this.perkGradeResearchChanged != null) {
							this.perkGradeResearchChanged(this.@_perkGradeResearch);
						}
					}
					else {
						((global::lanvetor.IDispatcher) (this.perkGradeResearch) ).Dispatch(path, value);
					}
					break;
				}
				
				
				// Null clears the flag back to its unset state; any other value goes through
				// Runtime.toBool.
				case "removed":{
					if (!partial) {
						this.@_removed = ((value == null) ? default(global::System.Nullable<bool>) : new Nullable<bool>(global::haxe.lang.Runtime.toBool(value)));
						if (this.removedChanged != null) {
							this.removedChanged(this.@_removed);
						}
					}
					else {
						errorMessage = "Invalid change dispatch: " + ((string) (pathName) );
						throw new global::System.Exception(errorMessage);
					}
					break;
				}
				
				
				// A full-path change builds a new map from the raw value, so a reference to the
				// old map no longer reflects this object; null clears the field instead.
				case "requests":{
					if (!partial) {
						global::lanvetor.evtedor.clanData.ClanData _gthis = ((global::lanvetor.evtedor.clanData.ClanData) (this) );
						global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.clanData.ClanJoinRequest, global::lanvetor.evtedor.clanData.ClanJoinRequest> __temp_requests = default(global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.clanData.ClanJoinRequest, global::lanvetor.evtedor.clanData.ClanJoinRequest>);
						if (value == null) {
							__temp_requests = ((global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.clanData.ClanJoinRequest, global::lanvetor.evtedor.clanData.ClanJoinRequest>) (null) );
						}
						else {
							// Dispatch uses its own helper classes, which convert keys and values
							// the same way as the constructor's.
							global::System.Func<string, string> keyCast = new global::System.Func<string, string>(( (global::lanvetor.evtedor.clanData.ClanData_Dispatch_711__Fun_4.__hx_current != null) ? (global::lanvetor.evtedor.clanData.ClanData_Dispatch_711__Fun_4.__hx_current) : (global::lanvetor.evtedor.clanData.ClanData_Dispatch_711__Fun_4.__hx_current = new global::lanvetor.evtedor.clanData.ClanData_Dispatch_711__Fun_4()) ).Delegate);
							global::System.Func<object, global::lanvetor.evtedor.clanData.ClanJoinRequest> valueCast = new global::System.Func<object, global::lanvetor.evtedor.clanData.ClanJoinRequest>(( (global::lanvetor.evtedor.clanData.ClanData_Dispatch_711__Fun_3.__hx_current != null) ? (global::lanvetor.evtedor.clanData.ClanData_Dispatch_711__Fun_3.__hx_current) : (global::lanvetor.evtedor.clanData.ClanData_Dispatch_711__Fun_3.__hx_current = new global::lanvetor.evtedor.clanData.ClanData_Dispatch_711__Fun_3()) ).Delegate);
							__temp_requests = new global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.clanData.ClanJoinRequest, global::lanvetor.evtedor.clanData.ClanJoinRequest>(keyCast, valueCast, value);
						}
						_gthis.@_requests = __temp_requests;
						if (this.requestsChanged != null) {
							this.requestsChanged(this.@_requests);
						}
					}
					else {
						((global::lanvetor.IDispatcher) (this.requests) ).Dispatch(path, value);
					}
					break;
				}
				
				
				// No null branch here: a full-path change always builds a new map from value,
				// unlike requests and unusedReward.
				case "resources":{
					if (!partial) {
						global::lanvetor.evtedor.clanData.ClanData _gthis1 = ((global::lanvetor.evtedor.clanData.ClanData) (this) );
						global::System.Func<string, string> keyCast1 = new global::System.Func<string, string>(( (global::lanvetor.evtedor.clanData.ClanData_Dispatch_711__Fun_2.__hx_current != null) ? (global::lanvetor.evtedor.clanData.ClanData_Dispatch_711__Fun_2.__hx_current) : (global::lanvetor.evtedor.clanData.ClanData_Dispatch_711__Fun_2.__hx_current = new global::lanvetor.evtedor.clanData.ClanData_Dispatch_711__Fun_2()) ).Delegate);
						global::System.Func<object, int> valueCast1 = new global::System.Func<object, int>(( (global::lanvetor.evtedor.clanData.ClanData_Dispatch_711__Fun_1.__hx_current != null) ? (global::lanvetor.evtedor.clanData.ClanData_Dispatch_711__Fun_1.__hx_current) : (global::lanvetor.evtedor.clanData.ClanData_Dispatch_711__Fun_1.__hx_current = new global::lanvetor.evtedor.clanData.ClanData_Dispatch_711__Fun_1()) ).Delegate);
						_gthis1.@_resources = new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>(keyCast1, valueCast1, value);
						if (this.resourcesChanged != null) {
							this.resourcesChanged(this.@_resources);
						}
					}
					else {
						((global::lanvetor.IDispatcher) (this.resources) ).Dispatch(path, value);
					}
					break;
				}
				
				
				case "sentWarInvitation":{
					if (!partial) {
						this.@_sentWarInvitation = ((value == null) ? null : new global::lanvetor.evtedor.clanData.ClanWarInvitation(value));
						if (this.sentWarInvitationChanged != null) {
							this.sentWarInvitationChanged(this.@_sentWarInvitation);
						}
					}
					else {
						((global::lanvetor.IDispatcher) (this.sentWarInvitation) ).Dispatch(path, value);
					}
					break;
				}
				
				
				// Same replacement rules as requests, with int values instead of ClanJoinRequest.
				case "unusedReward":{
					if (!partial) {
						global::lanvetor.evtedor.clanData.ClanData _gthis2 = ((global::lanvetor.evtedor.clanData.ClanData) (this) );
						global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> __temp_unusedReward = default(global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>);
						if (value == null) {
							__temp_unusedReward = ((global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>) (null) );
						}
						else {
							global::System.Func<string, string> keyCast2 = new global::System.Func<string, string>(( (global::lanvetor.evtedor.clanData.ClanData_Dispatch_711__Fun_0.__hx_current != null) ? (global::lanvetor.evtedor.clanData.ClanData_Dispatch_711__Fun_0.__hx_current) : (global::lanvetor.evtedor.clanData.ClanData_Dispatch_711__Fun_0.__hx_current = new global::lanvetor.evtedor.clanData.ClanData_Dispatch_711__Fun_0()) ).Delegate);
							global::System.Func<object, int> valueCast2 = new global::System.Func<object, int>(( (global::lanvetor.evtedor.clanData.ClanData_Dispatch_711__Fun.__hx_current != null) ? (global::lanvetor.evtedor.clanData.ClanData_Dispatch_711__Fun.__hx_current) : (global::lanvetor.evtedor.clanData.ClanData_Dispatch_711__Fun.__hx_current = new global::lanvetor.evtedor.clanData.ClanData_Dispatch_711__Fun()) ).Delegate);
							__temp_unusedReward = new global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>(keyCast2, valueCast2, value);
						}
						_gthis2.@_unusedReward = __temp_unusedReward;
						if (this.unusedRewardChanged != null) {
							this.unusedRewardChanged(this.@_unusedReward);
						}
					}
					else {
						((global::lanvetor.IDispatcher) (this.unusedReward) ).Dispatch(path, value);
					}
					break;
				}
				
				
				// Converted with Runtime.toInt; the event gets the new version number.
				case "version":{
					if (!partial) {
						this.@_version = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						if (this.versionChanged != null) {
							this.versionChanged(this.@_version);
						}
					}
					else {
						errorMessage = "Invalid change dispatch: " + ((string) (pathName) );
						throw new global::System.Exception(errorMessage);
					}
					break;
				}
				
				
				// Rebuilt from the raw value or cleared on a one-entry path, forwarded into the
				// existing invitation otherwise.
				case "warInvitation":{
					if (!partial) {
						this.@_warInvitation = ((value == null) ? null : new global::lanvetor.evtedor.clanData.ClanWarInvitation(value));
						if (this.warInvitationChanged != null) {
							this.warInvitationChanged(this.@_warInvitation);
						}
					}
					else {
						((global::lanvetor.IDispatcher) (this.warInvitation) ).Dispatch(path, value);
					}
					break;
				}
				
				
				// Unknown name: the popped entry is pushed back so the caller sees the stack as it
				// was, and false tells the caller the change was not taken here.
				default:{
					path.Push(pathName);
					return false;
				}
				
			}
			// Reached by every handled case, including forwarded ones, whatever the nested
			// Dispatch returned.
			return true;
		}
		
		
	}
	
	
}
