/*
 * Holds MIB code values as string constants, grouped into nested classes, one per kind of value:
 * sheet feeds, paper sizes, counter functions and units, feeders, parts, device, peripheral,
 * interface and agent types, and input levels. The values are strings, so a value read from a
 * device matches only by exact text; "01" or " 1" would not equal "1". The same text means
 * different things in different classes, for example "1" is Other in SheetFeedType, Print in
 * FunctionTypeOfCounter and Sheet in CountType. A value must be compared against the class for the
 * field it came from. Being const, the values are compiled into each place that uses them, so
 * changing one needs those places rebuilt.
 */
namespace Mivolix.DeviceAdmin.Agent.Utils.Converter
{
    //
    // MIB Type define
    //
    public class MibType
    {
        /// <summary>
        /// General feed kinds use 1 to 10, and individually numbered cassettes use the hundreds. A
        /// check against FixedCassette ("3") does not match a numbered cassette such as "101".
        /// </summary>
        public class SheetFeedType
        {
            public const string Other                = "1";                  // OTHER
            public const string Unknown              = "2";                  // UNCONOWN
            public const string FixedCassette        = "3";                  // FIXED CASSETTE
            public const string ExpansionCassette    = "4";                  // EXPANSION CASSETTE
            public const string FrontAutoSheetFeed   = "5";                  // FRONT AUTO SHEETFEED FEED
            public const string RearAutoSheetFeed    = "6";                  // REAR AUTO SHEETFEED FEED
            public const string FrontManualFeed      = "7";                  // FRONT MANUAL FEED
            public const string RearManualFeed       = "8";                  // REAR MANUAL FEED
            public const string SideAutoSheetFeed    = "9";                  // SIDE AUTO SHEETFEED FEED
            public const string BigInputUnit         = "10";                 // BIG INPUT UNIT
            /// <summary>
            /// Numbered fixed cassettes run 101 to 105, one code each, so the cassette number is
            /// the last digit.
            /// </summary>
            public const string FixedCassette1       = "101";
            public const string FixedCassette2       = "102";
            public const string FixedCassette3       = "103";
            public const string FixedCassette4       = "104";
            public const string FixedCassette5       = "105";
            /// <summary>
            /// Numbered expansion cassettes run 201 to 204, a separate range from the fixed
            /// cassettes.
            /// </summary>
            public const string ExpansionCassette1   = "201";
            public const string ExpansionCassette2   = "202";
            public const string ExpansionCassette3   = "203";
            public const string ExpansionCassette4   = "204";
        }

