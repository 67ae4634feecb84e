/*
 * Holds an authentication result sent to the device and turns AuthRequestType and MessageIdType
 * values into the strings stored in action and message_id. The constructor adds all five field
 * names to the inherited OptionalParameters collection. SetAction and SetMessageId each look their
 * argument up in a static dictionary, so a value with no entry throws KeyNotFoundException.
 */
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Enum;
using System.Collections.Generic;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    public class AuthResultInputData : MivolixHelloApiData
    {
        public AuthResultInputData() :
            base()
        {
            // Each string matches a property name below exactly, so renaming a property means
            // changing its string here too.
            OptionalParameters.Add("action");
            OptionalParameters.Add("message_id");
            OptionalParameters.Add("card_id");
            OptionalParameters.Add("id_number");
            OptionalParameters.Add("domain_list");
        }
        
        public string action { get; set; }
        public string message_id { get; set; }
        public string card_id { get; set; }
        public string id_number { get; set; }
        public IEnumerable<string> domain_list { get; set; }
        
        /// <summary>
        /// Sets auth response message_id to command
        /// </summary>
        public void SetMessageId(MessageIdType messageType)
        {
            // For example, MessageIdType.LogoutSucceeded stores "logout_succeeded"; a type missing
            // from MessageIdTypeMap throws here and leaves message_id unchanged.
            this.message_id = MessageIdTypeMap[messageType];
        }

        /// <summary>
        /// Sets auth request 'action' to command
        /// </summary>
        public void SetAction(AuthRequestType requestType)
        {
            // For example, AuthRequestType.SetDomainList stores "set_domain_list", which pairs
            // with filling domain_list.
            this.action = AuthRequestTypeMap[requestType];
        }

        /// <summary>
        /// The dictionary is static, so all instances share it, and it is only read after
        /// initialization.
        /// </summary>
        private static readonly Dictionary<MessageIdType, string> MessageIdTypeMap = new Dictionary<MessageIdType, string>
        {
            {MessageIdType.AuthSucceded, "auth_succeeded"},
            {MessageIdType.RegistrationSucceeded, "registration_succeeded"},
            {MessageIdType.PrintjobNotready, "printjob_notready"},
            {MessageIdType.PrintjobEmpty, "printjob_empty"},
            {MessageIdType.QuotaExceeded, "quota_exceeded"},
            {MessageIdType.JobRemaining, "job_remaining"},
            {MessageIdType.ForbiddenDevice, "forbidden_device"},
            {MessageIdType.UnavailableTime, "unavailable_time"},
            {MessageIdType.UnregisteredCard, "unregisterd_card"},
            {MessageIdType.IdcardRegistrationLimit, "idcard_registration_limit"},
            {MessageIdType.AuthFailed, "auth_failed"},
            {MessageIdType.DisabledDevice, "disabled_device"},
            {MessageIdType.ServerError, "server_error"},
            {MessageIdType.LogoutSucceeded, "logout_succeeded"},
            {MessageIdType.NoMessage, "no_message"}
        };

        private static readonly Dictionary<AuthRequestType, string> AuthRequestTypeMap = new Dictionary<AuthRequestType, string>
        {
            {AuthRequestType.ShowBuiltinMessage, "show_builtin_message"},
            {AuthRequestType.PinForAuth, "pin_for_auth"},
            {AuthRequestType.PinForRegistration, "pin_for_registration"},
            {AuthRequestType.AuthForRegistration, "auth_for_registration"},
            {AuthRequestType.SetDomainList, "set_domain_list"}
        };
    }
}
