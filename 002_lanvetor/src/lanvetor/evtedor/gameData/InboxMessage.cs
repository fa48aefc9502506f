/*
 * Holds one inbox message read from an anonymous structure. id, title, description, time and
 * duration are read without a presence check. The other fields, such as chain timing, icon and
 * locale locations, platform, type data, version bounds, a forced-show flag and a nested
 * InboxReward, stay null when absent. Dispatch pops the first path key, updates the matching field
 * and then raises its Changed event. Only reward accepts deeper keys, which go to the reward's own
 * Dispatch; every other field throws when given a longer path.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// The properties are read-only, so state changes only through the constructor or Dispatch.
	/// </summary>
	public class InboxMessage : IDispatcher {
		/// <param name="value">Anonymous structure data</param>
		public   InboxMessage(object value) {
			unchecked {
				// chainDuration and chainStartTime are double?, so an absent value stays null
				// instead of becoming 0.
				if (global::haxe.root.Reflect.hasField(value, "chainDuration")) {
					this._chainDuration = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "chainDuration", 1946274165, true));
				}
				
				if (global::haxe.root.Reflect.hasField(value, "chainStartTime")) {
					this._chainStartTime = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "chainStartTime", 733964366, true));
				}
				
				// description has no Reflect.hasField guard, unlike the optional fields around it,
				// and is converted with Runtime.toString.
				this._description = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "description", 1595738364, true));
				// duration is kept as the double from getField_f without truncation, so 1.5 stays
				// 1.5.
				this._duration = global::haxe.lang.Runtime.getField_f(value, "duration", 344854356, true);
				if (global::haxe.root.Reflect.hasField(value, "iconAsset")) {
					this._iconAsset = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "iconAsset", 1610431415, true));
				}
				
				if (global::haxe.root.Reflect.hasField(value, "iconUrl")) {
					this._iconUrl = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "iconUrl", 1444097398, true));
				}
				
				// id is read without a presence check, like title, time and duration.
				this._id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "id", 23515, true));
				if (global::haxe.root.Reflect.hasField(value, "localeUrl")) {
					this._localeUrl = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "localeUrl", 443337461, true));
				}
				
				if (global::haxe.root.Reflect.hasField(value, "platform")) {
					this._platform = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "platform", 1744417459, true));
				}
				
				if (global::haxe.root.Reflect.hasField(value, "reward")) {
					// reward builds its own InboxReward from the nested structure. When it is
					// absent the field is null, and a nested dispatch under reward then fails.
					this._reward = new global::lanvetor.evtedor.gameData.InboxReward(global::haxe.lang.Runtime.getField(value, "reward", 186260335, true));
				}
				
				if (global::haxe.root.Reflect.hasField(value, "showForced")) {
					// showForced is bool?, so null records that the field was absent, which is
					// distinct from false.
					this._showForced = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "showForced", 1727766774, true));
				}
				
				// time is stored as a double with no conversion beyond getField_f, so fractional
				// values survive.
				this._time = global::haxe.lang.Runtime.getField_f(value, "time", 1291635725, true);
				this._title = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "title", 272307608, true));
				if (global::haxe.root.Reflect.hasField(value, "type")) {
					this._type = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true));
				}
				
				if (global::haxe.root.Reflect.hasField(value, "typeValueId")) {
					this._typeValueId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "typeValueId", 1614650898, true));
				}
				
				if (global::haxe.root.Reflect.hasField(value, "versionEnd")) {
					this._versionEnd = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "versionEnd", 805983139, true));
				}
				
				if (global::haxe.root.Reflect.hasField(value, "versionStart")) {
					this._versionStart = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "versionStart", 429016618, true));
				}
			}
		}
		
		
		/// <summary>
		/// Like the other Changed events, it is raised only from Dispatch after the field is
		/// stored, never by the constructor.
		/// </summary>
		public event global::System.Action<string> versionStartChanged;
		
		public event global::System.Action<string> versionEndChanged;
		
		public event global::System.Action<string> typeValueIdChanged;
		
		public event global::System.Action<string> typeChanged;
		
		public event global::System.Action<string> titleChanged;
		
		public event global::System.Action<double> timeChanged;
		
		/// <summary>
		/// Carries bool?, so listeners can see the flag cleared to null.
		/// </summary>
		public event global::System.Action<bool?> showForcedChanged;
		
		public event global::System.Action<global::lanvetor.evtedor.gameData.InboxReward> rewardChanged;
		
		public event global::System.Action<string> platformChanged;
		
		public event global::System.Action<string> localeUrlChanged;
		
		public event global::System.Action<string> idChanged;
		
		public event global::System.Action<string> iconUrlChanged;
		
		public event global::System.Action<string> iconAssetChanged;
		
		public event global::System.Action<double> durationChanged;
		
		public event global::System.Action<string> descriptionChanged;
		
		/// <summary>
		/// Carries double?, so a dispatched null reaches listeners as null rather than 0.
		/// </summary>
		public event global::System.Action<double?> chainStartTimeChanged;
		
		public event global::System.Action<double?> chainDurationChanged;
		
		/// <param name="path">Change path</param>
		/// <param name="value">Changed value</param>
		/// <returns>True, if field was found</returns>
		/// Dispatch changes through data
		public  virtual   bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			// The top of the stack is the first key. A path of just "title" replaces the title,
			// while "reward" above further keys is forwarded. An empty stack makes Pop throw
			// InvalidOperationException.
			string key = path.Pop();
			// nested is true when more keys remain below the popped one.
			bool nested = ( ( path.Count > 0 ) );
			if (((key == "chainDuration"))) {
				if (nested) {
					throw new global::System.Exception("Invalid change dispatch: chainDuration");
				}
				else {
					this._chainDuration = ( (( value == null )) ? (( (double?) (default(double?)) )) : (( (double?) (global::haxe.lang.Runtime.toDouble(value)) ))) ;
					if (( this.chainDurationChanged != null )) {
						this.chainDurationChanged(this._chainDuration);
					}
				}
			}
			else if (((key == "chainStartTime"))) {
				if (nested) {
					throw new global::System.Exception("Invalid change dispatch: chainStartTime");
				}
				else {
					// Same null handling as chainDuration, kept separately so either can be
					// cleared alone.
					this._chainStartTime = ( (( value == null )) ? (( (double?) (default(double?)) )) : (( (double?) (global::haxe.lang.Runtime.toDouble(value)) ))) ;
					if (( this.chainStartTimeChanged != null )) {
						this.chainStartTimeChanged(this._chainStartTime);
					}
				}
			}
			else if (((key == "description"))) {
				if (nested) {
					throw new global::System.Exception("Invalid change dispatch: description");
				}
				else {
					// No null branch: the value goes straight to Runtime.toString.
					this._description = global::haxe.lang.Runtime.toString(value);
					if (( this.descriptionChanged != null )) {
						this.descriptionChanged(this._description);
					}
				}
			}
			else if (((key == "duration"))) {
				if (nested) {
					throw new global::System.Exception("Invalid change dispatch: duration");
				}
				else {
					// duration is a plain double, so the event receives the unwrapped value.
					this._duration = global::haxe.lang.Runtime.toDouble(value);
					if (( this.durationChanged != null )) {
						this.durationChanged(((double) (this._duration) ));
					}
				}
			}
			else if (((key == "iconAsset"))) {
				if (nested) {
					throw new global::System.Exception("Invalid change dispatch: iconAsset");
				}
				else {
					// Optional strings such as iconAsset become null on a null value instead of
					// being passed to Runtime.toString.
					this._iconAsset = ( (( value == null )) ? (( (string) (default(string)) )) : (( (string) (global::haxe.lang.Runtime.toString(value)) ))) ;
					if (( this.iconAssetChanged != null )) {
						this.iconAssetChanged(this._iconAsset);
					}
				}
			}
			else if (((key == "iconUrl"))) {
				if (nested) {
					throw new global::System.Exception("Invalid change dispatch: iconUrl");
				}
				else {
					this._iconUrl = ( (( value == null )) ? (( (string) (default(string)) )) : (( (string) (global::haxe.lang.Runtime.toString(value)) ))) ;
					if (( this.iconUrlChanged != null )) {
						this.iconUrlChanged(this._iconUrl);
					}
				}
			}
			else if (((key == "id"))) {
				if (nested) {
					throw new global::System.Exception("Invalid change dispatch: id");
				}
				else {
					// Like description and title, id has no null branch.
					this._id = global::haxe.lang.Runtime.toString(value);
					if (( this.idChanged != null )) {
						this.idChanged(this._id);
					}
				}
			}
			else if (((key == "localeUrl"))) {
				if (nested) {
					throw new global::System.Exception("Invalid change dispatch: localeUrl");
				}
				else {
					this._localeUrl = ( (( value == null )) ? (( (string) (default(string)) )) : (( (string) (global::haxe.lang.Runtime.toString(value)) ))) ;
					if (( this.localeUrlChanged != null )) {
						this.localeUrlChanged(this._localeUrl);
					}
				}
			}
			else if (((key == "platform"))) {
				if (nested) {
					throw new global::System.Exception("Invalid change dispatch: platform");
				}
				else {
					this._platform = ( (( value == null )) ? (( (string) (default(string)) )) : (( (string) (global::haxe.lang.Runtime.toString(value)) ))) ;
					if (( this.platformChanged != null )) {
						this.platformChanged(this._platform);
					}
				}
			}
			else if (((key == "reward"))) {
				if (nested) {
					// The remaining keys go to the current InboxReward. It must be non-null or a
					// NullReferenceException is raised, and true is returned whatever it reports.
					// rewardChanged is not raised for these nested edits.
					this.reward.Dispatch(path, value);
				}
				else {
					// A null value clears the reward; otherwise a new InboxReward replaces the old
					// one, so references to the old instance no longer follow this message.
					this._reward = ( (( value == null )) ? (( (global::lanvetor.evtedor.gameData.InboxReward) (default(global::lanvetor.evtedor.gameData.InboxReward)) )) : (( (global::lanvetor.evtedor.gameData.InboxReward) (new global::lanvetor.evtedor.gameData.InboxReward(value)) ))) ;
					if (( this.rewardChanged != null )) {
						this.rewardChanged(this._reward);
					}
				}
			}
			else if (((key == "showForced"))) {
				if (nested) {
					throw new global::System.Exception("Invalid change dispatch: showForced");
				}
				else {
					// A null value stays null rather than becoming false.
					this._showForced = ( (( value == null )) ? (( (bool?) (default(bool?)) )) : (( (bool?) (global::haxe.lang.Runtime.toBool(value)) ))) ;
					if (( this.showForcedChanged != null )) {
						this.showForcedChanged(this._showForced);
					}
				}
			}
			else if (((key == "time"))) {
				if (nested) {
					throw new global::System.Exception("Invalid change dispatch: time");
				}
				else {
					this._time = global::haxe.lang.Runtime.toDouble(value);
					if (( this.timeChanged != null )) {
						this.timeChanged(((double) (this._time) ));
					}
				}
			}
			else if (((key == "title"))) {
				if (nested) {
					throw new global::System.Exception("Invalid change dispatch: title");
				}
				else {
					// title is converted directly, with no null branch.
					this._title = global::haxe.lang.Runtime.toString(value);
					if (( this.titleChanged != null )) {
						this.titleChanged(this._title);
					}
				}
			}
			else if (((key == "type"))) {
				if (nested) {
					throw new global::System.Exception("Invalid change dispatch: type");
				}
				else {
					// type and typeValueId are cleared independently, so a message can keep a
					// typeValueId after its type is set to null.
					this._type = ( (( value == null )) ? (( (string) (default(string)) )) : (( (string) (global::haxe.lang.Runtime.toString(value)) ))) ;
					if (( this.typeChanged != null )) {
						this.typeChanged(this._type);
					}
				}
			}
			else if (((key == "typeValueId"))) {
				if (nested) {
					throw new global::System.Exception("Invalid change dispatch: typeValueId");
				}
				else {
					this._typeValueId = ( (( value == null )) ? (( (string) (default(string)) )) : (( (string) (global::haxe.lang.Runtime.toString(value)) ))) ;
					if (( this.typeValueIdChanged != null )) {
						this.typeValueIdChanged(this._typeValueId);
					}
				}
			}
			else if (((key == "versionEnd"))) {
				if (nested) {
					throw new global::System.Exception("Invalid change dispatch: versionEnd");
				}
				else {
					// versionEnd and versionStart are separate optional strings; clearing one
					// leaves the other unchanged.
					this._versionEnd = ( (( value == null )) ? (( (string) (default(string)) )) : (( (string) (global::haxe.lang.Runtime.toString(value)) ))) ;
					if (( this.versionEndChanged != null )) {
						this.versionEndChanged(this._versionEnd);
					}
				}
			}
			else if (((key == "versionStart"))) {
				if (nested) {
					throw new global::System.Exception("Invalid change dispatch: versionStart");
				}
				else {
					this._versionStart = ( (( value == null )) ? (( (string) (default(string)) )) : (( (string) (global::haxe.lang.Runtime.toString(value)) ))) ;
					if (( this.versionStartChanged != null )) {
						this.versionStartChanged(this._versionStart);
					}
				}
			}
			else {
				// An unknown key is pushed back so the stack is unchanged, and false tells the
				// caller nothing was handled.
				path.Push(key);
				return false;
			}
			
			// Reached after any recognised key, including the forwarded reward path.
			return true;
		}
		
		
		/// <summary>
		/// The protected getters return the stored fields with no conversion and back the public
		/// properties below.
		/// </summary>
		protected   double? _get_chainDuration() {
			return this._chainDuration;
		}
		
		
		protected   double? _get_chainStartTime() {
			return this._chainStartTime;
		}
		
		
		protected   string _get_description() {
			return this._description;
		}
		
		
		protected   double _get_duration() {
			return this._duration;
		}
		
		
		protected   string _get_iconAsset() {
			return this._iconAsset;
		}
		
		
		protected   string _get_iconUrl() {
			return this._iconUrl;
		}
		
		
		protected   string _get_id() {
			return this._id;
		}
		
		
		protected   string _get_localeUrl() {
			return this._localeUrl;
		}
		
		
		protected   string _get_platform() {
			return this._platform;
		}
		
		
		protected   global::lanvetor.evtedor.gameData.InboxReward _get_reward() {
			return this._reward;
		}
		
		
		protected   bool? _get_showForced() {
			return this._showForced;
		}
		
		
		protected   double _get_time() {
			return this._time;
		}
		
		
		protected   string _get_title() {
			return this._title;
		}
		
		
		protected   string _get_type() {
			return this._type;
		}
		
		
		protected   string _get_typeValueId() {
			return this._typeValueId;
		}
		
		
		protected   string _get_versionEnd() {
			return this._versionEnd;
		}
		
		
		protected   string _get_versionStart() {
			return this._versionStart;
		}
		
		
		/// <summary>
		/// Getter: VersionStart
		///             Application version from message will be visible in
		/// </summary>
		public   string versionStart{
			// Null when the structure had no versionStart or a dispatch cleared it.
			get {
				return this._get_versionStart();
			}
		}
		
		
		/// <summary>
		/// Getter: VersionEnd
		///             Application version from message will be visible in
		/// </summary>
		public   string versionEnd{
			get {
				return this._get_versionEnd();
			}
		}
		
		
		/// <summary>
		/// Getter: TypeValueId
		///             Extra data for inblock system messages
		/// </summary>
		public   string typeValueId{
			get {
				return this._get_typeValueId();
			}
		}
		
		
		/// <summary>
		/// Getter: Type
		///             Message type
		/// </summary>
		public   string type{
			get {
				return this._get_type();
			}
		}
		
		
		/// <summary>
		/// Getter: Title
		///             Title of messages
		/// </summary>
		public   string title{
			get {
				return this._get_title();
			}
		}
		
		
		/// <summary>
		/// Getter: Time
		///             Timestamp when message got ready
		/// </summary>
		public   double time{
			get {
				return this._get_time();
			}
		}
		
		
		/// <summary>
		/// Getter: ShowForced
		///             Should show message immediately
		/// </summary>
		public   bool? showForced{
			// Null means the flag was never provided or was cleared.
			get {
				return this._get_showForced();
			}
		}
		
		
		/// <summary>
		/// Getter: Reward
		///             Reward for message
		/// </summary>
		public   global::lanvetor.evtedor.gameData.InboxReward reward{
			get {
				// Returns the current instance, which a top-level dispatch can replace.
				return this._get_reward();
			}
		}
		
		
		/// <summary>
		/// Getter: Platform
		///             Message platform (ios, android etc.)
		/// </summary>
		public   string platform{
			get {
				return this._get_platform();
			}
		}
		
		
		/// <summary>
		/// Getter: LocaleUrl
		///             Remote path to locale to download messages. Used for action messages
		/// </summary>
		public   string localeUrl{
			get {
				return this._get_localeUrl();
			}
		}
		
		
		/// <summary>
		/// Getter: Id
		///             Message local id. Used for in-app messages
		/// </summary>
		public   string id{
			get {
				return this._get_id();
			}
		}
		
		
		/// <summary>
		/// Getter: IconUrl
		///             Remote path to cryo image
		/// </summary>
		public   string iconUrl{
			get {
				return this._get_iconUrl();
			}
		}
		
		
		/// <summary>
		/// Getter: IconAsset
		///             Local path to asset in local atlas
		/// </summary>
		public   string iconAsset{
			get {
				return this._get_iconAsset();
			}
		}
		
		
		/// <summary>
		/// Getter: Duration
		///             Message duration
		/// </summary>
		public   double duration{
			get {
				return this._get_duration();
			}
		}
		
		
		/// <summary>
		/// Getter: Description
		///             Description of message
		/// </summary>
		public   string description{
			get {
				return this._get_description();
			}
		}
		
		
		/// <summary>
		/// Getter: ChainStartTime
		///             Timestamp when first message was triggered
		/// </summary>
		public   double? chainStartTime{
			// Null when the structure had no chainStartTime.
			get {
				return this._get_chainStartTime();
			}
		}
		
		
		/// <summary>
		/// Getter: ChainDuration
		///             Duration of chain between triggering and receiving message
		/// </summary>
		public   double? chainDuration{
			get {
				return this._get_chainDuration();
			}
		}
		
		
		/// <summary>
		/// Nullable so that an absent chain duration differs from a duration of 0.
		/// </summary>
		protected   double? _chainDuration;
		
		protected   double? _chainStartTime;
		
		protected   string _description;
		
		/// <summary>
		/// Set by the constructor and by a duration dispatch; there is no null state.
		/// </summary>
		protected   double _duration;
		
		protected   string _iconAsset;
		
		protected   string _iconUrl;
		
		protected   string _id;
		
		protected   string _localeUrl;
		
		protected   string _platform;
		
		/// <summary>
		/// Null when the structure had no reward or a dispatch cleared it.
		/// </summary>
		protected   global::lanvetor.evtedor.gameData.InboxReward _reward;
		
		/// <summary>
		/// Null when absent, otherwise the Runtime.toBool result.
		/// </summary>
		protected   bool? _showForced;
		
		/// <summary>
		/// Set by the constructor and by a time dispatch; there is no null state.
		/// </summary>
		protected   double _time;
		
		protected   string _title;
		
		protected   string _type;
		
		protected   string _typeValueId;
		
		protected   string _versionEnd;
		
		protected   string _versionStart;
	}
}
