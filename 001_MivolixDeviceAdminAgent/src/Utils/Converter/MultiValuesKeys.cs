/*
 * Holds the string keys, grouped by nested class, that name device information items. It also
 * holds two lookup tables that turn a paper-size code, held as a string, into either a localized
 * display name or a short header token. Every constant's value is spelled exactly like its
 * identifier, so renaming one without the other changes the text that gets matched. Both tables
 * use the keys "1" through "74". INPUT's instance table gives text from GlobalResources, while
 * PSC's static table gives a short code and sends many codes to "OT". Apart from those two
 * dictionaries, everything here is a compile-time constant.
 */
using Mivolix.PCC;
using System.Collections.Generic;

namespace Mivolix.DeviceAdmin.Agent.Utils.Converter
{
    /// <summary>
    /// About device information, but the same item from product side has multi key.
    /// </summary>
    public class MultiValuesKeys
    {
        /// <summary>
        /// Empty and without state. Every other member is a const or sits in a nested class, so
        /// callers reach the keys through the type name, e.g. MultiValuesKeys.FPC.FPC_PRT_TPP, and
        /// need no instance of this class.
        /// </summary>
        public MultiValuesKeys()
        {

        }

        /// <summary>
        /// FPC(Flowrate and PageCount Collection) Count
        /// DEFAULT : DEFAULT
        /// </summary>
        public class FPC
        {
            /// <summary>
            /// Four groups of three keys follow: PRT, CPY, FAX and OT, each with the same TPP, MPP
            /// and CPP endings. A new group should repeat all three endings to keep the set
            /// uniform.
            /// </summary>
            public const string FPC_PRT_TPP = "FPC_PRT_TPP";
            public const string FPC_PRT_MPP = "FPC_PRT_MPP";
            public const string FPC_PRT_CPP = "FPC_PRT_CPP";

            public const string FPC_CPY_TPP = "FPC_CPY_TPP";
            public const string FPC_CPY_MPP = "FPC_CPY_MPP";
            public const string FPC_CPY_CPP = "FPC_CPY_CPP";

            public const string FPC_FAX_TPP = "FPC_FAX_TPP";
            public const string FPC_FAX_MPP = "FPC_FAX_MPP";
            public const string FPC_FAX_CPP = "FPC_FAX_CPP";

            public const string FPC_OT_TPP = "FPC_OT_TPP";
            public const string FPC_OT_MPP = "FPC_OT_MPP";
            public const string FPC_OT_CPP = "FPC_OT_CPP";
        }

        /// <summary>
        /// IFC(IMageProcessing Feature Collection) Count
        /// </summary>
        public class IFC
        {
            /// <summary>
            /// Same three-ending pattern as FPC, in three groups STD, OPT and OT. The IFC_ prefix
            /// keeps IFC_OT_TPP distinct from FPC's FPC_OT_TPP, which would otherwise read the
            /// same.
            /// </summary>
            public const string IFC_STD_TPP = "IFC_STD_TPP";
            public const string IFC_STD_MPP = "IFC_STD_MPP";
            public const string IFC_STD_CPP = "IFC_STD_CPP";

            public const string IFC_OPT_TPP = "IFC_OPT_TPP";
            public const string IFC_OPT_MPP = "IFC_OPT_MPP";
            public const string IFC_OPT_CPP = "IFC_OPT_CPP";

            public const string IFC_OT_TPP = "IFC_OT_TPP";
            public const string IFC_OT_MPP = "IFC_OT_MPP";
            public const string IFC_OT_CPP = "IFC_OT_CPP";
        }

