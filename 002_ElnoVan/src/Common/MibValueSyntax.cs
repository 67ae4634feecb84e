/*
 * Groups small enums for MIB value syntaxes; the first member of each is 0, except that
 * SheetsReply starts with Error at -1.
 */
namespace ElnoVan.Common
{
    public static class MibValueSyntax
    {
        public enum AllowProhibit { Allow, Prohibit }
        public enum DisableEnable { Disable, Enable }
        public enum MibAccessSupport { NotSupport, RevA, RevB, RevE, RevF }
        public enum SheetsReply { Error = -1, NoError }
    }
}
