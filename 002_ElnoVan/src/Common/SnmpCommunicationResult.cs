/*
 * Pairs an ENCM_RESULT code from an SNMP exchange with the Variable list it produced.
 */
using System.Collections.Generic;
using ElnoVan.Common.Snmp;

namespace ElnoVan.Common {
    internal class SnmpCommunicationResult {
        public SnmpCommunicationResult(
            BoronCustomClient.ENCM_RESULT result,
            IList<Variable> variables) {
            Result = result;
            Variables = variables;
        }
        /// <summary>
        /// Set only by the constructor; Variables keeps the reference passed in.
        /// </summary>
        public BoronCustomClient.ENCM_RESULT Result { get; private set; }
        public IList<Variable> Variables { get; private set;}
    }
}
