/*
 * Loads payment walls from cheatPaymentWalls.json in Unity's persistent data folder and turns them
 * into the plugin's SRPaymentWall values. JsonFx fills three mirror classes with public fields:
 * walls, slots and merchandise. Each wall is then turned into the plugin type by its implicit
 * operator, which calls the reflective Convert<T> to copy fields by name. Nested mirror objects
 * and array elements go through ConvertByDescriptor, which finds the TypeConverter attached to
 * each mirror class, so walls, slots and merchandise convert each other recursively.
 * RefreshFromServer only asks the plugin to refetch walls.
 */
using Elravan.Log;
using System;
using UnityEngine;
using System.IO;
using JsonFx.Json;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Evtedor.SharedLogic;

namespace Evtedor.Services.ModelServices.ScientificRevenue
{
	internal class SrCheatProcessor
	{
		/// <summary>
		/// Returns null when the file is missing, after logging the folder it should be placed in;
		/// ScientificRevenueService.LoadPaymentWallFromFile treats null as nothing loaded and keeps
		/// its current walls.
		/// </summary>
		public Dictionary<string, ScientificRevenuePlugin.SRPaymentWall> LoadPaymentWallFromFile(ISharedLogic logic)
		{
			string path = Path.Combine(Application.persistentDataPath, "cheatPaymentWalls.json");
			Tracer.Log("Attempt to load file from: " + path, TagType.Cheats);
			if (!File.Exists(path))
			{
				Tracer.LogError("For proper cheat use add cheatPaymentWalls.json file (u could find it in repo) to directory " + Application.persistentDataPath, TagType.Cheats);
				return null;
			}
			string walls = File.ReadAllText(path);
			// The keys of the top-level JSON object become the dictionary keys, which the service
			// later looks up as wall keys such as "Gold" and "Emerald".
			var res = JsonReader.Deserialize<Dictionary<string, SRPaymentWallClass>>(walls);
			Tracer.Log("Walls to save in client: " + Environment.NewLine + JsonWriter.Serialize(res), TagType.Cheats);
			SaveWallsDataCheat(res, logic);
			// The cast invokes SRPaymentWallClass's implicit operator, so every wall value goes
			// through Convert<T>.
			var paymentWalls = res.ToDictionary(p => p.Key, p => (ScientificRevenuePlugin.SRPaymentWall) p.Value);
			return paymentWalls;
		}

		public void SaveWallsDataCheat(Dictionary<string, SRPaymentWallClass> walls, ISharedLogic logic)
		{
		}

		public void RefreshFromServer()
		{
			ScientificRevenuePlugin.ScientificRevenue.refreshPaymentWallFromServer();
		}

		private int TryConvertPrice(string price)
		{
			int value;
			Int32.TryParse(price, out value);
			return value;
		}

		/// <summary>
		/// The attribute is what lets TypeDescriptor.GetConverter in ConvertByDescriptor find
		/// SRPaymentWallClassConverter when an instance of this class is a field value being
		/// converted.
		/// </summary>
		[TypeConverter(typeof (SRPaymentWallClassConverter))]
		public class SRPaymentWallClass
		{
			public string paymentWallHeading;
			public string shortTitle;
			public string longTitle;
			public string currencyTitle;
			public string callToAction;
			public string adExtra;
			public string paymentWallKey;
			public string paymentWallAdKey;
			public string locale;
			public string kind;
			public string urgency;
			public string paymentWallId;
			public int defaultSlotPosition;
			/// <summary>
			/// Array fields take their own branch in Convert: a new array of the plugin's element
			/// type is built and each slot is converted by the slot converter.
			/// </summary>
			public SRPaymentWallSlotClass[] paymentWallSlots;
			public string signedJson;
			public string signature;
			public string extra;
			public string origin;

			public static implicit operator ScientificRevenuePlugin.SRPaymentWall(SRPaymentWallClass a)
			{
				return Convert<ScientificRevenuePlugin.SRPaymentWall>(a);
			}

			public class SRPaymentWallClassConverter : TypeConverter
			{
				public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
				{
					return destinationType == typeof (ScientificRevenuePlugin.SRPaymentWall) || base.CanConvertTo(context, destinationType);
				}

				public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
				{
					if (destinationType == typeof (ScientificRevenuePlugin.SRPaymentWall))
					{
						return Convert<ScientificRevenuePlugin.SRPaymentWall>(value);
					}

					return base.ConvertTo(context, culture, value, destinationType);
				}
			}
		}

