/*
 * Result kinds for adding hero parts: AddedParts when parts only accumulated, and AddedHero when
 * at least one full hero was created. Each case is one shared instance with a fixed index, 0 or 1,
 * which convertAddHeroPartsResult switches on. getTag returns the case name.
 */
using System;
using haxe.io;
using haxe.root;
using haxe.lang;
namespace evtedor.modules.heroes{
	public class AddHeroPartsResultKind : haxe.lang.Enum
	{
		protected AddHeroPartsResultKind(int index) : base(index){
		}
		
		
		protected static readonly string[] __hx_constructs = new string[]{"AddedParts", "AddedHero"};
		
		public static readonly global::evtedor.modules.heroes.AddHeroPartsResultKind AddedParts = new global::evtedor.modules.heroes.AddHeroPartsResultKind_AddedParts();
		
		public static readonly global::evtedor.modules.heroes.AddHeroPartsResultKind AddedHero = new global::evtedor.modules.heroes.AddHeroPartsResultKind_AddedHero();
		
	}
	
	
	public sealed class AddHeroPartsResultKind_AddedParts : global::evtedor.modules.heroes.AddHeroPartsResultKind
	{
		public AddHeroPartsResultKind_AddedParts() : base(0){
		}
		
		
		public override string getTag() {
			return "AddedParts";
		}
		
	}
	
	
	public sealed class AddHeroPartsResultKind_AddedHero : global::evtedor.modules.heroes.AddHeroPartsResultKind
	{
		public AddHeroPartsResultKind_AddedHero() : base(1){
		}
		
		
		public override string getTag() {
			return "AddedHero";
		}
		
	}
	
	
}