        /// <summary>
        /// SCNINPUT(SCaNINPUT)
        /// </summary>
        public class SCNINPUT
        {
            /// <summary>
            /// Ten base keys: five letters (T, C, M, D, S), each with an SS and an SP ending,
            /// listed interleaved rather than grouped by letter.
            /// </summary>
            public const string SCNINPUT_TSS = "SCNINPUT_TSS";
            public const string SCNINPUT_TSP = "SCNINPUT_TSP";
            public const string SCNINPUT_CSS = "SCNINPUT_CSS";
            public const string SCNINPUT_MSS = "SCNINPUT_MSS";
            public const string SCNINPUT_CSP = "SCNINPUT_CSP";
            public const string SCNINPUT_MSP = "SCNINPUT_MSP";
            public const string SCNINPUT_DSS = "SCNINPUT_DSS";
            public const string SCNINPUT_SSS = "SCNINPUT_SSS";
            public const string SCNINPUT_DSP = "SCNINPUT_DSP";
            public const string SCNINPUT_SSP = "SCNINPUT_SSP";

            /// <summary>
            /// Repeats all ten base combinations with an ADF_ infix.
            /// </summary>
            public const string SCNINPUT_ADF_TSS = "SCNINPUT_ADF_TSS";
            public const string SCNINPUT_ADF_CSS = "SCNINPUT_ADF_CSS";
            public const string SCNINPUT_ADF_MSS = "SCNINPUT_ADF_MSS";
            public const string SCNINPUT_ADF_DSS = "SCNINPUT_ADF_DSS";
            public const string SCNINPUT_ADF_SSS = "SCNINPUT_ADF_SSS";
            public const string SCNINPUT_ADF_TSP = "SCNINPUT_ADF_TSP";
            public const string SCNINPUT_ADF_CSP = "SCNINPUT_ADF_CSP";
            public const string SCNINPUT_ADF_MSP = "SCNINPUT_ADF_MSP";
            public const string SCNINPUT_ADF_DSP = "SCNINPUT_ADF_DSP";
            public const string SCNINPUT_ADF_SSP = "SCNINPUT_ADF_SSP";

            /// <summary>
            /// The FB and SF sets carry only the T, C and M letters, six keys each, with no D or S
            /// variants.
            /// </summary>
            public const string SCNINPUT_FB_TSS = "SCNINPUT_FB_TSS";
            public const string SCNINPUT_FB_CSS = "SCNINPUT_FB_CSS";
            public const string SCNINPUT_FB_MSS = "SCNINPUT_FB_MSS";
            public const string SCNINPUT_FB_TSP = "SCNINPUT_FB_TSP";
            public const string SCNINPUT_FB_CSP = "SCNINPUT_FB_CSP";
            public const string SCNINPUT_FB_MSP = "SCNINPUT_FB_MSP";

            public const string SCNINPUT_SF_TSS = "SCNINPUT_SF_TSS";
            public const string SCNINPUT_SF_CSS = "SCNINPUT_SF_CSS";
            public const string SCNINPUT_SF_MSS = "SCNINPUT_SF_MSS";
            public const string SCNINPUT_SF_TSP = "SCNINPUT_SF_TSP";
            public const string SCNINPUT_SF_CSP = "SCNINPUT_SF_CSP";
            public const string SCNINPUT_SF_MSP = "SCNINPUT_SF_MSP";

            /// <summary>
            /// Three keys with the _ERC ending, separate from the SS/SP keys above.
            /// </summary>
            public const string SCNINPUT_JAM_ERC = "SCNINPUT_JAM_ERC";
            public const string SCNINPUT_DFD_ERC = "SCNINPUT_DFD_ERC";
            public const string SCNINPUT_PPN_ERC = "SCNINPUT_PPN_ERC";

            /// <summary>
            /// These three keys lack the SCNINPUT_ prefix, so their text alone does not show their
            /// group, and a match on that prefix would not pick them up.
            /// </summary>
            public const string ADFRR = "ADFRR";
            public const string ADFRC = "ADFRC";
            public const string CHECKSC = "CHECKSC";
        }

        /// <summary>
        /// SCNSCAN(SCaNSCAN)
        /// </summary>
        public class SCNSCAN
        {
            /// <summary>
            /// Three _SC keys that differ only in the AFTCL, AFTFRC and AFTSRC middle part; the
            /// following keys are unprefixed.
            /// </summary>
            public const string SCNSCAN_AFTCL_SC = "SCNSCAN_AFTCL_SC";
            public const string SCNSCAN_AFTFRC_SC = "SCNSCAN_AFTFRC_SC";
            public const string SCNSCAN_AFTSRC_SC = "SCNSCAN_AFTSRC_SC";