        /// <summary>
        /// Codes run without gaps from 1 to 74, and each named size or combination has a code of
        /// its own.
        /// </summary>
        public class PaperSizeType
        {
            /// <summary>
            /// The first three codes are AllSize, None and Auto rather than single sheet sizes.
            /// </summary>
            public const string AllSize              = "1";                  // AllSize
            public const string None                 = "2";                  // None
            public const string Auto                 = "3";                  // Auto
            public const string A3                   = "4";                  // A3
            public const string B4                   = "5";                  // B4
            public const string A4                   = "6";                  // A4
            public const string B5                   = "7";                  // B5
            public const string A5                   = "8";                  // A5
            public const string B6                   = "9";                  // B6
            public const string A6                   = "10";                 // A6
            public const string HAGAKI               = "11";                 // HAGAKI
            public const string W_HAGAKI             = "12";                 // 4:W Hagaki
            public const string Q_HAGAKI             = "13";                 // H/C Q
            public const string Letter               = "14";                 // Letter
            public const string HalfLetter           = "15";                 // Half Letter
            public const string Legal                = "16";                 // Legal
            public const string GovernmentLetter     = "17";                 // Government Letter
            public const string GovernmentLegal      = "18";                 // Government Legal
            public const string US_B                 = "19";                 // US 11*17
            public const string Executive            = "20";                 // Executive
            public const string F4                   = "21";                 // F4
            public const string Monarch              = "22";                 // Monarch
            public const string Commercial_10        = "23";                 // Phili 10 Envelope
            public const string Envelope             = "24";                 // Monarch envelope
            public const string EnvelopeDL           = "25";                 // DL
            public const string EnvelopeC4           = "26";                 // C4
            public const string EnvelopeC5           = "27";                 // C5
            public const string EnvelopeC6           = "28";                 // C6
            public const string Envelope_10          = "29";
            public const string International_B5     = "30";
            public const string YOUKEI_0             = "31";
            public const string YOUKEI_1             = "32";
            public const string YOUKEI_3             = "33";
            public const string YOUKEI_4             = "34";
            public const string YOUKEI_6             = "35";
            public const string CHOUKEI_3            = "36";
            public const string CHOUKEI_4            = "37";
            public const string KAKUKEI_2            = "38";
            public const string KAKUKEI_3            = "39";
            public const string KAKUKEI_20           = "40";
            public const string A3_WIDE              = "41";
            public const string A3F                  = "42";
            public const string SRA3                 = "43";
            public const string LBAN                 = "44";
            /// <summary>
            /// Names that would start with a digit get a leading underscore, because a C#
            /// identifier cannot begin with a digit.
            /// </summary>
            public const string _4_6                 = "45";
            public const string _5_7                 = "46";
            public const string _5_8                 = "47";
            public const string _8_10                = "48";
            public const string _10_12               = "49";
            public const string _11_14               = "50";
            public const string Hivision             = "51";
            public const string SP1                  = "52";
            public const string SP2                  = "53";
            public const string SP3                  = "54";
            public const string SP4                  = "55";
            public const string SP5                  = "56";
            public const string _16K                 = "57";
            public const string _8K                  = "58";
            /// <summary>
            /// Combined entries such as A3_Legal have their own codes, distinct from A3 ("4") and
            /// Legal ("16"), so matching A3 does not match a combined value.
            /// </summary>
            public const string A3_Legal             = "59";
            public const string A3_Ledger            = "60";
            public const string B4_Legal             = "61";
            public const string A4_Letter            = "62";
            public const string A6_HAGAKI            = "63";                 // A6/HAGAKI
            /// <summary>
            /// Others ("64") and Other ("67") are different codes; a check for one does not match
            /// the other.
            /// </summary>
            public const string Others               = "64";                 // OTHERS
            public const string UserDefinition       = "65";                 // USER DEFINITION
            /// <summary>
            /// MAX is "66", but codes 67 to 74 follow it, so it is not the highest value in this
            /// class.
            /// </summary>
            public const string MAX                  = "66";                 // MAX
            public const string Other                = "67";                 // Other
            public const string Size_12_18_in        = "68";                 // 12*18 in
            public const string Size_8p5_13_in       = "69";                 // 8.5*13 in
            public const string Card_54_86_mm        = "70";                 // Card size(54*86 mm)
            public const string BusinessCard_55_91_mm = "71";                // Business card size(55*91 mm)
            public const string Oficio9              = "72";                 // Oficio9
            public const string MexicoOficio         = "73";                 // MéxicoOficio
            public const string A5Leaf24Holes        = "74";                 // A5 leaf with 24holes
        }

