/*
 * Kinds of MIB definition, numbered from Unknown 0 to Column 5.
 */
using System;

namespace ElnoVan.Common.Snmp
{
    [Serializable]
    public enum DefinitionType
    {
        Unknown = 0,
        OidValueAssignment = 1,
        Scalar = 2,
        Table = 3,
        Entry = 4,
        Column = 5
    }
}