            public const string PKTC = "PKTC";

            public const string LST = "LST";

            public const string DPM = "DPM";
        }

        /// <summary>
        /// SCNCHGPT(SCaNess CHanGe PoinT)
        /// </summary>
        public class SCNCHGPT
        {
            /// <summary>
            /// CR and SP, each paired with the SS and SP endings. SCNCHGPT_SP_SP uses SP in both
            /// places, so the middle and final parts must be read by position, not by value.
            /// </summary>
            public const string SCNCHGPT_CR_SS = "SCNCHGPT_CR_SS";
            public const string SCNCHGPT_CR_SP = "SCNCHGPT_CR_SP";
            public const string SCNCHGPT_SP_SS = "SCNCHGPT_SP_SS";
            public const string SCNCHGPT_SP_SP = "SCNCHGPT_SP_SP";
        }

        /// <summary>
        /// STATS(StATuSt)
        /// </summary>
        public class STATS
        {
            public const string STATS_FTL_ERC = "STATS_FTL_ERC";
        }

        /// <summary>
        /// INPUT(INPUT)
        /// </summary>
        public class INPUT
        {
            /// <summary>
            /// Unprefixed keys; PPU, RAR and RAC stand alone, apart from the numbered block below.
            /// </summary>
            public const string PPU = "PPU";
            public const string RAR = "RAR";
            public const string RAC = "RAC";

            /// <summary>
            /// FRR, FRC and FRD repeat for indexes 1 to 5, then once more with an HC prefix. Only
            /// the HC set adds a fourth key, HCFSN, so a loop over indexes 1..5 has to handle the
            /// HC keys separately.
            /// </summary>
            public const string FRR1 = "FRR1";
            public const string FRC1 = "FRC1";
            public const string FRD1 = "FRD1";
            public const string FRR2 = "FRR2";
            public const string FRC2 = "FRC2";
            public const string FRD2 = "FRD2";
            public const string FRR3 = "FRR3";
            public const string FRC3 = "FRC3";
            public const string FRD3 = "FRD3";
            public const string FRR4 = "FRR4";
            public const string FRC4 = "FRC4";
            public const string FRD4 = "FRD4";
            public const string FRR5 = "FRR5";
            public const string FRC5 = "FRC5";
            public const string FRD5 = "FRD5";
            public const string HCFRR = "HCFRR";
            public const string HCFRC = "HCFRC";
            public const string HCFRD = "HCFRD";
            public const string HCFSN = "HCFSN";

            /// <summary>
            /// INPS1 to INPS5 plus HCINPS follow the same 1–5-plus-HC layout, as do PRTINPUT's INR
            /// keys.
            /// </summary>
            public const string INPS1 = "INPS1";
            public const string INPS2 = "INPS2";
            public const string INPS3 = "INPS3";
            public const string INPS4 = "INPS4";
            public const string INPS5 = "INPS5";
            public const string HCINPS = "HCINPS";

