/*
 * Builds device-admin reports as HTML, CSV and PDF text, stores each result as an archive record,
 * optionally mails it, and can later re-send archived reports as one zip. DoWork resolves the
 * report settings, either from the job itself or from the schedule tables, and hands them to
 * Reporting. Reporting loads the report format, resolves the subscribed groups and their devices,
 * records the sort settings in instance properties, and calls one Create* method chosen by the
 * format's collect kind. The device, hourly and supply reports walk the date range one period at a
 * time, fold size-specific counters into *_TOTAL keys, and compute per-device differences between
 * a baseline collection and an end collection. Reporting then archives the outputs, mails them
 * when requested, and writes a CSV copy to the configured store folder. GetSortCondition must run
 * before the sort helpers are used, and SendReportMail relies on the WorkingDirectory that DoWork
 * sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using System.IO;

using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using Mivolix.DeviceAdmin.Agent.Utils.Extentions;

using Mivolix.PCC;
using Mivolix.PCC.Network;
using Mivolix.DeviceAdmin.Agent.Core.SMTPSendMail;
using System.Collections;
using Mivolix.EDAdmin.ComLib.Dto.Option;

namespace Mivolix.DeviceAdmin.Agent.Report
{
    /// <summary>
    /// Runs one report job per DoWork call. The working directory and the sort settings live in
    /// instance properties and each run overwrites them, so two runs on one instance would share
    /// that state. The static key tables below are read-only lookups that GetDifferenceData and
    /// SetTotalCountInfo use to decide how each collected key is treated.
    /// </summary>
    public class CreateReport : Core.IJobWorkable
    {
        /// <summary>
        /// 1024 * 1024 * 2 = 2,097,152 bytes. The Caluculate*Size estimates are compared with this
        /// value, and when an estimate is larger the HTML entry of the result is stored as an empty
        /// string, while CSV and PDF are still produced.
        /// </summary>
        private static readonly long MaxHtmlSize = 1024 * 1024 * 2;

        /// <summary>
        /// These strings are used both as keys of the dictionary that every Create* method returns
        /// and as the codes that ReportFormat.FileFormat and the resend Type are compared with.
        /// Changing one of them changes both uses at once.
        /// </summary>
        private static readonly String HTML = "1";
        private static readonly String CSV = "2";
        private static readonly String PDF = "3";

        /// <summary>
        /// ResendReportMail fills {0} with the current time formatted as yyyyMMddHHmm to name the
        /// zip it sends.
        /// </summary>
        private static readonly string COMPRESS_FILENAME = "MivolixDeviceAdminReport{0}.zip";

        /// <summary>
        /// Day counts used only by the HTML size estimates. A month is taken as 31 days, and a
        /// quarter is DaysInYear / 4, which integer division makes 91.
        /// </summary>
        private static readonly long Day = 1;
        private static readonly long DaysInWeek = 7;
        private static readonly long DaysIn2Week = DaysInWeek * 2;
        private static readonly long DaysInMonth = 31;
        private static readonly long DaysInYear = 365;
        private static readonly long DaysInQuarter = DaysInYear / 4;
        /// <summary>
        /// Used by CaluculateRepeatCountForHour as the hour count for a whole-day window and to
        /// wrap an overnight window back into the 0–24 range.
        /// </summary>
        private static readonly long HoursInDay = 24;

        /// <summary>
        /// Logger named after this class. It writes the sizes of the temporary attachment files at
        /// debug level.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Folder under the system temp path named after the job's RunId. DoWork sets it,
        /// SendReportMail writes attachment files into it, and SendReportMail deletes the whole
        /// folder when it finishes.
        /// </summary>
        private string WorkingDirectory { get; set; }

        /// <summary>
        /// Sort key names set by GetSortCondition and read by GetSortKey. SortKey3 is always
        /// "DEVICE_ID", so devices that tie on the first two keys are ordered by id.
        /// </summary>
        private string SortKey1 { get; set; }
        private string SortKey2 { get; set; }
        private string SortKey3 { get; set; }

        /// <summary>
        /// Direction flags paired with SortKey1–3 and passed to OrderOrThenBy. GetSortCondition
        /// sets a flag to true whenever the stored order text is anything other than "ASC", and
        /// OrderBy3 is always false.
        /// </summary>
        private bool OrderBy1 { get; set; }
        private bool OrderBy2 { get; set; }
        private bool OrderBy3 { get; set; }

        // 消耗品残量情報を持つKeyのリスト
        private static HashSet<String> ConsumableRemainsInfoKeys = new HashSet<string>()
        {
            "BTR"     //ブラック トナー残量                       1          ○
            , "CTR"     //シアン トナー残量                        2          ○
            , "MTR"     //マゼンタ トナー残量                       3          ○
            , "YTR"     //イエロー トナー残量                       4          ○
            , "BIR"     //ブラック インク残量                       5          ○
            , "CIR"     //シアン インク残量                        6          ○
            , "CIR1"    //ライト シアン インク残量                   7          ○
            , "CIR2"    //ダーク シアン インク残量                   8          ○
            , "CLIR"    //薄いシアン インク(側注)                  9          ○
            , "DYIR"    //暗いイエロー インク(側注)                 10         ○
            , "GIR"     //グレー インク残量                        11         ○
            , "LBIR"    //薄いブラック インク(側注)                12         ○
            , "LCIR"    //淡いシアン インク残量                    13         ○
            , "LCIR1"   //ライト ライト シアン インク残量             14         ○
            , "LCIR2"   //ライト ダーク シアン インク残量             15         ○
            , "LLBIR"   //ライト ライト ブラック インク残量          16         ○
            , "LMIR"    //淡いマゼンタ インク残量                   17         ○
            , "LMIR1"   //ライト ライト マゼンタ インク残量           18         ○
            , "LMIR2"   //ライト ダーク マゼンタ インク残量           19         ○
            , "LYIR"    //淡いイエロー インク残量                   20         ○
            , "MBIR"    //マット ブラック インク残量                21         ○
            , "MBIR1"   //ライト マット ブラック インク残量           22         ○
            , "MBIR2"   //ダーク マット ブラック インク残量           23         ○
            , "MIR"     //マゼンタ インク残量                      24         ○
            , "MIR1"    //ライト マゼンタ インク残量                 25         ○
            , "MIR2"    //ダーク マゼンタ インク残量                 26         ○
            , "OIR"     //オレンジ インク残量                      27         ○
            , "OIR1"    //ライト オレンジ インク残量                 28         ○
            , "OIR2"    //ダーク オレンジ インク残量                 29         ○
            , "PBIR"    //フォト ブラック インク残量                 30         ○
            , "PBIR1"   //ライト フォト ブラック インク残量           31         ○
            , "PBIR2"   //ダーク フォト ブラック インク残量           32         ○
            , "RIR"     //レッド インク残量                        33         ○
            , "VIR"     //バイオレット インク残量                   34         ○
            , "VIR1"    //ライト バイオレット インク残量              35         ○
            , "VIR2"    //ダーク バイオレット インク残量              36         ○
            , "VLMIR"   //ビビッド ライト マゼンタ インク残量         37         ○
            , "VMIR"    //ビパッド マゼンタ インク残量              38         ○
            , "WIR"     //ホワイト インク残量                      39         ○
            , "YIR"     //イエロー インク残量                      40         ○
            , "YIR1"    //ライト イエロー インク残量                 41         ○
            , "YIR2"    //ダーク イエロー インク残量                 42         ○
            , "BIR1"    //ライト ブラック インク残量                43         ○
            , "BIR2"    //ダーク ブラック インク残量                44         ○
            , "WIR1"    //ライト ホワイト インク残量                45         ○
            , "WIR2"    //ダーク ホワイト インク残量                46         ○
            , "MSIR"    //明るいマゼンタ インク(側注)              47         ○
            , "BLIR"    //黒い灰色 インク(側注)                    48         ○
            , "DGRYIR"  // ダーク グレー インク                     49         ○
            , "OR"      // オレンジ 残量                            50         ○
            , "OCR"     // オレンジ クリーナー 残量                  51         ○
            , "OMR"     // オレンジ メンテナンス 残量                52         ○
            , "OYR"     // オレンジ 廃白インク 残量                 53         ○
            , "DUR"     // デュプレックス ユニット 残量              54         ○
            , "DUCR"    // デュプレックス ユニット クリーナー 残量    55         ○
            , "DUMR"    // デュプレックス ユニット メンテナンス 残量  56         ○
            , "DUYR"    // デュプレックス ユニット 廃白インク 残量   57         ○
            , "WTBR"    // 廃白インク ボックス                      58         ○
            , "CLCR"    // クリア クリーナ                         59         ○
            , "CLCR1"   // クリア クリーナ 1                       60         ○
            , "CLCR2"   // クリア クリーナ 2                       61         ○
            , "FUR"     // ユニオン 残量                           62         ○
            , "TBR"     // 廃液ボックス                            63         ○
            , "TUR"     // トナーユニオン 残量                      64         ○
            , "TUR2"    // トナーユニオン 2 残量                    65         ○
            , "MBR"     // メンテナンスボックス 残量                66          ○
            , "MB2R"    // メンテナンスボックス 2 残量              67          ○
            , "MB3R"    // メンテナンスボックス 3 残量              68          ○
            , "FRR1"    // 残量ドラム 1                           69          ○
            , "FRR2"    // 残量ドラム 2                           70          ○
            , "FRR3"    // 残量ドラム 3                           71          ○
            , "FRR4"    // 残量ドラム 4                           72          ○
            , "FRR5"    // 残量ドラム 5                           73          ○
            , "LGRYIR"  // 明るい灰色 インク                       74         ○
            , "GRYIR"   // 灰色 インク                            75         ○
            , "RAR"     // の残量ローラー                         76          ○
            , "PTBR"    // 残量廃液ボックス                       77          ○
            , "HCFRR"   // 残量ハンギングコンベヤー1               78        ○
            , "ADFRR"   // の残量自動給紙ローラー                 79          ○
            , "FPIR"    // フォトブラック残量                      80         ○
            , "FPIR1" // ライトフォトブラック残量                  81         ○
            , "FPIR2"   // ダークフォトブラック残量                 82         ○
            , "FYIR" // フォトイエロー残量                       83         ○
            , "FYIR1" // ライトフォトイエロー残量                   84         ○
            , "FYIR2" // ダークフォトイエロー残量                   85         ○
            , "DBLIR" // Dark black ink 残量                    86              ○
            , "HDBIR" // HDK ブラック トナー 残量                 87              ○
            , "HDBIR1" // HDK ライト ブラック トナー 残量          88             ○
            , "HDBIR2" // HDK ダーク ブラック トナー 残量          89             ○
            , "MLIR" // MLK ブラック トナー 残量                  90             ○
            , "MLIR1" // MLK ライト ブラック トナー 残量            91            ○
            , "MLIR2" // MLK ダーク ブラック トナー 残量            92            ○
            , "OPIR" // オレンジ フォト ブラック インク残量       93             ○
            , "OPIR1" // ライト オレンジ フォト ブラック　インク残量 94            ○
            , "OPIR2"// ダーク オレンジ フォト ブラック　インク残量  95           ○

        };

        // 合計印刷枚数情報を持つKeyのリスト
        private static HashSet<String> TotalCountInfoKeys = new HashSet<string>()
        {
            "TPP_TOTAL"     //総ページ                               0          ○
            ,"MPP_TOTAL"    //モノクロ コピー                         1          ○
            ,"CPP_TOTAL"    //カラー コピー                         2           ○
            ,"STP_TOTAL"    //総スキャン                            3           ○
            ,"DTP_TOTAL"    //総受信(ファクス)                       4           ○
            ,"SMPP_TOTAL"   //モノクロ スキャン                       5          ○
            ,"SCPP_TOTAL"   //カラー スキャン                       6             ○
            ,"DMPP_TOTAL"   //モノクロ 受信(ファクス)                  7          ○
            ,"DCPP_TOTAL"   //カラー 受信(ファクス)                 8             ○
            ,"TPAREA_TOTAL" //LFP - 総印刷面積                     9              ○
            ,"TPLEN_TOTAL"  //LFP - 総印刷長さ                     10             ○
            ,"TPL_TOTAL"    //総ラベル印刷                          11            ○
            ,"A3LPP_TOTAL"      //A3LPP                           12              ○
            ,"A3LM_TOTAL"       //A3M                             13              ○
            ,"A3LC_TOTAL"       //A3C                             14              ○
            ,"A3LS_TOTAL"       //A3S                             15              ○
            ,"A3LSC_TOTAL"      //A3SC                            16              ○
            ,"A3LSM_TOTAL"      //A3SM                            17              ○
            ,"A3LD_TOTAL"       //A3D                             18              ○
            ,"A3LDC_TOTAL"      //A3DC                            19              ○
            ,"A3LDM_TOTAL"      //A3DM                            20              ○
            ,"A4LPP_TOTAL"      //A4LPP                           21              ○
            ,"A4LM_TOTAL"       //A4M                             22              ○
            ,"A4LC_TOTAL"       //A4C                             23              ○
            ,"A4LS_TOTAL"       //A4S                             24              ○
            ,"A4LSC_TOTAL"      //A4SC                            25              ○
            ,"A4LSM_TOTAL"      //A4SM                            26              ○
            ,"A4LD_TOTAL"       //A4D                             27              ○
            ,"A4LDC_TOTAL"      //A4DC                            28              ○
            ,"A4LDM_TOTAL"      //A4DM                            29              ○
            ,"A5PP_TOTAL"       //A5PP                           30               ○
            ,"A5M_TOTAL"        //A5M                            31               ○
            ,"A5C_TOTAL"        //A5C                            32               ○
            ,"A5S_TOTAL"        //A5S                            33               ○
            ,"A5SC_TOTAL"       //A5SC                          34                ○
            ,"A5SM_TOTAL"       //A5SM                          35                ○
            ,"A5D_TOTAL"        //A5D                           36                ○
            ,"A5DC_TOTAL"       //A5DC                          37                ○
            ,"A5DM_TOTAL"       //A5DM                          38                ○
            ,"A6HPP_TOTAL"      // A6HPP                        39                ○
            ,"A6HM_TOTAL"       // A6HM                         40                ○
            ,"A6HC_TOTAL"       // A6HC                         41                ○
            ,"A6HS_TOTAL"       // A6HS                         42                ○
            ,"A6HSC_TOTAL"      // A6HSC                        43                ○
            ,"A6HSM_TOTAL"      // A6HSM                        44                ○
            ,"A6HD_TOTAL"       // A6HD                         45                ○
            ,"A6HDC_TOTAL"      // A6HDC                        46                ○
            ,"A6HDM_TOTAL"      // A6HDM                        47                ○
            ,"B4LPP_TOTAL"      // B4LPP                        48                ○
            ,"B4LM_TOTAL"       // B4LM                         49                ○
            ,"B4LC_TOTAL"       // B4LC                         50                ○
            ,"B4LS_TOTAL"       // B4LS                         51                ○
            ,"B4LSC_TOTAL"      // B4LSC                        52                ○
            ,"B4LSM_TOTAL"      // B4LSM                        53                ○
            ,"B4LD_TOTAL"       // B4LD                         54                ○
            ,"B4LDC_TOTAL"      // B4LDC                        55                ○
            ,"B4LDM_TOTAL"      // B4LDM                        56                ○
            ,"B5PP_TOTAL"       // B5PP                         57                ○
            ,"B5M_TOTAL"        // B5M                          58                ○
            ,"B5C_TOTAL"        // B5C                          59                ○
            ,"B5S_TOTAL"        // B5S                          60                ○
            ,"B5SC_TOTAL"       // B5SC                         61                ○
            ,"B5SM_TOTAL"       // B5SM                         62                ○
            ,"B5D_TOTAL"        // B5D                          63                ○
            ,"B5DC_TOTAL"       // B5DC                         64                ○
            ,"B5DM_TOTAL"       // B5DM                         65                ○
            ,"OTPP_TOTAL"       // OTPP                          66              ○
            ,"OTM_TOTAL"        // OTM                           67              ○
            ,"OTC_TOTAL"        // OTC                           68              ○
            ,"OTS_TOTAL"        // OTS                           69              ○
            ,"OTSC_TOTAL"       // OTSC                          70              ○
            ,"OTSM_TOTAL"       // OTSM                          71              ○
            ,"OTD_TOTAL"        // OTD                           72              ○
            ,"OTDC_TOTAL"       // OTDC                          73              ○
            ,"OTDM_TOTAL"       // OTDM                          74              ○
            ,"FPC_PRT_TPP_TOTAL"    // FPC_PRT_TPP                 75              ○
            ,"FPC_PRT_MPP_TOTAL"    // FPC_PRT_MPP                 76              ○
            ,"FPC_PRT_CPP_TOTAL"    // FPC_PRT_CPP                 77              ○
            ,"FPC_CPY_TPP_TOTAL"    // FPC_CPY_TPP                 78              ○
            ,"FPC_CPY_MPP_TOTAL"    // FPC_CPY_MPP                 79              ○
            ,"FPC_CPY_CPP_TOTAL"    // FPC_CPY_CPP                 80              ○
            ,"FPC_FAX_TPP_TOTAL"    // FPC_FAX_TPP                 81              ○
            ,"FPC_FAX_MPP_TOTAL"    // FPC_FAX_MPP                 82              ○
            ,"FPC_FAX_CPP_TOTAL"    // FPC_FAX_CPP                 83              ○
            ,"FPC_OT_TPP_TOTAL"     // FPC_OT_TPP                  84              ○
            ,"FPC_OT_MPP_TOTAL"     // FPC_OT_MPP                  85              ○
            ,"FPC_OT_CPP_TOTAL"     // FPC_OT_CPP                  86              ○
            ,"IFC_STD_TPP_TOTAL"    // IFC_STD_TPP                 87              ○
            ,"IFC_STD_MPP_TOTAL"    // IFC_STD_MPP                 88              ○
            ,"IFC_STD_CPP_TOTAL"    // IFC_STD_CPP                 89              ○
            ,"IFC_OPT_TPP_TOTAL"    // IFC_OPT_TPP                 90              ○
            ,"IFC_OPT_MPP_TOTAL"    // IFC_OPT_MPP                 91              ○
            ,"IFC_OPT_CPP_TOTAL"    // IFC_OPT_CPP                 92              ○
            ,"IFC_OT_TPP_TOTAL"     // IFC_OT_TPP                  93              ○
            ,"IFC_OT_MPP_TOTAL"     // IFC_OT_MPP                  94              ○
            ,"IFC_OT_CPP_TOTAL"     // IFC_OT_CPP                  95              ○
            ,"IFU_12_0_TOTAL"       // 汎用文字列12・0 (該当キーに値がない場合は該当カウントは出力しない)               96        ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"IFU_12_1_TOTAL"       // 汎用文字列12・1 (該当キーに値がない場合は該当カウントは出力しない)               97        ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"IFU_12_2_TOTAL"       // 汎用文字列12・2 (該当キーに値がない場合は該当カウントは出力しない)               98        ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"IFU_12_3_TOTAL"       // 汎用文字列12・3 (該当キーに値がない場合は該当カウントは出力しない)               99        ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"IFU_11_0_TOTAL"       // 汎用文字列11・0 (該当キーに値がない場合は該当カウントは出力しない)               100       ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"IFU_11_1_TOTAL"       // 汎用文字列11・1 (該当キーに値がない場合は該当カウントは出力しない)               101       ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"IFU_11_2_TOTAL"       // 汎用文字列11・2 (該当キーに値がない場合は該当カウントは出力しない)               102       ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"IFU_11_3_TOTAL"       // 汎用文字列11・3 (該当キーに値がない場合は該当カウントは出力しない)               103       ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"IFU_99_0_TOTAL"       // 汎用文字列99・0 (該当キーに値がない場合は該当カウントは出力しない)               104       ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"IFU_99_1_TOTAL"       // 汎用文字列99・1 (該当キーに値がない場合は該当カウントは出力しない)               105       ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"IFU_99_2_TOTAL"       // 汎用文字列99・2 (該当キーに値がない場合は該当カウントは出力しない)               106       ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"IFU_99_3_TOTAL"       // 汎用文字列99・3 (該当キーに値がない場合は該当カウントは出力しない)               107       ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_TSS_TOTAL"   // ScnInput - Tot. Simp. Scan               108       ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_TSP_TOTAL"   // ScnInput - Tot. Simp. Print              109       ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_CSS_TOTAL"   // ScnInput - Color Simp. Scan              110       ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_MSS_TOTAL"   // ScnInput - Mono. Simp. Scan              111       ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_DSS_TOTAL"   // ScnInput - Dup. S. Scan                  112       ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_SSS_TOTAL"   // ScnInput - SADP Simp. Scan               113       ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_CSP_TOTAL"   // ScnInput - Color Simp. Print             114       ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_MSP_TOTAL"   // ScnInput - Mono. Simp. Print             115       ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_DSP_TOTAL"   // ScnInput - Dup. S. Print                 116       ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_SSP_TOTAL"   // ScnInput - SADP Simp. Print              117       ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_ADF_TSS_TOTAL"   // ScnInput - ADF Tot. Simp.Scan            118               ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_ADF_CSS_TOTAL"   // ScnInput - ADF Color Simp. Scan          119               ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_ADF_MSS_TOTAL"   // ScnInput - ADF Mono. Simp. Scan          120               ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_ADF_DSS_TOTAL"   // ScnInput - ADF Dup. S. Scan              121               ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_ADF_SSS_TOTAL"   // ScnInput - ADF SADP Simp. Scan           122               ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_ADF_TSP_TOTAL"   // ScnInput - ADF Tot. Simp. Print          123               ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_ADF_CSP_TOTAL"   // ScnInput - ADF Color Simp. Print         124               ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_ADF_MSP_TOTAL"   // ScnInput - ADF Mono. Simp. Print         125               ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_ADF_DSP_TOTAL"   // ScnInput - ADF Dup. S. Print             126               ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_ADF_SSP_TOTAL"   // ScnInput - ADF SADP Simp. Print          127               ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_FB_TSS_TOTAL"    // ScnInput - FB Tot. Simp. Scan            128               ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_FB_CSS_TOTAL"    // ScnInput - FB Color Simp. Scan           129               ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_FB_MSS_TOTAL"    // ScnInput - FB Mono. Simp. Scan           130               ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_FB_TSP_TOTAL"    // ScnInput - FB Tot. Simp. Print           131               ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_FB_CSP_TOTAL"    // ScnInput - FB Color Simp. Print          132               ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_FB_MSP_TOTAL"    // ScnInput - FB Mono. Simp. Print          133               ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_SF_TSS_TOTAL"    // ScnInput - SF* Tot. Simp. Scan           134               ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_SF_CSS_TOTAL"    // ScnInput - SF* Color Simp. Scan          135               ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_SF_MSS_TOTAL"    // ScnInput - SF* Mono. Simp. Scan          136               ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_SF_TSP_TOTAL"    // ScnInput - SF* Tot. Simp. Print          137               ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_SF_CSP_TOTAL"    // ScnInput - SF* Color Simp. Print         138               ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"SCNINPUT_SF_MSP_TOTAL"    // ScnInput - SF* Mono. Simp. Print         139               ○   (該当キーに値がない場合は出力しなくてもよい)
            ,"CHECKSC_TOTAL"            // CheckSc 処理件数                         140               ○
            ,"CARDSC_TOTAL"             // CardSc 処理件数                         141               ○
            ,"ACRC_TOTAL"               // AcRc - Total Receive times(Copy Count)    142              ○
            ,"THFL_TOTAL"               // 放熱板交換                             143               ○
            ,"BTC_TOTAL"                // ブラック トナー                         144               ○
            ,"CTC_TOTAL"                // シアン トナー カウンタ                  145               ○
            ,"MTC_TOTAL"                // マゼンタ トナー                        146               ○
            ,"YTC_TOTAL"                // イエロー トナー                        147               ○
            ,"BIC_TOTAL"                // ブラック インク                        148               ○
            ,"BIC1_TOTAL"               // ライト ブラック インク                  149               ○
            ,"BIC2_TOTAL"               // ダーク ブラック インク                  150               ○
            ,"CIC_TOTAL"                // シアン インク                          151               ○
            ,"CIC1_TOTAL"               // ライト シアン インク                     152               ○
            ,"CIC2_TOTAL"               // ダーク シアン インク                     153               ○
            ,"MIC_TOTAL"                // マゼンタ インク                        154               ○
            ,"MIC1_TOTAL"               // ライト マゼンタ インク                   155               ○
            ,"MIC2_TOTAL"               // ダーク マゼンタ インク                   156               ○
            ,"YIC_TOTAL"                // イエロー インク                        157               ○
            ,"YIC1_TOTAL"               // ライト イエロー インク                   158               ○
            ,"YIC2_TOTAL"               // ダーク イエロー インク                   159               ○
            ,"OIC_TOTAL"                // オレンジ インク                        160               ○
            ,"OIC1_TOTAL"               // ライト オレンジ インク                   161               ○
            ,"OIC2_TOTAL"               // ダーク オレンジ インク                   162               ○
            ,"GIC_TOTAL"                // グレー インク                          163               ○
            ,"WIC_TOTAL"                // ホワイト インク (該当キーに値がない場合は該当カウントは出力しない) 164 ○ (該当キーに値がない場合は出力しなくてもよい)
            ,"WIC1_TOTAL"               // ライト ホワイト インク                   165               ○
            ,"WIC2_TOTAL"               // ダーク ホワイト インク                   166               ○
            ,"RIC_TOTAL"                // レッド インク                          167               ○
            ,"VIC_TOTAL"                // バイオレット インク                     168               ○
            ,"VIC1_TOTAL"               // ライト バイオレット インク               169               ○
            ,"VIC2_TOTAL"               // ダーク バイオレット インク               170               ○
            ,"CLIC_TOTAL"               // 薄いシアン インク(側注)                170               ○
            ,"MSIC_TOTAL"               // 明るいマゼンタ インク(側注)              171               ○
            ,"LCIC_TOTAL"               // 淡いシアン インク                      172               ○
            ,"LCIC1_TOTAL"              // ライト ライト シアン インク             173               ○
            ,"LCIC2_TOTAL"              // ライト ダーク シアン インク             174               ○
            ,"LMIC_TOTAL"               // 淡いマゼンタ インク                    175               ○
            ,"LMIC1_TOTAL"              // ライト ライト マゼンタ インク            176               ○
            ,"LMIC2_TOTAL"              // ライト ダーク マゼンタ インク            177               ○
            ,"LBIC_TOTAL"               // 薄いブラック インク(側注)               178               ○
            ,"DGRYIC_TOTAL"             // ダーク グレー インク                    179               ○
            ,"LLBIC_TOTAL"              // ライト ライト ブラック インク            180               ○
            ,"LGRYIC_TOTAL"             // 明るい灰色 インク(側注)                  181               ○
            ,"GRYIC_TOTAL"              // 灰色 インク(側注)                       182               ○
            ,"MLBIC_TOTAL"              // マットブラック インク                    183               ○
            ,"MBIC_TOTAL"               // マット ブラック インク                   184               ○
            ,"MBIC1_TOTAL"              // ライト マット ブラック インク             185               ○
            ,"MBIC2_TOTAL"              // ダーク マット ブラック インク             186               ○
            ,"PBIC_TOTAL"               // フォト ブラック インク                   187               ○
            ,"PBIC1_TOTAL"              // ライト フォト ブラック インク (該当キーに値がない場合は該当カウントは出力しない) 188 ○(該当キーに値がない場合は出力しなくてもよい)
            ,"PBIC2_TOTAL"              // ダーク フォト ブラック インク (該当キーに値がない場合は該当カウントは出力しない) 189  ○(該当キーに値がない場合は出力しなくてもよい)
            ,"VMIC_TOTAL"               // ビビッド マゼンタ インク                 190               ○
            ,"VLMIC_TOTAL"              // ビビッド ライト マゼンタ インク           191               ○
            ,"BLIC_TOTAL"               // 黒い灰色 インク(側注)                    192               ○
            ,"DYIC_TOTAL"               // 暗いイエロー インク(側注)                193               ○
            ,"LYIC_TOTAL"               // 淡いイエロー インク                     194                ○
            ,"MBC_TOTAL"                // メンテナンスボックス印刷枚数               195             ○
            ,"MB2C_TOTAL"               // メンテナンスボックス印刷枚数              196              ○
            ,"MB3C_TOTAL"               // メンテナンスボックス印刷枚数              197              ○
            ,"FPIC_TOTAL"               // フォトブラック インク                    198               ○
            ,"FPIC1_TOTAL"               // ライトフォトブラック インク              199               ○
            ,"FPIC2_TOTAL"               // ダークフォトブラック インク              200               ○
            ,"FYIC_TOTAL"               // フォトイエロー インク                    201               ○
            ,"FYIC1_TOTAL"               // ライトフォトイエロー インク              202               ○
            ,"FYIC2_TOTAL"               // ダークフォトイエロー インク              203               ○
            ,"DBLIC_TOTAL"               // Dark black ink                           204               ○
            ,"HDBIC_TOTAL"               // HDK ブラック トナー                      205               ○
            ,"HDBIC1_TOTAL"              // HDK ライト ブラック トナー                206               ○
            ,"HDBIC2_TOTAL"              // HDK ダーク ブラック トナー                207               ○
        };

        // 上記リストに該当しない、文字列等のKeyリスト
        private static HashSet<string> NotCountInfoKeys = new HashSet<string>()
        {
            "DDES", // 機種名
            "MMXFD", // USB ハブの最大転送速度
            "IRDISP", // 赤外線モジュールの表示
            "ILDISP", // 人感センサーの表示
            "EDAAV", // EDAプラグイン サポートバージョン
            "USBAPPV", // PC to USBプラグイン サポートバージョン
            "UMBV", // USBメモリバックアッププラグイン サポートバージョン
            "DNS",  // DNS
            "OPM",  // 操作パネル [パネルマスター] のバージョン
            "SWV",  // ソフトウェア バージョン
            "LAM",  // 放熱板交換 (ファームウエア)
            "SCNLAM", // 放熱板交換(CIS)
            "ST", // ステータス
            "DEVICETYPE", // デバイスの種別
            "USBDISPV" , // USB マスストレージ サポートバージョン
            "LCDT" // ディスプレイ タイプ
        };

        // 前回収集日付から最終収集の差分を取るCSVを判定するKeyリスト
        private static HashSet<string> DiffCountInfoKeys = new HashSet<string>()
        {
            "CSFDERRC",  // CS - 不正ドラム チェックエラー カウント
            "CSMICRERRC", // CS - MICR エラー カウント
            "CSERRC" // CS - その他のエラー カウント
        };

        /// <summary>
        /// Maps a raw counter key to the *_TOTAL key it is added into. Many paper-size aliases
        /// share one total. For example "A3PP", "LDPP", "A3LPP" and "A3WPP" feed "A3LPP_TOTAL" and
        /// "OTPP_TOTAL", so SetTotalCountInfo sums every alias a device reports into the same total
        /// entry.
        /// </summary>
        private static Dictionary<string, string> TotalCountInfoKeyDict =new Dictionary<string, string>()
        {
            { "TPP","TPP_TOTAL"  },  {"MPP","MPP_TOTAL"  },   { "CPP","CPP_TOTAL"},   { "STP","STP_TOTAL"},   { "DTP","DTP_TOTAL"     },
            { "SMPP","SMPP_TOTAL"},  { "SCPP","SCPP_TOTAL"},  { "DMPP","DMPP_TOTAL"},  { "DCPP","DCPP_TOTAL" },  { "TPAREA","TPAREA_TOTAL"},
            { "TPLEN","TPLEN_TOTAL" },  { "TPL","TPL_TOTAL" },    { "A3LPP","A3LPP_TOTAL" },  { "A3LM","A3LM_TOTAL" },    { "A3LC","A3LC_TOTAL" },
            { "A3LS","A3LS_TOTAL" },    { "A3LSC","A3LSC_TOTAL" },  { "A3LSM","A3LSM_TOTAL" },    { "A3LD","A3LD_TOTAL" },   { "A3LDC","A3LDC_TOTAL" },
            { "A3LDM","A3LDM_TOTAL" },  { "A3PP","A3LPP_TOTAL" },   { "A3M","A3LM_TOTAL" },   { "A3C","A3LC_TOTAL" },   { "A3S","A3LS_TOTAL" },
            { "A3SC","A3LSC_TOTAL" },   { "A3SM","A3LSM_TOTAL" },  { "A3D","A3LD_TOTAL" },   { "A3DC","A3LDC_TOTAL" },   { "A3DM","A3LDM_TOTAL" },
            { "LDPP","A3LPP_TOTAL" },   { "LDM","A3LM_TOTAL" },    { "LDC","A3LC_TOTAL" },    { "LDS","A3LS_TOTAL" },   { "LDSC","A3LSC_TOTAL" },
            { "LDSM","A3LSM_TOTAL" },   { "LDD","A3LD_TOTAL" },   { "LDDC","A3LDC_TOTAL" },    { "LDDM","A3LDM_TOTAL" },{ "A4LPP","A4LPP_TOTAL" },
            { "A4LM","A4LM_TOTAL" },    { "A4LC","A4LC_TOTAL" },   { "A4LS","A4LS_TOTAL" },  { "A4LSC","A4LSC_TOTAL" },   { "A4LSM","A4LSM_TOTAL" },
            { "A4LD","A4LD_TOTAL" },    { "A4LDC","A4LDC_TOTAL" },   { "A4LDM","A4LDM_TOTAL" },  { "A4PP","A4LPP_TOTAL" },    { "A4M","A4LM_TOTAL" },
            { "A4C","A4LC_TOTAL" },     { "A4S","A4LS_TOTAL" },   { "A4SC","A4LSC_TOTAL" },  { "A4SM","A4LSM_TOTAL" },   { "A4D","A4LD_TOTAL" },
            { "A4DC","A4LDC_TOTAL" },   { "A4DM","A4LDM_TOTAL" },  { "LTPP","A4LPP_TOTAL" },  { "LTM","A4LM_TOTAL" },    { "LTC","A4LC_TOTAL" },
            { "LTS","A4LS_TOTAL" },     { "LTSC","A4LSC_TOTAL" },  { "LTSM","A4LSM_TOTAL" },   { "LTD","A4LD_TOTAL" },   { "LTDC","A4LDC_TOTAL" },
            { "LTDM","A4LDM_TOTAL" },   { "GLTPP","A4LPP_TOTAL" },  { "GLTM","A4LM_TOTAL" },   { "GLTC","A4LC_TOTAL" },    { "GLTS","A4LS_TOTAL" },
            { "GLTSC","A4LSC_TOTAL" },  { "GLTSM","A4LSM_TOTAL" }, { "GLTD","A4LD_TOTAL" },     { "GLTDC","A4LDC_TOTAL" },  { "GLTDM","A4LDM_TOTAL" },
            { "A5PP","A5PP_TOTAL" },    { "A5M","A5M_TOTAL" },    { "A5C","A5C_TOTAL" },      { "A5S","A5S_TOTAL" },   { "A5SC","A5SC_TOTAL" },
            { "A5SM","A5SM_TOTAL" },    { "A5D","A5D_TOTAL" },    { "A5DC","A5DC_TOTAL" },    { "A5DM","A5DM_TOTAL" },   { "HLTPP","A5PP_TOTAL" },
            { "HLTM","A5M_TOTAL" },     { "HLTC","A5C_TOTAL" },   { "HLTS","A5S_TOTAL" },    { "HLTSC","A5SC_TOTAL" },    { "HLTSM","A5SM_TOTAL" },
            { "HLTD","A5D_TOTAL" },     { "HLTDC","A5DC_TOTAL" },   { "HLTDM","A5DM_TOTAL" },   { "A6HPP","A6HPP_TOTAL" },    { "A6HM","A6HM_TOTAL" },
            { "A6HC","A6HC_TOTAL" },    { "A6HS","A6HS_TOTAL" },  { "A6HSC","A6HSC_TOTAL" },   { "A6HSM","A6HSM_TOTAL" },    { "A6HD","A6HD_TOTAL" },
            { "A6HDC","A6HDC_TOTAL" },    { "A6HDM","A6HDM_TOTAL" },   { "A6PP","A6HPP_TOTAL" },  { "A6M","A6HM_TOTAL" },    { "A6C","A6HC_TOTAL" },
            { "A6S","A6HS_TOTAL" },    { "A6SC","A6HSC_TOTAL" },  { "A6SM","A6HSM_TOTAL" },   { "A6D","A6HD_TOTAL" },    { "A6DC","A6HDC_TOTAL" },
            { "A6DM","A6HDM_TOTAL" },    { "HPP","A6HPP_TOTAL" },   { "HM","A6HM_TOTAL" },   { "HC","A6HC_TOTAL" },    { "HS","A6HS_TOTAL" },
            { "HSC","A6HSC_TOTAL" },    { "HSM","A6HSM_TOTAL" },  { "HD","A6HD_TOTAL" },   { "HDC","A6HDC_TOTAL" },    { "HDM","A6HDM_TOTAL" },
            { "WHPP","A6HPP_TOTAL" },    { "WHM","A6HM_TOTAL" },   { "WHC","A6HC_TOTAL" },   { "WHS","A6HS_TOTAL" },    { "WHSC","A6HSC_TOTAL" },
            { "WHSM","A6HSM_TOTAL" },    { "WHD","A6HD_TOTAL" } ,   { "WHDC","A6HDC_TOTAL" },  { "WHDM","A6HDM_TOTAL" },   { "B4LPP","B4LPP_TOTAL" },
            { "B4LM","B4LM_TOTAL" },    { "B4LC","B4LC_TOTAL" },    { "B4LS","B4LS_TOTAL" },    { "B4LSC","B4LSC_TOTAL" },   { "B4LSM","B4LSM_TOTAL" },
            { "B4LD","B4LD_TOTAL" },    { "B4LDC","B4LDC_TOTAL" },    { "B4LDM","B4LDM_TOTAL" },    { "B4PP","B4LPP_TOTAL" },   { "B4M","B4LM_TOTAL" },
            { "B4C","B4LC_TOTAL" },    { "B4S","B4LS_TOTAL" },    { "B4SC","B4LSC_TOTAL" },    { "B4SM","B4LSM_TOTAL" },   { "B4D","B4LD_TOTAL" },
            { "B4DC","B4LDC_TOTAL" },  { "B4DM","B4LDM_TOTAL" },  { "LGPP","B4LPP_TOTAL" }, { "LGM","B4LM_TOTAL" },   { "LGC","B4LC_TOTAL" },
            { "LGS","B4LS_TOTAL" },  { "LGSC","B4LSC_TOTAL" }, { "LGSM","B4LSM_TOTAL" },  { "LGD","B4LD_TOTAL" },  { "LGDC","B4LDC_TOTAL" },
            { "LGDM","B4LDM_TOTAL" },  { "GLGPP","B4LPP_TOTAL" },  { "GLGM","B4LM_TOTAL" }, { "GLGC","B4LC_TOTAL" },   { "GLGS","B4LS_TOTAL" },
            { "GLGSC","B4LSC_TOTAL" },  { "GLGSM","B4LSM_TOTAL" },   { "GLGD","B4LD_TOTAL" },  { "GLGDC","B4LDC_TOTAL" }, { "GLGDM","B4LDM_TOTAL" },
            { "B5PP","B5PP_TOTAL" },  { "B5M","B5M_TOTAL" },  { "B5C","B5C_TOTAL" },  { "B5S","B5S_TOTAL" },  { "B5SC","B5SC_TOTAL" },
            { "B5SM","B5SM_TOTAL" },  { "B5D","B5D_TOTAL" },  { "B5DC","B5DC_TOTAL" },  { "B5DM","B5DM_TOTAL" },  { "OTPP","OTPP_TOTAL" },
            { "OTM","OTM_TOTAL" },  { "OTC","OTC_TOTAL" },  { "OTS","OTS_TOTAL" },  { "OTSC","OTSC_TOTAL" },  { "OTSM","OTSM_TOTAL" },
            { "OTD","OTD_TOTAL" },  { "OTDC","OTDC_TOTAL" }, { "OTDM","OTDM_TOTAL" },  { "EVPP","OTPP_TOTAL" },  { "EVM","OTM_TOTAL" },
            { "EVC","OTC_TOTAL" },  { "EVS","OTS_TOTAL" },  { "EVSC","OTSC_TOTAL" },  { "EVSM","OTSM_TOTAL" },  { "EVD","OTD_TOTAL" },
            { "EVDC","OTDC_TOTAL" }, { "EVDM","OTDM_TOTAL" },  { "B6PP","OTPP_TOTAL" },  { "B6M","OTM_TOTAL" },  { "B6C","OTC_TOTAL" },
            { "B6S","OTS_TOTAL" },  { "B6SC","OTSC_TOTAL" },  { "B6SM","OTSM_TOTAL" },  { "B6D","OTD_TOTAL" },  { "B6DC","OTDC_TOTAL" },
            { "B6DM","OTDM_TOTAL" },  { "QHPP","OTPP_TOTAL" },  { "QHM","OTM_TOTAL" },  { "QHC","OTC_TOTAL" },  { "QHS","OTS_TOTAL" },
            { "QHSC","OTSC_TOTAL" },  { "QHSM","OTSM_TOTAL" },  { "QHD","OTD_TOTAL" }, { "QHDC","OTDC_TOTAL" }, { "QHDM","OTDM_TOTAL" },
            { "EXPP","OTPP_TOTAL" },  { "EXM","OTM_TOTAL" },  { "EXC","OTC_TOTAL" },  { "EXS","OTS_TOTAL" },   { "EXSC","OTSC_TOTAL" },
            { "EXSM","OTSM_TOTAL" },   { "EXD","OTD_TOTAL" },  { "EXDC","OTDC_TOTAL" },  { "EXDM","OTDM_TOTAL" },  { "F4PP","OTPP_TOTAL" },
            { "F4M","OTM_TOTAL" },  { "F4C","OTC_TOTAL" },  { "F4S","OTS_TOTAL" },  { "F4SC","OTSC_TOTAL" },  { "F4SM","OTSM_TOTAL" },
            { "F4D","OTD_TOTAL" },  { "F4DC","OTDC_TOTAL" },  { "F4DM","OTDM_TOTAL" }, { "MNPP","OTPP_TOTAL" }, { "MNM","OTM_TOTAL" },
            { "MNC","OTC_TOTAL" }, { "MNS","OTS_TOTAL" }, { "MNSC","OTSC_TOTAL" }, { "MNSM","OTSM_TOTAL" }, { "MND","OTD_TOTAL" },
            { "MNDC","OTDC_TOTAL" },  { "MNDM","OTDM_TOTAL" }, { "C10PP","OTPP_TOTAL" }, { "C10M","OTM_TOTAL" }, { "C10C","OTC_TOTAL" },
            { "C10S","OTS_TOTAL" }, { "C10SC","OTSC_TOTAL" }, { "C10SM","OTSM_TOTAL" }, { "C10D","OTD_TOTAL" }, { "C10DC","OTDC_TOTAL" },
            { "C10DM","OTDM_TOTAL" },  { "DLPP","OTPP_TOTAL" }, { "DLM","OTM_TOTAL" }, { "DLC","OTC_TOTAL" }, { "DLS","OTS_TOTAL" },
            { "DLSC","OTSC_TOTAL" }, { "DLSM","OTSM_TOTAL" }, { "DLD","OTD_TOTAL" }, { "DLDC","OTDC_TOTAL" }, { "DLDM","OTDM_TOTAL" },
            { "C5PP","OTPP_TOTAL" }, { "C5M","OTM_TOTAL" }, { "C5C","OTC_TOTAL" }, { "C5S","OTS_TOTAL" }, { "C5SC","OTSC_TOTAL" },
            { "C5SM","OTSM_TOTAL" }, { "C5D","OTD_TOTAL" }, { "C5DC","OTDC_TOTAL" }, { "C5DM","OTDM_TOTAL" }, { "C6PP","OTPP_TOTAL" },
            { "C6M","OTM_TOTAL" }, { "C6C","OTC_TOTAL" }, { "C6S","OTS_TOTAL" }, { "C6SC","OTSC_TOTAL" }, { "C6SM","OTSM_TOTAL" },
            { "C6D","OTD_TOTAL" }, { "C6DC","OTDC_TOTAL" }, { "C6DM","OTDM_TOTAL" }, { "IB5PP","OTPP_TOTAL" }, { "IB5M","OTM_TOTAL" },
            { "IB5C","OTC_TOTAL" }, { "IB5S","OTS_TOTAL" }, { "IB5SC","OTSC_TOTAL" }, { "IB5SM","OTSM_TOTAL" }, { "IB5D","OTD_TOTAL" },
            { "IB5DC","OTDC_TOTAL" }, { "IB5DM","OTDM_TOTAL" }, { "Y0PP","OTPP_TOTAL" }, { "Y0M","OTM_TOTAL" }, { "Y0C","OTC_TOTAL" },
            { "Y0S","OTS_TOTAL" }, { "Y0SC","OTSC_TOTAL" }, { "Y0SM","OTSM_TOTAL" }, { "Y0D","OTD_TOTAL" }, { "Y0DC","OTDC_TOTAL" },
            { "Y0DM","OTDM_TOTAL" }, { "Y4PP","OTPP_TOTAL" }, { "Y4M","OTM_TOTAL" }, { "Y4C","OTC_TOTAL" }, { "Y4S","OTS_TOTAL" },
            { "Y4SC","OTSC_TOTAL" }, { "Y4SM","OTSM_TOTAL" }, { "Y4D","OTD_TOTAL" }, { "Y4DC","OTDC_TOTAL" }, { "Y4DM","OTDM_TOTAL" },
            { "Y6PP","OTPP_TOTAL" }, { "Y6M","OTM_TOTAL" }, { "Y6C","OTC_TOTAL" }, { "Y6S","OTS_TOTAL" }, { "Y6SC","OTSC_TOTAL" },
            { "Y6SM","OTSM_TOTAL" }, { "Y6D","OTD_TOTAL" }, { "Y6DC","OTDC_TOTAL" }, { "Y6DM","OTDM_TOTAL" }, { "CK3PP","OTPP_TOTAL" },
            { "CK3M","OTM_TOTAL" }, { "CK3C","OTC_TOTAL" }, { "CK3S","OTS_TOTAL" }, { "CK3SC","OTSC_TOTAL" }, { "CK3SM","OTSM_TOTAL" },
            { "CK3D","OTD_TOTAL" }, { "CK3DC","OTDC_TOTAL" }, { "CK3DM","OTDM_TOTAL" }, { "CK4PP","OTPP_TOTAL" }, { "CK4M","OTM_TOTAL" },
            { "CK4C","OTC_TOTAL" }, { "CK4S","OTS_TOTAL" }, { "CK4SC","OTSC_TOTAL" }, { "CK4SM","OTSM_TOTAL" }, { "CK4D","OTD_TOTAL" },
            { "CK4DC","OTDC_TOTAL" }, { "CK4DM","OTDM_TOTAL" }, { "KK2PP","OTPP_TOTAL" }, { "KK2M","OTM_TOTAL" }, { "KK2C","OTC_TOTAL" },
            { "KK2S","OTS_TOTAL" }, { "KK2SC","OTSC_TOTAL" }, { "KK2SM","OTSM_TOTAL" }, { "KK2D","OTD_TOTAL" }, { "KK2DC","OTDC_TOTAL" },
            { "KK2DM","OTDM_TOTAL" }, { "KK3PP","OTPP_TOTAL" }, { "KK3M","OTM_TOTAL" }, { "KK3C","OTC_TOTAL" }, { "KK3S","OTS_TOTAL" },
            { "KK3SC","OTSC_TOTAL" }, { "KK3SM","OTSM_TOTAL" }, { "KK3D","OTD_TOTAL" }, { "KK3DC","OTDC_TOTAL" }, { "KK3DM","OTDM_TOTAL" },
            { "A3WPP","OTPP_TOTAL" }, { "A3WM","OTM_TOTAL" }, { "A3WC","OTC_TOTAL" }, { "A3WS","OTS_TOTAL" }, { "A3WSC","OTSC_TOTAL" },
            { "A3WSM","OTSM_TOTAL" }, { "A3WD","OTD_TOTAL" }, { "A3WDC","OTDC_TOTAL" }, { "A3WDM","OTDM_TOTAL" }, { "A3FPP","OTPP_TOTAL" },
            { "A3FM","OTM_TOTAL" }, { "A3FC","OTC_TOTAL" }, { "A3FS","OTS_TOTAL" }, { "A3FSC","OTSC_TOTAL" }, { "A3FSM","OTSM_TOTAL" },
            { "A3FD","OTD_TOTAL" }, { "A3FDC","OTDC_TOTAL" }, { "A3FDM","OTDM_TOTAL" }, { "CTMPP","OTPP_TOTAL" }, { "CTMM","OTM_TOTAL" },
            { "CTMC","OTC_TOTAL" }, { "CTMS","OTS_TOTAL" }, { "CTMSC","OTSC_TOTAL" }, { "CTMSM","OTSM_TOTAL" }, { "CTMD","OTD_TOTAL" },
            { "CTMDC","OTDC_TOTAL" }, { "CTMDM","OTDM_TOTAL" }, { "FPC_PRT_TPP","FPC_PRT_TPP_TOTAL" }, { "FPC_PRT_MPP","FPC_PRT_MPP_TOTAL" },
            { "FPC_PRT_CPP","FPC_PRT_CPP_TOTAL" }, { "FPC_CPY_TPP","FPC_CPY_TPP_TOTAL" }, { "FPC_CPY_MPP","FPC_CPY_MPP_TOTAL" },
            { "FPC_CPY_CPP","FPC_CPY_CPP_TOTAL" }, { "FPC_FAX_TPP","FPC_FAX_TPP_TOTAL" }, { "FPC_FAX_MPP","FPC_FAX_MPP_TOTAL" },
            { "FPC_FAX_CPP","FPC_FAX_CPP_TOTAL" }, { "FPC_OT_TPP","FPC_OT_TPP_TOTAL" }, { "FPC_OT_MPP","FPC_OT_MPP_TOTAL" },
            { "FPC_OT_CPP","FPC_OT_CPP_TOTAL" }, { "IFC_STD_TPP","IFC_STD_TPP_TOTAL" }, { "IFC_STD_MPP","IFC_STD_MPP_TOTAL" },
            { "IFC_STD_CPP","IFC_STD_CPP_TOTAL" }, { "IFC_OPT_TPP","IFC_OPT_TPP_TOTAL" }, { "IFC_OPT_MPP","IFC_OPT_MPP_TOTAL" },
            { "IFC_OPT_CPP","IFC_OPT_CPP_TOTAL" }, { "IFC_OT_TPP","IFC_OT_TPP_TOTAL" }, { "IFC_OT_MPP","IFC_OT_MPP_TOTAL" },
            { "IFC_OT_CPP","IFC_OT_CPP_TOTAL" }, { "IFU_12_0","IFU_12_0_TOTAL" }, { "IFU_12_1","IFU_12_1_TOTAL" }, { "IFU_12_2","IFU_12_2_TOTAL" },
            { "IFU_12_3","IFU_12_3_TOTAL" }, { "IFU_11_0","IFU_11_0_TOTAL" }, { "IFU_11_1","IFU_11_1_TOTAL" }, { "IFU_11_2","IFU_11_2_TOTAL" },
            { "IFU_11_3","IFU_11_3_TOTAL" }, { "IFU_99_0","IFU_99_0_TOTAL" }, { "IFU_99_1","IFU_99_1_TOTAL" }, { "IFU_99_2","IFU_99_2_TOTAL" },
            { "IFU_99_3","IFU_99_3_TOTAL" },{ "SCNINPUT_TSS","SCNINPUT_TSS_TOTAL" },{ "SCNINPUT_TSP","SCNINPUT_TSP_TOTAL" },{ "SCNINPUT_CSS","SCNINPUT_CSS_TOTAL" },{ "SCNINPUT_MSS","SCNINPUT_MSS_TOTAL" },
            { "SCNINPUT_DSS","SCNINPUT_DSS_TOTAL" },{ "SCNINPUT_SSS","SCNINPUT_SSS_TOTAL" },{ "SCNINPUT_CSP","SCNINPUT_CSP_TOTAL" },{ "SCNINPUT_MSP","SCNINPUT_MSP_TOTAL" },{ "SCNINPUT_DSP","SCNINPUT_DSP_TOTAL" },{ "SCNINPUT_SSP","SCNINPUT_SSP_TOTAL" },
            { "SCNINPUT_ADF_TSS","SCNINPUT_ADF_TSS_TOTAL" },{ "SCNINPUT_ADF_CSS","SCNINPUT_ADF_CSS_TOTAL" },{ "SCNINPUT_ADF_MSS","SCNINPUT_ADF_MSS_TOTAL" },{ "SCNINPUT_ADF_DSS","SCNINPUT_ADF_DSS_TOTAL" },{ "SCNINPUT_ADF_SSS","SCNINPUT_ADF_SSS_TOTAL" },
            { "SCNINPUT_ADF_TSP","SCNINPUT_ADF_TSP_TOTAL" },{ "SCNINPUT_ADF_CSP","SCNINPUT_ADF_CSP_TOTAL" },{ "SCNINPUT_ADF_MSP","SCNINPUT_ADF_MSP_TOTAL" },{ "SCNINPUT_ADF_DSP","SCNINPUT_ADF_DSP_TOTAL" },{ "SCNINPUT_ADF_SSP","SCNINPUT_ADF_SSP_TOTAL" },
            { "SCNINPUT_FB_TSS","SCNINPUT_FB_TSS_TOTAL" },{ "SCNINPUT_FB_CSS","SCNINPUT_FB_CSS_TOTAL" },{ "SCNINPUT_FB_MSS","SCNINPUT_FB_MSS_TOTAL" },{ "SCNINPUT_FB_TSP","SCNINPUT_FB_TSP_TOTAL" },{ "SCNINPUT_FB_CSP","SCNINPUT_FB_CSP_TOTAL" },
            { "SCNINPUT_FB_MSP","SCNINPUT_FB_MSP_TOTAL" },{ "SCNINPUT_SF_TSS","SCNINPUT_SF_TSS_TOTAL" },{ "SCNINPUT_SF_CSS","SCNINPUT_SF_CSS_TOTAL" },{ "SCNINPUT_SF_MSS","SCNINPUT_SF_MSS_TOTAL" },{ "SCNINPUT_SF_TSP","SCNINPUT_SF_TSP_TOTAL" },
            { "SCNINPUT_SF_CSP","SCNINPUT_SF_CSP_TOTAL" },{ "SCNINPUT_SF_MSP","SCNINPUT_SF_MSP_TOTAL" },{ "CHECKSC","CHECKSC_TOTAL" }, { "CARDSC","CARDSC_TOTAL" }, { "ACRC","ACRC_TOTAL" }, { "THFL","THFL_TOTAL" },
            { "BTC","BTC_TOTAL" },{ "CTC","CTC_TOTAL" },{ "MTC","MTC_TOTAL" },{ "YTC","YTC_TOTAL" },{ "BIC","BIC_TOTAL" },{ "BIC1","BIC1_TOTAL" },{ "BIC2","BIC2_TOTAL" },{ "CIC","CIC_TOTAL" },
            { "CIC1","CIC1_TOTAL" },{ "CIC2","CIC2_TOTAL" },{ "MIC","MIC_TOTAL" },{ "MIC1","MIC1_TOTAL" },{ "MIC2","MIC2_TOTAL" },{ "YIC","YIC_TOTAL" },{ "YIC1","YIC1_TOTAL" },{ "YIC2","YIC2_TOTAL" },
            { "OIC","OIC_TOTAL" },{ "OIC1","OIC1_TOTAL" },{ "OIC2","OIC2_TOTAL" },{ "GIC","GIC_TOTAL" },{ "WIC","WIC_TOTAL" },{ "WIC1","WIC1_TOTAL" },{ "WIC2","WIC2_TOTAL" },{ "RIC","RIC_TOTAL" },
            { "VIC","VIC_TOTAL" },{ "VIC1","VIC1_TOTAL" },{ "VIC2","VIC2_TOTAL" },{ "CLIC","CLIC_TOTAL" },{ "MSIC","MSIC_TOTAL" },{ "LCIC","LCIC_TOTAL" },{ "LCIC1","LCIC1_TOTAL" },
            { "LCIC2","LCIC2_TOTAL" },{ "LMIC","LMIC_TOTAL" },{ "LMIC1","LMIC1_TOTAL" },{ "LMIC2","LMIC2_TOTAL" },{ "LBIC","LBIC_TOTAL" },{ "DGRYIC","DGRYIC_TOTAL" },{ "LLBIC","LLBIC_TOTAL" },
            { "LGRYIC","LGRYIC_TOTAL" },{ "GRYIC","GRYIC_TOTAL" },{ "MLBIC","MLBIC_TOTAL" },{ "MBIC","MBIC_TOTAL" },{ "MBIC1","MBIC1_TOTAL" },{ "MBIC2","MBIC2_TOTAL" },{ "PBIC","PBIC_TOTAL" },
            { "PBIC1","PBIC1_TOTAL" },{ "PBIC2","PBIC2_TOTAL" },{ "VMIC","VMIC_TOTAL" },{ "VLMIC","VLMIC_TOTAL" },{ "BLIC","BLIC_TOTAL" },{ "DYIC","DYIC_TOTAL" },{ "LYIC","LYIC_TOTAL" } ,
            { "MBC","MBC_TOTAL" },{ "MB2C","MB2C_TOTAL" },{ "MB3C","MB3C_TOTAL" },{ "FPIC","FPIC_TOTAL" },{ "FPIC1","FPIC1_TOTAL" },{ "FPIC2","FPIC2_TOTAL" },{ "FYIC","FYIC_TOTAL" } ,
            { "FYIC1","FYIC1_TOTAL" },{ "FYIC2","FYIC2_TOTAL" },{ "DBLIC","DBLIC_TOTAL" },{ "HDBIC","HDBIC_TOTAL" } ,{ "HDBIC1","HDBIC1_TOTAL" },{ "HDBIC2","HDBIC2_TOTAL" }
        };

        /// <summary>
        /// Predicates that recognise keys whose value holds several values rather than one count.
        /// GetDifferenceData skips a key as soon as any predicate here accepts it, so such keys
        /// never reach the decimal subtraction that would throw on them.
        /// </summary>
        private static List<Func<IPrinterProperty, bool>> MultiValuesDecisionList = new List<Func<IPrinterProperty, bool>>{
            DataCollectConverter.IsMultiValuesOfFPC,
            DataCollectConverter.IsMultiValuesOfSCNINPUT,
            DataCollectConverter.IsMultiValuesOfSCNCHGPT,
            DataCollectConverter.IsMultiValuesOfSTATS,
            DataCollectConverter.IsMultiValuesOfMPARTS,
            DataCollectConverter.IsMultiValuesOfPSC,
            DataCollectConverter.IsMultiValuesOfINPUT
        };

        /// <summary>
        /// Job entry point. It returns nothing, and the result of Reporting is discarded, so
        /// success or failure can only be seen through the archive record, the mail and the
        /// schedule's start stamp.
        /// </summary>
        public void DoWork(Core.JobParameter parameter)
        {
            // A null parameter throws here, before any state is changed.
            ArgumentChecker.ThrowIfNull(parameter, "parameter");

            // The parameter must be a ReportCreateParameter. For any other type the 'as' cast
            // gives null, and the next line then throws when it reads RunId.
            Core.ReportCreateParameter createParam = parameter as Core.ReportCreateParameter;

            // Each RunId gets its own temp folder, so runs with different ids never write
            // attachments into the same place.
            this.WorkingDirectory = Path.Combine(System.IO.Path.GetTempPath(), createParam.RunId.ToString());

            // レポートスケジュールIDがある場合はスケジュール情報からレポート情報を取得
            Core.ManualReportParameter reportParam = null;
            // A ScheduleId of zero or less marks a manual run whose settings travel inside the
            // job. A positive id makes the settings come from the schedule tables instead.
            if (createParam.ScheduleId <= 0)
            {
                // Manual runs use the ManualReportParameter exactly as supplied, including its
                // group list.
                reportParam = createParam.Manual;
            }
            else
            {

                // SetReportParam returns null when no schedule row exists, and Reporting then
                // returns Failed without doing anything else.
                reportParam = this.SetReportParam(createParam.ScheduleId);

            }

            // Reporting also reads the ScheduleId and the cancel flag from createParam, so both
            // objects are passed along.
            Reporting(reportParam, createParam);
        }

        /// <summary>
        /// スケジュールマスタの情報よりレポートファイル設定情報を設定します。
        /// </summary>
        /// <param name="reportScheduleId">スケジュールマスタ.report_schedule_id</param>
        private Core.ManualReportParameter SetReportParam(long reportScheduleId)
        {
            //スケジュールマスタよりスケジュール情報を取得
            List<ReportSchedule> reportScheduleList = DBAccessProcedure.GetReportSchedule(reportScheduleId);
            // An unknown schedule id gives an empty list, so null is returned in place of a
            // parameter object.
            if (reportScheduleList.Count == 0)
            {
                // Reporting treats this null as Failed.
                return null;
            }
            // Only the first row is used, even if the query returns more than one.
            ReportSchedule entity = reportScheduleList[0];

            // パラメタ設定
            Core.ManualReportParameter manual = new Core.ManualReportParameter()
            {
                FormatId = entity.ReportFormatId,
                ReportName = entity.ReportName,
                NotifyType = (Core.NotifyTypes)entity.NotifyType,
                MailAddress = entity.MailAddress,
                MailSubject = entity.MailSubject,
                ReportPeriod = (Core.ReportPeriodKind)entity.ReportPeriod,
                IsTimeRangeWholeDay = entity.TimeRangeFlag == 1,
                TimeRangeFrom = entity.TimeRangeFrom,
                TimeRangeTo = entity.TimeRangeTo,
                DateRangePrevious = entity.DateRangePrevious,
                DateRangePreviousUnit = (Core.CalendarUnits)entity.DateRangeSpan,
                IsDateRangeFromGenerationDay = entity.DateRangeFromFlag == 0,
                DateRangeFromDay = entity.DateRangeFrom
            };

            //グループ情報を取得
            manual.Subscrivers = new List<Core.GroupParameter>();
            // Each ReportGroup row becomes a GroupParameter carrying only its GroupId.
            // GetReportGroupItems later loads the group and its member devices from that id.
            foreach (ReportGroup reportGroup in DBAccessProcedure.GetReportGroup(reportScheduleId))
            {
                // Subscrivers keeps the query's order here; GetReportGroupItems sorts the ids
                // itself.
                manual.Subscrivers.Add(new Core.GroupParameter() { GroupId = reportGroup.GroupId });
            }

            // The mapping inverts DateRangeFromFlag, so a stored 0 means counting from the
            // generation day. TimeRangeFlag 1 means a whole-day time range.
            return manual;

        }

        /// <summary>
        /// レポート作成
        /// </summary>
        /// <param name="reportParam"></param>
        /// <param name="reportJobParameter"></param>
        public Core.ReportMailResultKind Reporting(Core.ManualReportParameter reportParam, Core.ReportCreateParameter reportJobParameter)
        {
            // The culture is applied before any date is formatted, so period labels, archive data
            // and the file name below all use it.
            var cultureInfoUtility = new CultureInfoUtility();
            cultureInfoUtility.SetCurrentCulture();
            // A missing schedule or manual parameter ends the run as Failed, before the schedule's
            // start time is stamped.
            if (reportParam == null)
            {
                return Core.ReportMailResultKind.Failed;
            }


            // Passed to every builder. It is set for scheduled monthly runs with day-of-month 99,
            // for every scheduled quarterly run, and for manual monthly or quarterly runs whose
            // start day is the last day of its month.
            bool lastDayOfTheMonth = false;

            // Only scheduled runs touch the schedule tables.
            if (reportJobParameter.ScheduleId > 0)
            {

                // The start stamp is written before the schedule is read again, so a schedule that
                // vanished in between still gets a start time and the run then ends as Failed.
                DBAccessProcedure.UpdateReportScheduleLastExecStartDate(reportJobParameter.ScheduleId, DateTime.Now);

                //スケジュールマスタよりスケジュール情報を取得
                List<ReportSchedule> reportScheduleList = DBAccessProcedure.GetReportSchedule(reportJobParameter.ScheduleId);
                // The schedule row is read again here, because the recurrence fields are not
                // copied into ManualReportParameter.
                if (reportScheduleList.Count == 0)
                {
                    // The schedule can disappear between DoWork and this point; that case also
                    // returns Failed.
                    return Core.ReportMailResultKind.Failed;
                }
                // Only the first row is used, as in SetReportParam.
                ReportSchedule reportSchedule = reportScheduleList[0];

                // For monthly recurrence, only a day-of-month of 99 sets the flag. Any real day
                // number leaves it false.
                if (reportSchedule.RecurrenceType == (int)Core.ReportRecurrenceTypes.Monthly)
                {
                    // RecurrenceDayOfMonth is cast to int before the comparison.
                    lastDayOfTheMonth = ((int)reportSchedule.RecurrenceDayOfMonth == 99);
                }
                else if (reportSchedule.RecurrenceType == (int)Core.ReportRecurrenceTypes.Quarterly)
                {
                    // Quarterly schedules always set the flag, whatever day they are configured
                    // for.
                    lastDayOfTheMonth = true;
                }
            }
            else
            {
                // 集計単位が月・四半期の場合には、
                // 集計終了日は、集計終了日のタイムスタンプの月の最終日となる
                if (reportParam.ReportPeriod == Core.ReportPeriodKind.Monthly || reportParam.ReportPeriod == Core.ReportPeriodKind.Quarterly)
                {
                    // For manual monthly or quarterly reports, the flag is set only when the
                    // chosen day is the last day of its month. Example: Feb 29 in a leap year sets
                    // it; Feb 28 does not. A null day leaves it unset.
                    if (reportParam.DateRangeFromDay.HasValue)
                    {
                        // DaysInMonth accounts for leap years, so February gives 29 in a leap year
                        // and 28 otherwise.
                        int lastDayOfMonth = DateTime.DaysInMonth(reportParam.DateRangeFromDay.Value.Year, reportParam.DateRangeFromDay.Value.Month);
                        // testDay has a time of 00:00, so a DateRangeFromDay that carries a time
                        // of day never equals it and the flag stays unset.
                        DateTime testDay = new DateTime(reportParam.DateRangeFromDay.Value.Year, reportParam.DateRangeFromDay.Value.Month, lastDayOfMonth);

                        // Equals compares the full tick value, date and time together.
                        if (testDay.Equals(reportParam.DateRangeFromDay.Value))
                        {
                            lastDayOfTheMonth = true;
                        }
                    }

                }

            }

            // DBデータの取得    
            // レポート情報に含まれる集約ポートフォーマットIDの形式・配列情報を取得する
            List<ReportFormatContainer> reportFormatCollectItems = DBAccessProcedure.GetReportFormatAndReportCollectItem(reportParam.FormatId);
            // A format with no rows ends the run with an exception rather than a Failed result;
            // the caller has to handle it.
            if (reportFormatCollectItems.Count == 0)
            {
                // レポートフォーマット取得失敗時の処理
                throw new System.Exception("not able to acquire a report format.");
            }

            if (reportJobParameter.ScheduleId <= 0)
            {
                // A manual run's format is used only once. Its rows are already loaded into
                // reportFormatCollectItems, so deleting them here does not affect the rest of this
                // run.
                DBAccessProcedure.DeleteReportFormat(new List<long>() { reportParam.FormatId });
            }

            // Only the first container is used; it carries both the format settings and the list
            // of collected items.
            ReportFormatContainer formatContainer = reportFormatCollectItems[0];
            // Resolves each subscribed group into its full name and its member devices. Missing
            // groups are dropped.
            ReportGroupSetItem[] groupItems = GetReportGroupItems(reportParam.Subscrivers);

            // Must run before any Create* method, because GetDeviceSortList and GetSortList read
            // the sort properties set here.
            GetSortCondition(formatContainer);
            // The settings are used for the local-authentication check below and for the CSV
            // delimiter saved with the archive.
            var setting = DBAccessProcedure.GetAppSetting();

            Dictionary<string, string> reportFileData = new Dictionary<string, string>();

            // Only the cancel exception is caught. Any other exception from a builder or a query
            // leaves Reporting and propagates to the caller.
            try
            {
                // ReportCondition is stored as a number and cast to DataCollectKind. An unknown
                // value reaches the default branch and throws.
                switch ((Core.DataCollectKind)formatContainer.ReportFormat.ReportCondition)
                {
                    //デバイス集計.
                    case Core.DataCollectKind.DeviceUsage:
                        // Device usage is computed per period, as differences between two
                        // collections.
                        reportFileData = CreateDeviceUsage(reportParam, formatContainer, groupItems, lastDayOfTheMonth, reportJobParameter);
                        break;

                    //日ごとのピーク使用状況.
                    case Core.DataCollectKind.HourlyPeakUsage:
                        // Hourly usage is computed per hour slot inside the configured time
                        // window.
                        reportFileData = CreateHourlyPeakUsage(reportParam, formatContainer, groupItems, lastDayOfTheMonth, reportJobParameter);
                        break;

                    // 消耗品.
                    case Core.DataCollectKind.SupplyUsage:
                        // Supply usage walks periods like device usage, but its CSV includes
                        // totals.
                        reportFileData = CreateSupplyUsage(reportParam, formatContainer, groupItems, lastDayOfTheMonth, reportJobParameter);
                        break;

                    // アクセサリ棚卸し.
                    case Core.DataCollectKind.AccessaryInventory:
                        // The accessory inventory is a single snapshot per group and is not split
                        // into periods.
                        reportFileData = CreateAccessaryInventory(reportParam, formatContainer, groupItems, lastDayOfTheMonth, reportJobParameter);
                        break;

                    // 個人別利用状況.
                    case Core.DataCollectKind.UserUsage:
                        // The four job-log based reports need local authentication. When it is
                        // disabled (0) the run is Canceled before any data is read.
                        if (setting.LocalAuthenticationSettings.EnableLocalAuthenticationSettings == 0)
                        {
                            return Core.ReportMailResultKind.Canceled;
                        }
                        // CreateUserUsage may switch the report period to Monthly, and that change
                        // stays on reportParam after the call.
                        reportFileData = CreateUserUsage(reportParam, formatContainer, groupItems, lastDayOfTheMonth, reportJobParameter);
                        break;

                    // 部門別利用状況.
                    case Core.DataCollectKind.DepartmentUsage:
                        // Same local-authentication requirement as the user report.
                        if (setting.LocalAuthenticationSettings.EnableLocalAuthenticationSettings == 0)
                        {
                            return Core.ReportMailResultKind.Canceled;
                        }
                        // Department usage follows the same steps as user usage, grouped by
                        // department.
                        reportFileData = CreateDepartmentUsage(reportParam, formatContainer, groupItems, lastDayOfTheMonth, reportJobParameter);
                        break;
                    // ジョブログ
                    case Core.DataCollectKind.JobLogData:
                        // Job log data needs local authentication as well.
                        if (setting.LocalAuthenticationSettings.EnableLocalAuthenticationSettings == 0)
                        {
                            return Core.ReportMailResultKind.Canceled;
                        }
                        // Job log data produces only a CSV; its HTML and PDF entries are empty
                        // strings.
                        reportFileData = CreateJobLogData(reportParam, formatContainer, groupItems, lastDayOfTheMonth, reportJobParameter);
                        break;
                    // スキャナージョブログ
                    case Core.DataCollectKind.ScannerJobLogData:
                        // The scanner job log also needs local authentication.
                        if (setting.LocalAuthenticationSettings.EnableLocalAuthenticationSettings == 0)
                        {
                            return Core.ReportMailResultKind.Canceled;
                        }
                        // Like job log data, only a CSV is produced.
                        reportFileData = CreateScannerJobLogData(reportParam, formatContainer, groupItems, lastDayOfTheMonth, reportJobParameter);
                        break;
                    default:
                        // Reached for any ReportCondition value not handled above.
                        throw new System.Exception("Illegal report data collect kind.");
                }
            }
            catch (CancelOfCreatingReportException)
            {
                // The job-log builders signal a cancel by throwing this exception; it is reported
                // as Canceled, not Failed.
                return Core.ReportMailResultKind.Canceled;
            }

            // The device, hourly, supply and accessory builders return their still-empty
            // dictionary when cancelled in the middle of the work. That dictionary lacks these
            // keys, so such a cancel ends here as Failed.
            if (!reportFileData.ContainsKey(HTML) || !reportFileData.ContainsKey(CSV) || !reportFileData.ContainsKey(PDF))
            {
                return Core.ReportMailResultKind.Failed;
            }
            // Bit set of the non-empty outputs: 1 for HTML, 2 for CSV, 4 for PDF. For example, a
            // report whose HTML was dropped for size but which has CSV and PDF gives 2 | 4 = 6.
            long hasArchive = 0;
            if (String.Empty != reportFileData[HTML])
            {
                hasArchive |= 1;
            }

            if (String.Empty != reportFileData[CSV])
            {
                hasArchive |= 2;
            }

            if (String.Empty != reportFileData[PDF])
            {
                hasArchive |= 4;
            }

            // A cancel that arrives after the outputs were built ends as Success, but nothing is
            // archived, mailed or written to disk.
            if (reportJobParameter.IsCancelRequested)
            {
                return Core.ReportMailResultKind.Success;
            }

            // The report name plus today's date, which serves as the archive name, the mail
            // attachment base name and the CSV copy name.
            string fileName = GetFileName(reportParam.ReportName);
            // Every Create* method that reaches its end adds the "GroupedBy" entry, so this lookup
            // only sees complete dictionaries.
            InsertReportArchive(reportParam, reportFileData["GroupedBy"], fileName, hasArchive, reportFileData[CSV], reportFileData[HTML], reportFileData[PDF], reportJobParameter.ScheduleId, (Core.DataCollectKind)formatContainer.ReportFormat.ReportCondition, setting);

            // Mail is sent only for EmailAndArchive. The mail result is ignored, but exceptions
            // thrown while mailing propagate after the archive has already been written.
            if (reportParam.NotifyType == Core.NotifyTypes.EmailAndArchive)
            {
                // The attachment type follows the format's FileFormat code, not the outputs that
                // happen to be present.
                SendReportMail(reportParam, reportFileData[CSV], reportFileData[HTML], reportFileData[PDF], fileName, formatContainer.ReportFormat.FileFormat, (Core.DataCollectKind)formatContainer.ReportFormat.ReportCondition);
            }

            // レポートが作成された場合は保存ディレクトリにCSV出力
            string reportStroeLocation = ConfigurationUtility.GetReportStoreLocation();
            // The CSV copy is written only when a store location is configured and the CSV is not
            // empty.
            if (!string.IsNullOrWhiteSpace(reportStroeLocation) && !string.IsNullOrEmpty(reportFileData[CSV]))
            {
                // The store folder is created on first use.
                if (!Directory.Exists(reportStroeLocation)) { Directory.CreateDirectory(reportStroeLocation); }
                // Existing files are never overwritten. If name.csv exists, name_1.csv is tried,
                // then name_2.csv, until a free name is found.
                string fullPath = Path.Combine(reportStroeLocation, fileName + ".csv");
                // The first alternative name gets suffix 1.
                int counter = 1;
                // Each pass checks the next numbered name.
                while (File.Exists(fullPath))
                {
                    // The numbered name is built from the bare file name, so suffixes do not
                    // stack.
                    fullPath = Path.Combine(reportStroeLocation, string.Format("{0}_{1}.csv", fileName, counter));
                    // Moves on to the next candidate suffix.
                    counter++;
                }
                // FileMode.Create together with FileShare.None holds the file exclusively while it
                // is written.
                using (FileStream fs = new FileStream(fullPath, FileMode.Create, FileAccess.Write, FileShare.None))
                using (StreamWriter sw = new StreamWriter(fs, new UTF8Encoding(true)))
                {
                    // UTF8Encoding(true) writes a byte order mark before the CSV text.
                    sw.Write(reportFileData[CSV]);
                    // Flushes before the using blocks close the writer and the stream.
                    sw.Flush();
                }
            }

            // The report strings can be large, so the dictionary is cleared before the forced
            // collections below.
            reportFileData.Clear();
            // GCの最大待機時間でGCを実行し、終了待機
            GC.Collect(2);
            // Waits for finalizers so that the second Collect can reclaim the objects they
            // released.
            GC.WaitForPendingFinalizers();

            // ファイナライザでのオブジェクト開放でメモリ使用率が上がるので
            // ファイナライザ実行後に再度GCを呼び出す
            GC.Collect(2);

            // Reached only after archiving, mailing and the CSV copy have all finished without an
            // exception.
            return Core.ReportMailResultKind.Success;
        }
        /// <summary>
        /// Returns one item per existing group, in ascending GroupId order. Ids that no longer
        /// resolve to a group are skipped. Each group's Name is rewritten to include its ancestors.
        /// </summary>
        private ReportGroupSetItem[] GetReportGroupItems(IEnumerable<Core.GroupParameter> subscrivers)
        {
            List<ReportGroupSetItem> groupItems = new List<ReportGroupSetItem>();
            // Sorting by id keeps the group order stable from run to run.
            foreach (var subscriver in subscrivers.OrderBy(a => a.GroupId))
            {
                // GetGroup returns a list, and an empty list means the group is gone.
                List<Mivolix.DeviceAdmin.Agent.Entity.Group> groupList = DBAccessProcedure.GetGroup(subscriver.GroupId);
                if (groupList.Count == 0)
                {
                    // A deleted group is left out of the report rather than failing the run.
                    continue;
                }

                // The entity returned by the query is modified below, so its Name differs from the
                // stored name.
                Mivolix.DeviceAdmin.Agent.Entity.Group group = groupList[0];
                // The members are read before the name is extended.
                Mivolix.DeviceAdmin.Agent.Entity.Device[] members = DBAccessProcedure.GetReportGroupMemberDevice(subscriver.GroupId).ToArray();

                //グループ名は親のグループを\でつないでつなげる。
                long parentId = group.ParentId;
                // Walks up the tree until ParentId is 0, prefixing each ancestor name with a
                // backslash. A group "Printers" under "Floor1" under "Root" becomes
                // "Root\Floor1\Printers".
                while (parentId != 0)
                {
                    // Each ancestor id is expected to resolve to a group, because element [0] is
                    // read without a check.
                    List<Mivolix.DeviceAdmin.Agent.Entity.Group> groupList2 = DBAccessProcedure.GetGroup(parentId);
                    // Moves one level up for the next pass.
                    parentId = groupList2[0].ParentId;
                    // Each pass adds the next higher ancestor at the front.
                    group.Name = groupList2[0].Name + "\\" + group.Name;
                }

                // ToArray copies the member array, so each item owns its own array.
                groupItems.Add(new ReportGroupSetItem() { Group = group, Members = members.ToArray() });
            }
            // May be empty when no subscribed group exists; the Create* methods then build a
            // report with no group rows.
            return groupItems.ToArray();
        }

        /// <summary>
        /// デバイス集計.
        /// </summary>
        /// <param name="reportParam"></param>
        /// <param name="formatContainer"></param>
        /// <param name="groupItems"></param>
        /// <param name="bLastDayOfMonth"></param>
        private Dictionary<string, string> CreateDeviceUsage(Core.ManualReportParameter reportParam, ReportFormatContainer formatContainer, ReportGroupSetItem[] groupItems, Boolean bLastDayOfMonth, Core.ReportCreateParameter reportJobParameter)
        {
            // Stays empty until the end. Cancel returns below hand this empty dictionary back, and
            // Reporting turns it into Failed.
            var report = new Dictionary<string, string>();

            List<ReportDataContainer> dataInfo = new List<ReportDataContainer>();
            // The builder works out the header date range from reportParam and the last-day flag.
            // Here DateRangeTo is the earlier bound, where the walk starts, and DateRangeFrom is
            // the later bound, where it stops.
            var deviceUsageBuilder = new DeviceUsageBuilder(reportParam, formatContainer, bLastDayOfMonth);

            // Period walk start.
            DateTime rangeTo = deviceUsageBuilder.DataInfo.HeaderItem.DateRangeTo;
            // Period walk end, inclusive.
            DateTime rangeFrom = deviceUsageBuilder.DataInfo.HeaderItem.DateRangeFrom;

            // Every group walks the same periods, and each group's rows are appended to the same
            // builder.
            foreach (ReportGroupSetItem groupItem in groupItems)
            {
                // Seeding periodTo one day before the start makes the first pass begin exactly at
                // rangeTo.
                DateTime periodFrom = rangeTo;
                DateTime periodTo = rangeTo.AddDays(-1);

                // Runs until a period reaches the later bound. Weekly from day D to D+20 gives
                // D..D+6, D+7..D+13 and D+14..D+20, where the last end is clamped to the bound by
                // GetReportPeriodRange.
                while (periodTo < rangeFrom)
                {
                    // The cancel check is made before each period's query.
                    if (reportJobParameter.IsCancelRequested)
                    {
                        return report;
                    }

                    // Each period starts the day after the previous one ended.
                    periodFrom = periodTo.AddDays(1);
                    // The later bound is passed so the period end is clamped to it.
                    periodTo = GetReportPeriodRange(reportParam.ReportPeriod, rangeFrom, periodFrom);

                    // 最新カウントと、指定した日時の最終収集の差分取得
                    dataInfo = DBAccessProcedure.GetReportDeviceUsage(groupItem.Group, groupItem.Members, periodFrom.AddDays(-1), periodTo);

                    //合計印刷枚数取得データが存在していれば合計印刷枚数取得
                    //総枚数を計算して個別に返却する
                    SetTotalCountInfo(ref dataInfo, deviceUsageBuilder.DataInfo.IsMetric);

                    //各デバイスに対してDB問い合わせ
                    Device[] deviecs = GetDeviceSortList(groupItem.Members);

                    // One ReportDataContainer per device, built in sort order.
                    List<ReportDataContainer> listReportData = new List<ReportDataContainer>();
                    // The devices come already ordered by the sort settings.
                    foreach (Device device in deviecs)
                    {
                        // Also checked per device, because each difference can be slow on large
                        // groups.
                        if (reportJobParameter.IsCancelRequested)
                        {
                            return report;
                        }
                        // 差分計算
                        var addReport = GetDifferenceData(formatContainer, dataInfo[0], device, periodFrom.AddDays(-1), periodTo, reportParam.ReportPeriod);
                        // Only dataInfo[0] is read, so the query must return at least one
                        // container for the group. The baseline is taken at the day before
                        // periodFrom, so each period measures use from the last collection before
                        // it starts.
                        listReportData.Add(addReport);
                    }

                    // A group without devices still gets one empty row, so its name appears in the
                    // report.
                    if (listReportData.Count == 0)
                    {
                        listReportData.Add(new ReportDataContainer() { GroupName = groupItem.Group.Name, DeviceCollectData = new List<DeviceCollectDataContainer>() });
                    }

                    // The period label is built here.
                    StringBuilder sbRangDate = new StringBuilder();
                    // Dates use the current culture's short pattern, which was set at the start of
                    // Reporting.
                    sbRangDate.Append(periodFrom.ToShortDateString());
                    // Daily periods show only one date. Other periods show "start - end", for
                    // example D and D+6 for a week.
                    if (reportParam.ReportPeriod != Core.ReportPeriodKind.Daily)
                    {
                        sbRangDate.Append(" - ").Append(periodTo.ToShortDateString());
                    }

                    // Appends this period's rows under its label; the builder keeps every period
                    // until the outputs are created.
                    deviceUsageBuilder.SetData(sbRangDate.ToString(), listReportData);

                    // Ends the walk once the end date has passed the later bound.
                    if (periodTo > rangeFrom) break;
                }
            }

            // 2017.05 [E17-1355] BEGIN (inquiry No.857)
            // HTMLファイルサイズ制限
            if (this.CaluculateDeviceUsageSize(reportParam, formatContainer, groupItems) <= MaxHtmlSize)
            {
                // The HTML is rendered only when the estimate fits within MaxHtmlSize. The
                // estimate is made from the settings, not from the rows actually built.
                report.Add(HTML, deviceUsageBuilder.CreateHtml(reportJobParameter));
            }
            else
            {
                // An empty HTML entry leaves bit 1 unset in Reporting and stores no HTML in the
                // archive.
                report.Add(HTML, String.Empty);
            }
            // 2017.05 [E17-1355] END
            report.Add(CSV, deviceUsageBuilder.CreateCsv(reportJobParameter));
            // The CSV and PDF entries are always produced, whatever the HTML size.
            report.Add(PDF, deviceUsageBuilder.CreatePdf(reportJobParameter));
            // The builder's grouping text is later stored as the archive's GroupName.
            report.Add("GroupedBy", deviceUsageBuilder.DataInfo.HeaderItem.GroupedByValue);

            // All four keys are present, so Reporting goes on to archive.
            return report;
        }

        /// <summary>
        /// 日毎のピーク時.
        /// </summary>
        private Dictionary<string, string> CreateHourlyPeakUsage(Core.ManualReportParameter reportParam, ReportFormatContainer formatContainer, ReportGroupSetItem[] groupItems, Boolean bLastDayOfMonth, Core.ReportCreateParameter reportJobParameter)
        {
            // Empty until the end, so an early cancel return leads to Failed in Reporting.
            var report = new Dictionary<string, string>();

            List<ReportDataContainer> dataInfo = new List<ReportDataContainer>();
            // The builder holds the date range and the IsMetric setting used for the totals.
            var hourlyPeakUsageBuilder = new HourlyPeakUsageBuilder(reportParam, formatContainer, bLastDayOfMonth);

            // The first hour slot starts at this bound.
            DateTime rangeTo = hourlyPeakUsageBuilder.DataInfo.HeaderItem.DateRangeTo;
            // One day is added so the hours of the last day are included. The walk runs up to one
            // millisecond before midnight after that day.
            DateTime rangeFrom = hourlyPeakUsageBuilder.DataInfo.HeaderItem.DateRangeFrom.AddDays(1);

            // Both TimeRangeFrom and TimeRangeTo must be set even for whole-day reports, because
            // .Value on a null value throws here. When both have the same hour, every hour of the
            // day is reported.
            bool isSamehour = reportParam.TimeRangeFrom.Value.Hour == reportParam.TimeRangeTo.Value.Hour;

            foreach (ReportGroupSetItem groupItem in groupItems)
            {
                // periodFrom starts at the range start; in windowed mode it is advanced hour by
                // hour until it enters the window.
                DateTime periodFrom = rangeTo;
                // In whole-day mode this seed makes the first slot rangeTo..rangeTo+1h.
                DateTime periodTo = rangeTo.AddHours(-1);
                // Remembers the last day whose data was fetched, so the query runs once per
                // calendar day.
                DateTime keepFetchday = DateTime.MinValue;

                // The loop compares against one millisecond before rangeFrom, which makes the last
                // slot of the final day included.
                while (periodTo < rangeFrom.AddMilliseconds(-1))
                {
                    // Whole-day and same-hour modes report every hour in sequence.
                    if (reportParam.IsTimeRangeWholeDay || isSamehour)
                    {
                        // The next slot starts one hour after periodTo. Because of the step back
                        // at the end of the pass, this is the previous slot's end, so slots follow
                        // each other without gaps.
                        periodFrom = periodTo.AddHours(1);
                        // Each slot is exactly one hour long.
                        periodTo = periodFrom.AddHours(1);
                    }
                    else
                    {
                        // The window is built on periodFrom's date, using the configured hours and
                        // minutes with seconds at zero.
                        DateTime TimeRangeFrom = new DateTime(periodFrom.Year, periodFrom.Month, periodFrom.Day, reportParam.TimeRangeFrom.Value.Hour, reportParam.TimeRangeFrom.Value.Minute, 0);
                        // The window end is placed on the same day.
                        DateTime TimeRangeTo = new DateTime(periodFrom.Year, periodFrom.Month, periodFrom.Day, reportParam.TimeRangeTo.Value.Hour, reportParam.TimeRangeTo.Value.Minute, 0);
                        // An overnight window such as 22:00–06:00 is split. Before 22:00 the
                        // window becomes midnight–06:00 of that day, and from 22:00 on it becomes
                        // 22:00 up to the next midnight.
                        if (reportParam.TimeRangeFrom.Value.Hour > reportParam.TimeRangeTo.Value.Hour)
                        {
                            // Before the From hour, the window starts at midnight of periodFrom's
                            // day.
                            if (periodFrom.Hour < reportParam.TimeRangeFrom.Value.Hour) TimeRangeFrom = periodFrom.Date;
                            else TimeRangeTo = periodFrom.AddDays(1).Date;
                        }

                        // Hours outside the window move both ends forward one hour and are
                        // skipped, so they get no row in the report.
                        if (!(periodFrom >= TimeRangeFrom && periodFrom < TimeRangeTo))
                        {
                            // Both ends move together while skipping.
                            periodFrom = periodFrom.AddHours(1);
                            // periodTo keeps pace with periodFrom.
                            periodTo = periodTo.AddHours(1);
                            // No query or row for this hour.
                            continue;
                        }
                        // The slot becomes periodFrom..periodFrom+1h.
                        periodTo = periodFrom.AddHours(1);
                        // Recomputed from periodTo, so periodFrom keeps its value.
                        periodFrom = periodTo.AddHours(-1);
                    }

                    // 最新カウントと、指定した日時の最終収集の差分取得
                    if (keepFetchday < periodFrom.Date)
                    {
                        // Fetches from midnight of periodFrom's day up to midnight after
                        // periodTo's day, with totals added, once per calendar day. The other
                        // hours of that day reuse dataInfo.
                        dataInfo = DBAccessProcedure.GetReportHourlyPeakUsage(groupItem.Group, groupItem.Members, periodFrom.Date, periodTo.Date.AddDays(1));
                        //合計印刷枚数取得データが存在していれば合計印刷枚数取得
                        //総枚数を計算して個別に返却する
                        SetTotalCountInfo(ref dataInfo, hourlyPeakUsageBuilder.DataInfo.IsMetric);
                        // Marks this day as fetched.
                        keepFetchday = periodFrom.Date;
                    }

                    //各デバイスに対してDB問い合わせ
                    Device[] deviecs = GetDeviceSortList(groupItem.Members);

                    List<ReportDataContainer> listReportData = new List<ReportDataContainer>();
                    // One row per device for this hour.
                    foreach (Device device in deviecs)
                    {
                        // Checked per device; returning here leaves the dictionary without
                        // outputs.
                        if (reportJobParameter.IsCancelRequested)
                        {
                            return report;
                        }
                        // No one-day shift here. GetDateData compares to the hour for this kind,
                        // so the baseline is the collection at or before periodFrom.
                        var addReport = GetDifferenceData(formatContainer, dataInfo[0], device, periodFrom, periodTo, reportParam.ReportPeriod);
                        // Added in device sort order.
                        listReportData.Add(addReport);
                    }

                    // Keeps the group name visible when the group has no devices.
                    if (listReportData.Count == 0)
                    {
                        // The empty row has a group name and no device data.
                        listReportData.Add(new ReportDataContainer() { GroupName = groupItem.Group.Name, DeviceCollectData = new List<DeviceCollectDataContainer>() });
                    }

                    // The slot is identified by its start time, not by a text label.
                    hourlyPeakUsageBuilder.SetData(periodFrom, listReportData);

                    // Stops once the slot end has passed the last hour.
                    if (periodTo > rangeFrom.AddMilliseconds(-1)) break;
                    // Steps back one hour so that the next pass's periodFrom equals this slot's
                    // end. In windowed mode periodFrom moves forward instead.
                    if (reportParam.IsTimeRangeWholeDay || isSamehour) periodTo = periodTo.AddHours(-1);
                    else periodFrom = periodFrom.AddHours(1);
                }
            }

            // Hour-based estimate: the slot count is days times window hours.
            if (this.CaluculateEvery1hDeviceUsageatSize(reportParam, formatContainer, groupItems) <= MaxHtmlSize)
            {
                // Rendered only when within the limit.
                report.Add(HTML, hourlyPeakUsageBuilder.CreateHtml(reportJobParameter));
            }
            else
            {
                // An oversized report keeps CSV and PDF only.
                report.Add(HTML, String.Empty);
            }
            // The CSV is always produced.
            report.Add(CSV, hourlyPeakUsageBuilder.CreateCsv(reportJobParameter));
            // The PDF is always produced.
            report.Add(PDF, hourlyPeakUsageBuilder.CreatePdf(reportJobParameter));
            // Grouping text that becomes the archive's GroupName.
            report.Add("GroupedBy", hourlyPeakUsageBuilder.DataInfo.HeaderItem.GroupedByValue);

            // Complete dictionary, which Reporting archives.
            return report;
        }

        /// <summary>
        /// レポートデータの差分を作成
        /// </summary>
        /// <param name="formatContainer"></param>
        /// <param name="reportData"></param>
        /// <param name="device"></param>
        /// <param name="rangeFrom"></param>
        /// <param name="rangeTo"></param>
        /// <param name="reportPeriod"></param>
        /// <returns></returns>
        private ReportDataContainer GetDifferenceData(ReportFormatContainer formatContainer, ReportDataContainer reportData, Device device, DateTime rangeFrom, DateTime rangeTo, Core.ReportPeriodKind reportPeriod)
        {
            // Builds one container with a single DeviceCollectDataContainer for the device.
            // CollectedDateTime is set to rangeFrom, so rows carry the period start rather than an
            // actual collection time.
            ReportDataContainer retReportData = new ReportDataContainer()
            {
                GroupName = reportData.GroupName
                ,
                DeviceCollectData = new List<DeviceCollectDataContainer>()
            };

            // The bind flag for the end lookup. With bind the end must match the period end
            // exactly; without it, the first earlier entry is accepted.
            bool isLatestCollectDevice = true;
            // The kind also decides whether GetDateData compares by hour or by day.
            var reportCondition = (Core.DataCollectKind)formatContainer.ReportFormat.ReportCondition;

            // Device and supply reports with periods longer than a day accept any collection at or
            // before the period end, instead of one on exactly that day.
            if (reportCondition == Core.DataCollectKind.DeviceUsage || reportCondition == Core.DataCollectKind.SupplyUsage)
            {
                if (reportPeriod != Core.ReportPeriodKind.Daily)
                {
                    // For those reports the end lookup no longer needs an exact date match.
                    isLatestCollectDevice = false;
                }
            }

            // The baseline is the first entry, in list order, for this device dated at or before
            // rangeFrom, with the earliest later entry as fallback.
            DeviceCollectDataContainer fromDeviceCollectData = this.GetDateData(reportData.DeviceCollectData, device.Id, rangeFrom, false, reportCondition);
            // The end point is the collection at rangeTo.
            DeviceCollectDataContainer toDeviceCollectData = this.GetDateData(reportData.DeviceCollectData, device.Id, rangeTo, isLatestCollectDevice, reportCondition);

            // Fills keys that the end collection has and the baseline lacks, so the loop below can
            // compare them. Only done when a real baseline was found.
            if (toDeviceCollectData.CollectData != null && toDeviceCollectData.CollectData.Count > 0)
            {
                // Iterates the end collection's keys.
                foreach (string keyName in toDeviceCollectData.CollectData.Keys)
                {
                    // A baseline with CollectedDateTime MinValue is an empty placeholder, and
                    // nothing is filled in it.
                    if (fromDeviceCollectData.CollectedDateTime != DateTime.MinValue)
                    {
                        // The values are added to the dictionary held in reportData, so they
                        // remain there for later lookups on the same data.
                        if (!fromDeviceCollectData.CollectData.ContainsKey(keyName))
                        {
                            // Looks again for an earlier entry that has this key. The scan stops
                            // at the first entry for this device that lacks the key.
                            var replyFromDeviceCollectData = this.GetDateData(reportData.DeviceCollectData, device.Id, rangeFrom, false, reportCondition, keyName);
                            // Text keys such as the model name simply take the end value.
                            if (NotCountInfoKeys.Contains(keyName))
                            {
                                //カウント情報ではないもの(機種名やオプションなど)は終了側のデータを正とする
                                fromDeviceCollectData.CollectData.Add(keyName, toDeviceCollectData.CollectData[keyName]);
                            }
                            else if (replyFromDeviceCollectData.CollectData.ContainsKey(keyName) &&
                                    !string.IsNullOrEmpty(replyFromDeviceCollectData.CollectData[keyName]))
                            {
                                //カウントや残量の時は期間内以前の直近値を正とする
                                fromDeviceCollectData.CollectData.Add(keyName, replyFromDeviceCollectData.CollectData[keyName]);
                            }
                            else if (!string.IsNullOrEmpty(toDeviceCollectData.CollectData[keyName]))
                            {
                                // Without an earlier value, the baseline copies the end value. A
                                // counter first seen with value 150 then gives a difference of 0
                                // rather than 150.
                                fromDeviceCollectData.CollectData.Add(keyName, toDeviceCollectData.CollectData[keyName]);
                            }
                        }
                    }
                }
            }

            // No difference can be made when either side is not collected, or when both are the
            // same collection, for example a single reading in the period.
            if (fromDeviceCollectData.CollectedStatus == false ||
                toDeviceCollectData.CollectedStatus == false ||
                fromDeviceCollectData.CollectedDateTime == toDeviceCollectData.CollectedDateTime)
            {
                // The row still shows the device.
                DeviceCollectDataContainer addCollectContainer = new DeviceCollectDataContainer();
                // The device is set even when no data is found.
                addCollectContainer.Device = device;
                // The period start is stored as the row's date.
                addCollectContainer.CollectedDateTime = rangeFrom;
                // Stays empty when either side is missing altogether.
                addCollectContainer.CollectData = new Dictionary<string, string>();

                //差分集計が不可能な場合の処理
                if (fromDeviceCollectData.CollectedDateTime != DateTime.MinValue && toDeviceCollectData.CollectedDateTime != DateTime.MinValue)
                {
                    // The status is copied from the baseline.
                    addCollectContainer.CollectedStatus = fromDeviceCollectData.CollectedStatus;
                    // Only keys present in the baseline are considered.
                    foreach (var kv in fromDeviceCollectData.CollectData)
                    {
                        string keyName = kv.Key;
                        //残量情報・合計情報・カウント以外の情報は直近値を正とする
                        if (ConsumableRemainsInfoKeys.Contains(keyName) || TotalCountInfoKeys.Contains(keyName) || NotCountInfoKeys.Contains(keyName))
                        {
                            // Guards against adding the same key twice.
                            if (!addCollectContainer.CollectData.ContainsKey(keyName))
                            {
                                if (toDeviceCollectData.CollectData.ContainsKey(keyName))
                                {
                                    // Shows the latest known value.
                                    addCollectContainer.CollectData.Add(keyName, toDeviceCollectData.CollectData[keyName]);
                                }
                                else
                                {
                                    // A key missing at the end is shown as an empty cell.
                                    addCollectContainer.CollectData.Add(keyName, String.Empty);
                                }
                            }
                        }
                    }
                }

                // One row, with no differences.
                retReportData.DeviceCollectData.Add(addCollectContainer);
                // The normal difference path below is skipped.
                return retReportData;
            }


            // Normal case: both sides collected at different times.
            DeviceCollectDataContainer addCollectData = new DeviceCollectDataContainer();

            // The row belongs to this device.
            addCollectData.Device = device;
            // Dated at the period start, like the no-difference row.
            addCollectData.CollectedDateTime = rangeFrom;
            // The status is copied from the baseline.
            addCollectData.CollectedStatus = fromDeviceCollectData.CollectedStatus;
            // Filled key by key below.
            addCollectData.CollectData = new Dictionary<string, string>();

            // Loaded at most once per call, on the first difference-summed key.
            Dictionary<string, decimal> checkScanableInfo = null;

            // Walks the baseline keys; a key present only at the end was already copied into the
            // baseline above.
            foreach (var kv in fromDeviceCollectData.CollectData)
            {
                string keyName = kv.Key;

                // The identity keys listed first are skipped with continue, so they never appear
                // in the difference row. DNS, OPM and SWV only break out of the switch and go
                // through the checks below like any other key.
                switch (keyName)
                {
                    case "MF"://MF
                    case "IP"://IP
                    case "SN"://SN
                    case "DES"://DES
                    case "MAC"://MAC
                    case "Office"://Office
                    case "Department"://Department
                    case "Contact"://Contact
                    case "Contact2"://Contact2
                        // continue goes on to the next key of the foreach.
                        continue;
                    case "DNS"://DNS
                    case "OPM"://OPM
                    case "SWV"://SWV
                        // The break leaves only the switch.
                        break;
                }

                //残量情報・合計情報・カウント以外の情報は直近値を正とする
                if (ConsumableRemainsInfoKeys.Contains(keyName) || TotalCountInfoKeys.Contains(keyName) || NotCountInfoKeys.Contains(keyName))
                {
                    // Remains, totals and text keys show the end value, not a difference.
                    if (!addCollectData.CollectData.ContainsKey(keyName))
                    {
                        if (toDeviceCollectData.CollectData.ContainsKey(keyName))
                        {
                            // Latest reading.
                            addCollectData.CollectData.Add(keyName, toDeviceCollectData.CollectData[keyName]);
                        }
                        else
                        {
                            // Missing at the end, so shown empty.
                            addCollectData.CollectData.Add(keyName, String.Empty);
                        }
                    }
                }
                else if (DiffCountInfoKeys.Contains(keyName))
                {
                    // These error counters are summed over every collection between the two
                    // readings instead of being taken as end minus start.
                    if (!addCollectData.CollectData.ContainsKey(keyName))
                    {
                        // Only fetched on first use.
                        if (checkScanableInfo == null)
                        {
                            // Uses the actual collection times of the two readings as the range.
                            checkScanableInfo = GetCheckScannerAggregationRangeSumData(device, reportCondition, fromDeviceCollectData.CollectedDateTime, toDeviceCollectData.CollectedDateTime);
                        }
                        // A key missing from the sum, or a null result for other report kinds,
                        // shows as "0".
                        decimal outputValue = 0;
                        if (checkScanableInfo != null && checkScanableInfo.ContainsKey(keyName))
                        {
                            // The sum over the range.
                            outputValue = checkScanableInfo[keyName];
                        }
                        // decimal.ToString uses the current culture.
                        addCollectData.CollectData.Add(keyName, outputValue.ToString());
                    }
                }
                else
                {
                    // Any predicate that accepts the key marks it as holding several values.
                    bool isMultiValues = false;
                    foreach (var decisionOfMulteValues in MultiValuesDecisionList)
                    {
                        // A temporary property wraps the key and value for the predicate and is
                        // disposed after each test.
                        using (WebPrinterProperty prop = new WebPrinterProperty() { Key = keyName, Value = kv.Value })
                        {
                            if (decisionOfMulteValues(prop))
                            {
                                // The first predicate that matches decides.
                                isMultiValues = true;
                                break;
                            }
                        }
                    }

                    // Keys with several values are left out of the row entirely.
                    if (isMultiValues)
                    {
                        // 複数値はカウント情報として扱わない
                        continue;
                    }

                    if (!fromDeviceCollectData.CollectData.ContainsKey(keyName))
                    {
                        if (!addCollectData.CollectData.ContainsKey(keyName))
                        {
                            addCollectData.CollectData.Add(keyName, String.Empty);
                        }

                        continue;
                    }

                    // A counter missing at the end shows as an empty cell.
                    if (!toDeviceCollectData.CollectData.ContainsKey(keyName))
                    {
                        if (!addCollectData.CollectData.ContainsKey(keyName))
                        {
                            addCollectData.CollectData.Add(keyName, String.Empty);
                        }

                        continue;
                    }

                    decimal fromValue, toValue;
                    // Both sides must parse as decimal. A non-numeric counter throws, and since
                    // Reporting only catches the cancel exception, the whole report fails.
                    if (decimal.TryParse(fromDeviceCollectData.CollectData[keyName], out fromValue) && decimal.TryParse(toDeviceCollectData.CollectData[keyName], out toValue))
                    {
                        if (!addCollectData.CollectData.ContainsKey(keyName))
                        {
                            // Example: baseline 1200 and end 1350 give "150".
                            decimal countDiff = toValue - fromValue;
                            // A negative difference, such as 500 down to 20, adds no entry, so the
                            // cell is missing rather than negative.
                            if (countDiff >= 0)
                            {
                                // Culture-formatted text of the difference.
                                addCollectData.CollectData.Add(keyName, countDiff.ToString());
                            }
                        }
                    }
                    else
                    {
                        // The message names the key and the device id.
                        throw new FormatException(string.Format("key '{0}' is not a decimal. [device id:{1}]", keyName, device.Id));
                    }
                }

            }
            // Exactly one data row per call.
            retReportData.DeviceCollectData.Add(addCollectData);

            // GroupName is taken from the source container.
            return retReportData;

        }

        /// <summary>
        /// 指定した日時のデータ取得
        /// </summary>
        /// <param name="deviceData"></param>
        /// <param name="deviceId"></param>
        /// <param name="getDate"></param>
        /// <param name="bind"></param>
        /// <param name="reportCondition"></param>
        /// <param name="specifiedKey"></param>
        /// <returns></returns>
        private DeviceCollectDataContainer GetDateData(List<DeviceCollectDataContainer> deviceData, long deviceId, DateTime getDate, Boolean bind, Core.DataCollectKind reportCondition, string specifiedKey = null)
        {
            // When nothing matches, a new empty container is returned; callers detect that case by
            // CollectedDateTime being MinValue.
            DeviceCollectDataContainer ret = new DeviceCollectDataContainer();

            // Tracks the earliest entry dated after getDate, used as a fallback.
            DeviceCollectDataContainer maxData = new DeviceCollectDataContainer();
            foreach (var d in deviceData)
            {
                // Only entries for this device that were collected successfully are considered.
                if (deviceId == d.Device.Id && d.CollectedStatus)
                {
                    //ピーク使用状況では時間まで比較する
                    DateTime compDate = new DateTime(d.CollectedDateTime.Year, d.CollectedDateTime.Month, d.CollectedDateTime.Day, d.CollectedDateTime.Hour, 0, 0);
                    // Hourly reports compare to the hour and other reports to the day. A reading
                    // at 14:37 becomes 14:00 for hourly reports and 00:00 for the others.
                    if (reportCondition != Core.DataCollectKind.HourlyPeakUsage)
                    {
                        //上記以外では時を用いない
                        compDate = compDate.Date;
                    }

                    // bind needs an exact match. With bind no fallback is tracked, so an unmatched
                    // end lookup returns the empty container.
                    if (bind && getDate == compDate)
                    {
                        // The first exact match is used.
                        ret = d;
                        // Stops the scan at the match.
                        break;
                    }

                    // Without bind, the first entry in list order at or before getDate is taken.
                    if (!bind)
                    {
                        // When a key is given, the scan stops entirely at the first entry lacking
                        // it, which may leave only the fallback or nothing.
                        if (!String.IsNullOrEmpty(specifiedKey) && !d.CollectData.ContainsKey(specifiedKey))
                        {
                            // Leaves the whole foreach, not just this entry.
                            break;
                        }
                        //比較対象以前のデータを見つければ即終了する
                        if (getDate >= compDate)
                        {
                            // The list order decides which earlier entry wins.
                            ret = d;
                            // No later entry is examined after this.
                            break;
                        }
                        else
                        {
                            // Keeps the entry with the smallest full CollectedDateTime among those
                            // after getDate.
                            if (maxData.CollectedDateTime == DateTime.MinValue ||
                                maxData.CollectedDateTime > d.CollectedDateTime)
                            {
                                // The earliest later entry seen so far.
                                maxData = d;
                            }
                        }
                    }
                }
            }

            // 条件より前のデータがない時は一番最初のデータを使う
            if (ret.CollectedDateTime == DateTime.MinValue && maxData.CollectedDateTime != DateTime.MinValue)
            {
                // With no earlier entry, the earliest later one serves as the baseline.
                ret = maxData;
            }

            // Either a real entry or the empty placeholder.
            return ret;
        }



        /// <summary>
        /// Scannerカウントの取得
        /// </summary>
        /// <param name="device"></param>
        /// <param name="dataCollectKind"></param>
        /// <param name="rangeFrom"></param>
        /// <param name="rangeTo"></param>
        /// <returns></returns>
        private Dictionary<string, decimal> GetCheckScannerAggregationRangeSumData(Device device, Core.DataCollectKind dataCollectKind, DateTime rangeFrom, DateTime rangeTo)
        {
            // Only device and hourly reports are summed. Other kinds get null, which
            // GetDifferenceData shows as 0.
            if (dataCollectKind != Core.DataCollectKind.DeviceUsage && dataCollectKind != Core.DataCollectKind.HourlyPeakUsage)
            {
                // Null means no sum is available.
                return null;
            }

            // One running sum per DiffCountInfoKeys key.
            Dictionary<string, decimal> returnData = new Dictionary<string, decimal>();
            // Collections of this device between the two reading times; whether the bounds are
            // inclusive is decided by the query.
            List<DeviceCollectDataContainer> deviceCollectDataContainers = DBAccessProcedure.GetReportAggregateUsage(device, dataCollectKind, rangeFrom, rangeTo);

            // Adds up every collection in the range.
            foreach (DeviceCollectDataContainer deviceCollectDataContainer in deviceCollectDataContainers)
            {
                // Only the listed error counter keys are summed.
                foreach (KeyValuePair<string, string> keyValuePair in deviceCollectDataContainer.CollectData)
                {
                    string key = keyValuePair.Key;

                    if (DiffCountInfoKeys.Contains(key))
                    {
                        decimal value;
                        // Example: values "2", "0" and "5" sum to 7.
                        if (decimal.TryParse(keyValuePair.Value, out value))
                        {
                            if (returnData.ContainsKey(key))
                            {
                                // Adds to the running total.
                                returnData[key] = returnData[key] + value;
                            }
                            else
                            {
                                // The first value for this key starts its total.
                                returnData.Add(key, value);
                            }
                        }
                        else
                        {
                            // A non-decimal value aborts the report with this exception.
                            throw new FormatException(string.Format("key '{0}' is not a decimal. [deviceCollectDataContainer id:{1}]", key, device.Id));
                        }
                    }
                }
            }
            // Can be empty, in which case every summed key shows 0.
            return returnData;
        }

        /// <summary>
        /// 消耗品レポート出力
        /// </summary>
        private Dictionary<string, string> CreateSupplyUsage(Core.ManualReportParameter reportParam, ReportFormatContainer formatContainer, ReportGroupSetItem[] groupItems, Boolean bLastDayOfMonth, Core.ReportCreateParameter reportJobParameter)
        {
            // Empty until the end; a cancel return leads to Failed.
            var report = new Dictionary<string, string>();

            List<ReportDataContainer> dataInfo = new List<ReportDataContainer>();
            // The builder also provides the IsMetric setting used for the totals.
            var supplyUsageBuilder = new SupplyUsageBuilder(reportParam, formatContainer, bLastDayOfMonth);

            // Earlier bound, where the walk starts.
            DateTime rangeTo = supplyUsageBuilder.DataInfo.HeaderItem.DateRangeTo;
            // Later bound, where the walk stops.
            DateTime rangeFrom = supplyUsageBuilder.DataInfo.HeaderItem.DateRangeFrom;

            // Same period walk as the device report, once per group.
            foreach (ReportGroupSetItem groupItem in groupItems)
            {
                // The one-day-earlier seed makes the first period start at rangeTo.
                DateTime periodFrom = rangeTo;
                DateTime periodTo = rangeTo.AddDays(-1);

                // Continues until a period reaches the later bound.
                while (periodTo < rangeFrom)
                {
                    // The next period starts the day after the last one ended.
                    periodFrom = periodTo.AddDays(1);
                    // Clamped to the later bound.
                    periodTo = GetReportPeriodRange(reportParam.ReportPeriod, rangeFrom, periodFrom);

                    // 最新カウントと、指定した日時の最終収集の差分取得
                    dataInfo = DBAccessProcedure.GetReportSupplyUsage(groupItem.Group, groupItem.Members, periodFrom.AddDays(-1), periodTo);

                    //合計印刷枚数取得データが存在していれば合計印刷枚数取得
                    //総枚数を計算して個別に返却する
                    SetTotalCountInfo(ref dataInfo, supplyUsageBuilder.DataInfo.IsMetric);

                    //各デバイスに対してDB問い合わせ
                    Device[] deviecs = GetDeviceSortList(groupItem.Members);

                    // One container per device for this period.
                    List<ReportDataContainer> listReportData = new List<ReportDataContainer>();
                    foreach (Device device in deviecs)
                    {
                        // The only cancel check here is per device, so an empty group never checks
                        // for a cancel.
                        if (reportJobParameter.IsCancelRequested)
                        {
                            return report;
                        }
                        // 差分計算
                        var addReport = GetDifferenceData(formatContainer, dataInfo[0], device, periodFrom.AddDays(-1), periodTo, reportParam.ReportPeriod);
                        // Baseline on the day before the period, as in the device report.
                        listReportData.Add(addReport);
                    }
                    // An empty group still gets its name shown.
                    if (listReportData.Count == 0)
                    {
                        listReportData.Add(new ReportDataContainer() { GroupName = groupItem.Group.Name, DeviceCollectData = new List<DeviceCollectDataContainer>() });
                    }

                    // The period label is built here.
                    StringBuilder sbRangDate = new StringBuilder();
                    sbRangDate.Append(periodFrom.ToShortDateString());
                    // Non-daily periods show "start - end".
                    if (reportParam.ReportPeriod != Core.ReportPeriodKind.Daily)
                    {
                        sbRangDate.Append(" - ").Append(periodTo.ToShortDateString());
                    }
                    // Appends this period's rows.
                    supplyUsageBuilder.SetData(sbRangDate.ToString(), listReportData);

                    // Here the loop also stops when periodTo equals the bound.
                    if (periodTo >= rangeFrom) break;
                }
            }

            // Called once, after all groups and periods, before any output is rendered.
            supplyUsageBuilder.DataInfo.RemoveSpecificKeyInfo();

            // 2017.05 [E17-1355] BEGIN (inquiry No.857)
            // HTMLファイルサイズ制限
            if (this.CaluculateSupplyUsageSize(reportParam, formatContainer, groupItems) <= MaxHtmlSize)
            {
                // Rendered only when within the limit. The CSV below is built with
                // CreateCsvWithTotal, unlike the other reports.
                report.Add(HTML, supplyUsageBuilder.CreateHtml(reportJobParameter));
            }
            else
            {
                // An oversized report keeps CSV and PDF only.
                report.Add(HTML, String.Empty);
            }
            // 2017.05 [E17-1355] END
            report.Add(CSV, supplyUsageBuilder.CreateCsvWithTotal(reportJobParameter));
            // The PDF is always produced.
            report.Add(PDF, supplyUsageBuilder.CreatePdf(reportJobParameter));
            // Grouping text that becomes the archive's GroupName.
            report.Add("GroupedBy", supplyUsageBuilder.DataInfo.HeaderItem.GroupedByValue);

            // Complete dictionary, which Reporting archives.
            return report;
        }


        /// <summary>
        /// アクセサリ棚卸しレポート出力
        /// </summary>
        private Dictionary<string, string> CreateAccessaryInventory(Core.ManualReportParameter reportParam, ReportFormatContainer formatContainer, ReportGroupSetItem[] groupItems, Boolean bLastDayOfMonth, Core.ReportCreateParameter reportJobParameter)
        {
            // Empty until the end; a cancel between groups returns it and Reporting reports
            // Failed.
            var report = new Dictionary<string, string>();
            List<ReportDataContainer> dataInfo = new List<ReportDataContainer>();
            // One snapshot per group; no period walk.
            var accessaryInventoryBuilder = new AccessaryInventoryBuilder(reportParam, formatContainer, bLastDayOfMonth);

            // Earlier bound of the range.
            DateTime rangeTo = accessaryInventoryBuilder.DataInfo.HeaderItem.DateRangeTo;
            // Later bound of the range.
            DateTime rangeFrom = accessaryInventoryBuilder.DataInfo.HeaderItem.DateRangeFrom;

            foreach (ReportGroupSetItem groupItem in groupItems)
            {
                // One query per group over the whole range, with the rows reordered by
                // GetSortList.
                dataInfo = GetSortList(formatContainer, DBAccessProcedure.GetReportAccessaryInventory(groupItem.Group, groupItem.Members, rangeTo, rangeFrom));

                // The builder also receives the job parameter, so it can see a cancel request.
                accessaryInventoryBuilder.SetData(dataInfo, reportJobParameter);

                // Checked after each group has been added.
                if (reportJobParameter.IsCancelRequested)
                {
                    return report;
                }
            }

            // 2017.05 [E17-1355] BEGIN (inquiry No.857)
            // HTMLファイルサイズ制限
            if (this.CaluculateACcesorySize(reportParam, formatContainer, groupItems) <= MaxHtmlSize)
            {
                // Rendered only when within the limit.
                report.Add(HTML, accessaryInventoryBuilder.CreateHtml(reportJobParameter));
            }
            else
            {
                // An oversized report keeps CSV and PDF only.
                report.Add(HTML, String.Empty);
            }
            // 2017.05 [E17-1355] END
            report.Add(CSV, accessaryInventoryBuilder.CreateCsv(reportJobParameter));
            // The PDF is always produced.
            report.Add(PDF, accessaryInventoryBuilder.CreatePdf(reportJobParameter));
            // Grouping text that becomes the archive's GroupName.
            report.Add("GroupedBy", accessaryInventoryBuilder.DataInfo.HeaderItem.GroupedByValue);

            // Complete dictionary, which Reporting archives.
            return report;
        }

        /// <summary>
        /// 個人別利用状況.
        /// </summary>
        /// <param name="reportParam"></param>
        /// <param name="formatContainer"></param>
        /// <param name="groupItems"></param>
        /// <param name="bLastDayOfMonth"></param>
        private Dictionary<string, string> CreateUserUsage(Core.ManualReportParameter reportParam, ReportFormatContainer formatContainer, ReportGroupSetItem[] groupItems, Boolean bLastDayOfMonth, Core.ReportCreateParameter reportJobParameter)
        {
            // Cancels here throw instead of returning early, so Reporting reports them as
            // Canceled.
            var report = new Dictionary<string, string>();

            // May change reportParam.ReportPeriod to Monthly. The change is made on the shared
            // parameter object, so it is already in place when the builder is created.
            bool isReset = this.ResetReportPeriod(ref reportParam, formatContainer);
            // The builder's range reflects any period change just made.
            var builder = new UserUsageBuilder(reportParam, formatContainer, bLastDayOfMonth);
            // Earlier bound of the range.
            DateTime rangeTo = builder.DataInfo.HeaderItem.DateRangeTo;
            // Later bound of the range.
            DateTime rangeFrom = builder.DataInfo.HeaderItem.DateRangeFrom;

            // Per-user totals over every group and the whole range.
            List<JobLogReportDataUserUsage> reportData = JobLogReportHelper.GetUserUsageReportData(groupItems, rangeTo, rangeFrom, formatContainer);
            if (reportJobParameter.IsCancelRequested)
            {
                // Caught in Reporting and reported as Canceled.
                throw new CancelOfCreatingReportException();
            }

            // The detailed job history is added to the same report.
            List<JobLogReportDataHistory> reportDataItem = JobLogReportHelper.GetJobLogHistoryReportData(groupItems, rangeTo, rangeFrom, formatContainer);
            if (reportJobParameter.IsCancelRequested)
            {
                // A second check, after the history query.
                throw new CancelOfCreatingReportException();
            }

            // Receives the totals and the history together.
            builder.SetData(reportData, reportDataItem);

            // Joined names, for example "A, Root\B".
            string groupNames = String.Empty;
            foreach (ReportGroupSetItem groupItem in groupItems)
            {
                // The separator is only added after the first name.
                if (!String.IsNullOrEmpty(groupNames)) groupNames += ", ";
                groupNames += groupItem.Group.Name;
            }
            // Replaces whatever grouping text the builder had.
            builder.DataInfo.HeaderItem.GroupedByValue = groupNames;

            // Here the builder itself enforces the HTML limit by throwing, instead of an estimate
            // being made up front.
            try
            {
                report.Add(HTML, builder.CreateHtml(reportJobParameter));
            }
            catch (HtmlFileSizeOverException)
            {
                // An oversized report keeps CSV and PDF only.
                report.Add(HTML, String.Empty);
            }
            // The CSV is always produced.
            report.Add(CSV, builder.CreateCsv(reportJobParameter));
            // The PDF is always produced.
            report.Add(PDF, builder.CreatePdf(reportJobParameter));
            // Grouping text that becomes the archive's GroupName.
            report.Add("GroupedBy", builder.DataInfo.HeaderItem.GroupedByValue);
            // Called only after every output string has been taken.
            builder.InitializeData();

            // Complete dictionary, which Reporting archives.
            return report;
        }

        /// <summary>
        /// 部門別利用状況.
        /// </summary>
        /// <param name="reportParam"></param>
        /// <param name="formatContainer"></param>
        /// <param name="groupItems"></param>
        /// <param name="bLastDayOfMonth"></param>
        private Dictionary<string, string> CreateDepartmentUsage(Core.ManualReportParameter reportParam, ReportFormatContainer formatContainer, ReportGroupSetItem[] groupItems, Boolean bLastDayOfMonth, Core.ReportCreateParameter reportJobParameter)
        {
            // Cancels here throw instead of returning early.
            var report = new Dictionary<string, string>();

            // May switch the period to Monthly on the shared parameter object.
            bool isReset = this.ResetReportPeriod(ref reportParam, formatContainer);
            // Created after the period reset.
            var builder = new DepartmentUsageBuilder(reportParam, formatContainer, bLastDayOfMonth);
            // Earlier bound of the range.
            DateTime rangeTo = builder.DataInfo.HeaderItem.DateRangeTo;
            // Later bound of the range.
            DateTime rangeFrom = builder.DataInfo.HeaderItem.DateRangeFrom;

            // Per-department totals over all groups.
            List<JobLogReportDataDepartmentUsage> reportData = JobLogReportHelper.GetDepartmentUsageReportData(groupItems, rangeTo, rangeFrom, formatContainer);
            if (reportJobParameter.IsCancelRequested)
            {
                // Caught in Reporting and reported as Canceled.
                throw new CancelOfCreatingReportException();
            }

            // The same history query as the user report.
            List<JobLogReportDataHistory> reportDataItem = JobLogReportHelper.GetJobLogHistoryReportData(groupItems, rangeTo, rangeFrom, formatContainer);
            if (reportJobParameter.IsCancelRequested)
            {
                // Checked again after the history query.
                throw new CancelOfCreatingReportException();
            }

            // Receives the totals and the history.
            builder.SetData(reportData, reportDataItem);

            // Comma-joined full group names.
            string groupNames = String.Empty;
            foreach (ReportGroupSetItem groupItem in groupItems)
            {
                // The separator is only added after the first name.
                if (!String.IsNullOrEmpty(groupNames)) groupNames += ", ";
                groupNames += groupItem.Group.Name;
            }
            // Replaces the builder's grouping text.
            builder.DataInfo.HeaderItem.GroupedByValue = groupNames;

            // The builder throws when its HTML would exceed its limit.
            try
            {
                report.Add(HTML, builder.CreateHtml(reportJobParameter));
            }
            catch (HtmlFileSizeOverException)
            {
                // An oversized report keeps CSV and PDF only.
                report.Add(HTML, String.Empty);
            }
            // The CSV is always produced.
            report.Add(CSV, builder.CreateCsv(reportJobParameter));
            // The PDF is always produced.
            report.Add(PDF, builder.CreatePdf(reportJobParameter));
            // Grouping text that becomes the archive's GroupName.
            report.Add("GroupedBy", builder.DataInfo.HeaderItem.GroupedByValue);
            // Called after every output string has been taken.
            builder.InitializeData();

            // Complete dictionary, which Reporting archives.
            return report;
        }
        /// <summary>
        /// ジョブログデータ.
        /// </summary>
        /// <param name="reportParam"></param>
        /// <param name="formatContainer"></param>
        /// <param name="groupItems"></param>
        /// <param name="bLastDayOfMonth"></param>
        private Dictionary<string, string> CreateJobLogData(Core.ManualReportParameter reportParam, ReportFormatContainer formatContainer, ReportGroupSetItem[] groupItems, Boolean bLastDayOfMonth, Core.ReportCreateParameter reportJobParameter)
        {
            // Cancels here throw instead of returning early.
            var report = new Dictionary<string, string>();

            // May switch the period to Monthly on the shared parameter object.
            bool isReset = this.ResetReportPeriod(ref reportParam, formatContainer);
            // Created after the period reset.
            var builder = new JobLogDataBuilder(reportParam, formatContainer, bLastDayOfMonth);
            // Earlier bound of the range.
            DateTime rangeTo = builder.DataInfo.HeaderItem.DateRangeTo;
            // Later bound of the range.
            DateTime rangeFrom = builder.DataInfo.HeaderItem.DateRangeFrom;


            // Only the job history is used; there is no totals query.
            List<JobLogReportDataHistory> reportDataItem = JobLogReportHelper.GetJobLogHistoryReportData(groupItems, rangeTo, rangeFrom, formatContainer);
            if (reportJobParameter.IsCancelRequested)
            {
                // Caught in Reporting and reported as Canceled.
                throw new CancelOfCreatingReportException();
            }

            // History only.
            builder.SetData(reportDataItem);

            // Comma-joined full group names.
            string groupNames = String.Empty;
            foreach (ReportGroupSetItem groupItem in groupItems)
            {
                // The separator is only added after the first name.
                if (!String.IsNullOrEmpty(groupNames)) groupNames += ", ";
                groupNames += groupItem.Group.Name;
            }
            // Replaces the builder's grouping text.
            builder.DataInfo.HeaderItem.GroupedByValue = groupNames;

            // The job log has only a CSV, so the HTML bit is never set and HTML mail sends an
            // empty string.
            report.Add(HTML, String.Empty);
            // The CSV is the report's only content.
            report.Add(CSV, builder.CreateCsv(reportJobParameter));
            // The empty PDF entry still keeps the key check in Reporting satisfied.
            report.Add(PDF, String.Empty);

            // Grouping text that becomes the archive's GroupName.
            report.Add("GroupedBy", builder.DataInfo.HeaderItem.GroupedByValue);
            // Called after the CSV has been taken.
            builder.InitializeData();

            // Contains all four keys.
            return report;
        }
        /// <summary>
        /// スキャナージョブログデータ.
        /// </summary>
        /// <param name="reportParam"></param>
        /// <param name="formatContainer"></param>
        /// <param name="groupItems"></param>
        /// <param name="bLastDayOfMonth"></param>
        private Dictionary<string, string> CreateScannerJobLogData(Core.ManualReportParameter reportParam, ReportFormatContainer formatContainer, ReportGroupSetItem[] groupItems, Boolean bLastDayOfMonth, Core.ReportCreateParameter reportJobParameter)
        {
            // Cancels here throw instead of returning early.
            var report = new Dictionary<string, string>();

            // May switch the period to Monthly on the shared parameter object.
            bool isReset = this.ResetReportPeriod(ref reportParam, formatContainer);
            // Created after the period reset.
            var builder = new ScannerJobLogDataBuilder(reportParam, formatContainer, bLastDayOfMonth);
            // Earlier bound of the range.
            DateTime rangeTo = builder.DataInfo.HeaderItem.DateRangeTo;
            // Later bound of the range.
            DateTime rangeFrom = builder.DataInfo.HeaderItem.DateRangeFrom;


            // Uses the scanner history query rather than the print job history.
            List<JobLogReportDataHistory> reportDataItem = JobLogReportHelper.GetScannerJobLogHistoryReportData(groupItems, rangeTo, rangeFrom, formatContainer);
            if (reportJobParameter.IsCancelRequested)
            {
                // Caught in Reporting and reported as Canceled.
                throw new CancelOfCreatingReportException();
            }

            // History only.
            builder.SetData(reportDataItem);

            // Comma-joined full group names.
            string groupNames = String.Empty;
            foreach (ReportGroupSetItem groupItem in groupItems)
            {
                // The separator is only added after the first name.
                if (!String.IsNullOrEmpty(groupNames)) groupNames += ", ";
                groupNames += groupItem.Group.Name;
            }
            // Replaces the builder's grouping text.
            builder.DataInfo.HeaderItem.GroupedByValue = groupNames;

            // Only a CSV is produced; the HTML entry is empty.
            report.Add(HTML, String.Empty);
            // The CSV is the report's only content.
            report.Add(CSV, builder.CreateCsv(reportJobParameter));
            // The empty PDF entry keeps the key check in Reporting satisfied.
            report.Add(PDF, String.Empty);

            // Grouping text that becomes the archive's GroupName.
            report.Add("GroupedBy", builder.DataInfo.HeaderItem.GroupedByValue);
            // Called after the CSV has been taken.
            builder.InitializeData();

            // Contains all four keys.
            return report;
        }

        /// <summary>
        /// レポートの出力単位に合わせた日付を返す
        /// </summary>
        /// <param name="reportPeriod"></param>
        /// <param name="rangeTo"></param>
        /// <param name="periodFrom"></param>
        /// <returns></returns>
        private DateTime GetReportPeriodRange(Core.ReportPeriodKind reportPeriod, DateTime rangeTo, DateTime periodFrom)
        {
            // Callers pass the later bound of the report as rangeTo. An unknown period kind leaves
            // DateTime.Now, which is then clamped like any other value.
            DateTime ret = DateTime.Now;
            switch (reportPeriod)
            {
                case Core.ReportPeriodKind.Daily:
                    // A daily period starts and ends on the same day.
                    ret = periodFrom;
                    break;
                case Core.ReportPeriodKind.Weekly:
                    // A week covers periodFrom and the six following days.
                    ret = periodFrom.AddDays(6);
                    break;
                case Core.ReportPeriodKind.Monthly:
                    // AddMonths(1) minus one day: a period starting on the 15th ends on the 14th
                    // of the next month.
                    ret = periodFrom.AddMonths(1).AddDays(-1);
                    break;
                case Core.ReportPeriodKind.Quarterly:
                    // A quarter is three calendar months minus one day.
                    ret = periodFrom.AddMonths(3).AddDays(-1);
                    break;
                case Core.ReportPeriodKind.Yearly:
                    // One year minus one day.
                    ret = periodFrom.AddYears(1).AddDays(-1);
                    break;
                case Core.ReportPeriodKind.Every2Week:
                    // Two weeks cover 14 days including the start day.
                    ret = periodFrom.AddDays(13);
                    break;
            }

            // The last period is cut short at the bound, so the walk never passes it.
            if (ret > rangeTo) ret = rangeTo;

            return ret;
        }

        /// <summary>
        /// 日別デバイス利用状況の繰り返し数を計算
        /// </summary>
        /// <param name="reportParam"></param>
        /// <returns></returns>
        private long CaluculateRepeatCount(Core.ManualReportParameter reportParam)
        {
            // 1つの差分のサイズ
            long repetCount = 0;

            // The days in one report period; Every2Week counts 14 and Quarterly 91.
            switch (reportParam.ReportPeriod)
            {
                case Core.ReportPeriodKind.Daily:
                    repetCount = Day;
                    break;
                case Core.ReportPeriodKind.Weekly:
                    repetCount = DaysInWeek;
                    break;
                case Core.ReportPeriodKind.Every2Week:
                    repetCount = DaysIn2Week;
                    break;
                case Core.ReportPeriodKind.Monthly:
                    repetCount = DaysInMonth;
                    break;
                case Core.ReportPeriodKind.Quarterly:
                    repetCount = DaysInQuarter;
                    break;
                case Core.ReportPeriodKind.Yearly:
                    repetCount = DaysInYear;
                    break;
            }

            // 範囲のサイズ
            long rangeFactor = 0;

            // The days in one unit of DateRangePrevious, with a month taken as 31.
            switch (reportParam.DateRangePreviousUnit)
            {
                case Core.CalendarUnits.Days:
                    rangeFactor = Day;
                    break;
                case Core.CalendarUnits.Weeks:
                    rangeFactor = DaysInWeek;
                    break;
                case Core.CalendarUnits.Months:
                    rangeFactor = DaysInMonth;
                    break;
                case Core.CalendarUnits.Years:
                    rangeFactor = DaysInYear;
                    break;
            }

            // An unknown period or unit gives 0, which removes the period-based terms from the
            // size estimate.
            if (repetCount <= 0 || rangeFactor <= 0)
            {
                return 0;
            }

            // Total days covered, for example 3 Months = 3 * 31 = 93.
            long dividend = reportParam.DateRangePrevious * rangeFactor;
            // Rounds up: 93 days in weekly periods gives 13 with remainder 2, so 14 periods.
            return dividend / repetCount + (dividend % repetCount != 0 ? 1 : 0);
        }

        /// <summary>
        /// 1時間毎のデバイス利用状況の繰り返し数を計算
        /// </summary>
        /// <param name="reportParam"></param>
        /// <returns></returns>
        private long CaluculateRepeatCountForHour(Core.ManualReportParameter reportParam)
        {
            // 差分期間の時間数
            long repetCountHour = 0;

            // A whole day counts 24 hours per day.
            if (reportParam.IsTimeRangeWholeDay)
            {
                repetCountHour = HoursInDay;
            }
            else
            {
                // Only whole hours count; minutes are ignored. Equal From and To hours give 0.
                repetCountHour = (long)reportParam.TimeRangeTo.Value.Hour - (long)reportParam.TimeRangeFrom.Value.Hour;
                // An overnight window wraps: 22 to 6 gives -16 + 24 = 8 hours.
                if (repetCountHour < 0)
                {
                    repetCountHour = repetCountHour + HoursInDay;
                }
            }

            // 範囲のサイズ

            long rangeFactor = 0;

            // Days per DateRangePrevious unit, as in CaluculateRepeatCount.
            switch (reportParam.DateRangePreviousUnit)
            {
                case Core.CalendarUnits.Days:
                    rangeFactor = Day;
                    break;
                case Core.CalendarUnits.Weeks:
                    rangeFactor = DaysInWeek;
                    break;
                case Core.CalendarUnits.Months:
                    rangeFactor = DaysInMonth;
                    break;
                case Core.CalendarUnits.Years:
                    rangeFactor = DaysInYear;
                    break;
            }


            // Days times hours: 2 Weeks over a whole day gives 2 * 7 * 24 = 336 slots. An unknown
            // unit gives 0.
            return reportParam.DateRangePrevious * rangeFactor * repetCountHour;
        }

        // 2017.05 [E17-1355] BEGIN (inquiry No.857)
        // HTMLファイルサイズ制限
        private long CaluculateDeviceUsageSize(Core.ManualReportParameter reportParam, ReportFormatContainer formatContainer, ReportGroupSetItem[] groupItems)
        {
            // Group count, used for the per-group header rows.
            long GroupNum = groupItems.Count();

            // レポートグループの総数を計算
            long groupAggreCount = 0;
            // Period count, which scales the per-period rows.
            long repetCount = this.CaluculateRepeatCount(reportParam);

            foreach (var eachGroupItem in groupItems)
            {
                //グループに1台も機器がない場合も、差分データの1セルにグループ名が出力される
                long countReportMembers = eachGroupItem.Members.Count();
                // Devices over all groups, counting an empty group as one row.
                groupAggreCount += countReportMembers == 0 ? 1 : countReportMembers;
            }

            // 機器情報の計算に利用するカラムとデバイス様式の出力するカラムを選別
            long deviceInfoColumnNum = 1;        // グループ名
            // Items outside the device-info list count as install columns.
            long deviceInstallColumnNum = 0;     // デバイス様式 出力設定
            // deviceInfoColumnNum starts at 1 for the group name and gains one for each
            // device-info item in the format.
            foreach (var coll in formatContainer.ReportCollectItemList)
            {
                switch (coll.CollectItem)
                {
                    case "IP":
                    case "DES":
                    case "MAC":
                    case "SN":
                    case "SWV":
                    case "Office":
                    case "MF":
                    case "DNS":
                    case "OPM":
                    case "Department":
                    case "Contact":
                    case "Contact2":
                        deviceInfoColumnNum = deviceInfoColumnNum + 1;
                        break;
                }
            }
            // The remaining format items: 10 items with IP, DES and MAC give info 4 and install 10
            // - 4 + 1 = 7.
            deviceInstallColumnNum = formatContainer.ReportCollectItemList.Count - deviceInfoColumnNum + 1;

            // Per-group info rows. For 7 install and 4 info columns over 2 groups: (120 + 210) * 2
            // = 660.
            long deviceInfoByte = ((30 * deviceInfoColumnNum) + (30 * deviceInstallColumnNum)) * GroupNum;
            // The dominant term: (76 + 175) * 5 devices * 14 periods = 17570.
            long differenceByte = ((19 * deviceInfoColumnNum) + (25 * deviceInstallColumnNum)) * groupAggreCount * repetCount;
            // One span row per period: 221 * 14 = 3094.
            long deviceInfoByteSpan = ((9 * deviceInfoColumnNum) + (25 * deviceInstallColumnNum) + 10) * repetCount;


            // Continuing the example: 6517 + 660 + 17570 + 3094 + 442 + 221 = 28504 bytes, well
            // under MaxHtmlSize.
            long retVal = 0;
            // Fixed base added to every estimate.
            retVal += 6517;         // "グループ比較レポート" casacding layer ファイルの容量
            retVal += deviceInfoByte;       // 機器情報グループ機器行
            retVal += differenceByte;       // 内訳グループ機器行

            retVal += deviceInfoByteSpan;  // 機器情報期間行
            retVal += (((9 * deviceInfoColumnNum) + (25 * deviceInstallColumnNum) + 10) * GroupNum);// グループ行
            retVal += (9 * deviceInfoColumnNum) + (25 * deviceInstallColumnNum) + 10;                       // セットテンプレート列情報


            return retVal;
        }

        /// <summary>
        /// Same column split as the device estimate, but the difference rows scale with hour slots.
        /// </summary>
        private long CaluculateEvery1hDeviceUsageatSize(Core.ManualReportParameter reportParam, ReportFormatContainer formatContainer, ReportGroupSetItem[] groupItems)
        {
            // Group count.
            long GroupNum = groupItems.Count();

            // レポートグループの総数を計算
            long groupAggreCount = 0;
            // The span rows here scale with DateRangePrevious, not with the slot count.
            long dateRangePrevious = reportParam.DateRangePrevious;
            // Hour slots, for example 336 for two weeks over whole days.
            long repeatCount = this.CaluculateRepeatCountForHour(reportParam);

            foreach (var eachGroupItem in groupItems)
            {
                //グループに1台も機器がない場合も、差分データの1セルにグループ名が出力される
                long countReportMembers = eachGroupItem.Members.Count();
                // An empty group still counts as one row.
                groupAggreCount += countReportMembers == 0 ? 1 : countReportMembers;
            }

            // Starts at 1 for the group name column.
            long deviceInfoColumnNum = 1;        // グループ名
            // Computed from the format after the loop.
            long deviceInstallColumnNum = 0;     // デバイス様式 出力設定
            // Counts the device-info items in the format.
            foreach (var coll in formatContainer.ReportCollectItemList)
            {
                switch (coll.CollectItem)
                {
                    case "IP":
                    case "DES":
                    case "MAC":
                    case "SN":
                    case "SWV":
                    case "Office":
                    case "MF":
                    case "DNS":
                    case "OPM":
                    case "Department":
                    case "Contact":
                    case "Contact2":
                        deviceInfoColumnNum = deviceInfoColumnNum + 1;
                        break;
                }
            }
            // All other items count as install columns.
            deviceInstallColumnNum = formatContainer.ReportCollectItemList.Count - deviceInfoColumnNum + 1;

            // Per-group info rows.
            long deviceInfoByte = ((30 * deviceInfoColumnNum) + (30 * deviceInstallColumnNum)) * GroupNum;
            // Difference rows: one per device per slot.
            long differenceByte = ((19 * deviceInfoColumnNum) + (25 * deviceInstallColumnNum)) * groupAggreCount * repeatCount;
            // Span rows: one per DateRangePrevious unit.
            long deviceInfoByteSpan = ((9 * deviceInfoColumnNum) + (25 * deviceInstallColumnNum) + 10) * dateRangePrevious;


            // The base below differs slightly from the device estimate.
            long retVal = 0;
            // Fixed base for the hourly estimate.
            retVal += 6422;         // "グループ比較レポート" casacding layer ファイルの容量
            retVal += deviceInfoByte;
            retVal += differenceByte;
            retVal += deviceInfoByteSpan;
            // Group rows.
            retVal += ((9 * deviceInfoColumnNum) + (25 * deviceInstallColumnNum) + 10) * GroupNum;
            // One template row.
            retVal += ((9 * deviceInfoColumnNum) + (25 * deviceInstallColumnNum) + 10);

            // Compared with MaxHtmlSize by the caller.
            return retVal;
        }

        /// <summary>
        /// Supply estimate: install columns weigh 68 bytes in group rows and 100 bytes in device
        /// rows.
        /// </summary>
        private long CaluculateSupplyUsageSize(Core.ManualReportParameter reportParam, ReportFormatContainer formatContainer, ReportGroupSetItem[] groupItems)
        {
            // Group count.
            long GroupNum = groupItems.Count();
            // Devices over all groups, with empty groups counting as one.
            long groupAggreCount = 0;
            // 1つの差分のサイズ
            long repetCount = this.CaluculateRepeatCount(reportParam);

            // Sums the device rows.
            foreach (var eachGroupItem in groupItems)
            {
                //グループに1台も機器がない場合も、集計データの1セルにグループ名が出力される
                long countReportMembers = eachGroupItem.Members.Count();
                // An empty group counts as one row.
                groupAggreCount += countReportMembers == 0 ? 1 : countReportMembers;
            }

            // Starts at 1 for the group name column.
            long deviceInfoColumnNum = 1;        // グループ名
            // Computed from the format after the loop.
            long deviceInstallColumnNum = 0;     // デバイス様式 出力設定
            // Counts the device-info items in the format.
            foreach (var coll in formatContainer.ReportCollectItemList)
            {
                switch (coll.CollectItem)
                {
                    case "IP":
                    case "DES":
                    case "MAC":
                    case "SN":
                    case "SWV":
                    case "Office":
                    case "MF":
                    case "DNS":
                    case "OPM":
                    case "Department":
                    case "Contact":
                    case "Contact2":
                        deviceInfoColumnNum = deviceInfoColumnNum + 1;
                        break;
                }
            }
            // All other items count as install columns.
            deviceInstallColumnNum = formatContainer.ReportCollectItemList.Count - deviceInfoColumnNum + 1;

            // Per-group info cells.
            long deviceInfoByte = 30 * deviceInfoColumnNum * GroupNum;
            // Per-group media cells.
            long mediaInfoByte = 68 * deviceInstallColumnNum * GroupNum;
            // Info cells per device per period.
            long differenceByte = 19 * deviceInfoColumnNum * groupAggreCount * repetCount;
            // Install cells per device per period, usually the largest term.
            long installDeviceByte = 100 * deviceInstallColumnNum * groupAggreCount * repetCount;
            // Span cells per period.
            long deviceInfoSpanDateColumnsByte = (deviceInfoColumnNum + deviceInstallColumnNum) * 9 * repetCount;


            // The sum below is the supply estimate.
            long retVal = 0;
            // Fixed base for the supply estimate.
            retVal += 8054;         // "消耗品レポート" casacding layerファイルの容量
            retVal += deviceInfoByte;       // 機器情報グループ機器行
            retVal += mediaInfoByte;                // メディア情報グループ機器行
            retVal += differenceByte;      // 差分情報グループ機器行
            retVal += installDeviceByte;             // 設置デバイスグループ機器行
            retVal += deviceInfoSpanDateColumnsByte;           // 機器・設置デバイス情報期間列
            // Compared with MaxHtmlSize by the caller.
            return retVal;
        }

        /// <summary>
        /// The accessory estimate has no period factor, since the report is a single snapshot.
        /// </summary>
        private long CaluculateACcesorySize(Core.ManualReportParameter reportParam, ReportFormatContainer formatContainer, ReportGroupSetItem[] groupItems)
        {
            // Computed but not part of the sum below.
            long GroupNum = groupItems.Count();

            // レポートグループの総数を計算
            long groupAggreCount = 0;

            // Sums the device rows.
            foreach (var eachGroupItem in groupItems)
            {
                //グループに1台も機器がない場合も、差分データの1セルにグループ名が出力される
                long countReportMembers = eachGroupItem.Members.Count();
                // An empty group counts as one row.
                groupAggreCount += countReportMembers == 0 ? 1 : countReportMembers;
            }

            // 機器情報の計算に利用するカラムとアクセサリ情報の出力するカラムを選別
            long deviceInfoColumnNum = 0;        // 機器情報
            // Every non-device-info item counts as an accessory column.
            long mediaInfoColumnNum = 0;     // アクセサリ情報
            // Counts the device-info items in the format.
            foreach (var coll in formatContainer.ReportCollectItemList)
            {
                switch (coll.CollectItem)
                {
                    case "IP":
                    case "DES":
                    case "MAC":
                    case "SN":
                    case "SWV":
                    case "Office":
                    case "MF":
                    case "DNS":
                    case "OPM":
                    case "Department":
                    case "Contact":
                    case "Contact2":

                        deviceInfoColumnNum = deviceInfoColumnNum + 1;
                        break;
                }
            }
            // Here info starts at 0, so the group name is not counted.
            mediaInfoColumnNum = formatContainer.ReportCollectItemList.Count - deviceInfoColumnNum;


            // The sum below is the accessory estimate.
            long retVal = 0;
            // Fixed base for the accessory estimate.
            retVal += 6516;                // "アクセサリ棚卸しレポート" casacding layer ファイルの容量
            // Row cells per device.
            retVal += (32 * deviceInfoColumnNum + 30 * mediaInfoColumnNum) * groupAggreCount;      // 機器情報グループ行
            // A fixed 200 bytes per device.
            retVal += (200 * groupAggreCount);           // アクセサリ情報グループ行
            // A fixed 600 bytes per device.
            retVal += (600 * groupAggreCount);             // 詳細情報グループ行
            // Compared with MaxHtmlSize by the caller.
            return retVal;
        }
        // 2017.05 [E17-1355] END


        /// <summary>
        /// レポート情報をDBに記録
        /// </summary>
        /// <param name="reportParam"></param>
        /// <param name="groupName"></param>
        /// <param name="fileName"></param>
        /// <param name="hasArchive"></param>
        /// <param name="csv"></param>
        /// <param name="html"></param>
        /// <param name="pdf"></param>
        /// <param name="reportScheduleId"></param>
        /// <param name="reportCondition"></param>
        /// <param name="option"></param>
        private void InsertReportArchive(Core.ManualReportParameter reportParam, string groupName, string fileName, long hasArchive, String csv, String html, String pdf, long reportScheduleId, Core.DataCollectKind reportCondition, OptionSettings option)
        {

            // The archive stores all three outputs as text. The PDF is kept as the base64 string
            // the builder produced.
            Entity.ReportArchive archive = new Entity.ReportArchive()
            {
                ReportName = reportParam.ReportName,
                GroupName = groupName,
                MailAddress = reportParam.MailAddress,
                MailSubject = reportParam.MailSubject,
                MailBody = "",
                FileName = fileName,
                HasArchive = hasArchive,
                Csv = csv,
                Html = html,
                Pdf = pdf,
                ReportType = (int)reportCondition //MEMO プロトコルの様式とは異なるので注意
            };
            // The utility's flags for each non-empty output are added on top of the bits passed
            // in.
            if (!String.IsNullOrEmpty(html))
            {
                // HTML flag.
                archive.HasArchive |= Mivolix.DeviceAdmin.Agent.Utils.ArchiveTypeUtility.HtmlFlag;
            }
            // CSV flag.
            if (!String.IsNullOrEmpty(csv))
            {
                // CSV flag set.
                archive.HasArchive |= Mivolix.DeviceAdmin.Agent.Utils.ArchiveTypeUtility.CsvFlag;
            }
            // PDF flag.
            if (!String.IsNullOrEmpty(pdf))
            {
                // PDF flag set.
                archive.HasArchive |= Mivolix.DeviceAdmin.Agent.Utils.ArchiveTypeUtility.PdfFlag;
            }

            // 出力したデータ区切り文字の保存
            if (option != null)
            {
                // Separator 0 is stored as 1, separator 1 as 2, and any other value as 0. A null
                // option leaves CsvDelimiter at its default.
                switch (option.Forms.DefaultDataSeparator)
                {
                    case 0:
                        // Separator 0.
                        archive.CsvDelimiter = 1;
                        break;
                    case 1:
                        // Separator 1.
                        archive.CsvDelimiter = 2;
                        break;
                    default:
                        // Any other separator.
                        archive.CsvDelimiter = 0;
                        break;
                }
            }
            // 言語を保存
            archive.CultureName = CultureInfo.CurrentUICulture.Name;

            // フォーマット
            switch (reportCondition)
            {
                // User, department and job log archives get format "1.0"; every other kind,
                // scanner job logs included, gets an empty string.
                case Core.DataCollectKind.UserUsage:
                case Core.DataCollectKind.DepartmentUsage:
                case Core.DataCollectKind.JobLogData:
                    // The format string for these kinds.
                    archive.Format = String.Format("{0}", "1.0");
                    break;
                case Core.DataCollectKind.DeviceUsage:
                case Core.DataCollectKind.HourlyPeakUsage:
                case Core.DataCollectKind.SupplyUsage:
                case Core.DataCollectKind.AccessaryInventory:
                case Core.DataCollectKind.ScannerJobLogData:
                default:
                    // Empty format.
                    archive.Format = String.Empty;
                    break;
            }

            // The schedule id is passed along; manual runs pass zero or less.
            Mivolix.DeviceAdmin.Agent.DbAccess.DBAccessProcedure.AddReportArchive(archive, reportScheduleId);
        }

        /// <summary>
        /// レポートの並び順取得
        /// </summary>
        /// <param name="formatContainer"></param>
        private void GetSortCondition(ReportFormatContainer formatContainer)
        {
            // Any text other than exactly "ASC", including null, sets the flag.
            OrderBy1 = !(formatContainer.ReportFormat.OrderBy1 == "ASC");
            // The same rule for the second key.
            OrderBy2 = !(formatContainer.ReportFormat.OrderBy2 == "ASC");
            // The device id tie-breaker always uses the false direction.
            OrderBy3 = false;

            // Keys the format leaves empty, or names GetSortKey does not know, give "" for every
            // device and so do not change the order.
            SortKey1 = formatContainer.ReportFormat.SortKey1;
            SortKey2 = formatContainer.ReportFormat.SortKey2;
            // The final tie-breaker.
            SortKey3 = "DEVICE_ID";

            // With no sort keys at all, devices are ordered by model name with the false
            // direction.
            if (String.IsNullOrEmpty(SortKey1) && String.IsNullOrEmpty(SortKey2))
            {
                // Model name key.
                SortKey1 = "DES";
                // false direction for this default.
                OrderBy1 = false;
            }

        }

        /// <summary>
        /// Maps a key name to a comparable device value. Unknown names give "", so all devices
        /// compare equal on that key.
        /// </summary>
        private object GetSortKey(Device data, string keyName)
        {
            if (keyName == "MAC")
            {
                // MAC is compared as text.
                return data.Mac;
            }
            else if (keyName == "IP")
            {
                Version result;
                // An unparsable or empty IP sorts as 0.0.0.0.
                if (!Version.TryParse(data.Ip, out result)) return Version.Parse("0.0.0.0");
                // A parsed IP.
                return result;
            }
            else if (keyName == "DES")
            {
                // The model name is compared as text.
                return data.Modelname;
            }
            else if (keyName == "DEVICE_ID")
            {
                // The numeric device id.
                return data.Id;
            }

            // Unknown key names are a constant.
            return "";
        }

        /// <summary>
        /// 差分データの並べ替え
        /// </summary>
        /// <param name="formatContainer"></param>
        /// <param name="dataInfo"></param>
        /// <returns></returns>
        private List<ReportDataContainer> GetSortList(ReportFormatContainer formatContainer, List<ReportDataContainer> dataInfo)
        {
            // Builds new containers, so the query result itself is left unsorted.
            List<ReportDataContainer> reportData = new List<ReportDataContainer>();

            // Sorted within each group.
            foreach (ReportDataContainer container in dataInfo)
            {
                // The same three-level ordering as GetDeviceSortList, applied to each group's
                // rows.
                reportData.Add(new ReportDataContainer()
                {
                    GroupName = container.GroupName,
                    DeviceCollectData = container.DeviceCollectData.
                                        OrderOrThenBy((a) => GetSortKey(a.Device, SortKey1), OrderBy1).
                                        OrderOrThenBy((a) => GetSortKey(a.Device, SortKey2), OrderBy2).
                                        OrderOrThenBy((a) => GetSortKey(a.Device, SortKey3), OrderBy3).
                                        ToList()
                });
            }

            // One container per input container, in the same order.
            return reportData;
        }

        /// <summary>
        /// デバイスの並べ替え
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        private Device[] GetDeviceSortList(Device[] device)
        {
            // Returns a new ordered array; the members array keeps its original order.
            return device.OrderOrThenBy((a) => GetSortKey(a, SortKey1), OrderBy1).
                                           OrderOrThenBy((a) => GetSortKey(a, SortKey2), OrderBy2).
                                           OrderOrThenBy((a) => GetSortKey(a, SortKey3), OrderBy3).
                                           ToArray();
        }

        /// <summary>
        /// ファイル名を作成します。
        /// </summary>
        /// <param name="reportName"></param>
        /// <returns></returns>
        private string GetFileName(string reportName)
        {
            // The name is reportName plus today's short date with separators removed and invalid
            // characters replaced.
            StringBuilder sbFileName = new StringBuilder();

            // 2018.03.09 [1229] BEGIN (inquiry No.3108)
            // ファイル名に(曜日)が含まれていた場合は(曜日)を取り除く
            string WeekDayBracket = "' ('ddd')'";
            // A cloned culture, so changing its pattern does not touch the thread's culture.
            DateTimeFormatInfo DateTimeFormat = ((CultureInfo)CultureInfo.CurrentCulture.Clone()).DateTimeFormat;

            // (曜日)が含まれていた場合、ファイル名に(曜日)の入ったままだと
            // CreateHtmlReport.WriteFileでファイルを開く際に誤った挙動となる為、(曜日)を取り除く
            if (DateTimeFormat.ShortDatePattern.Contains(WeekDayBracket))
            {
                // Only the pattern of the clone changes.
                DateTimeFormat.ShortDatePattern = DateTimeFormat.ShortDatePattern.Replace(WeekDayBracket, string.Empty);
            }

            // A short date shaped like yyyy/MM/dd becomes yyyyMMdd once the separator is removed.
            string today = DateTime.Now.ToString("d", DateTimeFormat).Replace(DateTimeFormat.DateSeparator, string.Empty);
            // 2018.03.09 [1229] END

            sbFileName.Append(reportName).Append(today);


            // ファイル名として正しくない文字を_で置き換える。
            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
            {
                // Also replaces any invalid characters in the report name itself.
                sbFileName.Replace(c.ToString(), "_");
            }

            // Used for the archive, the attachments and the CSV copy.
            return sbFileName.ToString();
        }






        /// <summary>
        /// レポートの合計印刷枚数の取得
        /// </summary>
        /// <param name="dataInfo"></param>
        /// <param name="isMetric"></param>
        /// <returns></returns>
        public bool SetTotalCountInfo(ref List<ReportDataContainer> dataInfo, int isMetric)
        {
            // Returns true when any source key from TotalCountInfoKeyDict was found. The data is
            // updated in place.
            var retResult = false;
            // Null data is left alone and returns false.
            if (dataInfo == null)
            {
                // Nothing was found.
                return retResult;
            }

            // Every container and every device collection.
            foreach (ReportDataContainer reportData in dataInfo)
            {
                foreach (var collectItem in reportData.DeviceCollectData)
                {
                    // A collection without data is skipped.
                    if (collectItem.CollectData == null) { continue; }
                    //プリンター情報(FGST/FGOT/FPC)から合計印刷枚数を取得して追加
                    foreach (var key in TotalCountInfoKeyDict.Keys)
                    {
                        // Only source keys the device actually reported.
                        if (collectItem.CollectData.ContainsKey(key))
                        {
                            // Several source keys can share this total.
                            string totalKey = TotalCountInfoKeyDict[key];

                            //既に合計が設定されている場合は加算する
                            if (collectItem.CollectData.ContainsKey(totalKey))
                            {
                                // An existing total has source values added to it.
                                var totalValue = collectItem.CollectData[totalKey];
                                var addValue = collectItem.CollectData[key];
                                int totalCount, addCount;
                                // The sum uses int parsing: the stored total and the raw source
                                // value must both parse, otherwise the total stays unchanged.
                                var isSumTotalInt = int.TryParse(totalValue, out totalCount);
                                var isSumAddInt = int.TryParse(addValue, out addCount);
                                // Both must parse.
                                if (isSumTotalInt && isSumAddInt)
                                {
                                    // A later alias adds its raw, unconverted value.
                                    collectItem.CollectData[totalKey] = (totalCount + addCount).ToString();
                                }
                            }
                            //合計が未設定の場合は変換後の値を格納する
                            else
                            {
                                // The first source key for a total stores a converted value. Area
                                // and length go through the separate LFP converter.
                                if (new List<string>() { "TPAREA", "TPLEN" }.Contains(key))
                                {
                                    //LFPは返却時文字列で来るので変換処理を行う
                                    var convTotalArea = ReportConverter.ConvertLFPPrintCount(key, collectItem.CollectData[key], isMetric);
                                    // The converted LFP value with IsMetric applied.
                                    collectItem.CollectData.Add(totalKey, string.Copy(convTotalArea));
                                }
                                else
                                {
                                    // Other counts are converted and validated using IsMetric.
                                    var convTotalValue = ReportConverter.ConvertAndValidateReportFormatCount(key, collectItem.CollectData[key], isMetric);
                                    // The first value for this total.
                                    collectItem.CollectData.Add(totalKey, string.Copy(convTotalValue));
                                }
                            }

                            // Set on any hit.
                            retResult = true;
                        }
                    }
                }
            }

            // The data now contains the totals.
            return retResult;
        }


        /// <summary>
        /// ログイン情報ベースレポートの場合は、集計単位を月別にする
        /// </summary>
        /// <param name="reportParam"></param>
        /// <param name="formatContainer"></param>
        /// <returns></returns>
        private bool ResetReportPeriod(ref Core.ManualReportParameter reportParam, ReportFormatContainer formatContainer)
        {
            // True only when the period was changed to Monthly.
            bool bRet = false;

            // Only the job-log based kinds are affected.
            Core.DataCollectKind reportCondition = (Core.DataCollectKind)formatContainer.ReportFormat.ReportCondition;
            switch (reportCondition)
            {
                case Core.DataCollectKind.UserUsage:
                case Core.DataCollectKind.DepartmentUsage:
                case Core.DataCollectKind.JobLogData:
                case Core.DataCollectKind.ScannerJobLogData:
                    // These kinds continue to the check below.
                    break;
                default:
                    // Other kinds never change their period.
                    return false;
            }

            // Only ranges given in months or years force monthly periods.
            if (reportParam.DateRangePreviousUnit == Core.CalendarUnits.Months || reportParam.DateRangePreviousUnit == Core.CalendarUnits.Years)
            {
                // Short periods become Monthly; Monthly and longer periods are kept.
                switch (reportParam.ReportPeriod)
                {
                    // 2017.03 [E17-1062] BEGIN (inquiry No. 737)
                    // ユーザー別利用状況の「期間の集計グループへの変更」を無効にする
                    case Core.ReportPeriodKind.Daily:
                    // Weekly also becomes Monthly.
                    case Core.ReportPeriodKind.Weekly:
                    // Every2Week also becomes Monthly.
                    case Core.ReportPeriodKind.Every2Week:
                        // レポート対象期間が日別・週別の場合は、月別に固定
                        reportParam.ReportPeriod = Core.ReportPeriodKind.Monthly;
                        // The change is reported to the caller.
                        bRet = true;
                        // Ends the switch.
                        break;
                    // 2017.03 [E17-1062] END
                    default:
                        // Other periods are kept.
                        break;
                }
            }

            // The change stays on the shared parameter object.
            return bRet;
        }


        /// <summary>
        /// メールの送信
        /// </summary>
        /// <param name="reportParam"> ManualReportParameter型 </param>
        /// <param name="csv"></param>
        /// <param name="html"></param>
        /// <param name="pdf"></param>
        /// <param name="fileName"></param>
        /// <param name="fileFormat"></param>
        /// <param name="reportType"></param>
        /// <returns></returns>
        private Core.ReportMailResultKind SendReportMail(Core.ManualReportParameter reportParam, String csv, String html, String pdf, String fileName, String fileFormat, Core.DataCollectKind reportType)
        {
            // Set only when one of the three known formats was mailed.
            bool bResult = false;

            try
            {
                // The fixed prefix 1 gives names like "1_<fileName>.csv".
                int idComp = 1;
                // The CSV attachment name.
                string reportfileName = String.Format("{0}_{1}.{2}", idComp, fileName, "csv");
                // The CSV path inside WorkingDirectory.
                string reportpathName = Path.Combine(WorkingDirectory, reportfileName);
                // The PDF path inside WorkingDirectory.
                string reportpdfName = Path.Combine(WorkingDirectory, String.Format("{0}_{1}.{2}", idComp, fileName, "pdf"));

                // FileFormat holds the same codes as the dictionary keys ("2" for CSV).
                if (fileFormat == CSV) //CSVで添付ファイルを作成する場合
                {
                    // Created only when a file is actually written.
                    Directory.CreateDirectory(WorkingDirectory);
                    // Encoding.UTF8 makes File.WriteAllText start the file with a byte order mark.
                    File.WriteAllText(reportpathName, csv, Encoding.UTF8);

                    // Used only for the debug log line.
                    FileInfo fileInfo = new FileInfo(reportpathName);
                    // Logs the file's full path and size.
                    logger.DebugFormat("Created CSV {0}({1} Bytes)", fileInfo.FullName, fileInfo.Length);

                    // メール添付CSVの電子署名値を付与する
                    try
                    {
                        //オプション設定の電子署名フラグを取得 
                        int useHmac = DBAccessProcedure.GetAppSetting().DeviceDataCollection.UseHmac;

                        //使う場合
                        if (useHmac == 1)
                        {
                            //CSVに電子署名値を付与
                            var hmac = Mivolix.Core.HashHelper.CalculateHMACSHA256(reportpathName, AuthenticationUtility.GetKey());

                            // With signing on and a non-empty value, the HMAC is put into the
                            // name: "1_<fileName>-(<hmac>).csv". Any error in this block is
                            // swallowed and the plain name is kept.
                            if (!string.IsNullOrEmpty(hmac))
                            {
                                // Index {3} is the HMAC, placed before the extension.
                                var fileNameWithHmac = string.Format("{0}_{1}-({3}).{2}",
                                     idComp, fileName, "csv", hmac);

                                // The signed file stays in WorkingDirectory.
                                var filePathNameWithHmac = Path.Combine(WorkingDirectory, fileNameWithHmac);
                                // Renames the written file.
                                File.Move(reportpathName, filePathNameWithHmac);
                                // Later steps use the renamed path.
                                reportpathName = filePathNameWithHmac;
                            }
                        }
                    }
                    catch
                    {
                        //エラー時は何もしない
                    }

                }
                else if (fileFormat == PDF) // PDFで添付ファイルを作成する場合
                {
                    // The PDF is stored as base64 text and decoded back to bytes here. Invalid
                    // base64 throws, and the finally block still removes the folder.
                    byte[] bytes = Convert.FromBase64String(pdf);
                    // Created before writing the PDF.
                    Directory.CreateDirectory(WorkingDirectory);
                    // Writes the decoded PDF bytes.
                    File.WriteAllBytes(reportpdfName, bytes);

                    // Used only for logging.
                    FileInfo fileInfo = new FileInfo(reportpdfName);
                    // Logs the file's full path and size.
                    logger.DebugFormat("Created CSV {0}({1} Bytes)", fileInfo.FullName, fileInfo.Length);
                }

                //ジョブログデータの場合のみ、zipファイル化
                if ((Core.DataCollectKind)reportType == Core.DataCollectKind.JobLogData && fileFormat == CSV)
                {
                    // Only job log CSVs are zipped, and the zip replaces the CSV as the
                    // attachment.
                    string reportzipName = Path.Combine(WorkingDirectory, String.Format("{0}_{1}.{2}", idComp, fileName, "zip"));
                    // The zip is created next to the CSV.
                    using (ICSharpCode.SharpZipLib.Zip.ZipFile zip = ICSharpCode.SharpZipLib.Zip.ZipFile.Create(reportzipName))
                    {

                        // Entry names are made relative to WorkingDirectory, so the zip holds just
                        // the file name.
                        zip.NameTransform = new ICSharpCode.SharpZipLib.Zip.ZipNameTransform(WorkingDirectory);
                        // Starts adding entries.
                        zip.BeginUpdate();
                        // Adds the CSV, signed name or not.
                        zip.Add(reportpathName);
                        // Writes the entry to the zip.
                        zip.CommitUpdate();
                    }
                    // Used only for logging.
                    FileInfo fileInfo = new FileInfo(reportzipName);
                    // Logs the zip's full path and size.
                    logger.DebugFormat("Created Zip {0}({1} Bytes)", fileInfo.FullName, fileInfo.Length);
                    // The zip becomes the attachment.
                    reportpathName = reportzipName;
                }


                // SmtpClient here is the application's own mail client type.
                using (Core.SMTPSendMail.SmtpClient client = new Core.SMTPSendMail.SmtpClient())
                {
                    // The PDF goes through the CSV method with the PDF path.
                    if (fileFormat == PDF)
                    {
                        // The PDF attachment.
                        client.SendMailForReportCSV(reportParam.MailAddress, reportParam.MailSubject, reportpdfName);
                        // A send without an exception counts as success.
                        bResult = true;
                    }
                    else if (fileFormat == HTML)
                    {
                        // The HTML text itself is passed, not a file path.
                        client.SendMailForReportHTML(reportParam.MailAddress, reportParam.MailSubject, html);
                        // Sent.
                        bResult = true;
                    }
                    else if (fileFormat == CSV)
                    {
                        // The CSV or zip path.
                        client.SendMailForReportCSV(reportParam.MailAddress, reportParam.MailSubject, reportpathName);
                        // Sent.
                        bResult = true;
                    }

                }

            }
            finally
            {
                // Runs even when an exception is thrown, removing the whole run folder; the
                // exception still propagates.
                SafelyDeleteTempDirectory(WorkingDirectory);
            }

            // An unknown FileFormat mails nothing and ends as Failed.
            if (bResult)
            {
                // Success.
                return Core.ReportMailResultKind.Success;
            }
            else
            {
                // Failed.
                return Core.ReportMailResultKind.Failed;
            }
        }

        /// <summary>
        /// アーカイブ済みのレポートをzipにまとめて再送信する
        /// </summary>
        /// <param name="sendReportArchive"></param>
        /// <returns></returns>
        public Core.ReportMailResultKind ResendReportMail(DTO.SendReportArchive sendReportArchive)
        {
            // A fresh GUID folder, independent of WorkingDirectory, is used for every resend.
            string tempDirName = Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString());

            try
            {
                // Attachment limit in bytes, checked against the zip.
                long maxSize = DBAccessProcedure.GetAppSetting().SMTPSetting.AttachedMaxSize;

                // One timestamp names both the folder and the zip.
                DateTime nowDT = DateTime.Now;

                // Files go into this subfolder, while the zip is written one level up so it is
                // never added to itself.
                string dirName = Path.Combine(tempDirName, nowDT.ToString("yyyyMMddHHmmssFFF"));
                // Created before any file is written.
                Directory.CreateDirectory(dirName);
                // The zip name with a timestamp to the minute.
                string filePath = Path.Combine(tempDirName, String.Format(COMPRESS_FILENAME, nowDT.ToString("yyyyMMddHHmm")));


                // Type's string form must be one of the codes "1", "2" or "3" to match a branch
                // below.
                string fileType = sendReportArchive.Type.ToString();
                // Idを指定して、ReportArchive情報を取得して送信用の添付ファイルを作成する。
                List<long> ids = new List<long>();
                foreach (var item in sendReportArchive.ReportArchiveList)
                {
                    // long.Parse throws FormatException on a non-numeric id, before anything is
                    // written.
                    ids.Add(long.Parse(item.ArchiveId));
                }
                // The signing flag is read once for every file.
                var appSettings = DBAccessProcedure.GetAppSetting();

                // The prefix advances after each found archive; skipped ids do not use a number.
                int cntFile = 1;
                // One file per found archive.
                foreach (long id in ids)
                {
                    // AllFlag loads every stored output of the archive.
                    List<Entity.ReportArchive> reportArchives = Mivolix.DeviceAdmin.Agent.DbAccess.DBAccessProcedure.GetReportArchivePreview(id, Utils.ArchiveTypeUtility.AllFlag);
                    // A missing archive is skipped.
                    if (reportArchives.Count == 0)
                    {
                        // A missing archive is skipped.
                        continue;
                    }

                    // The first row is used.
                    Entity.ReportArchive reportArchive = reportArchives[0];

                    // 連番をファイル名の接頭辞として付加
                    string editFileType = String.Empty;
                    // Picks the stored text matching the requested type.
                    if (fileType == PDF)
                        editFileType = reportArchive.Pdf;
                    else if (fileType == HTML)
                        editFileType = reportArchive.Html;
                    else if (fileType == CSV)
                        editFileType = reportArchive.Csv;

                    // Writes one file of the requested type, prefixed with the counter.
                    if (fileType == PDF)
                    {
                        // For example "2_<name>.pdf" for the second archive.
                        reportArchive.FileName = String.Format("{0}_{1}.{2}", cntFile.ToString(), reportArchive.FileName, "pdf");
                        // Written into the fresh folder.
                        using (FileStream fs = new FileStream(Path.Combine(dirName, reportArchive.FileName), FileMode.OpenOrCreate, FileAccess.Write))
                        {
                            // The archived PDF is base64 and decoded before writing.
                            byte[] bytes = Convert.FromBase64String(editFileType);
                            // Writes the decoded bytes.
                            fs.Write(bytes, 0, bytes.Length);
                        }
                    }
                    else if (fileType == HTML)
                    {
                        // HTML archive name with the counter prefix.
                        reportArchive.FileName = String.Format("{0}_{1}.{2}", cntFile.ToString(), reportArchive.FileName, "html");
                        // UTF-8 with a byte order mark.
                        using (StreamWriter sw = new StreamWriter(Path.Combine(dirName, reportArchive.FileName), false, Encoding.UTF8))
                        {
                            // Writes the archived HTML.
                            sw.Write(editFileType);
                        }
                    }
                    else if (fileType == CSV)
                    {
                        // Kept so the signed name can be built from the original base name.
                        string fileNameTemp = reportArchive.FileName;
                        // CSV archive name with the counter prefix.
                        reportArchive.FileName = String.Format("{0}_{1}.{2}", cntFile.ToString(), reportArchive.FileName, "csv");
                        // The path that is signed and renamed below.
                        string reportpathName = Path.Combine(dirName, reportArchive.FileName);

                        // UTF-8 with a byte order mark.
                        using (StreamWriter sw = new StreamWriter(reportpathName, false, Encoding.UTF8))
                        {
                            // Writes the archived CSV.
                            sw.Write(editFileType);
                        }

                        // Same naming as in SendReportMail, but with the counter prefix; errors
                        // are swallowed.
                        try
                        {
                            //オプション設定の電子署名フラグを取得 
                            int useHmac = appSettings.DeviceDataCollection.UseHmac;

                            //使う場合
                            if (useHmac == 1)
                            {
                                //CSVに電子署名値を付与
                                var hmac = Mivolix.Core.HashHelper.CalculateHMACSHA256(reportpathName, AuthenticationUtility.GetKey());

                                // Renamed only when an HMAC was produced.
                                if (!string.IsNullOrEmpty(hmac))
                                {
                                    // Index {3} is the HMAC.
                                    var fileNameWithHmac = string.Format("{0}_{1}-({3}).{2}",
                                                                        cntFile.ToString(), fileNameTemp, "csv", hmac);

                                    // Stays in the same folder.
                                    var filePathNameWithHmac = Path.Combine(dirName, fileNameWithHmac);
                                    // Renames the written file.
                                    File.Move(reportpathName, filePathNameWithHmac);
                                    // Records the signed name.
                                    reportArchive.FileName = fileNameWithHmac;
                                }
                            }
                        }
                        catch
                        {
                            //エラー時は何もしない
                        }


                    }
                    // Numbers only the archives that were found.
                    cntFile++;
                }

                // Zips everything in the subfolder; the result is always Success, and errors
                // arrive as exceptions.
                Core.ReportMailResultKind result = CreateCompressFile(filePath, dirName);

                // Measured after the zip is closed.
                FileInfo fileInfo = new FileInfo(filePath);

                // 添付可能な容量チェック
                if (maxSize < fileInfo.Length)
                {
                    // Too large: the mail is not sent, the finally block removes the files, and
                    // the exception goes to the caller.
                    throw new AttachmentFileSizeOverException(String.Format("size of the attached file is too big. [{0}byte]", fileInfo.Length));
                }

                // Logs the zip's path and size.
                logger.DebugFormat("Created Zip {0}({1} Bytes)", fileInfo.FullName, fileInfo.Length);

                // The application's own mail client.
                using (Mivolix.DeviceAdmin.Agent.Core.SMTPSendMail.SmtpClient client = new Mivolix.DeviceAdmin.Agent.Core.SMTPSendMail.SmtpClient())
                {
                    // One mail with the single zip, whatever the type.
                    client.SendMailForReportCSV(sendReportArchive.Mail, sendReportArchive.Subject, filePath);
                }

            }
            finally
            {
                // Deletes the GUID folder, zip included.
                SafelyDeleteTempDirectory(tempDirName);
            }

            // Reached only when no exception was thrown.
            return Core.ReportMailResultKind.Success;
        }

        /// <summary>
        /// zipファイルの作成
        /// </summary>
        /// <param name="compressFile"></param>
        /// <param name="compressingDirectory"></param>
        /// <returns></returns>
        private Core.ReportMailResultKind CreateCompressFile(String compressFile, String compressingDirectory)
        {
            // Every file under the folder, recursively, becomes an entry.
            using (ICSharpCode.SharpZipLib.Zip.ZipFile zip = ICSharpCode.SharpZipLib.Zip.ZipFile.Create(compressFile))
            {
                // zip内のパスは圧縮対象フォルダからの相対パスとする
                zip.NameTransform = new ICSharpCode.SharpZipLib.Zip.ZipNameTransform(compressingDirectory);
                // Starts adding entries.
                zip.BeginUpdate();
                // Includes files in subfolders too.
                foreach (string fileName in Directory.GetFiles(compressingDirectory, "*", System.IO.SearchOption.AllDirectories))
                {
                    // Adds each file.
                    zip.Add(fileName);
                }
                // Writes all entries.
                zip.CommitUpdate();
            }
            // Always Success; failures are thrown.
            return Core.ReportMailResultKind.Success;
        }

        /// <summary>
        /// Removes the folder and everything in it.
        /// </summary>
        private void SafelyDeleteTempDirectory(string directoryPath)
        {
            // Does nothing for a null or empty path.
            if (String.IsNullOrEmpty(directoryPath)) return;
            // Does nothing when the folder is already gone.
            if (!Directory.Exists(directoryPath)) return;

            // A recursive delete. IO errors such as locked files are not caught here and reach the
            // caller, including from inside a finally block.
            Directory.Delete(directoryPath, true);
        }
    }
}
