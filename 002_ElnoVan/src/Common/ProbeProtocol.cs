/*
 * Probe protocols as bits; AllButSNMP is 5 and ALL is 7.
 */
namespace ElnoVan.Common
{
    public enum ProbeProtocol
    {
        ENPC = 1,
        SNMP = 2,
        SLP = 4,
        UnKnown = 8,
        AllButSNMP = ENPC + SLP,
        ALL = ENPC + SNMP + SLP
    }
}
