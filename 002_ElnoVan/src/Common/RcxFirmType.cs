/*
 * Integer codes for firm types, numbered 1 through 16 with no gaps or duplicates.
 */
namespace ElnoVan.Common
{
    /// <summary>
    /// Constant of Firm Type.
    /// It call return from Rcx.dll.
    /// </summary>
    public class RcxFirmType
    {
        /// <summary>
        /// These are plain int constants rather than an enum, so any int value compares against
        /// them directly without a cast.
        /// </summary>
        public const int PRINTSERVER = 1;
        public const int PAGE_OLD = 2;
        public const int SIDM = 3;
        public const int ENSP = 4;
        public const int IJ_FY09 = 5;
        public const int PACKAGE = 6;
        public const int BS = 7;
        public const int IJ_FY10 = 8;
        public const int R41AC2560 = 9;
        public const int Page = 10;
        public const int IJ = 11;
        public const int SCNSERVER = 12;
        public const int SCN_OLD = 13;
        public const int LFP = 14;
        public const int LFP_A2A3 = 15;
        public const int SCN = 16;
    }
}
