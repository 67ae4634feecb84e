/*
 * Contract for SNMP authentication: turns a password and engine ID into a key and computes a
 * message digest from the header, security parameters and data.
 */
namespace ElnoVan.Common.Snmp {
    interface IAuthenticationProvider
    {
        byte[] PasswordToKey(byte[] password, byte[] engineId);
        OctetString ComputeHash(VersionCode version, ISegment header, SecurityParameters parameters, ISnmpData data, IPrivacyProvider privacy);
        OctetString CleanDigest { get; }
    }
}