        //--------------------------------------------------
        //ESMIB
        //--------------------------------------------------
        public class FunctionTypeOfCounter
        {
            public const string Other = "0";
            public const string Print = "1";
            public const string Copy = "2";
            public const string FAX = "3";
        }
        /// <summary>
        /// Units are numbered 1 to 17 without gaps. Percent is "8" here, not the "3" used for
        /// Percent in ScnChangePartsCounterUnit.
        /// </summary>
        public class CountType
        {
            public const string Sheet                = "1";
            public const string Line                 = "2";
            public const string Page                 = "3";
            public const string Time                 = "4";
            public const string DeciSecond           = "5";
            public const string Plane                = "6";
            public const string Cycle                = "7";
            public const string Percent              = "8";
            public const string DeciGram             = "9";
            public const string Counter              = "10";
            public const string Second               = "11";
            public const string MilliSecond          = "12";
            public const string MilliLiter           = "13";
            public const string MilliMeter           = "14";
            public const string DeciMilliGram        = "15";
            public const string CentiMilliLiter      = "16";
            public const string SquareCentiMeter     = "17";
        }
        /// <summary>
        /// Other and Unknown are "1" and "2", the same texts as in SheetFeedType and
        /// ScnChangeParts.
        /// </summary>
        public class FeederType
        {
            public const string Other                = "1";
            public const string Unknown              = "2";
            public const string Manual               = "3";
            public const string ADF                  = "4";
            public const string SheetFeeder          = "5";
            public const string CheckScanner         = "6";
        }
        /// <summary>
        /// Codes have gaps (no 4, 5, 13 to 15, 20 and others), so they cannot be found by counting
        /// from Fuser. SupplyPump holds words instead of a number, so it matches only a value read
        /// with that exact text.
        /// </summary>
        public class PrintPartsType
        {
            public const string Fuser                = "1";
            public const string Fuser_Dispense       = "2";
            public const string Fuser_Planes         = "3";
            public const string TransferRoller       = "6";
            public const string TransferBeltUnit     = "7";
            public const string SecondTransferRoll   = "8";
            public const string SecondBTROrTransferUnit = "9";
            public const string IBTBelt              = "10";
            public const string IBTCleaner           = "11";
            public const string IDTUnit              = "12";
            public const string CyanDevelopment      = "16";
            public const string MagentaDevelopment   = "17";
            public const string YellowDevelopment    = "18";
            public const string BlackDevelopment     = "19";
            public const string CleaningTape         = "21";
            public const string MaintenanceUnit      = "31";
            public const string Carriage             = "51";
            public const string Head                 = "52";
            public const string Mist_VOCFilter       = "53";
            public const string TransferBelt         = "54";
            public const string BeltCleaner          = "55";
            public const string FlowPath             = "63";
            public const string SupplyPump           = "Ink Supply Pump";
        }
        /// <summary>
        /// Codes start at "3"; this class has no entries for "1" or "2".
        /// </summary>
        public class DeviceType
        {
            public const string Printer              = "3";
            public const string Scanner              = "4";
            public const string FaxInOut             = "5";
            public const string Mfd                  = "6";
        }
        /// <summary>
        /// Only one status code is defined here.
        /// </summary>
        public class StatsType
        {
            public const string FatalError           = "1";
        }
        /// <summary>
        /// Other and Unknown take "1" and "2", and the part kinds follow from "3" to "6".
        /// </summary>
        public class ScnChangeParts
        {
            public const string Other                = "1";
            public const string Unknown              = "2";
            public const string ADFMaintenanceUnit   = "3";
            public const string FeedRollerKit        = "4";
            public const string FeedRoller           = "5";
            public const string SeparationPad        = "6";
        }
        /// <summary>
        /// Counter units for scanner parts, separate from CountType. The same unit name can carry a
        /// different code here.
        /// </summary>
        public class ScnChangePartsCounterUnit
        {
            public const string Other                = "1";
            public const string Unknown              = "2";
            public const string Percent              = "3";
            public const string Impression           = "4";
            public const string Sheets               = "5";
        }
        /// <summary>
        /// Only one peripheral kind is defined here, with code "1".
        /// </summary>
        public class PeripheralType
        {
            public const string CardAuthenticationDevice = "1";
        }
        /// <summary>
        /// Only one status value is defined here, also "1", the same text as in PeripheralType.
        /// </summary>
        public class PeripheralStatusCodeType
        {
            public const string CardAuthenticationStatus1 = "1" ;
        }
        /// <summary>
        /// Auto is "0", there is no "1", and Others jumps to "99" after Network ("12").
        /// </summary>
        public class InerfaceType
        {
            public const string Auto                 = "0";
            public const string Parallel             = "2";
            public const string Serial               = "3";
            public const string Aux                  = "4";
            public const string Ethernet             = "5";
            public const string MacSerial            = "6";
            public const string USB                  = "7";
            public const string TokenRing            = "8";
            public const string USBHost              = "9";
            public const string NFC                  = "10";
            public const string OptionNetwork        = "11";
            public const string Network              = "12";
            public const string Others               = "99";
        }
        /// <summary>
        /// Agent kinds numbered "1" to "4" with no gaps.
        /// </summary>
        public class EmbeddedAgentType {
            public const string EmbeddedMonitoringAgent = "1";
            public const string EmbeddedStatusAgent = "2";
            public const string MivolixCustomerResearch = "3";
            public const string SubscProgramAgent = "4";
        }
        /// <summary>
        /// Empty is "0" and the others are negative codes. As text, "-2" matches only a value that
        /// includes the minus sign.
        /// </summary>
        public class InputCurrentLevelValue {
            public const string Empty = "0";
            public const string Unknown = "-2";
            public const string Remain = "-3";
        }
    }
}