            /// <summary>
            /// Instance field, so the dictionary is rebuilt, and GlobalResources.GetString is
            /// called for every entry, each time an INPUT object is created. Keys are the codes "1"
            /// to "74" as strings, so an int code needs ToString() before lookup. The indexer
            /// throws KeyNotFoundException outside that range, e.g. for "0" or "75"; TryGetValue
            /// avoids that. Codes 1, 2, 66 and 67 map to empty text rather than a resource lookup.
            /// </summary>
            public Dictionary<string, string> PaperSizeTypeNameDict = new Dictionary<string, string>()
            {
                {"1","" },
                {"2","" },
                {"3",GlobalResources.GetString("PapaerSizeAuto") },
                {"4",GlobalResources.GetString("PapaerSizeA3") },
                {"5",GlobalResources.GetString("PapaerSizeB4") },
                {"6",GlobalResources.GetString("PapaerSizeA4") },
                {"7",GlobalResources.GetString("PapaerSizeB5") },
                {"8",GlobalResources.GetString("PapaerSizeA5") },
                {"9",GlobalResources.GetString("PapaerSizeB6") },
                {"10",GlobalResources.GetString("PapaerSizeA6") },
                {"11",GlobalResources.GetString("PapaerSizePostcard") },
                {"12",GlobalResources.GetString("PapaerSizeReturnPostcard") },
                {"13",GlobalResources.GetString("PapaerSize4Postcard") },
                {"14",GlobalResources.GetString("PapaerSizeLetter") },
                {"15",GlobalResources.GetString("PapaerSizeHalfLetter") },
                {"16",GlobalResources.GetString("PapaerSizeLegal") },
                {"17",GlobalResources.GetString("PapaerSizeGovernmentLetter") },
                {"18",GlobalResources.GetString("PapaerSizeGovernmentLegal") },
                {"19",GlobalResources.GetString("PapaerSizeUS_B") },
                {"20",GlobalResources.GetString("PapaerSizeExecutive7") },
                {"21",GlobalResources.GetString("PapaerSizeF4") },
                {"22",GlobalResources.GetString("PapaerSizeMonarch") },
                {"23",GlobalResources.GetString("PapaerSizeCommercial10") },
                {"24",GlobalResources.GetString("PapaerSizeEnvelope") },
                {"25",GlobalResources.GetString("PapaerSizeEnvelopeDL") },
                {"26",GlobalResources.GetString("PapaerSizeEnvelopeC4") },
                {"27",GlobalResources.GetString("PapaerSizeEnvelopeC5") },
                {"28",GlobalResources.GetString("PapaerSizeEnvelopeC6") },
                {"29",GlobalResources.GetString("PapaerSizeEnvelope10") },
                {"30",GlobalResources.GetString("PapaerSizeInternationalB5") },
                {"31",GlobalResources.GetString("PapaerSizeYOUKEI0") },
                {"32",GlobalResources.GetString("PapaerSizeYOUKEI1") },
                {"33",GlobalResources.GetString("PapaerSizeYOUKEI3") },
                {"34",GlobalResources.GetString("PapaerSizeYOUKEI4") },
                {"35",GlobalResources.GetString("PapaerSizeYOUKEI6") },
                {"36",GlobalResources.GetString("PapaerSizeCHOUKEI3") },
                {"37",GlobalResources.GetString("PapaerSizeCHOUKEI4") },
                {"38",GlobalResources.GetString("PapaerSizeKAKUKEI2") },
                {"39",GlobalResources.GetString("PapaerSizeKAKUKEI3") },
                {"40",GlobalResources.GetString("PapaerSizeKAKUKEI20") },
                {"41",GlobalResources.GetString("PapaerSizeA3Plus") },
                {"42",GlobalResources.GetString("PapaerSizeA3F") },
                {"43",GlobalResources.GetString("PapaerSizeSRA3") },
                {"44",GlobalResources.GetString("PapaerSizeL_Ban") },
                {"45",GlobalResources.GetString("PapaerSizeKG") },
                {"46",GlobalResources.GetString("PapaerSize2L_Ban") },
                {"47",GlobalResources.GetString("PapaerSize5x8in") },
                {"48",GlobalResources.GetString("PapaerSize8x10in") },
                {"49",GlobalResources.GetString("PapaerSize10x12in") },
                {"50",GlobalResources.GetString("PapaerSize11x14in") },
                {"51",GlobalResources.GetString("PapaerSizeHivision") },
                {"52",GlobalResources.GetString("PapaerSizeSP1") },
                {"53",GlobalResources.GetString("PapaerSizeSP2") },
                {"54",GlobalResources.GetString("PapaerSizeSP3") },
                {"55",GlobalResources.GetString("PapaerSizeSP4") },
                {"56",GlobalResources.GetString("PapaerSizeSP5") },
                {"57",GlobalResources.GetString("PapaerSize16K") },
                {"58",GlobalResources.GetString("PapaerSize8K") },
                {"59",GlobalResources.GetString("PapaerSizeA3Legal") },
                {"60",GlobalResources.GetString("PapaerSizeA3Ledger") },
                {"61",GlobalResources.GetString("PapaerSizeB4Legal") },
                {"62",GlobalResources.GetString("PapaerSizeA4Letter") },
                {"63",GlobalResources.GetString("PapaerSizeA6HAGAKI") },
                {"64",GlobalResources.GetString("PapaerSizeOthers") },
                {"65",GlobalResources.GetString("PapaerSizeUserDefined") },
                {"66","" },
                {"67","" },
                {"68",GlobalResources.GetString("PapaerSize12x18in") },
                {"69",GlobalResources.GetString("PapaerSize8p5x13in") },
                {"70",GlobalResources.GetString("PapaerSizeCard") },
                {"71",GlobalResources.GetString("PapaerSizeBusinessCard") },
                {"72",GlobalResources.GetString("PapaerSizeOficio9") },
                {"73",GlobalResources.GetString("PapaerSizeMexicoOficio") },
                {"74",GlobalResources.GetString("PapaerSizeA5Leaf24Holes") }
            };
        }

