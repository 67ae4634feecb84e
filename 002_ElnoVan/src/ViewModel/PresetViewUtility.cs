/*
 * Decides whether a view name clashes with a built-in template view name, and builds the fixed
 * column sets for the template view styles. IsReservedName checks a name against the resource
 * strings behind ReservedNameKeys in every supported culture. GetTemplateView names the basic and
 * LFP views from the resource properties matching those same keys, so those two names are the ones
 * IsReservedName catches. The supplies and counts views use fixed English names that no key
 * covers.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;

using ElnoVan.Common;

namespace ElnoVan.ViewModel
{
	/// <summary>
	/// プリセットビュー関連のユーティリティクラス
	/// </summary>
	public static class PresetViewUtility
	{
		/// <summary>
		/// 予約名キー一覧
		/// </summary>
		public static readonly string[] ReservedNameKeys = new string[]
		{
			"Index1070",	// 基本ビュー(Basic View)
			"Index1163"		// LFPビュー(LFP View)
		};

		/// <summary>
		/// 引数で指定した名前が予約名(テンプレートエリアのビューの名前として使用されているもの)かを判定する
		/// </summary>
		/// <param name="name">[in] 指定する名前</param>
		/// <returns>予約名の場合True、以外はFalse</returns>
		public static bool IsReservedName(string name)
		{
			// The name is compared against each reserved key in each culture, so a name is
			// reserved if it matches the translation in any language. For example, "Basic View" is
			// reserved even while another language is active.
			var itemResource = Properties.Resources.ResourceManager;
			foreach (var culture in EDAConstants.SupportCultures)
			{
				// Constructing CultureInfo throws CultureNotFoundException if a SupportCultures
				// entry is not a recognised culture name.
				var cultureInfo = new CultureInfo(culture);

				foreach (var key in ReservedNameKeys)
				{
					var tempName = itemResource.GetString(key, cultureInfo);
					// String == is ordinal and case-sensitive, so "basic view" does not match
					// "Basic View". The loop stops at the first match.
					if (name == tempName)
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// 引数で指定した種類と名前のビュー定義を取得する
		/// </summary>
		/// <param name="style">[in] ビューの種類</param>
		/// <param name="id">[in] ビューID</param>
		/// <returns>ビュー定義</returns>
		public static PresetViewData GetTemplateView(DeviceViewStyle style, string id)
		{
			// Only ID is set up front. A style with no case below returns this object with Name
			// and Data left at their defaults.
			var data = new PresetViewData();
			data.ID = id;

			var list = new List<string>();
			// Every case starts with the same five entries (IsWaitState through SerialNumber) and
			// then adds its own. The list order is copied unchanged into data.Data.
			switch (style)
			{
				case DeviceViewStyle.BasicView:
					data.Name = Properties.Resources.Index1070;
					list.Add("IsWaitState");
					list.Add("ModelName");
					list.Add("MACAddress");
					list.Add("IPAddress");
					list.Add("SerialNumber");
					list.Add("Status");
					list.Add("ConnectionMethod");
					list.Add("SNMPVersion");
					list.Add("AcquiredDate");
					list.Add("Department");
					list.Add("Location");
					list.Add("Remark");
					list.Add("Remark2");
					data.Data = list.ToArray();
					break;
				case DeviceViewStyle.SuppliesView:
					// This literal is not covered by ReservedNameKeys, so IsReservedName returns
					// false for "Supplies View". The same applies to "Counts View".
					data.Name = "Supplies View";
					list.Add("IsWaitState");
					list.Add("ModelName");
					list.Add("MACAddress");
					list.Add("IPAddress");
					list.Add("SerialNumber");
					list.Add("CyanInkTonerRemaining");
					list.Add("MagentaInkTonerRemaining");
					list.Add("YellowInkTonerRemaining");
					list.Add("BlackInkTonerRemaining");
					data.Data = list.ToArray();
					break;
				case DeviceViewStyle.CountsView:
					data.Name = "Counts View";
					list.Add("IsWaitState");
					list.Add("ModelName");
					list.Add("MACAddress");
					list.Add("IPAddress");
					list.Add("SerialNumber");
					list.Add("TotalPages");
					list.Add("MonoPages");
					list.Add("ColorPages");
					list.Add("TotalCoverage");
					list.Add("TotalPrintLength");
					list.Add("TotalLines");
					list.Add("TotalScanCount");
					list.Add("TotalMonoScanCount");
					list.Add("TotalColorScanCount");
					list.Add("TotalScanPages");
					list.Add("TotalMonoScanPages");
					list.Add("TotalColorScanPages");
					data.Data = list.ToArray();
					break;
				case DeviceViewStyle.LFPView:
					data.Name = Properties.Resources.Index1163;
					// AddRange gives the same result as the separate Add calls in the other cases,
					// in array order.
					list.AddRange(new string[]
						{
							"IsWaitState",
							"ModelName",
							"MACAddress",
							"IPAddress",
							"SerialNumber",
							"CyanInkTonerRemaining",
							"CyanInkRemainingC2",
							"MagentaInkTonerRemaining",
							"MagentaInkRemainingC2",
							"YellowInkTonerRemaining",
							"YellowInkRemainingC2",
							"BlackInkTonerRemaining",
							"OrangeInkRemaining",
							"OrangeInkRemainingC2",
							"GreenInkRemaining",
							"WhiteInkRemaining",
							"WhiteInkRemainingC2",
							"RedInkRemaining",
							"VioletInkRemaining",
							"VioletInkRemainingC2",
							"GlossOptimizerInkRemaining",
							"MetallicSilverInkRemaining",
							"LightCyanInkRemaining",
							"LightCyanInkRemainingC2",
							"LightMagentaInkRemaining",
							"LightMagentaInkRemainingC2",
							"LightBlackInkRemaining",
							"LightLightBlackInkRemaining",
							"MiddleLightBlackInkRemaining",
							"MatteBlackInkRemaining",
							"MatteBlackInkRemainingC2",
							"PhotoBlackInkRemaining",
							"PhotoBlackInkRemainingC2",
							"HighDensityBlackInkRemaining",
							"HighDensityBlackInkRemainingC2",
							"VividMagentaInkRemaining",
							"VividLightMagentaInkRemaining",
							"BlueInkRemaining",
							"DeepBlueInkRemaining",
							"FluorescentPinkInkRemaining",
							"FluorescentPinkInkRemainingC2",
							"FluorescentYellowInkRemaining",
							"FluorescentYellowInkRemainingC2",
							"MaintenanceBoxUnit1Remaining",
							"MaintenanceBoxUnit2Remaining",
							"MaintenanceBoxUnit3Remaining",
							"CleaningRemaining",
							"CleaningRemainingC2",
							"MaintenanceLiquidRemaining",
							"MaintenanceLiquidRemainingC2",
							"OptimizerRemaining",
							"OptimizerRemainingC2"
						});
					data.Data = list.ToArray();
					break;
			}

			return data;
		}
	}
}
