/*
 * Community identifier choices: None 0 and Serial 1.
 */
namespace ElnoVan.Common
{
    public enum SnmpCommunityIdentifier
    {
        None,
        Serial
    }
}