        /// <summary>
        ///  MPARTS(M-PARTS)
        /// </summary>
        public class MPARTS
        {
            /// <summary>
            /// Four blocks of four keys: DU, DUC, DUM and DUY, each ending in R, C, D and SN. The
            /// plain DU block is the one without a middle letter.
            /// </summary>
            public const string DUR = "DUR";
            public const string DUC = "DUC";
            public const string DUD = "DUD";
            public const string DUSN = "DUSN";

            public const string DUCR = "DUCR";
            public const string DUCC = "DUCC";
            public const string DUCD = "DUCD";
            public const string DUCSN = "DUCSN";

            public const string DUMR = "DUMR";
            public const string DUMC = "DUMC";
            public const string DUMD = "DUMD";
            public const string DUMSN = "DUMSN";

            public const string DUYR = "DUYR";
            public const string DUYC = "DUYC";
            public const string DUYD = "DUYD";
            public const string DUYSN = "DUYSN";


            /// <summary>
            /// PTB has the R, C and D endings but no SN key, unlike the DU blocks above.
            /// </summary>
            public const string PTBR = "PTBR";
            public const string PTBC = "PTBC";
            public const string PTBD = "PTBD";

            /// <summary>
            /// FPCV is a plain key here and not one of the FPC class's keys, whose values all start
            /// with FPC_.
            /// </summary>
            public const string FPCV = "FPCV";

        }
        /// <summary>
        /// PSC(Plain paper SettingCounter)
        /// </summary>
        public class PSC
        {
            /// <summary>
            /// Short unprefixed keys; STP/DTP and the four MPP/CPP keys split on a leading S or D.
            /// </summary>
            public const string STP = "STP";
            public const string DTP = "DTP";

            public const string SMPP = "SMPP";
            public const string SCPP = "SCPP";
            public const string DMPP = "DMPP";
            public const string DCPP = "DCPP";

            public const string SPCM = "SPCM";

            /// <summary>
            /// Equals the "OT" literal used throughout PaperSizeHeaderDict, but the table spells
            /// out the literal rather than referencing this constant, so changing one does not
            /// change the other.
            /// </summary>
            public const string PAPERNAME_OTHER = "OT";

