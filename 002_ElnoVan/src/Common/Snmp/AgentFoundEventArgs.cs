/*
 * Carries the endpoint of an SNMP agent and a Variable together as event data, both set once in
 * the constructor and read-only from outside.
 */
using System;
using System.Net;

namespace ElnoVan.Common.Snmp
{
    /// <summary>
    /// Event argument for AgentFound event.
    /// </summary>
    sealed class AgentFoundEventArgs : EventArgs
    {
        public IPEndPoint Agent { get; private set; }

        public Variable Variable { get; private set; }

        public AgentFoundEventArgs(IPEndPoint agent, Variable variable)
        {
            Agent = agent;
            Variable = variable;
        }
    }
}
