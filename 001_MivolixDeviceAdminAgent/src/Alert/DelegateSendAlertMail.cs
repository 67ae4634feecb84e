/*
 * Declares the signature of a callback that sends one alert mail and returns a result code.
 */
using Mivolix.DeviceAdmin.Agent.Core;

namespace Mivolix.DeviceAdmin.Agent.Alert
{
    public delegate ResultCodeKind DelegateSendAlertMail(string to,
                                                         string subject,
                                                         string body);
}