            /// <summary>
            /// Static and shared process-wide; as a public mutable Dictionary, any Add or
            /// assignment changes it for every caller. It shares the "1"–"74" keys with
            /// INPUT.PaperSizeTypeNameDict, so one code gives a display name there and a header
            /// token here. Many codes fall back to "OT", including 1 to 3, where the other table
            /// differs. Some tokens repeat, e.g. "59" and "60" both give "A3L", so a token cannot
            /// be turned back into a single code. Missing keys throw on the indexer.
            /// </summary>
            public static Dictionary<string, string> PaperSizeHeaderDict
                = new Dictionary<string, string>()
                {
                    {"1","OT" },
                    {"2","OT" },
                    {"3","OT" },
                    {"4","A3"},
                    {"5","B4"},
                    {"6","A4"},
                    {"7","B5"},
                    {"8","A5"},
                    {"9","B6"},
                    {"10","A6"},
                    {"11","H"},
                    {"12","WH"},
                    {"13","QH"},
                    {"14","LT"},
                    {"15","HLT"},
                    {"16","LG"},
                    {"17","GLT"},
                    {"18","GLG"},
                    {"19","OT"},
                    {"20","EX"},
                    {"21","F4"},
                    {"22","MN"},
                    {"23","C10"},
                    {"24","EV"},
                    {"25","DL"},
                    {"26","OT"},
                    {"27","C5"},
                    {"28","C6"},
                    {"29","OT"},
                    {"30","IB5"},
                    {"31","Y0"},
                    {"32","OT"},
                    {"33","OT"},
                    {"34","Y4"},
                    {"35","Y6"},
                    {"36","CK3"},
                    {"37","CK4"},
                    {"38","KK2"},
                    {"39","KK3"},
                    {"40","OT"},
                    {"41","A3W"},
                    {"42","A3F"},
                    {"43","OT"},
                    {"44","OT"},
                    {"45","OT"},
                    {"46","OT"},
                    {"47","OT"},
                    {"48","OT"},
                    {"49","OT"},
                    {"50","OT"},
                    {"51","OT"},
                    {"52","OT"},
                    {"53","OT"},
                    {"54","OT"},
                    {"55","OT"},
                    {"56","OT"},
                    {"57","OT"},
                    {"58","OT"},
                    {"59","A3L"},
                    {"60","A3L"},
                    {"61","B4L"},
                    {"62","A4L"},
                    {"63","A6H"},
                    {"64","OT"},
                    {"65","CTM"},
                    {"66","OT"},
                    {"67","OT"},
                    {"68","OT"},
                    {"69","OT"},
                    {"70","OT"},
                    {"71","OT"},
                    {"72","OT"},
                    {"73","OT"},
                    {"74","OT"}
                };
        }

        /// <summary>
        /// FINISHER
        /// </summary>
        public class FINISHER
        {
            /// <summary>
            /// Two unrelated keys that both end in SN.
            /// </summary>
            public const string FINSN = "FINSN";
            public const string MUSN = "MUSN";
        }

        /// <summary>
        /// PRTINPUT(PRINTSINPUT)
        /// </summary>
        public class PRTINPUT
        {
            public const string INR1 = "INR1";
            public const string INR2 = "INR2";
            public const string INR3 = "INR3";
            public const string INR4 = "INR4";
            public const string INR5 = "INR5";
            public const string HCINR = "HCINR";
        }

        /// <summary>
        /// PERIPHERAL
        /// </summary>
        public class PERIPHERAL
        {
            public const string CRST = "CRST";
        }

        /// <summary>
        /// EASET(EasySetup)
        /// </summary>
        public class EASET
        {
            /// <summary>
            /// EASET_EXEC_ST and EASET_EN_EXEC_ST differ only by the EN_ infix; EASET_EN_CODATE has
            /// no plain counterpart here.
            /// </summary>
            public const string EASET_TYPE = "EASET_TYPE";
            public const string EASET_EN_CODATE = "EASET_EN_CODATE";
            public const string EASET_EXEC_ST = "EASET_EXEC_ST";
            public const string EASET_EN_EXEC_ST = "EASET_EN_EXEC_ST";
        }

        /// <summary>
        /// LWCS(Library Wifi CertifiCate Setting)
        /// </summary>
        public class LWCS
        {
            /// <summary>
            /// Three separate literal keys; LWCS_ST_ERR is its own constant and value, not a join
            /// of the other two.
            /// </summary>
            public const string LWCS_ST = "LWCS_ST";
            public const string LWCS_ERR = "LWCS_ERR";
            public const string LWCS_ST_ERR = "LWCS_ST_ERR";
        }
    }
}
