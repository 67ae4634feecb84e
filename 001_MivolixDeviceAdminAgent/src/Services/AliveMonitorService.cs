/*
 * Answers liveness checks by returning the caller's text unchanged, through one shared instance
 * that handles a single call at a time.
 */
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.DTO;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using log4net;
using System;
using System.Linq;
using System.ServiceModel;

namespace Mivolix.DeviceAdmin.Agent.Services
{
    /// <summary>
    /// 生存確認サービス
    /// </summary>
    [ServiceBehavior(InstanceContextMode= InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class AliveMonitorService : IAliveMonitorService
    {
        /// <inheritdoc/>
        public string EchoBack(string text)
        {
            // No database or helper is touched, so a reply shows only that the service host is
            // reachable; null comes back as null.
            return text;
        }
    }
}
