/*
 * Holds one report format's settings (identifier, report type, schedule, output file format, two
 * sort keys, device-information keys and data-column keys) together with static catalogs of every
 * column key the report screens can offer and the localized header texts each key maps to. The
 * ReportFormat constructor turns a service DTO into this object, dropping device and column keys
 * the catalogs do not know and restoring display order from each item's Order. DataColumnTable is
 * built lazily from DataColumnTableExceptPageCount plus generated page-count entries whose labels
 * depend on the OS language, the metric option and the paper-size option at build time;
 * ClearDataColumnTable discards it so the next read rebuilds it. Static helpers convert between
 * the numeric report type and ReportConditionCode and pick out the authentication report types,
 * which keep no sort or column settings here.
 */
using System;
using System.Collections.Generic;
using Mivolix.EDAdmin.ComLib.Dto.Report;
using ElnoVan.Common;

namespace ElnoVan.Data
{
	/// <summary>
	/// Instances are plain settings holders, while everything keyed by column name is static and
	/// shared by all instances. Instances made by the parameterless or copy constructor get default
	/// sorts and device keys, whereas the DTO constructor leaves those null for authentication
	/// report types.
	/// </summary>
	public class ReportFormatData
	{
		/// <summary>
		/// Paper-size prefixes for the size-specific page-count keys. Index p here must line up
		/// with index p of every PAPERSIZE_CATEGORY*_NAME list, because DataColumnTable builds the
		/// key from this list and the label from the name list at the same index; inserting an
		/// entry into only one list shifts every later label onto the wrong key.
		/// </summary>
		private static readonly List<string> PAPERSIZE_CATEGORY = new List<string> { "A3L", "A4L", "A5", "A6H", "B4L", "B5", "OT" };
		/// <summary>
		/// Count-kind suffixes joined after a paper-size prefix, so "A4L" + "M" gives the key
		/// "A4LM". Index k must match PAGECOUNT_NAME[k] and TOTAL_PAGECOUNT_NAME[k]. With 7
		/// prefixes and 9 suffixes the nested loops produce 63 interval keys and 63 _TOTAL keys.
		/// </summary>
		private static readonly List<string> PAGECOUNT_KEY = new List<string> { "PP", "M", "C", "S", "D", "SM", "SC", "DM", "DC" };
		/// <summary>
		/// Display names used when the OS language is Japanese, chosen by GetPaperSizeCategoryName
		/// from the paper-size option: this list for A4, CATEGORY2 for LETTER and CATEGORY3 for
		/// A4_LETTER. All three have seven entries, and the last one, for prefix "OT", is the same
		/// resource text in each.
		/// </summary>
		private static readonly List<string> PAPERSIZE_CATEGORY1_NAME_JA = new List<string> { "A3", "A4", "A5", "A6/はがき", "B4", "B5", Properties.Resources.Index1382 };
		private static readonly List<string> PAPERSIZE_CATEGORY2_NAME_JA = new List<string> { "Ledger", "Letter", "A5", "A6/はがき", "Legal", "B5", Properties.Resources.Index1382 };
		private static readonly List<string> PAPERSIZE_CATEGORY3_NAME_JA = new List<string> { "A3/Ledger", "A4/Letter", "A5", "A6/はがき", "B4/Legal", "B5", Properties.Resources.Index1382 };
		/// <summary>
		/// Non-Japanese counterparts of the three lists above, chosen by the same paper-size rule;
		/// they differ from the Japanese lists only at index 3. Because these are static readonly
		/// fields, the resource text is read once when the type initializes, and later culture
		/// changes do not alter them.
		/// </summary>
		private static readonly List<string> PAPERSIZE_CATEGORY1_NAME = new List<string> { "A3", "A4", "A5", "A6", "B4", "B5", Properties.Resources.Index1382 };
		private static readonly List<string> PAPERSIZE_CATEGORY2_NAME = new List<string> { "Ledger", "Letter", "A5", "A6", "Legal", "B5", Properties.Resources.Index1382 };
		private static readonly List<string> PAPERSIZE_CATEGORY3_NAME = new List<string> { "A3/Ledger", "A4/Letter", "A5", "A6", "B4/Legal", "B5", Properties.Resources.Index1382 };
		/// <summary>
		/// Labels for interval size columns, in PAGECOUNT_KEY order. The whole-device entries TPP,
		/// MPP, CPP, STP, DTP, SMPP, SCPP, DMPP and DCPP in DataColumnTable use these same nine
		/// resources in the same suffix order, so a size column reads as its paper-size name
		/// followed by the matching whole-device label.
		/// </summary>
		private static readonly List<string> PAGECOUNT_NAME = new List<string> { Properties.Resources.Index885, Properties.Resources.Index887, Properties.Resources.Index886, Properties.Resources.Index990, Properties.Resources.Index991, Properties.Resources.Index1166, Properties.Resources.Index1167, Properties.Resources.Index1223, Properties.Resources.Index1224 };
		/// <summary>
		/// Labels for the _TOTAL size columns. The first three resources differ from PAGECOUNT_NAME
		/// and match the labels of TPP_TOTAL, MPP_TOTAL and CPP_TOTAL, while the last six are the
		/// same as for the interval columns.
		/// </summary>
		private static readonly List<string> TOTAL_PAGECOUNT_NAME = new List<string> { Properties.Resources.Index2120, Properties.Resources.Index2286, Properties.Resources.Index2287, Properties.Resources.Index990, Properties.Resources.Index991, Properties.Resources.Index1166, Properties.Resources.Index1167, Properties.Resources.Index1223, Properties.Resources.Index1224 };

		/// <summary>
		/// Every device-information key a format may list, in offer order. Each key also appears in
		/// DeviceInfoTable; a key added here without a table entry would be dropped by
		/// IsDeviceInformationValid whenever a saved format is loaded.
		/// </summary>
		public static readonly List<string> DeviceInfoAllKeys = new List<string>()
		{
			"MF", "DES", "DNS", "MAC", "IP", "SN", "OPM", "SWV", "CMD",
			"Department", "Office", "Contact", "Contact2", "USBDISPV", "LCDT"
		};

		/// <summary>
		/// Device keys a new format starts with. InitializeFormatData copies them into a fresh
		/// list, so editing a format's DeviceInformation never changes this shared list.
		/// </summary>
		public static readonly List<string> DeviceInfoDefaultKeys = new List<string>()
		{
			"DES", "MAC", "IP"
		};

		/// <summary>
		/// Maps each device key to its resource text and also serves as the whitelist for
		/// IsDeviceInformationValid. Keys use the default case-sensitive string comparer, so "des"
		/// is not accepted in place of "DES".
		/// </summary>
		public static readonly Dictionary<string, string> DeviceInfoTable = new Dictionary<string, string>()
		{
			{ "MF",         Properties.Resources.Index745 },
			{ "DES",        Properties.Resources.Index746 },
			{ "DNS",        Properties.Resources.Index742 },
			{ "MAC",        Properties.Resources.Index744 },
			{ "IP",         Properties.Resources.Index743 },
			{ "SN",         Properties.Resources.Index747 },
			{ "OPM",        Properties.Resources.Index1858 },
			{ "SWV",        Properties.Resources.Index661 },
			{ "CMD",        Properties.Resources.Index1921 },
			{ "Department", Properties.Resources.Index753 },
			{ "Office",     Properties.Resources.Index754 },
			{ "Contact",    Properties.Resources.Index755 },
			{ "Contact2",   Properties.Resources.Index1961 },
			{ "USBDISPV",   Properties.Resources.Index2483 },
			{ "LCDT",		Properties.Resources.Index988 },
		};

		/// <summary>
		/// Initial column selection for device usage reports; each key also exists in
		/// DataColumnsDeviceUsageAllKeys and in DataColumnTable.
		/// </summary>
		public static readonly List<string> DataColumnsDeviceUsageDefaultKeys = new List<string>()
		{
			"TPP", "MPP", "CPP"
		};

