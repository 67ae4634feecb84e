/*
 * Sends an SNMP response to a receiver from a bound local endpoint.
 */
namespace ElnoVan.Common.Snmp {
    using System.Net;

    interface IListenerBinding
    {
        void SendResponse(ISnmpMessage response, EndPoint receiver);
        IPEndPoint Endpoint { get; }
    }
}
