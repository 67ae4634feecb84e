/*
 * Collects the settings every report shares. The constructor reads the application settings once
 * to choose the CSV separator and to copy the paper size and metric flags. It then builds the
 * header item from the report parameter and the container's format. GetLogo can load a PNG logo as
 * a data URI for embedding in a report.
 */
using System;

using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using System.IO;
using System.Reflection;

namespace Mivolix.DeviceAdmin.Agent.Report
{
    public class ReportDataItemBase
    {
        public ReportHeaderItem HeaderItem;
        public int PaperSizeDescription;
        public int IsMetric;
        public string Separator;

        public ReportDataItemBase(ManualReportParameter reportParam, ReportFormatContainer formatContainer, bool bLastDayOfMonth)
        {
            EDAdmin.ComLib.Dto.Option.OptionSettings settings = DBAccessProcedure.GetAppSetting();
            // A DefaultDataSeparator of 0 gives a comma; any other value gives a semicolon.
            Separator = (settings.Forms.DefaultDataSeparator == 0) ? "," : ";";
            PaperSizeDescription = settings.Forms.PaperSizeDescription;
            IsMetric = settings.Forms.IsMetric;
            HeaderItem = new ReportHeaderItem(reportParam, formatContainer.ReportFormat, bLastDayOfMonth);
        }

        /// <summary>
        /// Looks for logo.png in the folder of the running assembly and returns it as a base64 data
        /// URI. If the file is absent, it returns an empty string.
        /// </summary>
        public string GetLogo() {
            // LogoFile
            string logoFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "logo.png");
            // read to byte
            byte[] pdfBytes;
            string logoImage = "";
            if (File.Exists(logoFile)) {
                using (FileStream fs = new FileStream(logoFile, FileMode.Open, FileAccess.Read)) {
                    pdfBytes = new byte[fs.Length];
                    fs.Read(pdfBytes, 0, (int)fs.Length);
                }
                logoImage = "data:image/png;base64," + Convert.ToBase64String(pdfBytes);
            }
            return logoImage;
        }
    }
}
