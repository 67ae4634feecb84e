/*
 * SNMP generic trap codes, numbered 0 to 6 in declaration order from ColdStart to
 * EnterpriseSpecific.
 */
using System;

namespace ElnoVan.Common.Snmp {
    [Serializable]
    enum GenericCode
    {
        ColdStart,
        WarmStart,
        LinkDown,
        LinkUp,
        AuthenticationFailure,
        EgpNeighborLoss,
        EnterpriseSpecific
    }
}
