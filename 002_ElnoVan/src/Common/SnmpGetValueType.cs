/*
 * Ways an SNMP get value is turned into text, from plain or hex strings to several localized
 * forms.
 */
namespace ElnoVan.Common
{
    public enum SnmpGetValueType
    {
        String,
        HexString,
        LocalizedString,
        ConsoleLocalizedString,
        ScanLocalizedString,
        EpHrLocalizedString
    }
}
