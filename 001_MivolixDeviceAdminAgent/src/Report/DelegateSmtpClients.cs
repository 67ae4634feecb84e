/*
 * Declares a delegate type taking one ManualReportParameter and returning nothing.
 */
using Mivolix.DeviceAdmin.Agent.Core;

namespace Mivolix.DeviceAdmin.Agent.Report
{
	internal delegate void DelegateSmtpClient(ManualReportParameter ReportData);
}
