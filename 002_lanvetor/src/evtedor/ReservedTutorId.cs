/*
 * Names fixed tutorial ids as public static string fields, and groups the action and unit tutorial
 * ids into two ordered arrays. Values often differ from their field names, for example FinalStage
 * is "stage10" and OpenGlobalMap is "openGlobalMap0", so code that matches ids must use the
 * values. The two arrays are filled from the fields once, when the type is initialized.
 */
namespace evtedor
{
	public class ReservedTutorId : haxe.lang.HxObject
	{
		public static string OpenGlobalMap = "openGlobalMap0";
		public static string RealBase = "realBase0";
		public static string Microcontrol = "microcontrol0";
		public static string Swipe = "swipe0";
		public static string LoseRealPlayer = "loseRealPlayer0";
		public static string StrengthenSquad = "strengthenSquad0";
		public static string Stage1 = "stage1";
		public static string Stage2 = "stage2";
		public static string Stage3 = "stage3";
		public static string Stage6 = "stage6";
		public static string Stage8 = "stage8";
		/// <summary>
		/// The value "captureMine0" does not follow the field name, so a search by name will not
		/// find it.
		/// </summary>
		public static string CaptureFirstMine = "captureMine0";
		public static string ShieldOff = "shieldOff0";
		public static string HeroFuse = "heroFuse0";
		public static string FinalStage = "stage10";
		public static string EnterName = "enterName0";
		public static string Defenders = "defenders0";
		public static string GetUnit0 = "getUnit0";
		public static string GetUnit1 = "getUnit1";
		public static string GetUnit2 = "getUnit2";
		public static string GetUnit3 = "getUnit3";
		public static string GetUnit4 = "getUnit4";
		public static string GetUnit5 = "getUnit5";
		public static string GetUnit6 = "getUnit6";
		public static string GetUnit7 = "getUnit7";
		public static string GetAction0 = "getAction0";
		public static string GetAction1 = "getAction1";
		public static string GetAction2 = "getAction2";
		public static string GetAction3 = "getAction3";
		public static string GetAction4 = "getAction4";
		public static string GetAction5 = "getAction5";
		public static string Boost = "boost0";
		public static string Craft0 = "craft0";
		public static string Craft1 = "craft1";
		public static string Craft2 = "craft2";
		public static string BoostReminder = "boostReminder0";
		public static string Clan1 = "clan1";
		public static string Clan2 = "clan2";
		public static string Clan3Chat = "clan3-chat";
		public static string Skills0 = "skills0";
		public static string Skills1 = "skills1";
		public static string Skills2 = "skills2";
		public static string ClanWar0 = "clanWar0";
		public static string ClanWar1 = "clanWar1";
		public static string ClanWar2 = "clanWar2";
		public static string ClanWar3 = "clanWar3";
		public static string LockHero = "lockHero";
		public static string NpcChainRecover0 = "npcChainRecover0";
		public static string NpcChainRecover1 = "npcChainRecover1";
		public static string HeroAbilities0 = "heroAbilities0";
		public static string ExpertiseCards0 = "expertiseCards0";
		public static string ClanChest0 = "clanChest0";
		public static string SpeedupUnitsPurchaseByVideo = "speedupUnitsPurchaseByVideo";
		public static string SpeedupUnitsTrainingByVideo = "speedupUnitsTrainingByVideo ";
		/// <summary>
		/// Static initializers run in textual order, so this array reads GetAction0 through
		/// GetAction5 only because it is declared after them; moved above them, it would be filled
		/// with nulls. The ids keep index order, so index 3 holds "getAction3".
		/// </summary>
		public static haxe.root.Array actionTutors = new haxe.root.Array(new object[] { ReservedTutorId.GetAction0, ReservedTutorId.GetAction1, ReservedTutorId.GetAction2, ReservedTutorId.GetAction3, ReservedTutorId.GetAction4, ReservedTutorId.GetAction5 });
		/// <summary>
		/// Captures the eight unit tutorial ids by value at type initialization; reassigning a
		/// GetUnit field later leaves this array unchanged.
		/// </summary>
		public static haxe.root.Array unitTutorials = new haxe.root.Array(new object[] { ReservedTutorId.GetUnit0, ReservedTutorId.GetUnit1, ReservedTutorId.GetUnit2, ReservedTutorId.GetUnit3, ReservedTutorId.GetUnit4, ReservedTutorId.GetUnit5, ReservedTutorId.GetUnit6, ReservedTutorId.GetUnit7 });

		public ReservedTutorId()
		{
		}
	}
}