		/// <summary>
		/// ConvertByDescriptor reaches this attribute for every element of a wall's
		/// paymentWallSlots array.
		/// </summary>
		[TypeConverter(typeof (SRPaymentWallSlotClassTypeConverter))]
		public class SRPaymentWallSlotClass
		{
			public string title;
			public string subTitle;
			public string adjustment;
			public string badge;
			public Dictionary<string, string> baseAmount;
			public int displayPosition;
			/// <summary>
			/// A single nested object, converted through SRMerchandiseClassTypeConverter when the
			/// slot is copied.
			/// </summary>
			public SRMerchandiseClass merchandise;
			public bool isDefaultSlot;
			public string sku;

			public SRMerchandiseClass[] adjustmentVirtualCurrencyMerchandise;
			public SRMerchandiseClass[] adjustmentInGameItemMerchandise;
			public string baseCurrencyPrice;
			public string baseCurrencyOriginalPrice;
			public string originalPriceSku;
			public string extra;
			/// <summary>
			/// Dictionary fields are passed through unchanged only when the plugin's field has
			/// exactly the same type; otherwise the dictionary's own converter is asked.
			/// </summary>
			public Dictionary<string, long> redemptionValue;

			public static implicit operator ScientificRevenuePlugin.SRPaymentWallSlot(SRPaymentWallSlotClass a)
			{
				return Convert<ScientificRevenuePlugin.SRPaymentWallSlot>(a);
			}

			public class SRPaymentWallSlotClassTypeConverter : TypeConverter
			{
				public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value,
					Type destinationType)
				{
					if (destinationType == typeof (ScientificRevenuePlugin.SRPaymentWallSlot))
					{
						return Convert<ScientificRevenuePlugin.SRPaymentWallSlot>(value);
					}

					return base.ConvertTo(context, culture, value, destinationType);
				}
			}
		}

		[TypeConverter(typeof (SRMerchandiseClassTypeConverter))]
		public class SRMerchandiseClass
		{
			public string referenceCode;
			public string sku;
			public string extra;
			public bool isBundleMerchandise;
			public string shortName;
			public string shortNamePlural;
			public string amount;
			public string name;
			/// <summary>
			/// Merchandise can contain merchandise, so these arrays recurse through this same
			/// converter for each element.
			/// </summary>
			public SRMerchandiseClass[] inGameItemMerchandise;
			public SRMerchandiseClass[] virtualCurrencyMerchandise;

			public static implicit operator ScientificRevenuePlugin.SRMerchandise(SRMerchandiseClass a)
			{
				return Convert<ScientificRevenuePlugin.SRMerchandise>(a);
			}

			public class SRMerchandiseClassTypeConverter : TypeConverter
			{
				public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value,
					Type destinationType)
				{
					if (destinationType == typeof (ScientificRevenuePlugin.SRMerchandise))
					{
						return Convert<ScientificRevenuePlugin.SRMerchandise>(value);
					}

					return base.ConvertTo(context, culture, value, destinationType);
				}
			}
		}

		/// <summary>
		/// Creates T with its parameterless constructor, then, for each public instance field of
		/// the source, copies into the destination field with the same name; fields present on only
		/// one side are skipped, so destination-only fields keep their default values.
		/// </summary>
		private static T Convert<T>(object a) where T : new()
		{
			// Holding the new T as object keeps a single boxed copy, so FieldInfo.SetValue writes
			// into it even when T is a struct; the final cast unboxes the filled copy.
			object b = new T();
			var aFields = a.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
			var bFields = b.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
			foreach (var aField in aFields)
			{
				var bField = bFields.FirstOrDefault(f => f.Name == aField.Name);
				if (bField != null)
				{
					// Example: a paymentWallSlots array with 3 SRPaymentWallSlotClass entries
					// becomes a new array of 3 elements of the plugin field's element type, each
					// produced by the slot converter.
					if (aField.FieldType.IsArray)
					{
						Array sourceValue = (aField.GetValue(a) as Array);
						var type = bField.FieldType.GetElementType();
						Array converedValue = Array.CreateInstance(type, sourceValue.Length);
						for (int i = 0; i < sourceValue.Length; ++i)
						{
							converedValue.SetValue(ConvertByDescriptor(sourceValue.GetValue(i), type), i);
						}
						bField.SetValue(b, converedValue);
					}
					else
					{
						bField.SetValue(b, ConvertByDescriptor(aField.GetValue(a), bField.FieldType));
					}
				}
			}
			return (T) b;
		}

		/// <summary>
		/// Nulls and values whose runtime type already matches the target, such as strings, ints
		/// and bools, are returned as they are; anything else uses the converter registered for the
		/// value's runtime type.
		/// </summary>
		private static object ConvertByDescriptor(object val, Type destinationType)
		{
			if (val == null || val.GetType() == destinationType)
			{
				return val;
			}
			var convater = System.ComponentModel.TypeDescriptor.GetConverter(val.GetType());
			return convater.ConvertTo(val, destinationType);
		}
	}
}
