/*
 * Schedule entry contract with a nullable next run time, a settable action, and methods taking the
 * current time.
 */
using System;

using Mivolix.DeviceAdmin.Agent.Core;

namespace Mivolix.DeviceAdmin.Agent.Schedules
{
    public interface IScheduleItem
    {
        DateTime? NextSchedule { get; }
        Action DoAction { get; set; }
        bool OnTime(DateTime now);
        void UpdateNextSchedule(DateTime now);
    }
}
