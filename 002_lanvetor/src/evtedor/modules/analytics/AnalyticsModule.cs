/*
 * Holds the EventMaker that analytics events are built with; the normal constructor creates a new
 * one for each module instance.
 */
using System;
namespace evtedor.modules.analytics {
	public class AnalyticsModule : haxe.lang.HxObject {
		
		/// <summary>
		/// Allocates the object without creating eventMaker, which stays null until assigned.
		/// </summary>
		public AnalyticsModule(haxe.lang.EmptyObject empty) {
		}
		
		
		public AnalyticsModule() {
			evtedor.modules.analytics.AnalyticsModule.__hx_ctor_evtedor_modules_analytics_AnalyticsModule(this);
		}
		
		
		/// <summary>
		/// Gives the instance a fresh EventMaker that is not shared with other module instances.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_analytics_AnalyticsModule(evtedor.modules.analytics.AnalyticsModule __hx_this) {
			{
				__hx_this.eventMaker = new evtedor.modules.analytics.EventMaker();
			}
		}
		
		
		public evtedor.modules.analytics.EventMaker eventMaker;
		
		
		/// <summary>
		/// Sets eventMaker by its name hash; any other hash goes to the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object @value, bool handleProperties) {
			switch (hash) {
				case 2138538058:
				{
					this.eventMaker = ((evtedor.modules.analytics.EventMaker) (@value) );
					return @value;
				}
				
				default:
				{
					return base.__hx_setField(field, hash, @value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Returns eventMaker by its name hash; any other hash goes to the base class.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 2138538058:
				{
					return this.eventMaker;
				}
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Lists eventMaker first, then lets the base class append its own field names.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("eventMaker");
			{
				base.__hx_getFields(baseArr);
			}
		}
		
	}
}