		/// <summary>
		/// Cache for the generated key list: null until the first read of
		/// DataColumnsDeviceUsageAllKeys, and never reset by this class, unlike _DataColumnTable.
		/// </summary>
		private static List<string> _DataColumnsDeviceUsageAllKeys;
		/// <summary>
		/// Full ordered list of device usage column keys, built on first read. The first half holds
		/// 147 interval keys and the second half 144 _TOTAL keys, because CSFDERRC, CSMICRERRC and
		/// CSERRC get no _TOTAL form. Every read returns the same list object, so a caller that
		/// adds or removes items changes the list for every later caller.
		/// </summary>
		public static List<string> DataColumnsDeviceUsageAllKeys
		{
			get
			{
				if (_DataColumnsDeviceUsageAllKeys == null)
				{
					_DataColumnsDeviceUsageAllKeys = new List<string>();

					_DataColumnsDeviceUsageAllKeys.Add("TPP");
					_DataColumnsDeviceUsageAllKeys.Add("MPP");
					_DataColumnsDeviceUsageAllKeys.Add("CPP");
					_DataColumnsDeviceUsageAllKeys.Add("STP");
					_DataColumnsDeviceUsageAllKeys.Add("DTP");
					_DataColumnsDeviceUsageAllKeys.Add("SMPP");
					_DataColumnsDeviceUsageAllKeys.Add("SCPP");
					_DataColumnsDeviceUsageAllKeys.Add("DMPP");
					_DataColumnsDeviceUsageAllKeys.Add("DCPP");
					_DataColumnsDeviceUsageAllKeys.Add("TPAREA");
					_DataColumnsDeviceUsageAllKeys.Add("TPLEN");
					_DataColumnsDeviceUsageAllKeys.Add("TPL");
					// Adds the 63 size-specific keys prefix by prefix: p = 0 ("A3L") with k = 0..8
					// gives A3LPP, A3LM, A3LC, A3LS, A3LD, A3LSM, A3LSC, A3LDM and A3LDC, then the
					// A4L group follows. DataColumnTable runs the same loop over the same two
					// lists, which keeps the keys here and the table entries in step.
					for (int p = 0; p < PAPERSIZE_CATEGORY.Count; ++p)
					{
						for (int k = 0; k < PAGECOUNT_KEY.Count; ++k)
						{
							string tmp = string.Format("{0}{1}", PAPERSIZE_CATEGORY[p], PAGECOUNT_KEY[k]);
							_DataColumnsDeviceUsageAllKeys.Add(tmp);
						}
					}

					// Counter keys whose headers DataColumnTable builds from a shared group text.
					// Their order here sets the order in which the columns are offered.
					_DataColumnsDeviceUsageAllKeys.Add("FPC_PRT_TPP");
					_DataColumnsDeviceUsageAllKeys.Add("FPC_PRT_MPP");
					_DataColumnsDeviceUsageAllKeys.Add("FPC_PRT_CPP");
					_DataColumnsDeviceUsageAllKeys.Add("FPC_CPY_TPP");
					_DataColumnsDeviceUsageAllKeys.Add("FPC_CPY_MPP");
					_DataColumnsDeviceUsageAllKeys.Add("FPC_CPY_CPP");
					_DataColumnsDeviceUsageAllKeys.Add("FPC_FAX_TPP");
					_DataColumnsDeviceUsageAllKeys.Add("FPC_FAX_MPP");
					_DataColumnsDeviceUsageAllKeys.Add("FPC_FAX_CPP");
					_DataColumnsDeviceUsageAllKeys.Add("FPC_OT_TPP");
					_DataColumnsDeviceUsageAllKeys.Add("FPC_OT_MPP");
					_DataColumnsDeviceUsageAllKeys.Add("FPC_OT_CPP");

					// Interval IFC keys: three groups of TPP, MPP and CPP. DataColumnTable gives
					// all nine the same group text, built from Index2501 and Index2579.
					_DataColumnsDeviceUsageAllKeys.Add("IFC_STD_TPP");
					_DataColumnsDeviceUsageAllKeys.Add("IFC_STD_MPP");
					_DataColumnsDeviceUsageAllKeys.Add("IFC_STD_CPP");
					_DataColumnsDeviceUsageAllKeys.Add("IFC_OPT_TPP");
					_DataColumnsDeviceUsageAllKeys.Add("IFC_OPT_MPP");
					_DataColumnsDeviceUsageAllKeys.Add("IFC_OPT_CPP");
					_DataColumnsDeviceUsageAllKeys.Add("IFC_OT_TPP");
					_DataColumnsDeviceUsageAllKeys.Add("IFC_OT_MPP");
					_DataColumnsDeviceUsageAllKeys.Add("IFC_OT_CPP");

					_DataColumnsDeviceUsageAllKeys.Add("IFU_12_0");
					_DataColumnsDeviceUsageAllKeys.Add("IFU_12_1");
					_DataColumnsDeviceUsageAllKeys.Add("IFU_12_2");
					_DataColumnsDeviceUsageAllKeys.Add("IFU_12_3");
					_DataColumnsDeviceUsageAllKeys.Add("IFU_11_0");
					_DataColumnsDeviceUsageAllKeys.Add("IFU_11_1");
					_DataColumnsDeviceUsageAllKeys.Add("IFU_11_2");
					_DataColumnsDeviceUsageAllKeys.Add("IFU_11_3");
					_DataColumnsDeviceUsageAllKeys.Add("IFU_99_0");
					_DataColumnsDeviceUsageAllKeys.Add("IFU_99_1");
					_DataColumnsDeviceUsageAllKeys.Add("IFU_99_2");
					_DataColumnsDeviceUsageAllKeys.Add("IFU_99_3");

					// Scan Count
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_TSS");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_MSS");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_CSS");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_SSS");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_DSS");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_TSP");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_MSP");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_CSP");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_SSP");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_DSP");
				
					// The ADF group repeats all ten scan suffixes, while the FB and SF groups
					// below carry only the T, M and C forms of SS and SP, six keys each.
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_ADF_TSS");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_ADF_MSS");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_ADF_CSS");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_ADF_SSS");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_ADF_DSS");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_ADF_TSP");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_ADF_MSP");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_ADF_CSP");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_ADF_SSP");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_ADF_DSP");

					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_FB_TSS");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_FB_MSS");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_FB_CSS");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_FB_TSP");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_FB_MSP");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_FB_CSP");

					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_SF_TSS");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_SF_MSS");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_SF_CSS");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_SF_TSP");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_SF_MSP");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_SF_CSP");

					// Check count
					_DataColumnsDeviceUsageAllKeys.Add("CHECKSC");

					// Card count
					_DataColumnsDeviceUsageAllKeys.Add("CARDSC");

					// Prepaid Card count
					_DataColumnsDeviceUsageAllKeys.Add("ACRC");

					// Total of Time in which Device Was Being Used
					_DataColumnsDeviceUsageAllKeys.Add("THFL");

					// Total of Clear scan Count with File Delivery Error
					_DataColumnsDeviceUsageAllKeys.Add("CSFDERRC");

					// Total of Clear Scan Count with No MICR Line Error
					_DataColumnsDeviceUsageAllKeys.Add("CSMICRERRC");

					// Total of Clear Scan Count with Error
					_DataColumnsDeviceUsageAllKeys.Add("CSERRC");

					// Second half: the _TOTAL form of each preceding key, in the same order. Each
					// _TOTAL key here has a matching TotalReportDataColumn in DataColumnTable or
					// DataColumnTableExceptPageCount, apart from size keys that DataColumnTable's
					// guard may leave out.
					_DataColumnsDeviceUsageAllKeys.Add("TPP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("MPP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("CPP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("STP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("DTP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SMPP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCPP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("DMPP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("DCPP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("TPAREA_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("TPLEN_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("TPL_TOTAL");
					for (int p = 0; p < PAPERSIZE_CATEGORY.Count; ++p)
					{
						for (int k = 0; k < PAGECOUNT_KEY.Count; ++k)
						{
							// The suffix gets "_TOTAL" before formatting, so p = 1, k = 2 yields
							// "A4L" + "C_TOTAL" = "A4LC_TOTAL".
							string tmp = string.Format("{0}{1}", PAPERSIZE_CATEGORY[p], PAGECOUNT_KEY[k] + "_TOTAL");
							_DataColumnsDeviceUsageAllKeys.Add(tmp);
						}
					}

					_DataColumnsDeviceUsageAllKeys.Add("FPC_PRT_TPP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("FPC_PRT_MPP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("FPC_PRT_CPP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("FPC_CPY_TPP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("FPC_CPY_MPP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("FPC_CPY_CPP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("FPC_FAX_TPP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("FPC_FAX_MPP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("FPC_FAX_CPP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("FPC_OT_TPP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("FPC_OT_MPP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("FPC_OT_CPP_TOTAL");

					_DataColumnsDeviceUsageAllKeys.Add("IFC_STD_TPP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("IFC_STD_MPP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("IFC_STD_CPP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("IFC_OPT_TPP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("IFC_OPT_MPP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("IFC_OPT_CPP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("IFC_OT_TPP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("IFC_OT_MPP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("IFC_OT_CPP_TOTAL");

					_DataColumnsDeviceUsageAllKeys.Add("IFU_12_0_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("IFU_12_1_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("IFU_12_2_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("IFU_12_3_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("IFU_11_0_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("IFU_11_1_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("IFU_11_2_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("IFU_11_3_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("IFU_99_0_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("IFU_99_1_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("IFU_99_2_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("IFU_99_3_TOTAL");

					// Scan Count
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_TSS_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_MSS_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_CSS_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_SSS_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_DSS_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_TSP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_MSP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_CSP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_SSP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_DSP_TOTAL");
				
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_ADF_TSS_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_ADF_MSS_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_ADF_CSS_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_ADF_SSS_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_ADF_DSS_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_ADF_TSP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_ADF_MSP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_ADF_CSP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_ADF_SSP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_ADF_DSP_TOTAL");

					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_FB_TSS_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_FB_MSS_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_FB_CSS_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_FB_TSP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_FB_MSP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_FB_CSP_TOTAL");

					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_SF_TSS_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_SF_MSS_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_SF_CSS_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_SF_TSP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_SF_MSP_TOTAL");
					_DataColumnsDeviceUsageAllKeys.Add("SCNINPUT_SF_CSP_TOTAL");

					// Check count
					_DataColumnsDeviceUsageAllKeys.Add("CHECKSC_TOTAL");

					// Card count
					_DataColumnsDeviceUsageAllKeys.Add("CARDSC_TOTAL");

					// Prepaid Card count
					_DataColumnsDeviceUsageAllKeys.Add("ACRC_TOTAL");

					// Total of Time in which Device Was Being Used
					_DataColumnsDeviceUsageAllKeys.Add("THFL_TOTAL");
				}

				return _DataColumnsDeviceUsageAllKeys;
			}
		}

		/// <summary>
		/// Every supply usage column key, in offer order. Each one has an entry in
		/// DataColumnTableExceptPageCount, but loading a saved supply format checks that table
		/// rather than this list, so keys found only in the table, such as CIR1 or MIR1, are also
		/// kept on load.
		/// </summary>
		public static readonly List<string> DataColumnsSupllyUsageAllKeys = new List<string>()
		{
			"CIR", "CIR2", "CIC", "CIC2", "CIC_TOTAL", "CIC2_TOTAL",
			"MIR", "MIR2", "MIC", "MIC2", "MIC_TOTAL", "MIC2_TOTAL",
			"YIR", "YIR2", "YIC", "YIC2", "YIC_TOTAL", "YIC2_TOTAL",
			"BIR", "BIR2", "BIC", "BIC2", "BIC_TOTAL", "BIC2_TOTAL",
			"OIR", "OIR2", "OIC", "OIC2", "OIC_TOTAL", "OIC2_TOTAL",
			"GIR", "GIC", "GIC_TOTAL",
			"WIR", "WIR2", "WIC", "WIC2", "WIC_TOTAL", "WIC2_TOTAL",
			"RIR", "RIC", "RIC_TOTAL",
			"VIR", "VIR2", "VIC", "VIC2", "VIC_TOTAL", "VIC2_TOTAL",
			"CLIR", "CLIC", "CLIC_TOTAL",
			"MSIR", "MSIC", "MSIC_TOTAL",
			"LCIR", "LCIR2", "LCIC", "LCIC2", "LCIC_TOTAL", "LCIC2_TOTAL",
			"LMIR", "LMIR2", "LMIC", "LMIC2", "LMIC_TOTAL", "LMIC2_TOTAL",
			"LBIR", "LBIC", "LBIC_TOTAL",
			"LLBIR", "LLBIC", "LLBIC_TOTAL",
			"MLBIR", "MLBIC", "MLBIC_TOTAL",
			"MBIR", "MBIR2", "MBIC", "MBIC2", "MBIC_TOTAL", "MBIC2_TOTAL",
			"PBIR", "PBIR2", "PBIC", "PBIC2", "PBIC_TOTAL", "PBIC2_TOTAL",
			"VMIR", "VMIC", "VMIC_TOTAL",
			"VLMIR", "VLMIC", "VLMIC_TOTAL",
			"BLIR", "BLIC", "BLIC_TOTAL",
			"FPIR", "FPIR2", "FPIC", "FPIC2", "FPIC_TOTAL", "FPIC2_TOTAL",
			"FYIR", "FYIR2", "FYIC", "FYIC2", "FYIC_TOTAL", "FYIC2_TOTAL",
			"DBLIR", "DBLIC", "DBLIC_TOTAL",
			"HDBIR", "HDBIR2", "HDBIC", "HDBIC2", "HDBIC_TOTAL", "HDBIC2_TOTAL",
			"MBR", "MB2R", "MB3R", "MBC", "MB2C", "MB3C", "MBC_TOTAL", "MB2C_TOTAL", "MB3C_TOTAL",
			"OCR", "OMR", "OYR", "OR", "TUR", "TUR2", "FUR",
			"WTBR", "TBR",
			"FRR1", "FRR2", "FRR3", "FRR4", "FRR5",
			"CLCR", "CLCR2",
			"MLIR", "MLIR2", "OPIR", "OPIR2",
			"RAR", "DUCR", "DUMR", "DUYR", "DUR"
			, "PTBR",
			"HCFRR", "ADFRR"
		};

		/// <summary>
		/// Initial supply column selection. Unlike the neighbouring lists this field is not
		/// readonly, so assigning a new list to it changes the defaults for every later reader.
		/// </summary>
		public static List<string> DataColumnsSupllyUsageDefaultKeys = new List<string>()
		{
			"CIR", "MIR", "YIR", "BIR"
		};

		/// <summary>
		/// Accessory inventory column keys; all four have single-argument ReportDataColumn entries
		/// in DataColumnTableExceptPageCount.
		/// </summary>
		public static readonly List<string> DataColumnsAccessaryInventoryAllKeys = new List<string>()
		{
			"RAMSIZE", "DXU", "PPU", "FXU"
		};

		/// <summary>
		/// Returns the all-keys list object itself, so every accessory key is a default and a
		/// change made through either property shows in both.
		/// </summary>
		public static List<string> DataColumnsAccessaryInventoryDefaultKeys
		{
			get
			{
				return DataColumnsAccessaryInventoryAllKeys;
			}
		}

		/// <summary>
		/// Column catalog used directly by supply usage and accessory inventory formats and copied
		/// into DataColumnTable for device usage ones. The first constructor argument is a group
		/// resource shared by a block of entries (Index945 for the *IR and *R keys, Index948 for
		/// the *IC keys, and so on) and the second is the column's own resource; each interval and
		/// _TOTAL pair reuses the same two resources and differs only in column class. TPAREA,
		/// TPLEN and THFL carry the labels used when the metric option is on.
		/// </summary>
		public static Dictionary<string, ReportDataColumn> DataColumnTableExceptPageCount = new Dictionary<string, ReportDataColumn>()
		{
			{ "TPAREA",   new IntervalReportDataColumn( Properties.Resources.Index920, Properties.Resources.Index888 + Properties.Resources.Index1153) },
			{ "TPLEN",    new IntervalReportDataColumn( Properties.Resources.Index920, Properties.Resources.Index889 + Properties.Resources.Index1153) },

			{ "TPAREA_TOTAL",   new TotalReportDataColumn( Properties.Resources.Index920, Properties.Resources.Index888 + Properties.Resources.Index1153) },
			{ "TPLEN_TOTAL",    new TotalReportDataColumn( Properties.Resources.Index920, Properties.Resources.Index889 + Properties.Resources.Index1153) },
			
			{ "CIR",        new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index758) },
			{ "CIR1",       new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index759) },
			{ "CIR2",       new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index760) },
			{ "MIR",        new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index765) },
			{ "MIR1",       new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index766) },
			{ "MIR2",       new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index767) },
			{ "YIR",        new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index772) },
			{ "YIR1",       new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index773) },
			{ "YIR2",       new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index774) },
			{ "BIR",        new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index779) },
			{ "BIR1",       new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index780) },
			{ "BIR2",       new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index781) },
			{ "OIR",        new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index786) },
			{ "OIR1",       new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index2861) },
			{ "OIR2",       new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index2862) },
			{ "GIR",        new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index789) },
			{ "WIR",        new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index792) },
			{ "WIR1",       new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index793) },
			{ "WIR2",       new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index794) },
			{ "RIR",        new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index799) },
			{ "VIR",        new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index802) },
			{ "VIR1",       new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index2865) },
			{ "VIR2",       new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index2866) },
			{ "CLIR",       new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index805) },
			{ "MSIR",       new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index808) },
			{ "LCIR",       new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index811) },
			{ "LCIR1",      new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index2588) },
			{ "LCIR2",      new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index2589) },
			{ "LMIR",       new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index814) },
			{ "LMIR1",      new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index2592) },
			{ "LMIR2",      new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index2593) },
			{ "LBIR",       new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index817) },
			{ "LLBIR",      new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index820) },
			{ "MLBIR",      new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index1326) },
			{ "MBIR",       new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index823) },
			{ "MBIR1",      new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index824) },
			{ "MBIR2",      new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index825) },
			{ "PBIR",       new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index830) },
			{ "PBIR1",      new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index831) },
			{ "PBIR2",      new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index832) },
			{ "VMIR",       new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index837) },
			{ "VLMIR",      new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index840) },
			{ "BLIR",       new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index843) },
			{ "FPIR",       new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index2504) },
			{ "FPIR1",      new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index2850) },
			{ "FPIR2",      new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index2851) },
			{ "FYIR",       new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index2508) },
			{ "FYIR1",      new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index2854) },
			{ "FYIR2",      new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index2855) },
			{ "DBLIR",      new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index2596) },
			{ "HDBIR",      new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index2599) },
			{ "HDBIR1",     new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index2600) },
			{ "HDBIR2",     new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index2601) },
			{ "OR",         new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index856) },
			{ "OCR",        new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index850) },
			{ "OMR",        new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index852) },
			{ "OYR",        new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index854) },
			{ "WTBR",       new ReportDataColumn(  Properties.Resources.Index945, Properties.Resources.Index864) },
			{ "CLCR",       new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index882) },
			{ "CLCR1",      new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index2584) },
			{ "CLCR2",      new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index2585) },
			{ "FUR",        new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index862) },
			{ "TBR" ,       new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index866) },
			{ "TUR",        new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index858) },
			{ "TUR2",       new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index860) },
			{ "MBR",        new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index868) },
			{ "MB2R",       new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index870) },
			{ "MB3R",       new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index872) },
			{ "FRR1",       new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index874) },
			{ "FRR2",       new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index876) },
			{ "FRR3",       new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index878) },
			{ "FRR4",       new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index880) },
			{ "FRR5",       new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index2688)},
			{ "MLIR",       new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index2606) },
			{ "MLIR1",      new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index2617) },
			{ "MLIR2",      new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index2618) },
			{ "OPIR",       new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index2608) },
			{ "OPIR1",      new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index2610) },
			{ "OPIR2",      new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index2611) },
			{ "DUCR",       new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index1891) },
			{ "DUMR",       new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index1893) },
			{ "DUYR",       new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index1895) },
			{ "DUR",        new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index1897) },
			{ "RAR",        new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index1899) },
			{ "PTBR",       new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index2112) },
			{ "HCFRR",      new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index2106) },
			{ "ADFRR",      new ReportDataColumn(Properties.Resources.Index945, Properties.Resources.Index2108) },
			{ "DXU",	    new ReportDataColumn(    Properties.Resources.Index989) },
			{ "RAMSIZE",    new ReportDataColumn(    Properties.Resources.Index748) },
			{ "PPU",        new ReportDataColumn(    Properties.Resources.Index999) },
			{ "FXU",        new ReportDataColumn(    Properties.Resources.Index1164) },

			{ "CIC",        new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index761) },
			{ "CIC2",       new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index763) },
			{ "MIC",        new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index768) },
			{ "MIC2",       new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index770) },
			{ "YIC",        new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index775) },
			{ "YIC2",       new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index777) },
			{ "BIC",        new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index782) },
			{ "BIC2",       new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index784) },
			{ "OIC",        new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index787) },
			{ "OIC2",       new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index2864) },
			{ "GIC",        new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index790) },
			{ "WIC",        new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index795) },
			{ "WIC2",       new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index797) },
			{ "RIC",        new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index800) },
			{ "VIC",        new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index803) },
			{ "VIC2",       new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index2868) },
			{ "CLIC",       new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index806) },
			{ "MSIC",       new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index809) },
			{ "LCIC",       new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index813) },
			{ "LCIC2",      new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index2591) },
			{ "LMIC",       new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index815) },
			{ "LMIC2",      new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index2595) },
			{ "LBIC",       new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index818) },
			{ "LLBIC",      new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index821) },
			{ "MLBIC",      new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index1327) },
			{ "MBIC",       new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index826) },
			{ "MBIC2",      new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index828) },
			{ "PBIC",       new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index833) },
			{ "PBIC2",      new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index835) },
			{ "VMIC",       new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index838) },
			{ "VLMIC",      new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index841) },
			{ "BLIC",       new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index844) },
			{ "FPIC",       new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index2505) },
			{ "FPIC2",      new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index2853) },
			{ "FYIC",       new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index2509) },
			{ "FYIC2",      new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index2857) },
			{ "DBLIC",      new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index2597) },
			{ "HDBIC",      new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index2602) },
			{ "HDBIC2",     new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index2604) },
			{ "MBC",        new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index869) },
			{ "MB2C",       new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index871) },
			{ "MB3C",       new IntervalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index873) },

			{ "CIC_TOTAL",   new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index761) },
			{ "CIC2_TOTAL",  new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index763) },
			{ "MIC_TOTAL",   new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index768) },
			{ "MIC2_TOTAL",  new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index770) },
			{ "YIC_TOTAL",   new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index775) },
			{ "YIC2_TOTAL",  new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index777) },
			{ "BIC_TOTAL",   new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index782) },
			{ "BIC2_TOTAL",  new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index784) },
			{ "OIC_TOTAL",   new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index787) },
			{ "OIC2_TOTAL",  new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index2864) },
			{ "GIC_TOTAL",   new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index790) },
			{ "WIC_TOTAL",   new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index795) },
			{ "WIC2_TOTAL",  new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index797) },
			{ "RIC_TOTAL",   new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index800) },
			{ "VIC_TOTAL",   new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index803) },
			{ "VIC2_TOTAL",  new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index2868) },
			{ "CLIC_TOTAL",  new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index806) },
			{ "MSIC_TOTAL",  new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index809) },
			{ "LCIC_TOTAL",  new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index813) },
			{ "LCIC2_TOTAL", new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index2591) },
			{ "LMIC_TOTAL",  new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index815) },
			{ "LMIC2_TOTAL", new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index2595) },
			{ "LBIC_TOTAL",  new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index818) },
			{ "LLBIC_TOTAL", new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index821) },
			{ "MLBIC_TOTAL", new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index1327) },
			{ "MBIC_TOTAL",  new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index826) },
			{ "MBIC2_TOTAL", new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index828) },
			{ "PBIC_TOTAL",  new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index833) },
			{ "PBIC2_TOTAL", new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index835) },
			{ "VMIC_TOTAL",  new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index838) },
			{ "VLMIC_TOTAL", new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index841) },
			{ "BLIC_TOTAL",  new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index844) },
			{ "FPIC_TOTAL",  new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index2505) },
			{ "FPIC2_TOTAL", new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index2853) },
			{ "FYIC_TOTAL",  new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index2509) },
			{ "FYIC2_TOTAL", new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index2857) },
			{ "DBLIC_TOTAL", new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index2597) },
			{ "HDBIC_TOTAL", new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index2602) },
			{ "HDBIC2_TOTAL",new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index2604) },
			{ "MBC_TOTAL",   new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index869) },
			{ "MB2C_TOTAL",  new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index871) },
			{ "MB3C_TOTAL",  new TotalReportDataColumn(Properties.Resources.Index948, Properties.Resources.Index873) },

			{ "SCNINPUT_TSS", new IntervalReportDataColumn(Properties.Resources.Index925, Properties.Resources.Index1882)},
			{ "SCNINPUT_MSS", new IntervalReportDataColumn(Properties.Resources.Index925, Properties.Resources.Index1883)},
			{ "SCNINPUT_CSS", new IntervalReportDataColumn(Properties.Resources.Index925, Properties.Resources.Index1884)},
			{ "SCNINPUT_SSS", new IntervalReportDataColumn(Properties.Resources.Index925, Properties.Resources.Index1885)},
			{ "SCNINPUT_DSS", new IntervalReportDataColumn(Properties.Resources.Index925, Properties.Resources.Index1886)},

			{ "SCNINPUT_ADF_TSS", new IntervalReportDataColumn(Properties.Resources.Index2024, Properties.Resources.Index2025)},
			{ "SCNINPUT_ADF_MSS", new IntervalReportDataColumn(Properties.Resources.Index2024, Properties.Resources.Index2026)},
			{ "SCNINPUT_ADF_CSS", new IntervalReportDataColumn(Properties.Resources.Index2024, Properties.Resources.Index2027)},
			{ "SCNINPUT_ADF_SSS", new IntervalReportDataColumn(Properties.Resources.Index2024, Properties.Resources.Index2028)},
			{ "SCNINPUT_ADF_DSS", new IntervalReportDataColumn(Properties.Resources.Index2024, Properties.Resources.Index2029)},

			{ "SCNINPUT_FB_TSS", new IntervalReportDataColumn(Properties.Resources.Index2030, Properties.Resources.Index2031)},
			{ "SCNINPUT_FB_MSS", new IntervalReportDataColumn(Properties.Resources.Index2030, Properties.Resources.Index2032)},
			{ "SCNINPUT_FB_CSS", new IntervalReportDataColumn(Properties.Resources.Index2030, Properties.Resources.Index2033)},

			{ "SCNINPUT_SF_TSS", new IntervalReportDataColumn(Properties.Resources.Index2487, Properties.Resources.Index2488)},
			{ "SCNINPUT_SF_MSS", new IntervalReportDataColumn(Properties.Resources.Index2487, Properties.Resources.Index2489)},
			{ "SCNINPUT_SF_CSS", new IntervalReportDataColumn(Properties.Resources.Index2487, Properties.Resources.Index2490)},

			{ "SCNINPUT_TSP", new IntervalReportDataColumn(Properties.Resources.Index925, Properties.Resources.Index1971)},
			{ "SCNINPUT_MSP", new IntervalReportDataColumn(Properties.Resources.Index925, Properties.Resources.Index1972)},
			{ "SCNINPUT_CSP", new IntervalReportDataColumn(Properties.Resources.Index925, Properties.Resources.Index1973)},
			{ "SCNINPUT_SSP", new IntervalReportDataColumn(Properties.Resources.Index925, Properties.Resources.Index1974)},
			{ "SCNINPUT_DSP", new IntervalReportDataColumn(Properties.Resources.Index925, Properties.Resources.Index1975)},

			{ "SCNINPUT_ADF_TSP", new IntervalReportDataColumn(Properties.Resources.Index2024, Properties.Resources.Index2034)},
			{ "SCNINPUT_ADF_MSP", new IntervalReportDataColumn(Properties.Resources.Index2024, Properties.Resources.Index2035)},
			{ "SCNINPUT_ADF_CSP", new IntervalReportDataColumn(Properties.Resources.Index2024, Properties.Resources.Index2036)},
			{ "SCNINPUT_ADF_SSP", new IntervalReportDataColumn(Properties.Resources.Index2024, Properties.Resources.Index2037)},
			{ "SCNINPUT_ADF_DSP", new IntervalReportDataColumn(Properties.Resources.Index2024, Properties.Resources.Index2038)},

			{ "SCNINPUT_FB_TSP", new IntervalReportDataColumn(Properties.Resources.Index2030, Properties.Resources.Index2039)},
			{ "SCNINPUT_FB_MSP", new IntervalReportDataColumn(Properties.Resources.Index2030, Properties.Resources.Index2040)},
			{ "SCNINPUT_FB_CSP", new IntervalReportDataColumn(Properties.Resources.Index2030, Properties.Resources.Index2041)},

			{ "SCNINPUT_SF_TSP", new IntervalReportDataColumn(Properties.Resources.Index2487, Properties.Resources.Index2491)},
			{ "SCNINPUT_SF_MSP", new IntervalReportDataColumn(Properties.Resources.Index2487, Properties.Resources.Index2492)},
			{ "SCNINPUT_SF_CSP", new IntervalReportDataColumn(Properties.Resources.Index2487, Properties.Resources.Index2493)},

			{ "CHECKSC",     new IntervalReportDataColumn(Properties.Resources.Index2413, Properties.Resources.Index2415)},
			{ "CARDSC",      new IntervalReportDataColumn(Properties.Resources.Index2413, Properties.Resources.Index2414)},
			{ "ACRC",        new IntervalReportDataColumn(Properties.Resources.Index2413, Properties.Resources.Index2416)},
			{ "THFL",        new IntervalReportDataColumn(Properties.Resources.Index2413, Properties.Resources.Index2417)},
			{ "CSFDERRC",    new IntervalReportDataColumn(Properties.Resources.Index2468, Properties.Resources.Index2419)},
			{ "CSMICRERRC",  new IntervalReportDataColumn(Properties.Resources.Index2468, Properties.Resources.Index2420)},
			{ "CSERRC",        new IntervalReportDataColumn(Properties.Resources.Index2468, Properties.Resources.Index2421)},

			{ "SCNINPUT_TSS_TOTAL", new TotalReportDataColumn(Properties.Resources.Index925, Properties.Resources.Index1882)},
			{ "SCNINPUT_MSS_TOTAL", new TotalReportDataColumn(Properties.Resources.Index925, Properties.Resources.Index1883)},
			{ "SCNINPUT_CSS_TOTAL", new TotalReportDataColumn(Properties.Resources.Index925, Properties.Resources.Index1884)},
			{ "SCNINPUT_SSS_TOTAL", new TotalReportDataColumn(Properties.Resources.Index925, Properties.Resources.Index1885)},
			{ "SCNINPUT_DSS_TOTAL", new TotalReportDataColumn(Properties.Resources.Index925, Properties.Resources.Index1886)},

			{ "SCNINPUT_ADF_TSS_TOTAL", new TotalReportDataColumn(Properties.Resources.Index2024, Properties.Resources.Index2025)},
			{ "SCNINPUT_ADF_MSS_TOTAL", new TotalReportDataColumn(Properties.Resources.Index2024, Properties.Resources.Index2026)},
			{ "SCNINPUT_ADF_CSS_TOTAL", new TotalReportDataColumn(Properties.Resources.Index2024, Properties.Resources.Index2027)},
			{ "SCNINPUT_ADF_SSS_TOTAL", new TotalReportDataColumn(Properties.Resources.Index2024, Properties.Resources.Index2028)},
			{ "SCNINPUT_ADF_DSS_TOTAL", new TotalReportDataColumn(Properties.Resources.Index2024, Properties.Resources.Index2029)},

			{ "SCNINPUT_FB_TSS_TOTAL", new TotalReportDataColumn(Properties.Resources.Index2030, Properties.Resources.Index2031)},
			{ "SCNINPUT_FB_MSS_TOTAL", new TotalReportDataColumn(Properties.Resources.Index2030, Properties.Resources.Index2032)},
			{ "SCNINPUT_FB_CSS_TOTAL", new TotalReportDataColumn(Properties.Resources.Index2030, Properties.Resources.Index2033)},

			{ "SCNINPUT_SF_TSS_TOTAL", new TotalReportDataColumn(Properties.Resources.Index2487, Properties.Resources.Index2488)},
			{ "SCNINPUT_SF_MSS_TOTAL", new TotalReportDataColumn(Properties.Resources.Index2487, Properties.Resources.Index2489)},
			{ "SCNINPUT_SF_CSS_TOTAL", new TotalReportDataColumn(Properties.Resources.Index2487, Properties.Resources.Index2490)},

			{ "SCNINPUT_TSP_TOTAL", new TotalReportDataColumn(Properties.Resources.Index925, Properties.Resources.Index1971)},
			{ "SCNINPUT_MSP_TOTAL", new TotalReportDataColumn(Properties.Resources.Index925, Properties.Resources.Index1972)},
			{ "SCNINPUT_CSP_TOTAL", new TotalReportDataColumn(Properties.Resources.Index925, Properties.Resources.Index1973)},
			{ "SCNINPUT_SSP_TOTAL", new TotalReportDataColumn(Properties.Resources.Index925, Properties.Resources.Index1974)},
			{ "SCNINPUT_DSP_TOTAL", new TotalReportDataColumn(Properties.Resources.Index925, Properties.Resources.Index1975)},

			{ "SCNINPUT_ADF_TSP_TOTAL", new TotalReportDataColumn(Properties.Resources.Index2024, Properties.Resources.Index2034)},
			{ "SCNINPUT_ADF_MSP_TOTAL", new TotalReportDataColumn(Properties.Resources.Index2024, Properties.Resources.Index2035)},
			{ "SCNINPUT_ADF_CSP_TOTAL", new TotalReportDataColumn(Properties.Resources.Index2024, Properties.Resources.Index2036)},
			{ "SCNINPUT_ADF_SSP_TOTAL", new TotalReportDataColumn(Properties.Resources.Index2024, Properties.Resources.Index2037)},
			{ "SCNINPUT_ADF_DSP_TOTAL", new TotalReportDataColumn(Properties.Resources.Index2024, Properties.Resources.Index2038)},

			{ "SCNINPUT_FB_TSP_TOTAL", new TotalReportDataColumn(Properties.Resources.Index2030, Properties.Resources.Index2039)},
			{ "SCNINPUT_FB_MSP_TOTAL", new TotalReportDataColumn(Properties.Resources.Index2030, Properties.Resources.Index2040)},
			{ "SCNINPUT_FB_CSP_TOTAL", new TotalReportDataColumn(Properties.Resources.Index2030, Properties.Resources.Index2041)},

			{ "SCNINPUT_SF_TSP_TOTAL", new TotalReportDataColumn(Properties.Resources.Index2487, Properties.Resources.Index2491)},
			{ "SCNINPUT_SF_MSP_TOTAL", new TotalReportDataColumn(Properties.Resources.Index2487, Properties.Resources.Index2492)},
			{ "SCNINPUT_SF_CSP_TOTAL", new TotalReportDataColumn(Properties.Resources.Index2487, Properties.Resources.Index2493)},

			{ "CHECKSC_TOTAL",     new TotalReportDataColumn(Properties.Resources.Index2413, Properties.Resources.Index2415)},
			{ "CARDSC_TOTAL",      new TotalReportDataColumn(Properties.Resources.Index2413, Properties.Resources.Index2414)},
			{ "ACRC_TOTAL",        new TotalReportDataColumn(Properties.Resources.Index2413, Properties.Resources.Index2416)},
			{ "THFL_TOTAL",        new TotalReportDataColumn(Properties.Resources.Index2413, Properties.Resources.Index2417)},
		};

		/// <summary>
		/// Cache for DataColumnTable; null means the table is rebuilt on the next read, which
		/// ClearDataColumnTable forces.
		/// </summary>
		private static Dictionary<string, ReportDataColumn> _DataColumnTable = null;
		/// <summary>
		/// Every column key valid for device usage and hourly peak usage formats, mapped to its
		/// header data. The first read copies DataColumnTableExceptPageCount, replacing
		/// unit-dependent labels when the metric option is off, then adds the whole-device,
		/// per-paper-size, FPC, IFC and IFU count entries. Labels depend on OptionSettings and the
		/// OS language at build time, so ClearDataColumnTable must be called after those settings
		/// change for new labels to appear.
		/// </summary>
		public static Dictionary<string, ReportDataColumn> DataColumnTable
		{
			get
			{
				if (_DataColumnTable == null)
				{
					// The cache is assigned before it is filled. Dictionary.Add throws on a key
					// already present, so every key added below must be unique across the copied
					// catalog and the generated entries; for example, putting a "TPP" entry into
					// DataColumnTableExceptPageCount would make this getter throw.
					_DataColumnTable = new Dictionary<string, ReportDataColumn>();
					// 枚数以外をコピー
					foreach (var data in DataColumnTableExceptPageCount)
					{
						// 単位系設定がメートルの場合は単位を変えずに出力する
                        if (!OptionSettings.GetInstance().Forms.IsMetric)
						{
							// With the metric option off, the six unit-dependent keys get new
							// column objects from other resources (Index1699 and Index1700 in
							// place of Index888 and Index889, each still followed by Index1153,
							// and Index2422 in place of Index2417 for THFL), keeping the original
							// group resource and column class.
							if (data.Key == "TPAREA")
							{
								_DataColumnTable.Add(data.Key, new IntervalReportDataColumn(Properties.Resources.Index920, Properties.Resources.Index1699 + Properties.Resources.Index1153));
							}
							else if (data.Key == "TPLEN")
							{
								_DataColumnTable.Add(data.Key, new IntervalReportDataColumn(Properties.Resources.Index920, Properties.Resources.Index1700 + Properties.Resources.Index1153));
							}
							else if (data.Key == "THFL")
							{
								_DataColumnTable.Add(data.Key, new IntervalReportDataColumn(Properties.Resources.Index2413, Properties.Resources.Index2422));
							}
							else if (data.Key == "TPAREA_TOTAL")
							{
								_DataColumnTable.Add(data.Key, new TotalReportDataColumn(Properties.Resources.Index920, Properties.Resources.Index1699 + Properties.Resources.Index1153));
							}
							else if (data.Key == "TPLEN_TOTAL")
							{
								_DataColumnTable.Add(data.Key, new TotalReportDataColumn(Properties.Resources.Index920, Properties.Resources.Index1700 + Properties.Resources.Index1153));
							}
							else if (data.Key == "THFL_TOTAL")
							{
								_DataColumnTable.Add(data.Key, new TotalReportDataColumn(Properties.Resources.Index2413, Properties.Resources.Index2422));
							}
							else
							{
								// Every other entry is copied by reference, so this table and
								// DataColumnTableExceptPageCount share those ReportDataColumn
								// objects, and a change made to a column object through one table
								// shows in the other.
								_DataColumnTable.Add(data.Key, data.Value);
							}
						}
						else
						{
							// With the metric option on, the table starts as an entry-for-entry
							// reference copy of DataColumnTableExceptPageCount.
							_DataColumnTable.Add(data.Key, data.Value);
						}
					}
					
					// 枚数をコピー
					_DataColumnTable.Add("TPP",    new IntervalReportDataColumn(  Properties.Resources.Index920, Properties.Resources.Index885) );
					// Whole-device counts all share the Index920 group resource; TPP through DCPP
					// use the PAGECOUNT_NAME resources in suffix order, and TPL has a label of its
					// own.
					_DataColumnTable.Add("MPP",    new IntervalReportDataColumn(  Properties.Resources.Index920, Properties.Resources.Index887) );
					_DataColumnTable.Add("CPP",    new IntervalReportDataColumn(  Properties.Resources.Index920, Properties.Resources.Index886) );
					_DataColumnTable.Add("TPL",    new IntervalReportDataColumn(  Properties.Resources.Index920, Properties.Resources.Index2512) );
					_DataColumnTable.Add("STP",    new IntervalReportDataColumn(  Properties.Resources.Index920, Properties.Resources.Index990) );
					_DataColumnTable.Add("DTP",    new IntervalReportDataColumn(  Properties.Resources.Index920, Properties.Resources.Index991) );
					_DataColumnTable.Add("SMPP",    new IntervalReportDataColumn(  Properties.Resources.Index920, Properties.Resources.Index1166) );
					_DataColumnTable.Add("SCPP",    new IntervalReportDataColumn(  Properties.Resources.Index920, Properties.Resources.Index1167) );
					_DataColumnTable.Add("DMPP",    new IntervalReportDataColumn(  Properties.Resources.Index920, Properties.Resources.Index1223) );
					_DataColumnTable.Add("DCPP",    new IntervalReportDataColumn(  Properties.Resources.Index920, Properties.Resources.Index1224) );

					// Total forms of the counts above. TPP_TOTAL, MPP_TOTAL and CPP_TOTAL take the
					// first three TOTAL_PAGECOUNT_NAME resources; the rest reuse their interval
					// labels.
					_DataColumnTable.Add("TPP_TOTAL",   new TotalReportDataColumn(  Properties.Resources.Index920, Properties.Resources.Index2120) );
					_DataColumnTable.Add("MPP_TOTAL",   new TotalReportDataColumn(  Properties.Resources.Index920, Properties.Resources.Index2286) );
					_DataColumnTable.Add("CPP_TOTAL",   new TotalReportDataColumn(  Properties.Resources.Index920, Properties.Resources.Index2287) );
					_DataColumnTable.Add("TPL_TOTAL",    new TotalReportDataColumn(  Properties.Resources.Index920, Properties.Resources.Index2512) );
					_DataColumnTable.Add("STP_TOTAL",   new TotalReportDataColumn(Properties.Resources.Index920, Properties.Resources.Index990));
					_DataColumnTable.Add("DTP_TOTAL",   new TotalReportDataColumn(Properties.Resources.Index920, Properties.Resources.Index991));
					_DataColumnTable.Add("SMPP_TOTAL",   new TotalReportDataColumn(Properties.Resources.Index920, Properties.Resources.Index1166));
					_DataColumnTable.Add("SCPP_TOTAL",   new TotalReportDataColumn(Properties.Resources.Index920, Properties.Resources.Index1167));
					_DataColumnTable.Add("DMPP_TOTAL",   new TotalReportDataColumn(Properties.Resources.Index920, Properties.Resources.Index1223));
					_DataColumnTable.Add("DCPP_TOTAL",   new TotalReportDataColumn(Properties.Resources.Index920, Properties.Resources.Index1224));

					// 枚数（サイズ別）
					for (int p = 0; p < PAPERSIZE_CATEGORY.Count; ++p)
					{
						for (int k = 0; k < PAGECOUNT_KEY.Count; ++k)
						{
							// Builds the two keys DataColumnsDeviceUsageAllKeys lists for this
							// prefix and suffix; for example p = 4, k = 5 gives "B4LSM" and
							// "B4LSM_TOTAL".
							var key = string.Format("{0}{1}", PAPERSIZE_CATEGORY[p], PAGECOUNT_KEY[k]);
							var key_Total = string.Format("{0}{1}", PAPERSIZE_CATEGORY[p], PAGECOUNT_KEY[k] + "_TOTAL");

							// Labels start empty so the guard below can tell whether any label
							// text was produced.
							string cArea = string.Empty;
							string tAreaCount = string.Empty;
							string tAreaTotalCount = string.Empty;

							// GetPaperSizeCategoryName returns string.Empty, not null, when the
							// paper-size option matches none of its cases, so that case still
							// enters this branch and the label becomes the count text alone.
							var pagescount_category_name = GetPaperSizeCategoryName(p);
							if (pagescount_category_name != null)
							{
								// When IsOSLanguageAsia is true, name and count text are joined
								// without a space; otherwise one space separates them, so a name
								// "A4" with count text T gives "A4T" or "A4 T". tAreaTotalCount
								// pairs the name with the Index920 resource and becomes the group
								// text of both columns.
								if (LocalizedHelper.IsOSLanguageAsia())
								{
									cArea = string.Format("{0}{1}", pagescount_category_name, PAGECOUNT_NAME[k]);
									tAreaCount = string.Format("{0}{1}", pagescount_category_name, TOTAL_PAGECOUNT_NAME[k]);
									tAreaTotalCount = string.Format("{0}{1}", pagescount_category_name, Properties.Resources.Index920);
								}
								else
								{
									cArea = string.Format("{0} {1}", pagescount_category_name, PAGECOUNT_NAME[k]);
									tAreaCount = string.Format("{0} {1}", pagescount_category_name, TOTAL_PAGECOUNT_NAME[k]);
									tAreaTotalCount = string.Format("{0} {1}", pagescount_category_name, Properties.Resources.Index920);
								}
							}

							// key cannot be empty because both source lists hold non-empty
							// literals. A pair that fails this guard is left out of the table
							// while still listed in DataColumnsDeviceUsageAllKeys, and
							// IsDataColumnValid then drops it from loaded formats.
							if ((key.Length > 0) && (cArea.Length > 0))
							{
								// Interval and total columns share the per-size group text; only
								// the column label differs, PAGECOUNT_NAME[k] against
								// TOTAL_PAGECOUNT_NAME[k].
								_DataColumnTable.Add(key, new IntervalReportDataColumn(tAreaTotalCount, cArea));
								_DataColumnTable.Add(key_Total, new TotalReportDataColumn(tAreaTotalCount, tAreaCount));
							}
						}
					}

					// フリーページカウンター
					string tFCounter1 = Properties.Resources.Index1877.Split(new string[] { "( ", "（" }, StringSplitOptions.RemoveEmptyEntries)[0];
					// tFCounter1 is the Index1877 text cut at the first "( " or full-width "（", so
					// a text such as "Name（x）" gives "Name". RemoveEmptyEntries drops empty
					// pieces: a text starting with a separator yields what follows it, and a text
					// made only of separators gives an empty array, so [0] throws. All 24 FPC
					// columns, interval and total, use this one group text.
					_DataColumnTable.Add("FPC_PRT_TPP",    new IntervalReportDataColumn(tFCounter1, Properties.Resources.Index2080) );
					_DataColumnTable.Add("FPC_PRT_MPP",    new IntervalReportDataColumn(tFCounter1, Properties.Resources.Index2081) );
					_DataColumnTable.Add("FPC_PRT_CPP",    new IntervalReportDataColumn(tFCounter1, Properties.Resources.Index2082) );
					_DataColumnTable.Add("FPC_CPY_TPP",    new IntervalReportDataColumn(tFCounter1, Properties.Resources.Index2083) );
					_DataColumnTable.Add("FPC_CPY_MPP",    new IntervalReportDataColumn(tFCounter1, Properties.Resources.Index2084) );
					_DataColumnTable.Add("FPC_CPY_CPP",    new IntervalReportDataColumn(tFCounter1, Properties.Resources.Index2085) );
					_DataColumnTable.Add("FPC_FAX_TPP",    new IntervalReportDataColumn(tFCounter1, Properties.Resources.Index2086) );
					_DataColumnTable.Add("FPC_FAX_MPP",    new IntervalReportDataColumn(tFCounter1, Properties.Resources.Index2087) );
					_DataColumnTable.Add("FPC_FAX_CPP",    new IntervalReportDataColumn(tFCounter1, Properties.Resources.Index2088) );
					_DataColumnTable.Add("FPC_OT_TPP",    new IntervalReportDataColumn(tFCounter1, Properties.Resources.Index2089) );
					_DataColumnTable.Add("FPC_OT_MPP",    new IntervalReportDataColumn(tFCounter1, Properties.Resources.Index2090) );
					_DataColumnTable.Add("FPC_OT_CPP",    new IntervalReportDataColumn(tFCounter1, Properties.Resources.Index2091) );

					_DataColumnTable.Add("FPC_PRT_TPP_TOTAL",    new TotalReportDataColumn(tFCounter1, Properties.Resources.Index2080) );
					_DataColumnTable.Add("FPC_PRT_MPP_TOTAL",    new TotalReportDataColumn(tFCounter1, Properties.Resources.Index2081) );
					_DataColumnTable.Add("FPC_PRT_CPP_TOTAL",    new TotalReportDataColumn(tFCounter1, Properties.Resources.Index2082) );
					_DataColumnTable.Add("FPC_CPY_TPP_TOTAL",    new TotalReportDataColumn(tFCounter1, Properties.Resources.Index2083) );
					_DataColumnTable.Add("FPC_CPY_MPP_TOTAL",    new TotalReportDataColumn(tFCounter1, Properties.Resources.Index2084) );
					_DataColumnTable.Add("FPC_CPY_CPP_TOTAL",    new TotalReportDataColumn(tFCounter1, Properties.Resources.Index2085) );
					_DataColumnTable.Add("FPC_FAX_TPP_TOTAL",    new TotalReportDataColumn(tFCounter1, Properties.Resources.Index2086) );
					_DataColumnTable.Add("FPC_FAX_MPP_TOTAL",    new TotalReportDataColumn(tFCounter1, Properties.Resources.Index2087) );
					_DataColumnTable.Add("FPC_FAX_CPP_TOTAL",    new TotalReportDataColumn(tFCounter1, Properties.Resources.Index2088) );
					_DataColumnTable.Add("FPC_OT_TPP_TOTAL",    new TotalReportDataColumn(tFCounter1, Properties.Resources.Index2089) );
					_DataColumnTable.Add("FPC_OT_MPP_TOTAL",    new TotalReportDataColumn(tFCounter1, Properties.Resources.Index2090) );
					_DataColumnTable.Add("FPC_OT_CPP_TOTAL",    new TotalReportDataColumn(tFCounter1, Properties.Resources.Index2091) );

					// Same trimming as tFCounter1, with " (" as an extra separator, so "Name (x)"
					// also gives "Name".
					string tIFC1 = Properties.Resources.Index2501.Split(new string[] { "( ", "（", " (" }, StringSplitOptions.RemoveEmptyEntries)[0];
					// Interval IFC columns use a group text of the trimmed name, an asterisk, a
					// space and the Index2579 text ("Name* " followed by that text); the _TOTAL
					// columns below use the bare trimmed name instead.
					string cIFC1 = string.Format("{0}* {1}", tIFC1, Properties.Resources.Index2579);
					_DataColumnTable.Add("IFC_STD_TPP",    new IntervalReportDataColumn(cIFC1, Properties.Resources.Index2572) );
					_DataColumnTable.Add("IFC_STD_MPP",    new IntervalReportDataColumn(cIFC1, Properties.Resources.Index2575) );
					_DataColumnTable.Add("IFC_STD_CPP",    new IntervalReportDataColumn(cIFC1, Properties.Resources.Index2578) );
					_DataColumnTable.Add("IFC_OPT_TPP",    new IntervalReportDataColumn(cIFC1, Properties.Resources.Index2571) );
					_DataColumnTable.Add("IFC_OPT_MPP",    new IntervalReportDataColumn(cIFC1, Properties.Resources.Index2574) );
					_DataColumnTable.Add("IFC_OPT_CPP",    new IntervalReportDataColumn(cIFC1, Properties.Resources.Index2577) );
					_DataColumnTable.Add("IFC_OT_TPP",    new IntervalReportDataColumn(cIFC1, Properties.Resources.Index2570) );
					_DataColumnTable.Add("IFC_OT_MPP",    new IntervalReportDataColumn(cIFC1, Properties.Resources.Index2573) );
					_DataColumnTable.Add("IFC_OT_CPP",    new IntervalReportDataColumn(cIFC1, Properties.Resources.Index2576) );

					_DataColumnTable.Add("IFC_STD_TPP_TOTAL",    new TotalReportDataColumn(tIFC1, Properties.Resources.Index2572) );
					_DataColumnTable.Add("IFC_STD_MPP_TOTAL",    new TotalReportDataColumn(tIFC1, Properties.Resources.Index2575) );
					_DataColumnTable.Add("IFC_STD_CPP_TOTAL",    new TotalReportDataColumn(tIFC1, Properties.Resources.Index2578) );
					_DataColumnTable.Add("IFC_OPT_TPP_TOTAL",    new TotalReportDataColumn(tIFC1, Properties.Resources.Index2571) );
					_DataColumnTable.Add("IFC_OPT_MPP_TOTAL",    new TotalReportDataColumn(tIFC1, Properties.Resources.Index2574) );
					_DataColumnTable.Add("IFC_OPT_CPP_TOTAL",    new TotalReportDataColumn(tIFC1, Properties.Resources.Index2577) );
					_DataColumnTable.Add("IFC_OT_TPP_TOTAL",    new TotalReportDataColumn(tIFC1, Properties.Resources.Index2570) );
					_DataColumnTable.Add("IFC_OT_MPP_TOTAL",    new TotalReportDataColumn(tIFC1, Properties.Resources.Index2573) );
					_DataColumnTable.Add("IFC_OT_CPP_TOTAL",    new TotalReportDataColumn(tIFC1, Properties.Resources.Index2576) );

					// IFU headers follow the IFC pattern with Index2672 as the source text: the
					// trimmed name plus "* " and Index2579 for interval columns, and the bare name
					// for totals.
					string tIFU1 = Properties.Resources.Index2672.Split(new string[] { "( ", "（", " (" }, StringSplitOptions.RemoveEmptyEntries)[0];
					string cIFU1 = string.Format("{0}* {1}", tIFU1, Properties.Resources.Index2579);
					// Added in 1, 2, 3, 0 order within each group while
					// DataColumnsDeviceUsageAllKeys lists 0 first; insertion order does not affect
					// lookups by key, and in this class the table is read only by key.
					_DataColumnTable.Add("IFU_12_1",    new IntervalReportDataColumn(cIFU1, Properties.Resources.Index2673) );
					_DataColumnTable.Add("IFU_12_2",    new IntervalReportDataColumn(cIFU1, Properties.Resources.Index2674) );
					_DataColumnTable.Add("IFU_12_3",    new IntervalReportDataColumn(cIFU1, Properties.Resources.Index2675) );
					_DataColumnTable.Add("IFU_12_0",    new IntervalReportDataColumn(cIFU1, Properties.Resources.Index2676) );
					_DataColumnTable.Add("IFU_11_1",    new IntervalReportDataColumn(cIFU1, Properties.Resources.Index2677) );
					_DataColumnTable.Add("IFU_11_2",    new IntervalReportDataColumn(cIFU1, Properties.Resources.Index2678) );
					_DataColumnTable.Add("IFU_11_3",    new IntervalReportDataColumn(cIFU1, Properties.Resources.Index2679) );
					_DataColumnTable.Add("IFU_11_0",    new IntervalReportDataColumn(cIFU1, Properties.Resources.Index2680) );
					_DataColumnTable.Add("IFU_99_1",    new IntervalReportDataColumn(cIFU1, Properties.Resources.Index2681) );
					_DataColumnTable.Add("IFU_99_2",    new IntervalReportDataColumn(cIFU1, Properties.Resources.Index2682) );
					_DataColumnTable.Add("IFU_99_3",    new IntervalReportDataColumn(cIFU1, Properties.Resources.Index2683) );
					_DataColumnTable.Add("IFU_99_0",    new IntervalReportDataColumn(cIFU1, Properties.Resources.Index2684) );

					_DataColumnTable.Add("IFU_12_1_TOTAL",    new TotalReportDataColumn(tIFU1, Properties.Resources.Index2673) );
					_DataColumnTable.Add("IFU_12_2_TOTAL",    new TotalReportDataColumn(tIFU1, Properties.Resources.Index2674) );
					_DataColumnTable.Add("IFU_12_3_TOTAL",    new TotalReportDataColumn(tIFU1, Properties.Resources.Index2675) );
					_DataColumnTable.Add("IFU_12_0_TOTAL",    new TotalReportDataColumn(tIFU1, Properties.Resources.Index2676) );
					_DataColumnTable.Add("IFU_11_1_TOTAL",    new TotalReportDataColumn(tIFU1, Properties.Resources.Index2677) );
					_DataColumnTable.Add("IFU_11_2_TOTAL",    new TotalReportDataColumn(tIFU1, Properties.Resources.Index2678) );
					_DataColumnTable.Add("IFU_11_3_TOTAL",    new TotalReportDataColumn(tIFU1, Properties.Resources.Index2679) );
					_DataColumnTable.Add("IFU_11_0_TOTAL",    new TotalReportDataColumn(tIFU1, Properties.Resources.Index2680) );
					_DataColumnTable.Add("IFU_99_1_TOTAL",    new TotalReportDataColumn(tIFU1, Properties.Resources.Index2681) );
					_DataColumnTable.Add("IFU_99_2_TOTAL",    new TotalReportDataColumn(tIFU1, Properties.Resources.Index2682) );
					_DataColumnTable.Add("IFU_99_3_TOTAL",    new TotalReportDataColumn(tIFU1, Properties.Resources.Index2683) );
					_DataColumnTable.Add("IFU_99_0_TOTAL",    new TotalReportDataColumn(tIFU1, Properties.Resources.Index2684) );
				}

				// Later reads return this same dictionary until ClearDataColumnTable drops it.
				return _DataColumnTable;
			}
		}

		/// <summary>
		/// Drops the cached table so the next DataColumnTable read rebuilds it from the current
		/// metric, paper-size and language settings. Column objects already handed out from the old
		/// table stay as they are, and DataColumnsDeviceUsageAllKeys is not rebuilt.
		/// </summary>
		public static void ClearDataColumnTable()
		{
			_DataColumnTable = null;
		}

		/// <summary>
		/// Defaults for a new format: identifiers "0", report type 0 (the value GetReportType gives
		/// for DeviceUsage) and file format 3, which GetFileFormatString reports as PDF.
		/// DataColumns is left null.
		/// </summary>
		public ReportFormatData()
		{
			this.ReportFormatId = "0";
			this.ReportType = 0;
			this.ScheduleId = "0";
			this.FileFormat = 3;

			InitializeFormatData();
		}

		/// <summary>
		/// Copies another format into new objects, so editing the copy's sorts or lists does not
		/// change the source. Authentication report types copy only the identifiers, type, schedule
		/// and file format and take the default sorts and device keys instead; their DataColumns
		/// stays null.
		/// </summary>
		public ReportFormatData(ReportFormatData data)
		{
			this.ReportFormatId = data.ReportFormatId;
			this.ReportType = data.ReportType;
			this.ScheduleId = data.ScheduleId;
			this.FileFormat = data.FileFormat;

			if (!IsAuthenticationFormat((ReportTypes.ReportTypeCode)this.ReportType))
			{
				// For non-authentication types the source's PrimarySort and SecondarySort must be
				// non-null, since Key and Ascending are read from them directly; a source built by
				// any constructor here meets this for those types.
				this.PrimarySort = new SortInfoData()
				{
					Key = data.PrimarySort.Key,
					Ascending = data.PrimarySort.Ascending
				};

				this.SecondarySort = new SortInfoData()
				{
					Key = data.SecondarySort.Key,
					Ascending = data.SecondarySort.Ascending
				};

				this.DeviceInformation = new List<string>();
				// A null source list gives an empty DeviceInformation here, unlike DataColumns
				// below, which stays null.
				for (int i = 0; data.DeviceInformation != null && i < data.DeviceInformation.Count; ++i)
				{
					this.DeviceInformation.Add(data.DeviceInformation[i]);
				}

				// A null column list stays null, so SpecifyReportFormatViewModel.Load still fills
				// the defaults into the copy.
				if (data.DataColumns != null)
				{
					this.DataColumns = new List<string>();
					for (int i = 0; i < data.DataColumns.Count; ++i)
					{
						this.DataColumns.Add(data.DataColumns[i]);
					}
				}
			}
			else
			{
				InitializeFormatData();
			}
		}

		/// <summary>
		/// Sets the default sorts and a fresh copy of DeviceInfoDefaultKeys; DataColumns is left
		/// untouched. The sort keys are stored as the literal strings "Index746" (ascending) and
		/// "Index103" (descending), not as resource text.
		/// </summary>
		private void InitializeFormatData()
		{
			this.PrimarySort = new SortInfoData()
			{
				Key = "Index746",
				Ascending = true
			};

			this.SecondarySort = new SortInfoData()
			{
				Key = "Index103",
				Ascending = false
			};
			
			this.DeviceInformation = new List<string>();
			foreach(var column in DeviceInfoDefaultKeys)
			{
				this.DeviceInformation.Add(column);
			}
		} 

		/// <summary>
		/// Builds a format from the service DTO. format.scheduleIdList must hold at least one
		/// entry, since only element 0 is read and an empty list throws. Authentication report
		/// types get identifiers and file format only, leaving PrimarySort, SecondarySort,
		/// DeviceInformation and DataColumns null.
		/// </summary>
		public ReportFormatData(Mivolix.EDAdmin.ComLib.Dto.Report.ReportFormat format)
		{
			this.ReportFormatId = format.FormatId;
			// Condition codes without a mapping become 0, the device usage type.
			this.ReportType = GetReportType(format.ReportCondition);
			this.ScheduleId = format.scheduleIdList[0].Id;
			this.FileFormat = 3;
			// Any exception from the conversion is swallowed, and the preset 3 stays.
			try
			{
				this.FileFormat = Convert.ToInt32(format.FileFormat);
			}
			catch { }

			// Values outside 1..3 are forced to 3: a stored 0 or 4 loads as PDF, while 1 and 2
			// keep HTML and CSV.
			if(this.FileFormat < 1 || 3 < this.FileFormat)
			{
				// フォーマット不正によって狂わないように矯正
				this.FileFormat = 3;
			}

			// The validity checks below read this.ReportType, so it has to be set before this
			// point, as it is above.
			if (!IsAuthenticationFormat((ReportTypes.ReportTypeCode)this.ReportType))
			{
				// Service sort keys pass through SortInfoData.GetSortKeyServiceToUi before use;
				// OrderBy1 and OrderBy2 are passed on unchanged.
				this.PrimarySort = new SortInfoData(SortInfoData.GetSortKeyServiceToUi(format.SortKey1), format.OrderBy1);
				this.SecondarySort = new SortInfoData(SortInfoData.GetSortKeyServiceToUi(format.SortKey2), format.OrderBy2);

				// When DeviceItems is null, DeviceInformation stays null rather than taking the
				// defaults.
				if (format.DeviceItems != null)
				{
					// The SortedDictionary orders kept items by Order, so items arriving as {2,
					// IP}, {0, DES}, {1, XYZ} give [DES, IP]: XYZ is not in DeviceInfoTable and is
					// dropped, and the gap it leaves closes. Orders need not start at 0 or be
					// contiguous.
					SortedDictionary<int, string> tempOrder = new SortedDictionary<int, string>();

					foreach (var item in format.DeviceItems)
					{
						// 不正なキーを除外して一時テーブルへ登録（インポート・エクスポートによる不整合を考慮）
						if (IsDeviceInformationValid(item.item))
						{
							// SortedDictionary.Add throws ArgumentException when two kept items
							// share an Order, and nothing here catches it, so such a DTO makes the
							// constructor throw. Items rejected by the check above never reach
							// Add, so they cannot collide.
							tempOrder.Add(item.Order, item.item);
						}
					}

					this.DeviceInformation = new List<string>();

					// 順番に並べて表示順を復元
					foreach (KeyValuePair<int, string> pair in tempOrder)
					{
						this.DeviceInformation.Add(pair.Value);
					}
				}

				// Same restore-by-Order rule as for device items; null CollectedItems leaves
				// DataColumns null.
				if (format.CollectedItems != null)
				{
					SortedDictionary<int, string> tempOrder = new SortedDictionary<int, string>();

					foreach (var item in format.CollectedItems)
					{
						// 不正なキーを除外して一時テーブルへ登録（インポート・エクスポートによる不整合を考慮）
						if (IsDataColumnValid((ReportTypes.ReportTypeCode)this.ReportType, item.item))
						{
							// Which keys survive depends on the report type: device usage and
							// hourly peak usage check DataColumnTable, supply usage and accessory
							// inventory check DataColumnTableExceptPageCount, and any other type
							// keeps none. Duplicate Order values throw here as well.
							tempOrder.Add(item.Order, item.item);
						}
					}

					// For a type that keeps no columns this ends up an empty list, not null.
					this.DataColumns = new List<string>();

					// 順番に並べて表示順を復元
					foreach (KeyValuePair<int, string> pair in tempOrder)
					{
						this.DataColumns.Add(pair.Value);
					}
				}
			}
		}

		public string ReportFormatId
		{
			get;
			set;
		}

		/// <summary>
		/// Numeric report type: 0 device usage, 1 hourly peak usage, 2 supply usage, 3 accessory
		/// inventory, or the integer value of an authentication ReportTypeCode. GetReportType and
		/// GetReportConditionCode convert between this number and ReportConditionCode.
		/// </summary>
		public int ReportType
		{
			get;
			set;
		}

		public string ReportTypeString
		{
			get
			{
				// Indexes ReportTypes.Types with ReportType directly; no range check is made here.
				return ReportTypes.Types[ReportType];
			}
		}

		public string ScheduleId
		{
			get;
			set;
		}

		/// <summary>
		/// 1 is HTML, 2 CSV and 3 PDF, as GetFileFormatString reads it. The setter accepts any
		/// value; only the DTO constructor clamps it to 1..3.
		/// </summary>
		public int FileFormat
		{
			get;
			set;
		}

		public SortInfoData PrimarySort
		{
			get;
			set;
		}

		public SortInfoData SecondarySort
		{
			get;
			set;
		}

		/// <summary>
		/// Ordered device-information keys. Null after the DTO constructor when the DTO had no
		/// device items or the type is an authentication type.
		/// </summary>
		public List<string> DeviceInformation
		{
			get;
			set;
		}

		/// <summary>
		/// Ordered data-column keys. Null means no selection was set, which the parameterless
		/// constructor, copying a null list and authentication types all produce.
		/// </summary>
		public List<string> DataColumns
		{
			get;
			set;
		}

		/// <summary>
		/// Any FileFormat other than 1, 2 or 3 yields an empty string.
		/// </summary>
		public string GetFileFormatString()
		{
			string fileFormatString = string.Empty;

			switch(this.FileFormat)
			{
				case 3://PDF
					fileFormatString = "PDF";
					break;

				case 1://HTML
					fileFormatString = "HTML";
					break;

				case 2://CSV
					fileFormatString = "CSV";
					break;
			}
			return fileFormatString;
		}

		/// <summary>
		/// Reads no instance state. Supply usage maps to 2 and hourly peak usage to 1, the
		/// numbering GetReportConditionCode reverses; a code without a case returns 0 and so reads
		/// back as DeviceUsage.
		/// </summary>
		public int GetReportType(ReportConditionCode code)
		{
			int type = 0;
			switch(code)
			{
				case ReportConditionCode.DeviceUsage:
					type = 0;
					break;
				case ReportConditionCode.SupplyUsage:
					type = 2;
					break;
				case ReportConditionCode.AccessoryInventory:
					type = 3;
					break;
				case ReportConditionCode.HourlyPeakUsage:
					type = 1;
					break;
				case ReportConditionCode.AuthUserTotalUsage:
					type = (int)ReportTypes.ReportTypeCode.AuthUserTotalUsage;
					break;
				case ReportConditionCode.AuthGuestTotalUsage:
					type = (int)ReportTypes.ReportTypeCode.AuthGuestTotalUsage;
					break;
				case ReportConditionCode.AuthDeviceTransitionUsage:
					type = (int)ReportTypes.ReportTypeCode.AuthDeviceTransitionUsage;
					break;
				case ReportConditionCode.AuthUserJobHistory:
					type = (int)ReportTypes.ReportTypeCode.AuthUserJobHistory;
					break;
			}
			return type;
		}

		/// <summary>
		/// Inverse of GetReportType: any index without a case, out-of-range values included,
		/// returns DeviceUsage. A round trip keeps the value, e.g. 2 gives SupplyUsage and
		/// GetReportType(SupplyUsage) gives 2 again.
		/// </summary>
		public static ReportConditionCode GetReportConditionCode(int index)
		{
			ReportConditionCode code = ReportConditionCode.DeviceUsage;
			switch (index)
			{
				case 0:
					code = ReportConditionCode.DeviceUsage;
					break;
				case 2:
					code = ReportConditionCode.SupplyUsage;
					break;
				case 3:
					code = ReportConditionCode.AccessoryInventory;
					break;
				case 1:
					code = ReportConditionCode.HourlyPeakUsage;
					break;
				// C# does not allow duplicate case labels, so these four ReportTypeCode values
				// differ from 0, 1, 2 and 3 and from each other.
				case (int)ReportTypes.ReportTypeCode.AuthUserTotalUsage:
					code = ReportConditionCode.AuthUserTotalUsage;
					break;
				case (int)ReportTypes.ReportTypeCode.AuthGuestTotalUsage:
					code = ReportConditionCode.AuthGuestTotalUsage;
					break;
				case (int)ReportTypes.ReportTypeCode.AuthDeviceTransitionUsage:
					code = ReportConditionCode.AuthDeviceTransitionUsage;
					break;
				case (int)ReportTypes.ReportTypeCode.AuthUserJobHistory:
					code = ReportConditionCode.AuthUserJobHistory;
					break;
			}
			return code;
		}

		/// <summary>
		/// True only for the three authentication types listed; ScannerJobHistory is picked out by
		/// IsScannerLocalAuthenticationFormat instead.
		/// </summary>
		public static bool IsLocalAuthenticationFormat(ReportTypes.ReportTypeCode type)
		{
			switch (type)
			{
				case ReportTypes.ReportTypeCode.AuthUserTotalUsage:
				case ReportTypes.ReportTypeCode.AuthGuestTotalUsage:
				case ReportTypes.ReportTypeCode.AuthDeviceTransitionUsage:
					return true;
				default:
					return false;
			}
		}

        /// <summary>
        /// True only for ScannerJobHistory.
        /// </summary>
        public static bool IsScannerLocalAuthenticationFormat(ReportTypes.ReportTypeCode type)
        {
            switch (type)
            {
                case ReportTypes.ReportTypeCode.ScannerJobHistory:
                    return true;
                default:
                    return false;
            }
        }

		/// <summary>
		/// True for any of the four types matched by the two checks above. The constructors use it
		/// to decide whether sort, device and column settings are kept for a format.
		/// </summary>
		public static bool IsAuthenticationFormat(ReportTypes.ReportTypeCode type)
		{
			if (IsLocalAuthenticationFormat(type))
			{
				return true;
			}
            if (IsScannerLocalAuthenticationFormat(type))
            {
                return true;
            }
			return false;
		}

		//===========================================
		// private function
		//===========================================
		private bool IsDeviceInformationValid(string item)
		{
			// Uses the indexer as a membership test: a missing key throws KeyNotFoundException and
			// a null key ArgumentNullException, and either is caught so the method returns false.
			try
			{
				var device_info = DeviceInfoTable[item];
				return true;
			}
			catch
			{
			}
			return false;
		}
		/// <summary>
		/// Checks a column key against the catalog for the report type. DeviceUsage and
		/// HourlyPeakUsage use DataColumnTable, so this read may build the cached table from the
		/// current settings; SupplyUsage and AccessaryInvantory use DataColumnTableExceptPageCount;
		/// every other type returns false.
		/// </summary>
		private bool IsDataColumnValid(ReportTypes.ReportTypeCode code, string item)
		{
			if ((code == ReportTypes.ReportTypeCode.DeviceUsage) ||
				(code == ReportTypes.ReportTypeCode.HourlyPeakUsage))
			{
				try
				{
					ReportDataColumn data;
					// TryGetValue throws on a null key; the catch turns that, and any exception
					// raised while DataColumnTable is being built, into false.
					if (DataColumnTable.TryGetValue(item, out data))
					{
						return true;
					}
				}
				catch
				{
				}
			}
			else if ((code == ReportTypes.ReportTypeCode.SupplyUsage) ||
				(code == ReportTypes.ReportTypeCode.AccessaryInvantory))
			{
				try
				{
					ReportDataColumn data;
					// Size, whole-device, FPC, IFC and IFU count keys live only in
					// DataColumnTable, so they are rejected for supply and accessory formats,
					// while a supply key such as CIR is accepted for accessory formats too because
					// both types share this catalog.
					if (DataColumnTableExceptPageCount.TryGetValue(item, out data))
					{
						return true;
					}
				}
				catch
				{
				}
			}
			return false;
		}

		// カテゴリ名を取得
		private static string GetPaperSizeCategoryName(int index)
		{
            // Picks the display name for PAPERSIZE_CATEGORY[index] from the paper-size option and
            // the OS language; index 4 ("B4L") gives "B4" for A4, "Legal" for LETTER and
            // "B4/Legal" for A4_LETTER. index must be 0..6, or the list indexer throws. The
            // language test here is IsOSLanguageJA, not the IsOSLanguageAsia test DataColumnTable
            // uses for spacing.
            OptionSettings opt = OptionSettings.GetInstance();
			if (LocalizedHelper.IsOSLanguageJA())
			{
                // Each check compares the stored integer with the enum value converted to int; the
                // first match wins, and the option is fetched anew on every call.
                if (opt.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.A4))
				{
					return PAPERSIZE_CATEGORY1_NAME_JA[index];
				}
                if (opt.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.A4_LETTER))
				{
					return PAPERSIZE_CATEGORY3_NAME_JA[index];
				}
                if (opt.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.LETTER))
				{
					return PAPERSIZE_CATEGORY2_NAME_JA[index];
				}
			}
			else
			{
                if (opt.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.A4))
				{
					return PAPERSIZE_CATEGORY1_NAME[index];
				}
                if (opt.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.A4_LETTER))
				{
					return PAPERSIZE_CATEGORY3_NAME[index];
				}
                if (opt.Forms.PaperSizeDescription == Convert.ToInt32(CommonForms.paperSize.LETTER))
				{
					return PAPERSIZE_CATEGORY2_NAME[index];
				}
			}

			// Reached when the option is none of A4, A4_LETTER or LETTER; DataColumnTable then
			// labels size columns with the count text alone.
			return string.Empty;
		}
	}
}
