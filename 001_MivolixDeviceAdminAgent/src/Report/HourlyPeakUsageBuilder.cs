/*
 * Turns hourly device counter data into a usage report, grouped by device group, that can be
 * rendered as HTML, CSV or PDF. SetData is called once for each batch of collected data. It
 * accumulates everything in DataInfo: the dates, the time-range keys under each date, each
 * device's item values under each time-range key, each group's member list and the header text.
 * The three Create methods then walk the same nesting of group, date, time range and device,
 * writing one row per device and time range, followed by daily, group and grand totals. PDF output
 * is paged: totals are precomputed into the m_ fields, ref indices let the grid resume on the next
 * page, and each page is saved as a temporary file before the files are merged. CreatePdf empties
 * most of DataInfo's collections once it has drawn them, so HTML and CSV output has to be produced
 * before it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Mivolix.Core;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using Mivolix.PCC;
using Spire.Pdf;
using Spire.Pdf.Grid;
using Spire.Pdf.Graphics;
using System.Threading.Tasks;

namespace Mivolix.DeviceAdmin.Agent.Report
{
    /// <summary>
    /// Layout values such as m_Margin, m_RowHeight, m_PageNumHeight, m_WidthDataGridColumn and the
    /// grid fonts are inherited from PdfReportBuilderBase, as are the page, header-grid, merge and
    /// temporary-folder helpers called below.
    /// </summary>
    public class HourlyPeakUsageBuilder : PdfReportBuilderBase
    {
        /// <summary>
        /// Grand totals per collect item for the PDF report, filled by SetTotalData over every
        /// group, date, time range and device. The keys are every totalization item in
        /// DataInfo.Items, total-count items included.
        /// </summary>
        private Dictionary<string, decimal> m_GrandTotals;
        /// <summary>
        /// Totals keyed by group name, then by collect item; SetGroupFooter reads them for each
        /// group's subtotal row.
        /// </summary>
        private Dictionary<string, Dictionary<string, decimal>> m_GroupTotalsDict;
        /// <summary>
        /// Totals keyed by group name, then by the short date string from DataInfo.DateRange, then
        /// by collect item; SetGridData reads them when it writes a daily total row.
        /// </summary>
        private Dictionary<string, Dictionary<string, Dictionary<string, decimal>>> m_GroupDailyTotalsDict;

        /// <summary>
        /// State shared between SetData and the Create methods: header values, item lists, the date
        /// and time-range lists, and the repositories keyed by time-range text and by group name.
        /// </summary>
        public ReportDataItem DataInfo { get; set; }

        /// <summary>
        /// The report parameters, formats and last-day-of-month flag go straight into
        /// ReportDataItem, which holds the item lists and header values every method here reads.
        /// </summary>
        public HourlyPeakUsageBuilder(ManualReportParameter reportParam, ReportFormatContainer formatContainer, bool bLastDayOfMonth)
        {
            DataInfo = new ReportDataItem(reportParam, formatContainer, bLastDayOfMonth);
        }

        /// <summary>
        /// Adds one batch of collected data. dateValue supplies the date bucket for every item in
        /// the batch, while each item's own CollectedDateTime supplies its time-range key.
        /// </summary>
        public void SetData(DateTime dateValue, List<ReportDataContainer> reportHourlyData)
        {
            var collectDevicesInHourly = new Dictionary<long, List<DataCollectInfo>>();
            var groupMembers = new List<GroupMember>();
            // Holds the key of the most recent item. After each group's device loop it is the key
            // under which that group's device data is filed, and it is not reset between groups.
            string keyOfDateRangeDictionary = "";
            string groupName = "";
            // Every time range in this batch is listed under this short date of dateValue, not
            // under the date of each item's CollectedDateTime.
            string formatedDateString = dateValue.ToShortDateString();
            DateTimeFormatInfo dateTimeFormatInfo = null;
            // Also returns a cloned culture format whose ShortTimePattern may have been cut down
            // to the hour and any AM/PM designator; the "t" format below uses it.
            bool isOnlyHourTimeFormat = GetOnlyHourTimeFormat(out dateTimeFormatInfo);

            foreach (var groupItem in reportHourlyData)
            {
                groupName = groupItem.GroupName;

                foreach (var item in groupItem.DeviceCollectData)
                {
                    // Hour-only culture pattern: the key is "<short date> <start> - <end>", with
                    // the end one hour later and formatted the same way. For an "h:mm tt" culture
                    // a 9:15 reading gives "<date> 9 AM - 10 AM", because the trimmed pattern
                    // drops the minutes.
                    if (isOnlyHourTimeFormat)
                    {
                        string formatedStringBegin = item.CollectedDateTime.ToString("t", dateTimeFormatInfo);
                        string formatedStringEnd = item.CollectedDateTime.AddHours(1).ToString("t", dateTimeFormatInfo);
                        keyOfDateRangeDictionary = string.Format("{0} {1} - {2}", item.CollectedDateTime.ToShortDateString(), formatedStringBegin, formatedStringEnd);
                    }
                    else
                    {
                        // Used when no hour token was found: the hours are printed as two-digit
                        // numbers, so 9:15 gives "09 - 10". Hour + 1 is not wrapped, so the 23
                        // o'clock hour gives "23 - 24".
                        keyOfDateRangeDictionary = string.Format("{0} {1:00} - {2:00}", item.CollectedDateTime.ToShortDateString(), item.CollectedDateTime.TimeOfDay.Hours, item.CollectedDateTime.TimeOfDay.Hours + 1);
                    }

                    // For a date already seen, the key is appended to its list only if absent, so
                    // each date's time ranges stay unique and in first-seen order. A new date
                    // starts a list holding just this key.
                    if (DataInfo.DateRange.Contains(formatedDateString))
                    {
                        List<string> timeRanges = DataInfo.TimeRange[formatedDateString];

                        if (!timeRanges.Contains(keyOfDateRangeDictionary))
                        {
                            timeRanges.Add(keyOfDateRangeDictionary);
                            DataInfo.TimeRange[formatedDateString] = timeRanges;
                        }
                    }
                    else
                    {
                        DataInfo.DateRange.Add(formatedDateString);
                        DataInfo.TimeRange.Add(formatedDateString, new List<string>() { keyOfDateRangeDictionary });
                    }

                    // Devices are listed in the order their data arrived, and this order becomes
                    // the group's row order in every output.
                    groupMembers.Add(new GroupMember() { DeviceId = item.Device.Id });

                    // ReportConverter is handed this device's collected values and the report item
                    // list before the values are read below.
                    ReportConverter.SummaryParperValues(item.CollectData, DataInfo.Items);

                    List<DataCollectInfo> deviceCollectInfoList = new List<DataCollectInfo>();

                    // Technical information collection items except paper feeder information and output counter information
                    foreach (var collectitem in DataInfo.Items.Where(x => x.ItemType == (int)CollectItemType.TechnicalCollectItem))
                    {
                        // A technical item is copied only when the device reported a value for it,
                        // so a missing key leaves that column empty in every output.
                        if (item.CollectData.ContainsKey(collectitem.CollectItem))
                        {
                            deviceCollectInfoList.Add(new DataCollectInfo() { DeviceId = item.Device.Id, ItemName = collectitem.CollectItem, ItemValue = item.CollectData[collectitem.CollectItem] });
                        }
                    }

                    // Paper feeder information and output counter information
                    foreach (var collectitem in DataInfo.ItemsAddStatus.Where(x => x.ItemType == (int)CollectItemType.MIBCollectItem))
                    {
                        // Every MIB item from ItemsAddStatus is added, whatever GetDeviceData
                        // returns for this device.
                        DataCollectInfo dataCollectInfo = DataInfo.GetDeviceData(collectitem, item);
                        deviceCollectInfoList.Add(dataCollectInfo);
                    }

                    // Dictionary.Add throws ArgumentException for a repeated key, and this
                    // dictionary gathers devices across all groups of the batch, so a device id
                    // may appear only once per call.
                    collectDevicesInHourly.Add(item.Device.Id, deviceCollectInfoList);
                }

                // The batch's device dictionary is filed under the last computed key. If that key
                // exists, only device ids not already present are copied in, so an earlier batch's
                // values are kept for a repeated device. Otherwise the dictionary instance itself
                // is stored, so devices added to it later in this call also appear under that key.
                if (DataInfo.CollectItemsRepository.ContainsKey(keyOfDateRangeDictionary))
                {
                    foreach (var dic in collectDevicesInHourly)
                    {
                        if (!DataInfo.CollectItemsRepository[keyOfDateRangeDictionary].ContainsKey(dic.Key))
                        {
                            DataInfo.CollectItemsRepository[keyOfDateRangeDictionary].Add(dic.Key, dic.Value);
                        }
                    }
                }
                else
                {
                    DataInfo.CollectItemsRepository.Add(keyOfDateRangeDictionary, collectDevicesInHourly);
                }

                // Inside this loop reportHourlyData.Count is always positive, so the test that
                // matters is whether the group is new. Only the first batch that names a group
                // registers its header text and member list; later batches for that group add data
                // but leave the members unchanged.
                if (reportHourlyData.Count > 0 && !DataInfo.GroupNames.Contains(groupName))
                {
                    // Builds the comma-separated "grouped by" header value, e.g. "A", then "A, B"
                    // after a second new group.
                    DataInfo.HeaderItem.GroupedByValue += DataInfo.HeaderItem.GroupedByValue == "" ? groupName : ", " + groupName;
                    DataInfo.GroupNames.Add(groupName);
                    DataInfo.GroupMembersRepository.Add(groupName, groupMembers);
                }
            }

            //When the log gets empty, add a date range.
            if (!DataInfo.DateRange.Contains(formatedDateString))
            {
                // Registers one key for dateValue's own hour so that the date still gets a row.
                // Nothing is added to CollectItemsRepository, so unless that key already holds
                // device data, the rows for this time range show empty value cells.
                if (isOnlyHourTimeFormat)
                {
                    string formatedStringBegin = dateValue.ToString("t", dateTimeFormatInfo);
                    string formatedStringEnd = dateValue.AddHours(1).ToString("t", dateTimeFormatInfo);
                    keyOfDateRangeDictionary = string.Format("{0} {1} - {2}", formatedDateString, formatedStringBegin, formatedStringEnd);
                }
                else
                {
                    // The same numeric "HH - HH+1" form used for items, taken from dateValue's
                    // hour.
                    keyOfDateRangeDictionary = string.Format("{0} {1:00} - {2:00}", formatedDateString, dateValue.Hour, dateValue.Hour + 1);
                }

                DataInfo.DateRange.Add(formatedDateString);
                DataInfo.TimeRange.Add(formatedDateString, new List<string>() { keyOfDateRangeDictionary });
            }
        }

        /// <summary>
        /// Renders the accumulated data as one HTML string. The head holds the usage stylesheet;
        /// the body holds the logo header, the preface table and one table per group.
        /// </summary>
        public string CreateHtml(ReportCreateParameter reportJobParameter)
        {
            string resultHtml = null;
            // Title/value pairs for the preface. The values are lambdas, so HeaderItem is read
            // only when the preface is written, after SetData has built GroupedByValue.
            List<KeyValuePair<string, Func<string>>> prefaceActionRepository = new List<KeyValuePair<string, Func<string>>>()
            {
                new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.ReportTypeTitle, () => DataInfo.HeaderItem.ReportTypeValue),
                new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.CreatedDateTitle, () => DataInfo.HeaderItem.CreatedDateValue),
                new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.GroupedByTitle, () => DataInfo.HeaderItem.GroupedByValue),
                new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.SortedByTitle, () => DataInfo.HeaderItem.SortedByValue),
                new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.DateRangeTitle, () => DataInfo.HeaderItem.DateRangeValue),
            };

            // The writer is disposed at the end of this block, so its text is captured with
            // ToString inside it.
            using (var writer = new HtmlReportWriter())
            {
                writer.Title = GlobalResources.GetString("MivolixDeviceAdminReport");

                // The first callback fills the document head and the second fills the body; both
                // run during this call.
                writer.WriteHtmlDocument(
                        () =>
                        {
                            writer.WriteHtmlElement(
                                "style", new HtmlReportWriter.HtmlElementAttributes() { { "type", "text/css" } },
                                () =>
                                {
                                    writer.WriteInnerHtml(HtmlReportHelper.CssForUsage);
                                });
                        },
                        () =>
                        {
                            writer.WriteHtmlDivisionElement(
                                null, "container",
                                () =>
                                {
                                    HtmlReportHelper.WriteReportHeader(writer, writer.Title, this.DataInfo.GetLogo());
                                    HtmlReportHelper.WriteReportPreface(writer, prefaceActionRepository);

                                    // The group tables follow the header and preface inside the
                                    // same container division.
                                    WriteHtmlBodyContents(writer, reportJobParameter);
                                });
                        });

                // Taken before the using block ends, while the writer still holds the generated
                // markup.
                resultHtml = writer.ToString();
            }

            return resultHtml;
        }

        /// <summary>
        /// Writes one table per group, in DataInfo.GroupNames order, with rows nested date, time
        /// range, member device. Running totals are added in the same pass, so each daily, group
        /// and grand total row sums the raw item values of the rows written before it.
        /// </summary>
        private void WriteHtmlBodyContents(HtmlReportWriter writer, ReportCreateParameter reportJobParameter)
        {
            // Only totalization items that are not total-count items get a running total. The
            // template is copied for each scope, so every copy starts at zero with the same keys.
            var templateTotals = new Dictionary<string, decimal>();
            foreach (var item in this.DataInfo.Items.Where(x => this.DataInfo.IsTotalizationItems(x) && !this.DataInfo.IsTotalCountItems(x)))
            {
                templateTotals.Add(item.CollectItem, decimal.Zero);
            }

            // Grand totals span all groups and are printed once, after the last group's rows.
            var grandTotals = new Dictionary<string, decimal>(templateTotals);

            foreach (var group in this.DataInfo.GroupNames)
            {
                // A fresh zeroed copy for each group, so subtotals never carry over from the
                // previous table.
                var groupTotals = new Dictionary<string, decimal>(templateTotals);

                HtmlReportHelper.WriteGroupName(writer, group);

                writer.WriteHtmlTableElement(null, "data", () =>
                {
                    this.WriteDataColumnHeader(writer);

                    foreach (var date in DataInfo.DateRange)
                    {
                        var dailyTotals = new Dictionary<string, decimal>(templateTotals);

                        // Time ranges come in the order SetData first saw them for this date.
                        foreach (var time in DataInfo.TimeRange[date])
                        {
                            // A time range with no stored device data, such as one registered for
                            // an empty batch, yields null here, and every device row then gets an
                            // empty list.
                            var collectDevicesRepository = DataInfo.CollectItemsRepository.ContainsKey(time) ? DataInfo.CollectItemsRepository[time] : null;
                            // Only the first device row of each time range shows the time text;
                            // the variable is cleared after that row.
                            var dateTextDisplay = time;

                            // Each member produces one row per time range, even when it reported
                            // nothing for that range.
                            foreach (var device in DataInfo.GroupMembersRepository[group])
                            {
                                writer.WriteHtmlTableRowElement(null, null, () =>
                                {
                                    writer.WriteHtmlTableDetailElement(null, null, () => writer.WriteInnerText(dateTextDisplay));

                                    // Output a data for each device where date matches.
                                    var deviceCollectInfoList = collectDevicesRepository != null && collectDevicesRepository.ContainsKey(device.DeviceId) ? collectDevicesRepository[device.DeviceId] : new List<DataCollectInfo>();

                                    foreach (var item in this.DataInfo.Items)
                                    {
                                        // This return leaves only the row callback. The loops
                                        // above carry on, so later rows are still started but stop
                                        // at their first item; cancellation shortens the rows
                                        // rather than ending the method.
                                        if (reportJobParameter.IsCancelRequested) return;

                                        // The first entry with a matching item name is used; no
                                        // match yields null and an empty cell.
                                        var data = deviceCollectInfoList.Where(x => x.ItemName == item.CollectItem).FirstOrDefault();

                                        if ((this.DataInfo.IsTotalizationItems(item) && !this.DataInfo.IsTotalCountItems(item)))
                                        {
                                            // The displayed text goes through GetPageCountValue
                                            // and then ConvertTotalizationItemValue with the
                                            // metric setting. The totals below are fed from the
                                            // raw ItemValue instead.
                                            string value = data == null ? null : this.DataInfo.GetPageCountValue(data.ItemName, data.ItemValue);
                                            value = data == null ? null : this.ConvertTotalizationItemValue(value, data.ItemName, this.DataInfo.IsMetric);
                                            writer.WriteHtmlTableDetailElement(null, "num", () => writer.WriteInnerText(value));

                                            decimal dValue;
                                            // TryParse leaves 0 when the value is null or is not a
                                            // decimal in the current culture, so missing or
                                            // non-numeric readings add nothing. A reading of
                                            // "1200" adds 1200 to the daily, group and grand
                                            // totals alike.
                                            decimal.TryParse(data?.ItemValue, out dValue);

                                            dailyTotals[item.CollectItem] += dValue;
                                            groupTotals[item.CollectItem] += dValue;
                                            grandTotals[item.CollectItem] += dValue;
                                        }
                                        else
                                        {
                                            string value = data?.ItemValue;

                                            // Total-count items get the numeric cell class but are
                                            // printed as collected and never summed.
                                            if (this.DataInfo.IsTotalCountItems(item))
                                            {
                                                writer.WriteHtmlTableDetailElement(null, "num", () => writer.WriteInnerText(value));
                                            }
                                            else
                                            {
                                                writer.WriteHtmlTableDetailElement(null, null, () => writer.WriteInnerText(value));
                                            }
                                        }
                                    }
                                });

                                // For the second and subsequent lines, do not display date.
                                dateTextDisplay = null;
                            }
                        }

                        // Written once per date, after all of that date's time ranges and devices.
                        this.WriteDataTotal(writer, "total", GlobalResources.GetString("DailyTotal"), dailyTotals);
                        // Sleep(0) gives up the rest of this thread's time slice to other ready
                        // threads between dates.
                        System.Threading.Thread.Sleep(0);
                    }

                    this.WriteDataTotal(writer, "total2", GlobalResources.GetString("SubTotal"), groupTotals);

                    // Compares against the last group name by value. SetData adds each name only
                    // once, so this matches only the final table, which then also carries the
                    // blank line and grand total.
                    if (group == this.DataInfo.GroupNames.Last()) //Last group
                    {
                        this.WriteDataBlankLine(writer);
                        this.WriteDataTotal(writer, "total3", GlobalResources.GetString("Total"), grandTotals);
                    }
                });
            }
        }

        /// <summary>
        /// The header row has a date-and-time column followed by one column per entry of
        /// DataInfo.Items, in the same order the data cells are written.
        /// </summary>
        private void WriteDataColumnHeader(HtmlReportWriter writer)
        {
            writer.WriteHtmlTableRowElement(null, "colheader", () =>
            {
                writer.WriteHtmlTableDetailElement(null, null, () => writer.WriteInnerTextWrappedinDivision(GlobalResources.GetString("DateAndTime")));

                foreach (var item in this.DataInfo.Items)
                {
                    // Each title is the localized name looked up by the item's CollectItem key.
                    string title = this.DataInfo.MibCultureNames[item.CollectItem];
                    writer.WriteHtmlTableDetailElement(null, null, () => writer.WriteInnerTextWrappedinDivision(title));
                }
            });
        }

        /// <summary>
        /// A spacer row with the same cell count as the data rows, so the grand total row below
        /// lines up with them.
        /// </summary>
        private void WriteDataBlankLine(HtmlReportWriter writer)
        {
            writer.WriteHtmlTableRowElement(null, null, () =>
            {
                // The non-breaking space is written as raw HTML rather than as text, so the entity
                // is emitted as is.
                writer.WriteHtmlTableDetailElement(null, null, () => writer.WriteInnerHtml("&nbsp;"));

                foreach (var item in this.DataInfo.Items)
                {
                    writer.WriteHtmlTableDetailElement(null, null, null);
                }
            });
        }

        /// <summary>
        /// Writes one totals row with the given CSS class. totals must hold every totalization,
        /// non-total-count item of DataInfo.Items, which the template copies do; all other columns
        /// get empty cells.
        /// </summary>
        private void WriteDataTotal(HtmlReportWriter writer, string className, string title, Dictionary<string, decimal> totals)
        {
            writer.WriteHtmlTableRowElement(null, className, () =>
            {
                writer.WriteHtmlTableDetailElement(null, null, () => writer.WriteInnerText(title));

                foreach (var item in this.DataInfo.Items)
                {
                    if (this.DataInfo.IsTotalizationItems(item) && !this.DataInfo.IsTotalCountItems(item))
                    {
                        // The decimal total is turned back into text and formatted exactly like a
                        // detail cell, so a total of 3600 displays as a single reading of 3600
                        // would.
                        string value = this.DataInfo.GetPageCountValue(item.CollectItem, totals[item.CollectItem].ToString());
                        value = ConvertTotalizationItemValue(value, item.CollectItem, DataInfo.IsMetric);
                        writer.WriteHtmlTableDetailElement(null, "num", () => writer.WriteInnerText(value));
                    }
                    else
                    {
                        writer.WriteHtmlTableDetailElement(null, null, null);
                    }
                }
            });
        }

        /// <summary>
        /// Builds the CSV text. Every data, header and total line starts with an empty field, and
        /// runs of separators pad the header block, group banners and borders to the same width as
        /// the data lines.
        /// </summary>
        public string CreateCsv(ReportCreateParameter reportJobParameter)
        {
            // With three entries in ItemsAddStatus this is 4, so a border is four separators, or
            // five empty fields. That matches a data line made of the leading field, the time and
            // three items.
            int itemType = this.DataInfo.ItemsAddStatus.Count + 1;
            // char.Parse requires Separator to be exactly one character and throws FormatException
            // otherwise.
            string horizontalBorder = new string(char.Parse(this.DataInfo.Separator), itemType);

            // Output the header
            StringBuilder stringbuilder = new StringBuilder();
            // The title line is the report name followed by a border run.
            stringbuilder.Append(GlobalResources.GetString("MivolixDeviceAdminReport")).Append(horizontalBorder).AppendLine();
            stringbuilder.AppendLine(horizontalBorder);
            List<KeyValuePair<string, System.Func<string>>> valuesList = new List<KeyValuePair<string, System.Func<string>>>();
            valuesList.Add(new KeyValuePair<string, System.Func<string>>(this.DataInfo.HeaderItem.ReportTypeTitle, () => this.DataInfo.HeaderItem.ReportTypeValue));
            valuesList.Add(new KeyValuePair<string, System.Func<string>>(this.DataInfo.HeaderItem.CreatedDateTitle, () => this.DataInfo.HeaderItem.CreatedDateValue));
            valuesList.Add(new KeyValuePair<string, System.Func<string>>(this.DataInfo.HeaderItem.GroupedByTitle, () => this.DataInfo.HeaderItem.GroupedByValue));
            valuesList.Add(new KeyValuePair<string, System.Func<string>>(this.DataInfo.HeaderItem.SortedByTitle, () => this.DataInfo.HeaderItem.SortedByValue));
            valuesList.Add(new KeyValuePair<string, System.Func<string>>(this.DataInfo.HeaderItem.DateRangeTitle, () => this.DataInfo.HeaderItem.DateRangeValue));

            foreach (var valueItem in valuesList)
            {
                // Each preface line is title, separator, value and itemType - 1 padding
                // separators; with three items, "Title,Value,,," gives five fields, like a data
                // line. The value goes through CheckModifyCSVItem with a comma as its second
                // argument.
                stringbuilder.Append(valueItem.Key)
                    .Append(this.DataInfo.Separator)
                    .Append(StringHelper.CheckModifyCSVItem(valueItem.Value.Invoke(), ","))
                    .Append(new string(char.Parse(this.DataInfo.Separator), itemType - 1))
                    .AppendLine();
            }

            // The same zero-initialised template as the HTML path: only totalization items that
            // are not total-count items.
            var templateTotals = new Dictionary<string, decimal>();
            foreach (var item in this.DataInfo.Items.Where(x => this.DataInfo.IsTotalizationItems(x) && !this.DataInfo.IsTotalCountItems(x)))
            {
                templateTotals.Add(item.CollectItem, decimal.Zero);
            }

            var grandTotals = new Dictionary<string, decimal>(templateTotals);

            // Output the content
            foreach (var group in this.DataInfo.GroupNames)
            {
                var groupTotals = new Dictionary<string, decimal>(templateTotals);

                stringbuilder.AppendLine(horizontalBorder);
                // The group banner is the localized label, the group name and a border run, framed
                // by border lines.
                stringbuilder.Append(GlobalResources.GetString("GroupColon")).Append(" ").Append(group).Append(horizontalBorder).AppendLine();
                stringbuilder.AppendLine(horizontalBorder);

                // Header line when viewing CSV data
                StringBuilder csvItemHeader = new StringBuilder();
                // The column header starts with the empty leading field, then date and time, then
                // one name per ItemsAddStatus entry, which is the same list the data lines use.
                csvItemHeader.Append(this.DataInfo.Separator).Append(GlobalResources.GetString("DateAndTime"));
                foreach (ReportCollectItem item in this.DataInfo.ItemsAddStatus)
                {
                    csvItemHeader.Append(this.DataInfo.Separator).Append(this.DataInfo.MibCultureNames[item.CollectItem]);
                }
                stringbuilder.AppendLine(csvItemHeader.ToString());

                foreach (var date in DataInfo.DateRange)
                {
                    var dailyTotals = new Dictionary<string, decimal>(templateTotals);
                    // Reset for every date. When RevertCSVFormat is on, only the first line of
                    // each time range carries the time text.
                    string oldTime = "";

                    foreach (var time in DataInfo.TimeRange[date])
                    {
                        var collectDevicesRepository = DataInfo.CollectItemsRepository.ContainsKey(time) ? DataInfo.CollectItemsRepository[time] : null;

                        foreach (var device in DataInfo.GroupMembersRepository[group])
                        {
                            StringBuilder dataLine = new StringBuilder();
                            dataLine.Append(DataInfo.Separator);
                            // The configuration switch is read again for every line.
                            if (ConfigurationUtility.RevertCSVFormat())
                            {
                                if (time != oldTime)
                                    dataLine.Append(time);
                            }
                            else
                                dataLine.Append(time);

                            // Output a data for each device where date matches.
                            var deviceCollectInfoList = collectDevicesRepository != null && collectDevicesRepository.ContainsKey(device.DeviceId) ? collectDevicesRepository[device.DeviceId] : new List<DataCollectInfo>();

                            foreach (var item in this.DataInfo.ItemsAddStatus)
                            {
                                // Cancellation abandons the whole CSV and returns an empty string.
                                if (reportJobParameter.IsCancelRequested) return string.Empty;

                                var data = deviceCollectInfoList.Where(x => x.ItemName == item.CollectItem).FirstOrDefault();

                                // A missing value still writes its separator, so the later columns
                                // stay in place.
                                if (data == null)
                                {
                                    dataLine.Append(this.DataInfo.Separator);
                                    continue;
                                }

                                if ((this.DataInfo.IsTotalizationItems(item) && !this.DataInfo.IsTotalCountItems(item)))
                                {
                                    string value = this.DataInfo.GetPageCountValue(data.ItemName, data.ItemValue);
                                    value = ConvertTotalizationItemValue(value, data.ItemName, this.DataInfo.IsMetric);
                                    dataLine.Append(this.DataInfo.Separator).Append(value);

                                    // Totals sum the raw ItemValue; a value that fails to parse
                                    // adds 0.
                                    decimal dValue = default(decimal);
                                    decimal.TryParse(data.ItemValue, out dValue);
                                    dailyTotals[item.CollectItem] += dValue;
                                    groupTotals[item.CollectItem] += dValue;
                                    grandTotals[item.CollectItem] += dValue;
                                }
                                else
                                {
                                    // Values that are not summed go through CheckModifyCSVItem
                                    // with the actual separator.
                                    dataLine.Append(this.DataInfo.Separator).Append(StringHelper.CheckModifyCSVItem(data.ItemValue, this.DataInfo.Separator));
                                }
                            }

                            // oldTime is updated after each line, so the next device in the same
                            // time range finds it equal and leaves the time field blank when the
                            // option is on.
                            stringbuilder.AppendLine(dataLine.ToString());

                            oldTime = time;
                        }
                    }

                    // Output the total of each day
                    StringBuilder dailyTotalLine = new StringBuilder();
                    // The label is followed by one padding separator per MIB item. After that,
                    // only total-count and totalization items add a field: an empty one for
                    // total-count items and the formatted total for totalization items. Any other
                    // item adds nothing.
                    dailyTotalLine.Append(DataInfo.Separator).Append(GlobalResources.GetString("DailyTotal")).Append(new string(char.Parse(DataInfo.Separator), this.DataInfo.ItemsAddStatus.FindAll(x => x.ItemType == (int)CollectItemType.MIBCollectItem).Count));
                    foreach (var item in this.DataInfo.ItemsAddStatus)
                    {
                        if (this.DataInfo.IsTotalCountItems(item))
                        {
                            dailyTotalLine.Append(DataInfo.Separator).Append(StringHelper.CheckModifyCSVItem(string.Empty, DataInfo.Separator));
                        }
                        else if (this.DataInfo.IsTotalizationItems(item))
                        {
                            // dailyTotals is keyed by the items of DataInfo.Items, so every
                            // totalization item in ItemsAddStatus must also be in Items, or this
                            // lookup throws KeyNotFoundException.
                            string value = this.DataInfo.GetPageCountValue(item.CollectItem, dailyTotals[item.CollectItem].ToString());
                            value = ConvertTotalizationItemValue(value, item.CollectItem, DataInfo.IsMetric);
                            dailyTotalLine.Append(DataInfo.Separator).Append(value);
                        }
                    }
                    stringbuilder.AppendLine(dailyTotalLine.ToString());
                }

                // Output the subtotal of each group (Group Item)
                StringBuilder groupTotalLine = new StringBuilder();
                // The group subtotal line is built the same way as the daily line, from
                // groupTotals.
                groupTotalLine.Append(DataInfo.Separator).Append(GlobalResources.GetString("SubTotal")).Append(new string(char.Parse(DataInfo.Separator), this.DataInfo.ItemsAddStatus.FindAll(x => x.ItemType == (int)CollectItemType.MIBCollectItem).Count));
                foreach (var item in this.DataInfo.ItemsAddStatus)
                {
                    if (this.DataInfo.IsTotalCountItems(item))
                    {
                        groupTotalLine.Append(DataInfo.Separator).Append(StringHelper.CheckModifyCSVItem(string.Empty, DataInfo.Separator));
                    }
                    else if (this.DataInfo.IsTotalizationItems(item))
                    {
                        string value = this.DataInfo.GetPageCountValue(item.CollectItem, groupTotals[item.CollectItem].ToString());
                        value = ConvertTotalizationItemValue(value, item.CollectItem, DataInfo.IsMetric);
                        groupTotalLine.Append(DataInfo.Separator).Append(value);
                    }
                }
                stringbuilder.AppendLine(groupTotalLine.ToString());
            }

            // With no groups no table is written and the grand total block is skipped, leaving
            // only the header block.
            if (DataInfo.GroupNames.Count > 0)
            {
                // Output the total of all the data (Grand Total)
                stringbuilder.AppendLine(horizontalBorder);
                StringBuilder grandTotalLine = new StringBuilder();
                grandTotalLine.Append(DataInfo.Separator).Append(GlobalResources.GetString("Total")).Append(new string(char.Parse(DataInfo.Separator), this.DataInfo.ItemsAddStatus.FindAll(x => x.ItemType == (int)CollectItemType.MIBCollectItem).Count));
                foreach (var item in this.DataInfo.ItemsAddStatus)
                {
                    if (this.DataInfo.IsTotalCountItems(item))
                    {
                        grandTotalLine.Append(DataInfo.Separator).Append(StringHelper.CheckModifyCSVItem(string.Empty, DataInfo.Separator));
                    }
                    else if (this.DataInfo.IsTotalizationItems(item))
                    {
                        string value = this.DataInfo.GetPageCountValue(item.CollectItem, grandTotals[item.CollectItem].ToString());
                        value = ConvertTotalizationItemValue(value, item.CollectItem, DataInfo.IsMetric);
                        grandTotalLine.Append(DataInfo.Separator).Append(value);
                    }
                }
                stringbuilder.AppendLine(grandTotalLine.ToString());

                stringbuilder.AppendLine(horizontalBorder);
            }

            return stringbuilder.ToString();
        }

        /// <summary>
        /// Builds the PDF report and returns its bytes as base64. It returns an empty string on
        /// cancellation or when merging reports false. Each page is drawn into its own PdfDocument
        /// and saved as a numbered temporary file; the files are then merged into one file, which
        /// is read back.
        /// </summary>
        public string CreatePdf(ReportCreateParameter reportJobParameter)
        {
            string base64Pdf = string.Empty;
            // Resolved before the try, so the finally block can hand this folder to the cleanup
            // task.
            string tmpFolderFullPath = GetTmpReportFolderPath();
            try
            {
                SetFont();

                Guid reportId = Guid.NewGuid();
                // "N" formats the Guid as 32 hex digits without hyphens; the first 20 form the
                // base name of the merged file and of every page file.
                string tmpPdfFileName = reportId.ToString("N").Substring(0, 20) + ".pdf";
                string tmpPdfFileFullPath = Path.Combine(tmpFolderFullPath, tmpPdfFileName);
                var tmpPdfFileNameRepository = new List<string>();
                // Set after the first page is drawn, so the report header table appears only on
                // page 1.
                bool isFrist = false;

                // Set the page number
                int pageNum = 1;

                // SetGridData and the footers read their totals from the m_ fields, and each page
                // sees only part of the rows, so all totals are computed before any page is drawn.
                SetTotalData();

                foreach (string groupName in this.DataInfo.GroupNames)
                {
                    bool isWriteAllGroupMembers = false;
                    bool isFirstGroupMember = false;
                    // The report footer with the grand total is drawn only for the last group.
                    bool isFinalGroupMember = this.DataInfo.GroupNames[this.DataInfo.GroupNames.Count - 1] == groupName ? true : false;

                    // date index
                    int writeScopeIndexDateRange = 0;
                    // time index
                    int writeScopeIndexTimeRange = 0;
                    // device index
                    int writeScopeIndexGroupMembersRepository = 0;

                    // Each pass of this loop draws one page. The three scope indices carry over
                    // between passes, so SetGridData resumes at the date, time range and device
                    // where the previous page stopped. The loop ends once the group's footers are
                    // on a page.
                    do
                    {
                        if (reportJobParameter.IsCancelRequested) return string.Empty;
                        // Page files are numbered with four digits, so page 7 is
                        // "<base>_0007.pdf". pageNum keeps counting across groups.
                        var currTmpPdfFileName = reportId.ToString("N").Substring(0, 20) + string.Format("_{0:D4}.pdf", pageNum);
                        var tmpPdfFileFullName = Path.Combine(tmpFolderFullPath, currTmpPdfFileName);
                        // The logo is decoded again for every page, after the PNG data-URI prefix
                        // is stripped.
                        byte[] bytes = Convert.FromBase64String(DataInfo.GetLogo().Replace("data:image/png;base64,", ""));

                        using (MemoryStream ms = new MemoryStream(bytes, 0, bytes.Length))
                        {
                            using (var logoImage = System.Drawing.Image.FromStream(ms, true))
                            {
                                using (PdfDocument pdfDoc = new PdfDocument())
                                {
                                    PdfPageBase page;
                                    // The page is set up for one date column plus one column per
                                    // item.
                                    CreatePdfPage(pdfDoc, out page, DataInfo.Items.Count + 1);

                                    var point = SetLogoAndReportName(ref page, logoImage, m_ProductName + " Report");
                                    point.Y += 10;
                                    if (!isFrist)
                                    {
                                        point = SetReportHeader(ref page, point);
                                        isFrist = true;
                                    }

                                    // The group name is drawn only on the group's first page;
                                    // later pages start directly with the grid.
                                    if (!isFirstGroupMember)
                                    {
                                        point.Y += 10;
                                        point = SetGroupName(ref page, point, groupName);
                                        isFirstGroupMember = true;
                                    }

                                    point.Y += 10;
                                    // SetGrid advances the ref indices past what fit on this page
                                    // and sets isWriteAllGroupMembers once the group's footers
                                    // have been drawn.
                                    SetGrid(ref page, point, groupName, isFinalGroupMember , ref writeScopeIndexDateRange, ref writeScopeIndexTimeRange, ref writeScopeIndexGroupMembersRepository, out isWriteAllGroupMembers);

                                    // The page number is centred horizontally and placed above the
                                    // bottom margin by the page-number height.
                                    SetPageNum(ref page, new PointF(pdfDoc.PageSettings.Width / 2, pdfDoc.PageSettings.Height - m_Margin.Bottom - m_PageNumHeight), pageNum);

                                    pdfDoc.FileInfo.Version = PdfVersion.Version1_7;
                                    this.m_FilePropertyTitle = DataInfo.HeaderItem.ReportTypeValue;

                                    // Serializes saves with every other piece of code that locks
                                    // m_LockSavePdfFile.
                                    lock (m_LockSavePdfFile)
                                    {
                                        pdfDoc.SaveToFile(tmpPdfFileFullName, Spire.Pdf.FileFormat.PDF);
                                    }

                                    tmpPdfFileNameRepository.Add(tmpPdfFileFullName);
                                }
                            }
                        }
                        pageNum++;
                    } while (isWriteAllGroupMembers == false);
                }

                // These collections are emptied once drawn, while GroupNames and the header values
                // are kept. CreateHtml and CreateCsv therefore have to run before this method on
                // the same data.
                this.DataInfo.CollectItemsRepository.Clear();
                this.DataInfo.AccessryCollectItemsRepository.Clear();
                this.DataInfo.DateRange.Clear();
                this.DataInfo.DevicesRepository.Clear();
                this.DataInfo.GroupMembersRepository.Clear();
                this.DataInfo.TimeRange.Clear();

                // If not selected group when output report, write only header.
                if (this.DataInfo.GroupNames.Count == 0)
                {
                    var currTmpPdfFileName = reportId.ToString("N").Substring(0, 20) + string.Format("_{0:D4}.pdf", pageNum);
                    var tmpPdfFileFullName = Path.Combine(tmpFolderFullPath, currTmpPdfFileName);

                    // With no groups, a single page is produced that carries only the logo, the
                    // title and the report header.
                    byte[] bytes = Convert.FromBase64String(DataInfo.GetLogo().Replace("data:image/png;base64,", ""));

                    using (MemoryStream ms = new MemoryStream(bytes, 0, bytes.Length))
                    {
                        using (var logoImage = System.Drawing.Image.FromStream(ms, true))
                        {
                            using (PdfDocument pdfDoc = new PdfDocument())
                            {
                                PdfPageBase page;
                                CreatePdfPage(pdfDoc, out page, DataInfo.Items.Count + 1);

                                var point = SetLogoAndReportName(ref page, logoImage, m_ProductName + " Report");
                                point.Y += 10;
                                point = SetReportHeader(ref page, point);

                                SetPageNum(ref page, new PointF(pdfDoc.PageSettings.Width / 2, pdfDoc.PageSettings.Height - m_Margin.Bottom - m_PageNumHeight), pageNum);

                                pdfDoc.FileInfo.Version = PdfVersion.Version1_7;
                                this.m_FilePropertyTitle = DataInfo.HeaderItem.ReportTypeValue;

                                lock (m_LockSavePdfFile)
                                {
                                    pdfDoc.SaveToFile(tmpPdfFileFullName, Spire.Pdf.FileFormat.PDF);
                                }

                                tmpPdfFileNameRepository.Add(tmpPdfFileFullName);

                            }
                        }
                    }
                }
                // Merges the page files into the full-length file name; only if the merge reports
                // success is that file read back as base64.
                if (MergePdfFilesPerHundred(tmpPdfFileNameRepository, tmpPdfFileFullPath))
                {
                    base64Pdf = GetFileBinaryStr(tmpPdfFileFullPath);
                }
            }
            finally
            {
                // Cleanup is started on a background task whether the method succeeds, is
                // cancelled or throws, and the method returns without waiting for it.
                Task.Factory.StartNew(() =>
                {
                    // Delete temporary files safely regardless of Cancel RB selected or not
                    SafelyDeleteTempDirectory(tmpFolderFullPath);
                    CleanupPdfResources();
                });
            }
            return base64Pdf;
        }

        /// <summary>
        /// Draws five title/value rows (type, created date, grouping, sorting and date range) as a
        /// grid and returns the point below it for the next element.
        /// </summary>
        private PointF SetReportHeader(ref PdfPageBase page, PointF point)
        {
            var headerInfo = new List<string[]>() {
                new string[] { this.DataInfo.HeaderItem.ReportTypeTitle, this.DataInfo.HeaderItem.ReportTypeValue },
                new string[] { this.DataInfo.HeaderItem.CreatedDateTitle, this.DataInfo.HeaderItem.CreatedDateValue },
                new string[] { this.DataInfo.HeaderItem.GroupedByTitle, this.DataInfo.HeaderItem.GroupedByValue },
                new string[] { this.DataInfo.HeaderItem.SortedByTitle, this.DataInfo.HeaderItem.SortedByValue },
                new string[] { this.DataInfo.HeaderItem.DateRangeTitle, this.DataInfo.HeaderItem.DateRangeValue },
            };

            var headerGrid = new PdfGrid();

            return SetReportHeaderGrid(ref page, point, ref headerGrid, headerInfo);
        }

        /// <summary>
        /// Builds a fresh grid for one page, fills in the header and as many data rows as fit, then
        /// draws the grid at the left edge at the current vertical position.
        /// </summary>
        private void SetGrid(ref PdfPageBase page, PointF point, string groupName, bool isWriteTotal, ref int writeScopeIndexDateRange, ref int writeScopeIndexTimeRange, ref int writeScopeIndexGroupMembersRepository, out bool isWriteAllGroupMembers)
        {
            // Cross-page flow and header repetition are switched on, but SetGridData removes any
            // row that would not fit, so each grid is sized for the page it is drawn on.
            PdfGrid grid = new PdfGrid();
            grid.AllowCrossPages = true;
            grid.RepeatHeader = true;
            grid.Style.CellPadding.Left = 5;
            grid.Style.CellPadding.Right = 5;

            // The header row goes in first, so SetGridData's height checks include row 0.
            SetGridHeader(ref grid);
            SetGridData(ref grid, ref page, point, groupName, isWriteTotal, ref writeScopeIndexDateRange, ref writeScopeIndexTimeRange, ref writeScopeIndexGroupMembersRepository, out isWriteAllGroupMembers);

            grid.Draw(page, new PointF(0, point.Y));
        }

        private void SetGridHeader(ref PdfGrid grid)
        {
            // One date-range column plus one column per item, and a single header row.
            grid.Columns.Add(this.DataInfo.Items.Count + 1);
            grid.Rows.Add();

            for (int i = 0; i < grid.Columns.Count; i++)
            {
                // Offset by one because column 0 holds no item. The value is -1 for column 0,
                // which is handled before it is used.
                int itemsIndex = i - 1;

                // Set the column Widths
                grid.Columns[i].Width = m_WidthDataGridColumn;

                // Enable the vertical alignment of Data.
                grid.Columns[i].Format = new PdfStringFormat(PdfTextAlignment.Left, PdfVerticalAlignment.Middle);

                // Formatting the rows
                grid.Rows[0].Cells[i].Style.Font = m_GridHeaderFont;
                // Header cells get white text on the same fill that SetReportFooter uses for the
                // grand total row.
                grid.Rows[0].Cells[i].Style.TextBrush = new PdfSolidBrush(System.Drawing.Color.White);
                grid.Rows[0].Cells[i].Style.BackgroundBrush = new PdfSolidBrush(new PdfRGBColor(70, 104, 174));
                grid.Rows[0].Cells[i].StringFormat = new PdfStringFormat(PdfTextAlignment.Center, PdfVerticalAlignment.Middle);

                // Writes "Date Range" in the first header cell
                if (i == 0)
                {
                    grid.Rows[0].Cells[0].Value = GlobalResources.GetString("DateRange");
                    continue;
                }
                // Column i shows the localized name of Items[i - 1].
                grid.Rows[0].Cells[i].Value = this.DataInfo.MibCultureNames[this.DataInfo.Items[itemsIndex].CollectItem];
            }
        }

        /// <summary>
        /// Appends device rows for one group until the page runs out or the group ends. The ref
        /// indices store the resume position: on entry each loop jumps forward to its stored index,
        /// and while rows fit the stored index follows the loop counter. On overflow, the row that
        /// did not fit is removed and its indices stay put, so the next page starts with it. Once
        /// everything is written, all three indices become -1, which makes the next call skip the
        /// loops and write only the footers.
        /// </summary>
        private void SetGridData(ref PdfGrid grid, ref PdfPageBase page, PointF point, string groupName, bool isWriteTotal, ref int writeScopeIndexDateRange, ref int writeScopeIndexTimeRange, ref int writeScopeIndexGroupMembersRepository, out bool isWriteAllGroupMembers)
        {
            bool isOverflow = false;
            int i = 0; string dateRange = ""; int j = 0; string timeRange = ""; string tempTimeRange = ""; int k = 0;
            Dictionary<long, List<DataCollectInfo>> collectDevicesRepository = null;

            // date
            for (i = 0; i < this.DataInfo.DateRange.Count; i++)
            {
                // Any -1 index means all of the group's rows were drawn on an earlier page.
                if (writeScopeIndexDateRange < 0 || writeScopeIndexTimeRange < 0 || writeScopeIndexGroupMembersRepository < 0 || isOverflow)
                    break;

                // The resume rule, the same at each level: a stored index at or beyond the loop
                // counter moves the counter there, and otherwise the stored index catches up. A
                // stored time index of 3 on a new page restarts the time loop at 3; after that
                // range completes the index is reset to 0, so the next range is taken from the
                // loop.
                if (writeScopeIndexDateRange >= i)
                    i = writeScopeIndexDateRange;
                else
                    writeScopeIndexDateRange = i;

                dateRange = this.DataInfo.DateRange[i];

                // time
                for (j = 0; j < this.DataInfo.TimeRange[dateRange].Count; j++)
                {
                    if (isOverflow)
                        break;

                    if (writeScopeIndexTimeRange >= j)
                        j = writeScopeIndexTimeRange;
                    else
                        writeScopeIndexTimeRange = j;

                    timeRange = this.DataInfo.TimeRange[dateRange][j];
                    collectDevicesRepository = this.DataInfo.CollectItemsRepository.ContainsKey(timeRange) ? this.DataInfo.CollectItemsRepository[timeRange] : null;
                    // Cleared for every time range, so the first row of a range in this grid shows
                    // the time text.
                    tempTimeRange = "";

                    // device
                    for (k = 0; k < this.DataInfo.GroupMembersRepository[groupName].Count; k++)
                    {
                        if (isOverflow)
                            break;

                        if (writeScopeIndexGroupMembersRepository >= k)
                            k = writeScopeIndexGroupMembersRepository;
                        else
                            writeScopeIndexGroupMembersRepository = k;

                        GroupMember device = this.DataInfo.GroupMembersRepository[groupName][k];

                        // The device's row is added before the page is measured, and it is removed
                        // again if the page overflows.
                        grid.Rows.Add();

                        List<DataCollectInfo> deviceCollectInfoList = collectDevicesRepository != null && collectDevicesRepository.ContainsKey(device.DeviceId) ? collectDevicesRepository[device.DeviceId] : new List<DataCollectInfo>();

                        // Output a data for each device where date matches.
                        for (int x = 0; x < grid.Columns.Count; x++)
                        {
                            int indexItems = x - 1;
                            if (x == 0)
                            {
                                // Only the first row of a time range in this grid gets the time
                                // text, so a range continued on a new page shows it again on that
                                // page's first row.
                                if (timeRange != tempTimeRange)
                                {
                                    grid.Rows[grid.Rows.Count - 1].Cells[x].Style.Font = m_GridDataFont;
                                    grid.Rows[grid.Rows.Count - 1].Cells[x].Value = timeRange;
                                }
                                continue;
                            }

                            DataCollectInfo data = deviceCollectInfoList.Where(info => info.ItemName == this.DataInfo.Items[indexItems].CollectItem).FirstOrDefault();
                            // A missing or empty value leaves the cell unset.
                            if (data == null || string.IsNullOrEmpty(data.ItemValue))
                                continue;

                            grid.Rows[grid.Rows.Count - 1].Cells[x].Style.Font = m_GridDataFont;

                            // Every totalization item, total-count items included, is printed
                            // right-aligned as converted text; in the HTML and CSV paths,
                            // total-count values are printed as collected.
                            if (this.DataInfo.IsTotalizationItems(this.DataInfo.Items[indexItems]))
                            {
                                grid.Rows[grid.Rows.Count - 1].Cells[x].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                                string value = this.DataInfo.GetPageCountValue(this.DataInfo.Items[indexItems].CollectItem, data.ItemValue);
                                grid.Rows[grid.Rows.Count - 1].Cells[x].Value = ConvertTotalizationItemValue(value, this.DataInfo.Items[indexItems].CollectItem, this.DataInfo.IsMetric);
                            }
                            else
                            {
                                grid.Rows[grid.Rows.Count - 1].Cells[x].StringFormat = new PdfStringFormat(PdfTextAlignment.Left, PdfVerticalAlignment.Middle);
                                grid.Rows[grid.Rows.Count - 1].Cells[x].Value = data.ItemValue;
                            }
                        }
                        tempTimeRange = timeRange;

                        // After the last device of a date's last time range, a daily total row
                        // follows, filled with the totals precomputed for this group and date.
                        if (this.DataInfo.TimeRange[dateRange].Count - 1 == writeScopeIndexTimeRange && this.DataInfo.GroupMembersRepository[groupName].Count - 1 == writeScopeIndexGroupMembersRepository)
                        {
                            // Create after last data
                            // set daily data
                            grid.Rows.Add();
                            grid.Rows[grid.Rows.Count - 1].Height = m_RowHeight;

                            var totalValues = m_GroupDailyTotalsDict[groupName][dateRange];
                            for (int n = 0; n < grid.Columns.Count; n++)
                            {
                                int itemIndex = n - 1;

                                grid.Rows[grid.Rows.Count - 1].Cells[n].Style.BackgroundBrush = new PdfSolidBrush(new PdfRGBColor(226, 226, 226));
                                if (n == 0)
                                {
                                    grid.Rows[grid.Rows.Count - 1].Cells[n].Style.Font = m_GridDataSumFont;
                                    grid.Rows[grid.Rows.Count - 1].Cells[n].Value = GlobalResources.GetString("DailyTotal");
                                    continue;
                                }

                                // Total-count and non-totalization columns stay blank in the total
                                // row.
                                if (!this.DataInfo.IsTotalizationItems(this.DataInfo.Items[itemIndex]) || this.DataInfo.IsTotalCountItems(this.DataInfo.Items[itemIndex]))
                                    continue;

                                var data = this.DataInfo.GetPageCountValue(this.DataInfo.Items[itemIndex].CollectItem, totalValues[this.DataInfo.Items[itemIndex].CollectItem].ToString());
                                if (!string.IsNullOrEmpty(data))
                                {
                                    grid.Rows[grid.Rows.Count - 1].Cells[n].Style.Font = m_GridDataFont;
                                    grid.Rows[grid.Rows.Count - 1].Cells[n].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                                    grid.Rows[grid.Rows.Count - 1].Cells[n].Value = ConvertTotalizationItemValue(data, this.DataInfo.Items[itemIndex].CollectItem, this.DataInfo.IsMetric);
                                }
                            }
                        }

                        // confirm height
                        float rowSumHight = 0;
                        foreach (var gridRow in grid.Rows)
                        {
                            rowSumHight += gridRow.Height;
                        }
                        // The available height is the page height minus the grid's top position,
                        // the top and bottom margins and the page-number strip. It is compared
                        // with the sum of every row's height, header and any daily total included.
                        if (page.Size.Height - point.Y - m_Margin.Top - m_Margin.Bottom - m_PageNumHeight < rowSumHight)
                        {
                            // Removes the last row. If that row was a daily total, the device row
                            // before it is removed as well, so a date's last device and its total
                            // move to the next page together.
                            grid.Rows.RemoveAt(grid.Rows.Count - 1);
                            if (writeScopeIndexGroupMembersRepository == this.DataInfo.GroupMembersRepository[groupName].Count - 1 && writeScopeIndexTimeRange == this.DataInfo.TimeRange[dateRange].Count - 1)
                            {
                                grid.Rows.RemoveAt(grid.Rows.Count - 1);
                                writeScopeIndexGroupMembersRepository = this.DataInfo.GroupMembersRepository[groupName].Count - 1;
                            }
                            isOverflow = true;
                        }
                        // While rows fit, the device index is reset to 0 so the next pass sets it
                        // from the loop counter. After an overflow it keeps the index of the
                        // removed row.
                        if (!isOverflow)
                        {
                            writeScopeIndexGroupMembersRepository = 0;
                        }
                    }
                    // confirm height
                    float rowTimeSumHight = 0;
                    foreach (var gridRow in grid.Rows)
                    {
                        rowTimeSumHight += gridRow.Height;
                    }
                    // A second check, after each time range's devices, against the space without
                    // the page-number strip. On overflow the last row is removed and the time loop
                    // stops.
                    if (page.Size.Height - point.Y - m_Margin.Top - m_Margin.Bottom < rowTimeSumHight)
                    {
                        grid.Rows.RemoveAt(grid.Rows.Count - 1);
                        isOverflow = true;
                        break;
                    }
                    // Reset after a completed time range, so the next range starts with the first
                    // device.
                    if (!isOverflow)
                    {
                        writeScopeIndexTimeRange = 0;
                        writeScopeIndexGroupMembersRepository = 0;
                    }
                }
            }

            // set group total, report total data
            if (this.DataInfo.DateRange.Count - 1 == writeScopeIndexDateRange && !isOverflow)
            {
                // Reached when the last date finished without overflow. All indices go to -1 and
                // the group subtotal row is added; for the final group the blank and grand total
                // rows are added as well, which makes rowCount 1 or 3.
                writeScopeIndexDateRange = -1;
                writeScopeIndexTimeRange = -1;
                writeScopeIndexGroupMembersRepository = -1;
                isWriteAllGroupMembers = true;
                int rowCount = 1;
                SetGroupFooter(ref grid, groupName);
                if (isWriteTotal)
                {
                    rowCount = 3;
                    // set grand total
                    SetReportFooter(ref grid, groupName);
                }
                // confirm height
                float rowGroupSumHight = 0;
                foreach (var gridRow in grid.Rows)
                {
                    rowGroupSumHight += gridRow.Height;
                }
                // The measured sum already includes the footer rows just added, and rowCount row
                // heights are added on top of it. With the grand total, three times m_RowHeight is
                // added beyond the measured rows.
                rowGroupSumHight += m_RowHeight * rowCount;
                if (page.Size.Height - point.Y - m_Margin.Top - m_Margin.Bottom - m_PageNumHeight < rowGroupSumHight)
                {
                    // If the footers do not fit they are removed and the group stays open. Because
                    // the indices are -1, the next page skips the loops and draws only the footers
                    // through the branch below.
                    for (int y = 0; y < rowCount; y++)
                    {
                        grid.Rows.RemoveAt(grid.Rows.Count - 1);
                    }
                    isWriteAllGroupMembers = false;
                }
            }
            else if(writeScopeIndexDateRange == -1 && writeScopeIndexTimeRange == -1 && writeScopeIndexGroupMembersRepository == -1)
            {
                // A footer-only page: every data row was drawn earlier, so only the subtotal and,
                // for the last group, the grand total are added.
                SetGroupFooter(ref grid, groupName);
                if (isWriteTotal)
                {
                    SetReportFooter(ref grid, groupName);
                }
                isWriteAllGroupMembers = true;
            }
            else
            {
                // Rows remain to be drawn, so the caller draws another page.
                isWriteAllGroupMembers = false;
            }

            // Allows me to set the grid border
            PdfBorders borders = new PdfBorders();
            // Applied after all rows exist, so footer and total rows get the same white border as
            // the data cells.
            borders.All = new PdfPen(System.Drawing.Color.White, 1.5f);

            foreach (PdfGridRow row in grid.Rows)
            {
                foreach (PdfGridCell cell in row.Cells)
                {
                    cell.Style.Borders = borders;
                }
            }
        }

        /// <summary>
        /// Forwards to the base-class cleanup; CreatePdf calls it from its background task after
        /// the temporary folder is deleted.
        /// </summary>
        private void CleanupPdfResources()
        {
            base.CleanupPdfResources();
        }

        /// <summary>
        /// Precomputes every total the PDF grid needs, walking group, date, time range and device
        /// in the same nesting as the row writer. Unlike in the HTML and CSV paths, the template
        /// includes total-count items, although the footers never print them.
        /// </summary>
        private void SetTotalData()
        {
            var templateTotals = new Dictionary<string, decimal>();
            foreach (var item in this.DataInfo.Items.Where(x => this.DataInfo.IsTotalizationItems(x)))
            {
                templateTotals.Add(item.CollectItem, decimal.Zero);
            }

            // The grand totals accumulate over every group in a single dictionary.
            m_GrandTotals = new Dictionary<string, decimal>(templateTotals);
            m_GroupTotalsDict = new Dictionary<string, Dictionary<string, decimal>>();
            m_GroupDailyTotalsDict = new Dictionary<string, Dictionary<string, Dictionary<string, decimal>>>();

            foreach (var group in this.DataInfo.GroupNames)
            {
                var groupTotals = new Dictionary<string, decimal>(templateTotals);
                foreach (var date in DataInfo.DateRange)
                {
                    var dailyTotals = new Dictionary<string, decimal>(templateTotals);

                    foreach (var time in DataInfo.TimeRange[date])
                    {
                        var collectDevicesRepository = DataInfo.CollectItemsRepository.ContainsKey(time) ? DataInfo.CollectItemsRepository[time] : null;

                        foreach (var device in DataInfo.GroupMembersRepository[group])
                        {
                            var deviceCollectInfoList = collectDevicesRepository != null && collectDevicesRepository.ContainsKey(device.DeviceId) ? collectDevicesRepository[device.DeviceId] : new List<DataCollectInfo>();

                            foreach (var item in this.DataInfo.Items)
                            {
                                var data = deviceCollectInfoList.Where(x => x.ItemName == item.CollectItem).FirstOrDefault();
                                if (this.DataInfo.IsTotalizationItems(item))
                                {
                                    decimal dValue;
                                    // Missing data parses as "" and adds 0, as does any value
                                    // TryParse rejects.
                                    decimal.TryParse(data == null ? "" : data.ItemValue, out dValue);
                                    dailyTotals[item.CollectItem] += dValue;
                                    groupTotals[item.CollectItem] += dValue;
                                    m_GrandTotals[item.CollectItem] += dValue;
                                }
                            }
                        }
                    }
                    // A group's first date creates its inner dictionary. DateRange holds each date
                    // once, so Add never sees a duplicate date.
                    if (!m_GroupDailyTotalsDict.ContainsKey(group))
                    {
                        m_GroupDailyTotalsDict.Add(group, new Dictionary<string, Dictionary<string, decimal>>());
                        m_GroupDailyTotalsDict[group].Add(date, dailyTotals);
                    }
                    else
                    {
                        m_GroupDailyTotalsDict[group].Add(date, dailyTotals);
                    }
                }
                // GroupNames holds each name once, so each group's totals are stored once.
                if (!m_GroupTotalsDict.ContainsKey(group))
                {
                    m_GroupTotalsDict.Add(group, groupTotals);
                }
            }
        }

        /// <summary>
        /// Appends the group subtotal row with its own fill colour, reading from m_GroupTotalsDict.
        /// Cells whose GetPageCountValue result is empty stay blank.
        /// </summary>
        private void SetGroupFooter(ref PdfGrid grid, string groupName)
        {
            grid.Rows.Add();
            grid.Rows[grid.Rows.Count - 1].Height = m_RowHeight;

            var totalValues = m_GroupTotalsDict[groupName];
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                int j = i - 1;

                grid.Rows[grid.Rows.Count - 1].Cells[i].Style.BackgroundBrush = new PdfSolidBrush(new PdfRGBColor(201, 211, 233));
                if (i == 0)
                {
                    grid.Rows[grid.Rows.Count - 1].Cells[i].Style.Font = m_GridDataSumFont;
                    grid.Rows[grid.Rows.Count - 1].Cells[i].Value = GlobalResources.GetString("SubTotal");
                    continue;
                }

                if (!this.DataInfo.IsTotalizationItems(this.DataInfo.Items[j]) || this.DataInfo.IsTotalCountItems(this.DataInfo.Items[j]))
                    continue;

                var data = this.DataInfo.GetPageCountValue(this.DataInfo.Items[j].CollectItem, totalValues[this.DataInfo.Items[j].CollectItem].ToString());
                if (!string.IsNullOrEmpty(data))
                {
                    grid.Rows[grid.Rows.Count - 1].Cells[i].Style.Font = m_GridDataFont;
                    grid.Rows[grid.Rows.Count - 1].Cells[i].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                    grid.Rows[grid.Rows.Count - 1].Cells[i].Value = ConvertTotalizationItemValue(data, this.DataInfo.Items[j].CollectItem, this.DataInfo.IsMetric);
                }                
            }
        }

        /// <summary>
        /// Appends two rows: an all-empty spacer, then the grand total row styled like the header
        /// row, with its values taken from m_GrandTotals.
        /// </summary>
        private void SetReportFooter(ref PdfGrid grid, string groupName)
        {
            grid.Rows.Add();
            grid.Rows[grid.Rows.Count - 1].Height = m_RowHeight;
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                // Each spacer cell is set to an empty string.
                grid.Rows[grid.Rows.Count - 1].Cells[i].Value = string.Empty;
            }

            grid.Rows.Add();
            grid.Rows[grid.Rows.Count - 1].Height = m_RowHeight;

            for (int i = 0; i < grid.Columns.Count; i++)
            {
                int j = i - 1;

                // Matches the header row's fill and text colour.
                grid.Rows[grid.Rows.Count - 1].Cells[i].Style.BackgroundBrush = new PdfSolidBrush(new PdfRGBColor(70, 104, 174));
                grid.Rows[grid.Rows.Count - 1].Cells[i].Style.TextBrush = new PdfSolidBrush(System.Drawing.Color.White);
                if (i == 0)
                {
                    grid.Rows[grid.Rows.Count - 1].Cells[i].Style.Font = m_GridDataSumFont;
                    grid.Rows[grid.Rows.Count - 1].Cells[i].Value = GlobalResources.GetString("Total");
                    continue;
                }
                if (!this.DataInfo.IsTotalizationItems(this.DataInfo.Items[j]) || this.DataInfo.IsTotalCountItems(this.DataInfo.Items[j]))
                    continue;

                var data = this.DataInfo.GetPageCountValue(this.DataInfo.Items[j].CollectItem, m_GrandTotals[this.DataInfo.Items[j].CollectItem].ToString());
                if (!string.IsNullOrEmpty(data))
                {
                    grid.Rows[grid.Rows.Count - 1].Cells[i].Style.Font = m_GridDataFont;
                    grid.Rows[grid.Rows.Count - 1].Cells[i].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                    grid.Rows[grid.Rows.Count - 1].Cells[i].Value = ConvertTotalizationItemValue(data, this.DataInfo.Items[j].CollectItem, this.DataInfo.IsMetric);
                }
            }
        }

        /// <summary>
        /// Checks whether the current culture's short time pattern contains an hour token. If it
        /// does, a writable clone of the pattern is trimmed to the hour and any AM/PM designator.
        /// When no token is found it returns false and the clone's pattern is left unchanged.
        /// </summary>
        private bool GetOnlyHourTimeFormat(out DateTimeFormatInfo formatInfo)
        {
            // The tokens are checked in this order and the first one found wins. "HH" comes before
            // "H", so a 24-hour pattern keeps both digits.
            string[] dateTimeHourFormatList = { "HH", "H", "hh", "h" };
            string[] dateTimePMFormatList = { "tt" };

            // The current culture's format info can be read-only; the clone can be changed without
            // touching the thread's culture.
            CultureInfo localCulture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            formatInfo = localCulture.DateTimeFormat;
            bool isOnlyHourTimeFormat = false;

            foreach (string format in dateTimeHourFormatList)
            {
                string pmFormat = dateTimePMFormatList[0];
                int formatItemLocation = formatInfo.ShortTimePattern.IndexOf(format);
                int pmFormatItemLocation = formatInfo.ShortTimePattern.IndexOf(pmFormat);

                // With no designator the pattern is cut after the hour token, e.g. "HH:mm" becomes
                // "HH".
                if (formatItemLocation >= 0)
                {
                    if (pmFormatItemLocation >= 0)
                    {
                        // When the designator comes first, everything up to the end of the hour
                        // token is kept, e.g. "tt h:mm" becomes "tt h". When the hour comes first,
                        // the hour token, a space and the designator are joined: "h:mm tt" has "h"
                        // at 0 and "tt" at 5 and becomes "h tt". The second Substring argument is
                        // a length.
                        if (formatItemLocation > pmFormatItemLocation)
                            formatInfo.ShortTimePattern = formatInfo.ShortTimePattern.Substring(0, formatItemLocation + format.Length);
                        else
                            formatInfo.ShortTimePattern = formatInfo.ShortTimePattern.Substring(formatItemLocation, formatItemLocation + format.Length) + " " + formatInfo.ShortTimePattern.Substring(pmFormatItemLocation, formatItemLocation + pmFormat.Length);
                    }
                    else
                        formatInfo.ShortTimePattern = formatInfo.ShortTimePattern.Substring(0, formatItemLocation + format.Length);

                    // In SetData a true result selects the "t"-formatted time-range keys.
                    isOnlyHourTimeFormat = true;
                    break;
                }
            }
            return isOnlyHourTimeFormat;
        }
    }
}
