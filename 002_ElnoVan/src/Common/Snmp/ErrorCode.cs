using System;

namespace ElnoVan.Common.Snmp
{
    /// <summary>
    /// Declaration order sets values 0 to 18 to match SNMP error-status numbers, so inserting or
    /// reordering members breaks that match.
    /// </summary>
    [Serializable]
    enum ErrorCode
    {
        /// <summary>
        /// 
        /// The request executed successfully.
        /// 
        /// </summary>
        NoError,
        /// <summary>
        /// 
        /// The SNMP packet was too large for SNMPv1 networks.
        /// 
        /// </summary>
        TooBig,
        /// <summary>
        /// 
        /// The requested OID value was not found in the view.
        /// 
        /// </summary>
        NoSuchName,
        /// <summary>
        /// 
        /// Only valid for SNMPv1 networks. This is typically returned when an incorrect value syntax was specified.
        /// 
        /// </summary>
        BadValue,
        /// <summary>
        /// 
        /// Not used in SNMPv2. The requested OID value is not writable.
        /// 
        /// </summary>
        ReadOnly,
        /// <summary>
        /// 
        /// Only used in SNMPv1. A general error occurred when processing the request.
        /// 
        /// </summary>
        GenError,
        /// <summary>
        /// 
        /// Not valid for SNMPv1 networks. The requestor does not have permission to perform this type of request (for example, a write request with a read-only community string).
        /// 
        /// </summary>
        NoAccess,
        /// <summary>
        /// 
        /// Not valid for SNMPv2 networks. Defines an incorrect value type or length for OID with defined value type in MIB.
        /// 
        /// </summary>
        WrongType,
        /// <summary>
        /// 
        /// Not used in SNMPv2 networks.
        /// 
        /// </summary>
        WrongLength,
        /// <summary>
        /// 
        /// Not used in SNMPv2 networks.
        /// 
        /// </summary>
        WrongEncoding,
        /// <summary>
        /// 
        /// Not used in SNMPv2. The SNMP agent cannot set the value to the requested value.
        /// 
        /// </summary>
        WrongValue,
        /// <summary>
        /// 
        /// Not used in SNMPv2.
        /// 
        /// </summary>
        NoCreation,
        /// <summary>
        /// 
        /// Indicates the value cannot be set to the requested value. either because the internal value is invalid or the specified value is invalid.
        /// 
        /// </summary>
        InconsistentValue,
        /// <summary>
        /// 
        /// Indicates the private MIB value cannot be accessed because the operation failed, but the problem is not related to any of the SNMP versions.
        /// 
        /// </summary>
        ResourceUnavailable,
        /// <summary>
        /// 
        /// Not used in SNMPv2.
        /// 
        /// </summary>
        CommitFailed,
        /// <summary>
        /// 
        /// Not used in SNMPv2
        /// 
        /// </summary>
        UndoFailed,
        /// <summary>
        /// 
        /// Indicates an authorization failure for privileged operations/values.
        /// 
        /// </summary>
        AuthorizationError,
        /// <summary>
        /// 
        /// Indicates the OID value is not writable (read-only value).
        /// 
        /// </summary>
        NotWritable,
        /// <summary>
        /// 
        /// Indicates that the SNMP specified for the object is not in the view.
        /// 
        /// </summary>
        InconsistentName
    }
}
