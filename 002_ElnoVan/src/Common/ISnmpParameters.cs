/*
 * Interface that exposes only the SNMP version a set of parameters uses.
 */
namespace ElnoVan.Common {
    public interface ISnmpParameters
    {
        SnmpVersion Version { get; }
    }
}
