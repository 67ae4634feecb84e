/*
 * Builds a device usage report as HTML, CSV or PDF from per-device collected values. SetData
 * gathers those values into the shared DataInfo store, keyed by date range, device id and group.
 * Callers feed SetData once per batch, then call CreateHtml, CreateCsv or CreatePdf, which all
 * walk the data in the same order: each group, each date range, each group member, then each
 * report item. Each format parses the raw item values as decimals, sums them into daily, group and
 * grand totals, and shows every total through GetPageCountValue and ConvertTotalizationItemValue.
 * CreatePdf saves each page to its own temporary PDF file, carries a resume cursor from page to
 * page, merges the files through MergePdfFilesPerHundred, and clears most of DataInfo's
 * repositories afterwards.
 */
using Mivolix.Core;
using Mivolix.PCC;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using Mivolix.DeviceAdmin.Agent.Utils;
using log4net;
using Spire.Pdf;
using Spire.Pdf.Grid;
using Spire.Pdf.Graphics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Mivolix.DeviceAdmin.Agent.Report
{
    /// <summary>
    /// The class is not partial, so the fonts, margins, row height, column width and save lock used
    /// by the PDF methods come from PdfReportBuilderBase.
    /// </summary>
    public class DeviceUsageBuilder : PdfReportBuilderBase
    {
        /// <summary>
        /// Holds the report parameters, the item lists, the header texts and every repository that
        /// SetData fills and the Create methods read.
        /// </summary>
        public ReportDataItem DataInfo { get; set; }
        /// <summary>
        /// Sums over all groups, dates and devices for every totalization item, count items
        /// included. It is null until SetTotalData runs at the start of CreatePdf, and only the PDF
        /// grand total row reads it.
        /// </summary>
        private Dictionary<string, decimal> m_GrandTotals = null;
        /// <summary>
        /// Per-group subtotals keyed by group name, then by item name. SetTotalData builds them and
        /// SetGroupFooter reads them.
        /// </summary>
        private Dictionary<string, Dictionary<string, decimal>> m_GroupTotalsDict;
        /// <summary>
        /// Per-group, per-date totals indexed as [group][date range][item]. SetTotalData builds
        /// them and SetGridData reads them for the gray daily total row.
        /// </summary>
        private Dictionary<string, Dictionary<string, Dictionary<string, decimal>>> m_GroupDailyTotalsDict;

        /// <summary>
        /// Only wraps the arguments into a new ReportDataItem; the builder holds no collected data
        /// until SetData is called.
        /// </summary>
        public DeviceUsageBuilder(ManualReportParameter reportParam, ReportFormatContainer formatContainer, bool bLastDayOfMonth)
        {
            DataInfo = new ReportDataItem(reportParam, formatContainer, bLastDayOfMonth);
        }

        /// <summary>
        /// Merges one batch of collected data for a single date range into DataInfo. Each device's
        /// list gets one entry per Original item present in its collected data, plus one entry per
        /// Add item built by GetDeviceData. The batch is filed under the last container's group
        /// name, with the members of all its containers.
        /// </summary>
        public void SetData(string dateRange, List<ReportDataContainer> reportData)
        {
            // Maps device id to that device's entries for this batch. Add throws if the same
            // device id appears twice within one batch.
            Dictionary<long, List<DataCollectInfo>> dic = new Dictionary<long, List<DataCollectInfo>>();
            List<GroupMember> groupMembers = new List<GroupMember>();
            string groupName = "";
            foreach (ReportDataContainer reportDataItem in reportData)
            {
                // This is overwritten for every container, so after the loop it holds the last
                // container's name.
                groupName = reportDataItem.GroupName;
                foreach (var deviceItem in reportDataItem.DeviceCollectData)
                {
                    groupMembers.Add(new GroupMember { DeviceId = deviceItem.Device.Id });
                    ReportConverter.SummaryParperValues(deviceItem.CollectData, DataInfo.Items);
                    List<DataCollectInfo> items = new List<DataCollectInfo>();
                    // Only Original items whose key exists in CollectData get an entry. A missing
                    // item leaves no entry, and every output later shows that cell blank.
                    foreach (var item in DataInfo.Items.Where(x => x.ItemType == (Int32)CollectItemType.Original))
                    {
                        if (deviceItem.CollectData.ContainsKey(item.CollectItem))
                        {
                            items.Add(new DataCollectInfo()
                            {
                                DeviceId = deviceItem.Device.Id,
                                ItemName = item.CollectItem,
                                ItemValue = deviceItem.CollectData[item.CollectItem]
                            });
                        }
                    }
                    // Add items are taken from ItemsAddStatus rather than Items, and each one
                    // always appends an entry, whatever GetDeviceData returns.
                    foreach (var item in DataInfo.ItemsAddStatus.Where(x => x.ItemType == (Int32)CollectItemType.Add))
                    {
                        var subTotal = DataInfo.GetDeviceData(item, deviceItem);
                        items.Add(subTotal);
                    }
                    dic.Add(deviceItem.Device.Id, items);
                }
            }
            // For a date range already stored, devices already present keep their first data and
            // only new device ids are added. For a new date range, the whole batch dictionary
            // becomes that date's entry.
            if (DataInfo.CollectItemsRepository.ContainsKey(dateRange))
            {
                foreach (var item in dic)
                {
                    if (!DataInfo.CollectItemsRepository[dateRange].ContainsKey(item.Key))
                    {
                        DataInfo.CollectItemsRepository[dateRange].Add(item.Key, item.Value);
                    }
                }
            }
            else
            {
                DataInfo.CollectItemsRepository.Add(dateRange, dic);
            }
            // An empty batch registers no group. A group name that is already known keeps its
            // first member list, so members from later batches of that group are not added.
            if (reportData.Count > 0)
            {
                if (!DataInfo.GroupNames.Contains(groupName))
                {
                    // Builds the comma-separated Grouped by text: for example 'A' after the first
                    // group, then 'A, B' after a second one.
                    DataInfo.HeaderItem.GroupedByValue += DataInfo.HeaderItem.GroupedByValue == "" ? groupName : ", " + groupName;
                    DataInfo.GroupNames.Add(groupName);
                    DataInfo.GroupMembersRepository.Add(groupName, groupMembers);
                }
            }
            // Date ranges keep the order of the first call for each, and that order is the row
            // order in every output.
            if (!DataInfo.DateRange.Contains(dateRange))
            {
                DataInfo.DateRange.Add(dateRange);
            }
        }

        /// <summary>
        /// Returns the whole report as one HTML string. It holds a style element with the usage
        /// CSS, then a container div with the logo header, the preface and one data table per
        /// group.
        /// </summary>
        public string CreateHtml(ReportCreateParameter reportJobParameter)
        {
            string htmlString = null;
            // Preface rows as title and deferred value pairs. The values are lambdas, so the
            // HeaderItem text is read only when WriteReportPreface invokes them.
            var prefaceActionRepository = new List<KeyValuePair<string, Func<string>>>
            {
                new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.ReportTypeTitle, () => DataInfo.HeaderItem.ReportTypeValue),
                new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.CreatedDateTitle, () => DataInfo.HeaderItem.CreatedDateValue),
                new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.GroupedByTitle, () => DataInfo.HeaderItem.GroupedByValue),
                new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.SortedByTitle, () => DataInfo.HeaderItem.SortedByValue),
                new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.DateRangeTitle, () => DataInfo.HeaderItem.DateRangeValue),
                new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.ReportPeriodTitle, () => DataInfo.HeaderItem.ReportPeriodValue),
            };

            using (var writer = new HtmlReportWriter())
            {
                writer.Title = GlobalResources.GetString("MivolixDeviceAdminReport");
                writer.WriteHtmlDocument(
                   () => writer.WriteHtmlElement("style", new HtmlReportWriter.HtmlElementAttributes { { "type", "text/css" } }, () => writer.WriteInnerHtml(HtmlReportHelper.CssForUsage)),
                   () => writer.WriteHtmlDivisionElement(null, "container", () =>
                   {
                       // The header shows the same title string set on the writer and the logo
                       // returned by DataInfo.GetLogo.
                       HtmlReportHelper.WriteReportHeader(writer, writer.Title, DataInfo.GetLogo());
                       HtmlReportHelper.WriteReportPreface(writer, prefaceActionRepository);
                       WriteHtmlBodyContents(writer, reportJobParameter);
                   }));
                // The text is taken inside the using block, before the writer is disposed.
                htmlString = writer.ToString();
            }
            return htmlString;
        }

        /// <summary>
        /// Writes one table per group. Each table has a column header row, then one row per member
        /// for each date range followed by a daily total row, then a subtotal row. After the last
        /// group it adds a blank row and the grand total row. Every date in DateRange must have
        /// stored data for every group member, because the lookups below index directly and throw
        /// on a missing key.
        /// </summary>
        private void WriteHtmlBodyContents(HtmlReportWriter writer, ReportCreateParameter reportJobParameter)
        {
            // initialize grand total dictionary
            var templateTotals = new Dictionary<string, decimal>();
            // Only totalization items that are not count items are summed; count items and all
            // other items get no total.
            foreach (var item in DataInfo.Items.Where(x => DataInfo.IsTotalizationItems(x) && !DataInfo.IsTotalCountItems(x)))
            {
                templateTotals.Add(item.CollectItem, decimal.Zero);
            };
            // Each total dictionary is a fresh copy of the zeroed template, so daily, group and
            // grand sums never share storage.
            var grandTotals = new Dictionary<string, decimal>(templateTotals);
            foreach (var group in DataInfo.GroupNames)
            {
                // The subtotal starts at zero for each group and keeps adding across all of that
                // group's dates.
                var groupTotals = new Dictionary<string, decimal>(templateTotals);

                HtmlReportHelper.WriteGroupName(writer, group);

                writer.WriteHtmlTableElement(null, "data", () =>
                {
                    WriteDataColumnHeader(writer);
                    foreach (var dateTextDisplay in DataInfo.DateRange)
                    {
                        // The daily total starts at zero for each date range within the group.
                        var dailyTotals = new Dictionary<string, decimal>(templateTotals);
                        // This local copy is cleared after the first member row of the date. As
                        // long as the writer runs the row lambda before returning, only that first
                        // row shows the date and the following rows leave the date cell blank.
                        var dateText = dateTextDisplay;

                        // This is null when no SetData call supplied this date range; indexing it
                        // below then throws.
                        var collectDevicesRepository = DataInfo.CollectItemsRepository.ContainsKey(dateTextDisplay) ? DataInfo.CollectItemsRepository[dateTextDisplay] : null;
                        foreach (var device in DataInfo.GroupMembersRepository[group])
                        { 
                            writer.WriteHtmlTableRowElement(null, null, () =>
                            {
                                writer.WriteHtmlTableDetailElement(null, null, () => writer.WriteInnerText(dateText));

                                var deviceCollectData = collectDevicesRepository[device.DeviceId];
                                foreach (var item in DataInfo.Items)
                                {
                                    // On cancellation, the remaining cells of this row are
                                    // skipped.
                                    if (reportJobParameter.IsCancelRequested)
                                    {
                                        return;
                                    }
                                    
                                    // Finds the device's entry for this item by name. It is null
                                    // when SetData stored none, which prints an empty cell and
                                    // adds zero.
                                    var data = deviceCollectData.FirstOrDefault(x => x.ItemName == item.CollectItem);
                                    if (DataInfo.IsTotalizationItems(item) && !DataInfo.IsTotalCountItems(item))
                                    {
                                        // The shown text passes through GetPageCountValue and then
                                        // through ConvertTotalizationItemValue with the metric
                                        // flag, while the sums below use the raw stored string.
                                        var value = data == null ? null : DataInfo.GetPageCountValue(data.ItemName, data.ItemValue);
                                        value = data == null ? null : ConvertTotalizationItemValue(value, data.ItemName, DataInfo.IsMetric);
                                        writer.WriteHtmlTableDetailElement(null, "num", () => writer.WriteInnerText(value));
                                        decimal decValue;
                                        decValue = default(decimal);

                                        // TryParse leaves decValue at zero when the text is null
                                        // or not a number, so such cells add nothing. For example,
                                        // members holding '120' and '80' give a raw daily total of
                                        // 200 before formatting.
                                        decimal.TryParse(data == null ? null : data.ItemValue, out decValue);
                                        dailyTotals[item.CollectItem] += decValue;
                                        groupTotals[item.CollectItem] += decValue;
                                        grandTotals[item.CollectItem] += decValue;
                                    }
                                    else
                                    {
                                        var value = data == null ? null : data.ItemValue;
                                        // Count items are right-aligned through the num class like
                                        // summed items, but they are never added to any total.
                                        if (DataInfo.IsTotalCountItems(item))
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
                            dateText = null;
                        }
                        // The daily total row uses the CSS class total and the RateTotalName
                        // label; it follows the last member of each date.
                        WriteDataTotal(writer, "total", DataInfo.RateTotalName, dailyTotals);
                        // Yields the rest of the thread's time slice once per date range.
                        Thread.Sleep(0);
                    };
                    // The group subtotal row is written once, after all of the group's dates.
                    WriteDataTotal(writer, "total2", GlobalResources.GetString("SubTotal"), groupTotals);
                    // Compares names with the last registered group, so the blank line and the
                    // grand total row appear once, at the end of the last table.
                    if (group == DataInfo.GroupNames.Last())
                    {
                        WriteDataBlankLine(writer);
                        WriteDataTotal(writer, "total3", GlobalResources.GetString("Total"), grandTotals);
                    }
                });
            }
        }

        /// <summary>
        /// Writes the header row: a DateRange label cell, then each item's display name from
        /// MibCultureNames. Every CollectItem in Items needs an entry there, or the indexer throws.
        /// </summary>
        private void WriteDataColumnHeader(HtmlReportWriter writer)
        {
            writer.WriteHtmlTableRowElement(null, "colheader", () =>
            {
                writer.WriteHtmlTableDetailElement(null, null, () => writer.WriteInnerTextWrappedinDivision(GlobalResources.GetString("DateRange")));
                foreach (var item in DataInfo.Items)
                {
                    var title = DataInfo.MibCultureNames[item.CollectItem];
                    writer.WriteHtmlTableDetailElement(null, null, () => writer.WriteInnerTextWrappedinDivision(title));
                }
            });
        }

        /// <summary>
        /// Writes a spacer row with one cell more than there are items. The first cell holds a
        /// non-breaking space entity and the item cells are written with no content.
        /// </summary>
        private void WriteDataBlankLine(HtmlReportWriter writer)
        {
            writer.WriteHtmlTableRowElement(null, null, () =>
            {
                writer.WriteHtmlTableDetailElement(null, null, () => writer.WriteInnerHtml("&nbsp;"));
                foreach (var item in DataInfo.Items)
                {
                    writer.WriteHtmlTableDetailElement(null, null, null);
                }
            });
        }

        /// <summary>
        /// Writes one totals row with the given CSS class and label. Summed items show their
        /// formatted total and every other item gets an empty cell. totals must hold a key for each
        /// totalization item that is not a count item, which the template in WriteHtmlBodyContents
        /// provides.
        /// </summary>
        private void WriteDataTotal(HtmlReportWriter writer, string className, string title, Dictionary<string, decimal> totals)
        {
            writer.WriteHtmlTableRowElement(null, className, () =>
            {
                writer.WriteHtmlTableDetailElement(null, null, () => writer.WriteInnerText(title));
                foreach (var item in DataInfo.Items)
                {
                    if (DataInfo.IsTotalizationItems(item) && !DataInfo.IsTotalCountItems(item))
                    {
                        // The decimal sum is turned back into text with ToString so that it goes
                        // through the same formatting as a single cell value.
                        var value = DataInfo.GetPageCountValue(item.CollectItem, totals[item.CollectItem].ToString());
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
        /// Builds the report as delimited text using DataInfo.Separator. Unlike the HTML and PDF
        /// grids, the columns follow ItemsAddStatus, and the header, data and total lines start
        /// with an empty field before the date or label. Returns an empty string if cancellation is
        /// seen.
        /// </summary>
        public string CreateCsv(ReportCreateParameter reportJobParameter)
        {
            // One column per ItemsAddStatus entry, plus the date column.
            var columnCount = DataInfo.ItemsAddStatus.Count + 1;
            // char.Parse requires Separator to be exactly one character and throws FormatException
            // otherwise. For example, with ';' and five items, lineStr is six semicolons; it
            // serves both as trailing padding and as an empty line.
            var lineStr = new string(char.Parse(DataInfo.Separator), columnCount);
            var csvString = new StringBuilder();
            // The title is followed by the padding separators, then an empty padding line.
            csvString.Append(GlobalResources.GetString("MivolixDeviceAdminReport")).Append(lineStr).AppendLine();
            csvString.AppendLine(lineStr);
            List<KeyValuePair<string, Func<string>>> prefaceActions = new List<KeyValuePair<string, Func<string>>>();
            prefaceActions.Add(new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.ReportTypeTitle, () => DataInfo.HeaderItem.ReportTypeValue));
            prefaceActions.Add(new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.CreatedDateTitle, () => DataInfo.HeaderItem.CreatedDateValue));
            prefaceActions.Add(new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.GroupedByTitle, () => DataInfo.HeaderItem.GroupedByValue));
            prefaceActions.Add(new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.SortedByTitle, () => DataInfo.HeaderItem.SortedByValue));
            prefaceActions.Add(new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.DateRangeTitle, () => DataInfo.HeaderItem.DateRangeValue));
            prefaceActions.Add(new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.ReportPeriodTitle, () => DataInfo.HeaderItem.ReportPeriodValue));
            foreach (var item in prefaceActions)
            {
                // Each preface line is the title, a separator, the value, then columnCount - 1
                // more separators. The value is passed to CheckModifyCSVItem with a comma rather
                // than with DataInfo.Separator.
                csvString.Append(item.Key).Append(DataInfo.Separator).Append(StringHelper.CheckModifyCSVItem(item.Value(), ",")).Append(new string(char.Parse(DataInfo.Separator), columnCount - 1)).AppendLine();
            }
            // A zeroed template over the totalization items of Items that are not count items. The
            // summing below indexes it with ItemsAddStatus entries, so each such entry must also
            // appear in Items.
            Dictionary<string, decimal> templateTotals = new Dictionary<string, decimal>();
            foreach (var item in DataInfo.Items.Where(x => DataInfo.IsTotalizationItems(x) && !DataInfo.IsTotalCountItems(x)))
            {
                templateTotals.Add(item.CollectItem, decimal.Zero);
            };
            Dictionary<string, decimal> grandTotals = new Dictionary<string, decimal>(templateTotals);
            foreach (var groupName in DataInfo.GroupNames)
            {
                Dictionary<string, decimal> groupTotals = new Dictionary<string, decimal>(templateTotals);
                csvString.AppendLine(lineStr);
                // Each group starts with a padding line, a 'Group:' banner padded with separators,
                // and another padding line.
                csvString.Append(GlobalResources.GetString("GroupColon")).Append(" ").Append(groupName).Append(lineStr).AppendLine();
                csvString.AppendLine(lineStr);
                var csvHeader = new StringBuilder();
                // The header starts with a separator, so its first field is empty, matching the
                // data lines.
                csvHeader.Append(DataInfo.Separator).Append(GlobalResources.GetString("DateRange"));
                foreach (var item in DataInfo.ItemsAddStatus)
                {
                    csvHeader.Append(DataInfo.Separator).Append(DataInfo.MibCultureNames[item.CollectItem]);
                }
                csvString.AppendLine(csvHeader.ToString());
                // Holds the date of the previous line written and is reset for each group; it is
                // only consulted when RevertCSVFormat is on.
                var tmpDateStr = string.Empty;
                foreach (var dateItem in DataInfo.DateRange)
                {
                    Dictionary<string, decimal> dateTotals = new Dictionary<string, decimal>(templateTotals);
                    var collectDevicesRepository = DataInfo.CollectItemsRepository.ContainsKey(dateItem) ? DataInfo.CollectItemsRepository[dateItem] : null;
                    foreach (var device in DataInfo.GroupMembersRepository[groupName])
                    {
                        var line = new StringBuilder();
                        line.Append(DataInfo.Separator);
                        // With RevertCSVFormat on, the date is written only on the first line of
                        // each date range in the group, and later lines leave that field empty.
                        // Otherwise every line carries its date.
                        if (ConfigurationUtility.RevertCSVFormat())
                        {
                            if (dateItem != tmpDateStr)
                            {
                                line.Append(dateItem);
                            }
                        }
                        else
                        {
                            line.Append(dateItem);
                        }

                        // Throws when the date or the device has no stored data, the same
                        // precondition as in the other formats.
                        var deviceCollectData = collectDevicesRepository[device.DeviceId];
                        foreach (var item in DataInfo.ItemsAddStatus)
                        {
                            // Cancellation discards everything built so far and returns an empty
                            // string.
                            if (reportJobParameter.IsCancelRequested)
                            {
                                return string.Empty;
                            }
                            // A missing entry still writes a separator, so the following values
                            // stay in their columns.
                            var data = deviceCollectData.Where(x => x.ItemName == item.CollectItem).FirstOrDefault();
                            if (data == null)
                            {
                                line.Append(DataInfo.Separator);
                            }
                            else
                            {
                                if (DataInfo.IsTotalizationItems(item) && !DataInfo.IsTotalCountItems(item))
                                {
                                    var value = DataInfo.GetPageCountValue(data.ItemName, data.ItemValue);
                                    value = ConvertTotalizationItemValue(value, data.ItemName, DataInfo.IsMetric);
                                    // Formatted totalization values are appended without CSV
                                    // escaping, and the sums again use the raw stored text, adding
                                    // zero when it does not parse.
                                    line.Append(DataInfo.Separator).Append(value);
                                    decimal decValue;
                                    decValue = default(decimal);

                                    decimal.TryParse(data.ItemValue, out decValue);
                                    dateTotals[item.CollectItem] += decValue;
                                    groupTotals[item.CollectItem] += decValue;
                                    grandTotals[item.CollectItem] += decValue;
                                }
                                else
                                {
                                    // All other values, count items included, go through
                                    // CheckModifyCSVItem with the active separator.
                                    line.Append(DataInfo.Separator).Append(StringHelper.CheckModifyCSVItem(data.ItemValue, DataInfo.Separator));
                                }
                            }
                        }
                        csvString.AppendLine(line.ToString());
                        // Set after the line is written, so the next member of the same date finds
                        // a match and leaves its date empty.
                        tmpDateStr = dateItem;
                    }
                    StringBuilder dailyTotalslines = new StringBuilder();
                    // The daily total line holds an empty field, RateTotalName, then one empty
                    // field per Add-type entry in ItemsAddStatus. The loop after it writes a field
                    // only for count items (empty) and totalization items (formatted total), so
                    // other items add no field of their own.
                    dailyTotalslines.Append(DataInfo.Separator).Append(DataInfo.RateTotalName).Append(new string(char.Parse(DataInfo.Separator), DataInfo.ItemsAddStatus.FindAll(x => x.ItemType == (Int32)CollectItemType.Add).Count));
                    foreach (var item in DataInfo.ItemsAddStatus)
                    {
                        if (DataInfo.IsTotalCountItems(item))
                        {
                            dailyTotalslines.Append(DataInfo.Separator).Append(StringHelper.CheckModifyCSVItem(string.Empty, DataInfo.Separator));
                        }
                        else if (DataInfo.IsTotalizationItems(item))
                        {
                            var value = DataInfo.GetPageCountValue(item.CollectItem, dateTotals[item.CollectItem].ToString());
                            value = ConvertTotalizationItemValue(value, item.CollectItem, DataInfo.IsMetric);
                            dailyTotalslines.Append(DataInfo.Separator).Append(value);
                        }
                    }
                    csvString.AppendLine(dailyTotalslines.ToString());
                }
                StringBuilder subTotalLine = new StringBuilder();
                // The subtotal line has the same layout as the daily total line, filled with the
                // group's sums.
                subTotalLine.Append(DataInfo.Separator).Append(GlobalResources.GetString("SubTotal")).Append(new string(char.Parse(DataInfo.Separator), DataInfo.ItemsAddStatus.FindAll(x => x.ItemType == (Int32)CollectItemType.Add).Count));
                foreach (var item in DataInfo.ItemsAddStatus)
                {
                    if (DataInfo.IsTotalCountItems(item))
                    {
                        subTotalLine.Append(DataInfo.Separator).Append(StringHelper.CheckModifyCSVItem(string.Empty, DataInfo.Separator));
                    }
                    else if (DataInfo.IsTotalizationItems(item))
                    {
                        var value = DataInfo.GetPageCountValue(item.CollectItem, groupTotals[item.CollectItem].ToString());
                        value = ConvertTotalizationItemValue(value, item.CollectItem, DataInfo.IsMetric);
                        subTotalLine.Append(DataInfo.Separator).Append(value);
                    }
                }
                csvString.AppendLine(subTotalLine.ToString());
            }
            // The grand total is written only when at least one group exists, framed by padding
            // lines.
            if (DataInfo.GroupNames.Count > 0)
            {
                csvString.AppendLine(lineStr);
                StringBuilder totalline = new StringBuilder();
                totalline.Append(DataInfo.Separator).Append(GlobalResources.GetString("Total")).Append(new string(char.Parse(DataInfo.Separator), DataInfo.ItemsAddStatus.FindAll(x => x.ItemType == (Int32)CollectItemType.Add).Count));
                foreach (var item in DataInfo.ItemsAddStatus)
                {
                    if (DataInfo.IsTotalCountItems(item))
                    {
                        totalline.Append(DataInfo.Separator).Append(StringHelper.CheckModifyCSVItem(string.Empty, DataInfo.Separator));
                    }
                    else if (DataInfo.IsTotalizationItems(item))
                    {
                        var value = DataInfo.GetPageCountValue(item.CollectItem, grandTotals[item.CollectItem].ToString());
                        value = ConvertTotalizationItemValue(value, item.CollectItem, DataInfo.IsMetric);
                        totalline.Append(DataInfo.Separator).Append(value);
                    }
                }
                csvString.AppendLine(totalline.ToString());
                csvString.AppendLine(lineStr);
            }
            return csvString.ToString();

        }

        /// <summary>
        /// Saves each page into its own temporary PDF file, merges the files into one export file,
        /// and returns GetFileBinaryStr's result for that file. It returns an empty string when
        /// cancelled or when the merge returns false. The finally block deletes the temporary
        /// folder on a background task, after result has already been read.
        /// </summary>
        public string CreatePdf(ReportCreateParameter reportJobParameter)
        {
            string result = string.Empty;

            string tmpFolderFullPath = GetTmpReportFolderPath();
            try
            {
                SetFont();

                Guid guid = Guid.NewGuid();
                // The export name is built from the first 20 hex digits of a new GUID, and the
                // page files share this prefix.
                string fileName = guid.ToString("N").Substring(0, 20) + ".pdf";
                string exportFilePath = Path.Combine(tmpFolderFullPath, fileName);

                var pdfFilePaths = new List<string>();
                // The report header is written once, on the first page of the whole report.
                var isWriteReportHeader = false;
                // A page counter shared across groups; it names the part files and is the printed
                // page number.
                var finalIndexPageNumber = 1;
                // Computes the daily, group and grand totals before any page is laid out, because
                // SetGridData and the footer methods read them from the fields.
                SetTotalData();
                foreach (var groupName in DataInfo.GroupNames)
                {
                    var isWriteAllGroupMembers = false;
                    bool isWriteGroupName = false;
                    // Only the last group can get the grand total rows, on the page that finishes
                    // it.
                    var isWriteTotal = DataInfo.GroupNames[DataInfo.GroupNames.Count - 1] == groupName ? true : false;
                    // The resume cursor that SetGridData updates through ref: the date index and
                    // the member index where the next page starts. Both start at zero for each
                    // group, and SetGridData sets both to -1 once all data rows are placed.
                    var writeScopeIndexDateRange = 0;
                    var writeScopeIndexGroupMembersRepository = 0;
                    // One pass per page, repeated until SetGridData reports that the group's data
                    // rows and footers are all drawn.
                    do
                    {
                        if (reportJobParameter.IsCancelRequested)
                        {
                            // Returning here still runs the finally block, so the page files saved
                            // so far are deleted.
                            return string.Empty;
                        }
                        // D4 pads the page number to four digits; for example, page 12 gives the
                        // prefix plus '_0012.pdf'.
                        var pdfFileName = guid.ToString("N").Substring(0, 20) + string.Format("_{0:D4}.pdf", finalIndexPageNumber);
                        var partFilePath = Path.Combine(tmpFolderFullPath, pdfFileName);
                        // Strips the PNG data URI prefix so that only the base64 payload is
                        // decoded into the logo image.
                        var base64 = Convert.FromBase64String(DataInfo.GetLogo().Replace("data:image/png;base64,", ""));
                        using (var ms = new MemoryStream(base64, 0, base64.Length))
                        using (var logoImg = Image.FromStream(ms, true))
                        using (var doc = new PdfDocument())
                        {
                            PdfPageBase page;

                            // Passes the same column count that SetGridHeader creates: the date
                            // column plus one per item.
                            CreatePdfPage(doc, out page, DataInfo.Items.Count + 1);
                            // Returns the point below the logo and title, and each later block
                            // moves it further down.
                            var point = SetLogoAndReportName(ref page, logoImg, m_ProductName + " Report");
                            point.Y += 10;
                            if (!isWriteReportHeader)
                            {
                                point = SetReportHeader(ref page, point);
                                isWriteReportHeader = true;
                            }
                            // The group name appears only on the first page of each group;
                            // continuation pages go straight to the grid.
                            if (!isWriteGroupName)
                            {
                                point.Y += 10;
                                point = SetGroupName(ref page, point, groupName);
                                isWriteGroupName = true;
                            }
                            point.Y += 10;

                            // Fills and draws this page's share of the group, moves the two
                            // cursors forward and sets isWriteAllGroupMembers.
                            SetGrid(ref page, point, groupName, isWriteTotal, ref writeScopeIndexDateRange, ref writeScopeIndexGroupMembersRepository, out isWriteAllGroupMembers);
                            // Centers the page number horizontally, m_PageNumHeight above the
                            // bottom margin.
                            SetPageNum(ref page, new PointF(doc.PageSettings.Width / 2, doc.PageSettings.Height - m_Margin.Bottom - m_PageNumHeight), finalIndexPageNumber);
                            doc.FileInfo.Version = PdfVersion.Version1_7;
                            // m_FilePropertyTitle is set to the report type before each save.
                            m_FilePropertyTitle = DataInfo.HeaderItem.ReportTypeValue;
                            // Page saves run while holding m_LockSavePdfFile.
                            lock (m_LockSavePdfFile)
                            {
                                doc.SaveToFile(partFilePath, FileFormat.PDF);
                            }
                            pdfFilePaths.Add(partFilePath);
                        }
                        finalIndexPageNumber++;
                    }
                    while (!isWriteAllGroupMembers);
                }
                // Drops the collected data once all pages are saved. GroupNames, Items and the
                // three total fields are not cleared here.
                DataInfo.CollectItemsRepository.Clear();
                DataInfo.AccessryCollectItemsRepository.Clear();
                DataInfo.DateRange.Clear();
                DataInfo.DevicesRepository.Clear();
                DataInfo.GroupMembersRepository.Clear();
                DataInfo.TimeRange.Clear();

                // With no groups, the report is one page with the logo, title, report header and
                // page number, and no grid.
                if (DataInfo.GroupNames.Count == 0)
                {
                    var pdfFileName = guid.ToString("N").Substring(0, 20) + string.Format("_{0:D4}.pdf", finalIndexPageNumber);
                    var partFilePath = Path.Combine(tmpFolderFullPath, pdfFileName);
                    var base64 = Convert.FromBase64String(DataInfo.GetLogo().Replace("data:image/png;base64,", ""));
                    using (var ms = new MemoryStream(base64, 0, base64.Length))
                    using (var logoImg = Image.FromStream(ms, true))
                    using (var doc = new PdfDocument())
                    {
                        PdfPageBase page;

                        CreatePdfPage(doc, out page, DataInfo.Items.Count + 1);
                        var point = SetLogoAndReportName(ref page, logoImg, m_ProductName + " Report");
                        point.Y += 10;
                        point = SetReportHeader(ref page, point);

                        SetPageNum(ref page, new PointF(doc.PageSettings.Width / 2, doc.PageSettings.Height - m_Margin.Bottom - m_PageNumHeight), finalIndexPageNumber);
                        doc.FileInfo.Version = PdfVersion.Version1_7;
                        m_FilePropertyTitle = DataInfo.HeaderItem.ReportTypeValue;
                        lock (m_LockSavePdfFile)
                        {
                            doc.SaveToFile(partFilePath, FileFormat.PDF);
                        }
                        pdfFilePaths.Add(partFilePath);
                    }
                }
                // result stays empty unless the merge of all page files into exportFilePath
                // returns true.
                if (MergePdfFilesPerHundred(pdfFilePaths, exportFilePath))
                {
                    result = GetFileBinaryStr(exportFilePath);
                }
            }
            finally
            {
                // Cleanup runs on a background task, so this method returns without waiting for
                // the temporary folder to be removed.
                Task.Factory.StartNew(() =>
                {
                    SafelyDeleteTempDirectory(tmpFolderFullPath);
                    CleanupPdfResources();
                });
            }
            return result;
        }

        #region private method CreatePdf
        /// <summary>
        /// Draws the same six title and value pairs as the HTML and CSV preface as a grid through
        /// SetReportHeaderGrid, and returns the point below it.
        /// </summary>
        private PointF SetReportHeader(ref PdfPageBase page, PointF point)
        {
            var prefaceActionRepository = new List<String[]>
            {
                new string[] {DataInfo.HeaderItem.ReportTypeTitle, DataInfo.HeaderItem.ReportTypeValue},
                new string[] {DataInfo.HeaderItem.CreatedDateTitle, DataInfo.HeaderItem.CreatedDateValue},
                new string[] {DataInfo.HeaderItem.GroupedByTitle, DataInfo.HeaderItem.GroupedByValue},
                new string[] {DataInfo.HeaderItem.SortedByTitle, DataInfo.HeaderItem.SortedByValue},
                new string[] {DataInfo.HeaderItem.DateRangeTitle, DataInfo.HeaderItem.DateRangeValue},
                new string[] {DataInfo.HeaderItem.ReportPeriodTitle, DataInfo.HeaderItem.ReportPeriodValue}
            };
            var grid = new PdfGrid();

            return SetReportHeaderGrid(ref page, point, ref grid, prefaceActionRepository);
        }
        #region Set Report Body
        /// <summary>
        /// Builds a new grid for this page with the header row and as many data rows as fit, then
        /// draws it at the left edge at point.Y. Page breaks come from the height checks in
        /// SetGridData, not from the grid.
        /// </summary>
        private void SetGrid(ref PdfPageBase page, PointF point, string groupName, bool isWriteTotal, ref int writeScopeIndexDateRange, ref int writeScopeIndexGroupMembersRepository, out bool isWriteAllGroupMembers)
        {
            var grid = new PdfGrid();
            grid.AllowCrossPages = true;
            grid.RepeatHeader = true;
            grid.Style.CellPadding.Left = 5f;
            grid.Style.CellPadding.Right = 5f;
            SetGridHeader(ref grid);
            SetGridData(ref grid, ref page, point, groupName, isWriteTotal, ref writeScopeIndexDateRange, ref writeScopeIndexGroupMembersRepository, out isWriteAllGroupMembers);
            grid.Draw(page, new PointF(0, point.Y));
        }
        /// <summary>
        /// Creates Items.Count + 1 columns of width m_WidthDataGridColumn and makes row 0 the
        /// header: white centered text on the dark blue fill. Column 0 holds the DateRange label
        /// and column i holds the display name of Items[i - 1].
        /// </summary>
        private void SetGridHeader(ref PdfGrid grid)
        {
            grid.Columns.Add(DataInfo.Items.Count + 1);
            grid.Rows.Add();
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                var indexItems = i - 1;
                grid.Columns[i].Width = m_WidthDataGridColumn;
                grid.Columns[i].Format = new PdfStringFormat(PdfTextAlignment.Left, PdfVerticalAlignment.Middle);

                grid.Rows[0].Cells[i].Style.Font = m_GridHeaderFont;
                grid.Rows[0].Cells[i].Style.TextBrush = new PdfSolidBrush(Color.White);
                grid.Rows[0].Cells[i].Style.BackgroundBrush = new PdfSolidBrush(new PdfRGBColor(70, 104, 174));
                grid.Rows[0].Cells[i].StringFormat = new PdfStringFormat(PdfTextAlignment.Center, PdfVerticalAlignment.Middle);

                if (i == 0)
                {
                    grid.Rows[0].Cells[0].Value = GlobalResources.GetString("DateRange");
                }
                else
                {
                    grid.Rows[0].Cells[i].Value = DataInfo.MibCultureNames[DataInfo.Items[indexItems].CollectItem];
                }
            }
        }
        /// <summary>
        /// Appends data rows starting at the cursor (date index, member index) and stops as soon as
        /// the rows no longer fit. The cursor is left on the row that did not fit, so the next page
        /// starts with it. When the last date is done, this also adds the footers, or leaves them
        /// for the next page when they do not fit. isWriteAllGroupMembers is true only when this
        /// grid ends the group.
        /// </summary>
        private void SetGridData(ref PdfGrid grid, ref PdfPageBase page, PointF point, string groupName, bool isWriteTotal, ref int writeScopeIndexDateRange, ref int writeScopeIndexGroupMembersRepository, out bool isWriteAllGroupMembers)
        {
            var isReachMax = false;
            for (int dateRangeIndex = 0; dateRangeIndex < DataInfo.DateRange.Count; dateRangeIndex++)
            {
                // A cursor of -1 means all data rows were placed on an earlier page, so only the
                // footer branch after the loops runs.
                if (writeScopeIndexDateRange < 0 || writeScopeIndexGroupMembersRepository < 0 || isReachMax) break;
                // On the first pass, the loop jumps to the saved date; after that, the cursor
                // follows the loop index. For example, resuming at date 2 sets dateRangeIndex to
                // 2, and the next pass copies 3 into the cursor.
                if (writeScopeIndexDateRange >= dateRangeIndex) dateRangeIndex = writeScopeIndexDateRange;
                else writeScopeIndexDateRange = dateRangeIndex;
                var dateTextDisplay = DataInfo.DateRange[dateRangeIndex];
                var collectDevicesRepository = DataInfo.CollectItemsRepository.ContainsKey(dateTextDisplay) ? DataInfo.CollectItemsRepository[dateTextDisplay] : null;
                // Reset for each date, so the first row of each date on this page shows the date,
                // even when that date began on an earlier page.
                var tmpDateTextDisplay = "";
                for (int groupMembersIndex = 0; groupMembersIndex < DataInfo.GroupMembersRepository[groupName].Count; groupMembersIndex++)
                {
                    if (isReachMax) break;
                    // The same jump applies to the member index: resuming at member 4 skips
                    // members 0 to 3 of that date.
                    if (writeScopeIndexGroupMembersRepository >= groupMembersIndex) groupMembersIndex = writeScopeIndexGroupMembersRepository;
                    else writeScopeIndexGroupMembersRepository = groupMembersIndex;
                    GroupMember device = DataInfo.GroupMembersRepository[groupName][groupMembersIndex];
                    grid.Rows.Add();
                    // This date and member must have stored data, as in the other formats, or the
                    // lookup throws.
                    var deviceCollectData = collectDevicesRepository[device.DeviceId];
                    for (var columnsIndex = 0; columnsIndex < grid.Columns.Count; columnsIndex++)
                    {
                        var indexItems = columnsIndex - 1;
                        if (columnsIndex == 0)
                        {
                            // The date appears only on the first row of each date on the page;
                            // later rows leave column 0 empty.
                            if (dateTextDisplay != tmpDateTextDisplay)
                            {
                                grid.Rows[grid.Rows.Count - 1].Cells[columnsIndex].Style.Font = m_GridDataFont;
                                grid.Rows[grid.Rows.Count - 1].Cells[columnsIndex].Value = dateTextDisplay;
                            }
                        }
                        else
                        {
                            var data = deviceCollectData.Where(x => x.ItemName == DataInfo.Items[indexItems].CollectItem).FirstOrDefault();
                            // A missing or empty value leaves the cell empty.
                            if (data != null && !string.IsNullOrEmpty(data.ItemValue))
                            {
                                grid.Rows[grid.Rows.Count - 1].Cells[columnsIndex].Style.Font = m_GridDataFont;
                                // All totalization items, count items included, are formatted and
                                // right-aligned; other items show their raw text left-aligned.
                                if (DataInfo.IsTotalizationItems(DataInfo.Items[indexItems]))
                                {
                                    grid.Rows[grid.Rows.Count - 1].Cells[columnsIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);

                                    var value = DataInfo.GetPageCountValue(DataInfo.Items[indexItems].CollectItem, data.ItemValue);
                                    grid.Rows[grid.Rows.Count - 1].Cells[columnsIndex].Value = ConvertTotalizationItemValue(value, DataInfo.Items[indexItems].CollectItem, DataInfo.IsMetric);
                                }
                                else
                                {
                                    grid.Rows[grid.Rows.Count - 1].Cells[columnsIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Left, PdfVerticalAlignment.Middle);
                                    grid.Rows[grid.Rows.Count - 1].Cells[columnsIndex].Value = data.ItemValue;
                                }
                            }
                        }
                    }
                    tmpDateTextDisplay = dateTextDisplay;

                    #region Set Daily Total Data
                    // After the last member of the date comes a gray daily total row taken from
                    // m_GroupDailyTotalsDict; count items stay empty in that row.
                    if ((DataInfo.GroupMembersRepository[groupName].Count - 1) == writeScopeIndexGroupMembersRepository)
                    {
                        grid.Rows.Add();
                        grid.Rows[grid.Rows.Count - 1].Height = m_RowHeight;
                        var dailyTotals = m_GroupDailyTotalsDict[groupName][dateTextDisplay];
                        for (var columnsIndex = 0; columnsIndex < grid.Columns.Count; columnsIndex++)
                        {
                            var indexItems = columnsIndex - 1;
                            grid.Rows[grid.Rows.Count - 1].Cells[columnsIndex].Style.BackgroundBrush = new PdfSolidBrush(new PdfRGBColor(226, 226, 226));
                            if (columnsIndex == 0)
                            {
                                grid.Rows[grid.Rows.Count - 1].Cells[columnsIndex].Style.Font = m_GridDataSumFont;
                                grid.Rows[grid.Rows.Count - 1].Cells[columnsIndex].Value = DataInfo.RateTotalName;
                            }
                            else if (DataInfo.IsTotalizationItems(DataInfo.Items[indexItems]) && !DataInfo.IsTotalCountItems(DataInfo.Items[indexItems]))
                            {
                                var value = DataInfo.GetPageCountValue(DataInfo.Items[indexItems].CollectItem, dailyTotals[DataInfo.Items[indexItems].CollectItem].ToString());
                                if (!string.IsNullOrEmpty(value))
                                {
                                    grid.Rows[grid.Rows.Count - 1].Cells[columnsIndex].Style.Font = m_GridDataFont;
                                    grid.Rows[grid.Rows.Count - 1].Cells[columnsIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                                    grid.Rows[grid.Rows.Count - 1].Cells[columnsIndex].Value = ConvertTotalizationItemValue(value, DataInfo.Items[indexItems].CollectItem, DataInfo.IsMetric);
                                }
                            }
                        }
                    }
                    #endregion

                    #region Check cross page
                    // Sums the heights of all rows, header included, and compares the sum with the
                    // space left below point.Y after both margins and the page number band.
                    float itemHeight = 0;
                    foreach (PdfGridRow row in grid.Rows)
                    {
                        itemHeight += row.Height;
                    }
                    if (page.Size.Height - point.Y - m_Margin.Top - m_Margin.Bottom - m_PageNumHeight < itemHeight)
                    {
                        // Drops the row that overflowed. If that row was the daily total, the last
                        // member row is removed too, so that member and its date's total move
                        // together to the next page; the cursor stays on the current member.
                        grid.Rows.RemoveAt(grid.Rows.Count - 1);
                        if (writeScopeIndexGroupMembersRepository == DataInfo.GroupMembersRepository[groupName].Count - 1)
                        {
                            grid.Rows.RemoveAt(grid.Rows.Count - 1);
                            // change for Daily Total
                            writeScopeIndexGroupMembersRepository = DataInfo.GroupMembersRepository[groupName].Count - 1;
                        }
                        // Stops both loops, and the cursor is not reset, so the next page resumes
                        // here.
                        isReachMax = true;
                    }
                    #endregion

                    if (!isReachMax)
                    {
                        // Cleared so that the next member, or the first member of the next date,
                        // is taken from the loop index rather than from the old cursor.
                        writeScopeIndexGroupMembersRepository = 0;
                    }
                }
            }
            // total 
            if ((DataInfo.DateRange.Count - 1) == writeScopeIndexDateRange && !isReachMax)
            {
                writeScopeIndexDateRange = -1;
                writeScopeIndexGroupMembersRepository = -1;
                isWriteAllGroupMembers = true;
                //set footer
                var countDown = 1;
                SetGroupFooter(ref grid, groupName);
                if (isWriteTotal)
                {
                    countDown = 3;
                    SetReportFooter(ref grid, groupName);
                }
                #region Check cross page
                // Checks the height again with the footer rows, which are already in the row sum,
                // plus countDown more row heights; on the last group that adds 3 × m_RowHeight. On
                // overflow, the footer rows are removed and the group is reported unfinished, so
                // the next call finds the cursor at -1 and writes only the footers.
                float itemHeight = 0;
                foreach (PdfGridRow row in grid.Rows)
                {
                    itemHeight += row.Height;
                }
                itemHeight += m_RowHeight * countDown;
                if (page.Size.Height - point.Y - m_Margin.Top - m_Margin.Bottom - m_PageNumHeight < itemHeight)
                {
                    for (int i = 0; i < countDown; i++)
                    {
                        grid.Rows.RemoveAt(grid.Rows.Count - 1);
                    }
                    isWriteAllGroupMembers = false;
                }
                #endregion
            }
            // set footer
            else if (writeScopeIndexDateRange == -1 && writeScopeIndexGroupMembersRepository == -1)
            {
                SetGroupFooter(ref grid, groupName);
                if (isWriteTotal)
                {
                    SetReportFooter(ref grid, groupName);
                }
                isWriteAllGroupMembers = true;
            }
            else
            {
                // The page filled up before the group's data ended, so CreatePdf loops for another
                // page.
                isWriteAllGroupMembers = false;
            }
            // Gives every cell on this page, footers included, a white border 1.5 wide.
            var border = new PdfBorders();
            border.All = new PdfPen(Color.White, 1.5f);
            foreach (PdfGridRow row in grid.Rows)
            {
                foreach (PdfGridCell cell in row.Cells)
                {
                    cell.Style.Borders = border;
                }
            }
        }

        /// <summary>
        /// Calls the base cleanup; it runs on the background task that CreatePdf starts.
        /// </summary>
        private void CleanupPdfResources()
        {
            base.CleanupPdfResources();
        }
        #endregion
        /// <summary>
        /// Fills the three total fields in one pass over groups, dates, members and items, parsing
        /// the same way as the other formats. Unlike the HTML and CSV totals, the template here
        /// includes count items, although the PDF rows show totals only for non-count items. Every
        /// call rebuilds all three fields from zero.
        /// </summary>
        private void SetTotalData()
        {
            var templateTotals = new Dictionary<string, decimal>();
            foreach (var item in DataInfo.Items.Where(x => DataInfo.IsTotalizationItems(x)))
            {
                templateTotals.Add(item.CollectItem, decimal.Zero);
            };
            m_GrandTotals = new Dictionary<string, decimal>(templateTotals);
            m_GroupTotalsDict = new Dictionary<string, Dictionary<string, decimal>>();
            m_GroupDailyTotalsDict = new Dictionary<string, Dictionary<string, Dictionary<string, decimal>>>();
            foreach (var groupName in DataInfo.GroupNames)
            {
                var subTotals = new Dictionary<string, decimal>(templateTotals);
                foreach (var dateItem in DataInfo.DateRange)
                {
                    var dailyTotals = new Dictionary<string, decimal>(templateTotals);

                    var collectDevicesRepository = DataInfo.CollectItemsRepository.ContainsKey(dateItem) ? DataInfo.CollectItemsRepository[dateItem] : null;
                    foreach (var device in DataInfo.GroupMembersRepository[groupName])
                    {
                        // Each date in DateRange must have stored data for every group member, or
                        // this lookup throws.
                        var deviceCollectData = collectDevicesRepository[device.DeviceId];
                        foreach (var item in DataInfo.Items)
                        {
                            var data = deviceCollectData.Where(x => x.ItemName == item.CollectItem).FirstOrDefault();
                            if (DataInfo.IsTotalizationItems(item))
                            {
                                decimal decValue;
                                decValue = default(decimal);

                                // A missing entry parses from an empty string and adds zero; for
                                // example, values '15', none and '5' for three members give 20.
                                decimal.TryParse(data == null ? "" : data.ItemValue, out decValue);
                                dailyTotals[item.CollectItem] += decValue;
                                subTotals[item.CollectItem] += decValue;
                                m_GrandTotals[item.CollectItem] += decValue;
                            }
                        }
                    }

                    // Creates the group's date map on its first date. Adding the same date twice
                    // would throw, which the distinct DateRange entries kept by SetData prevent.
                    if (!m_GroupDailyTotalsDict.ContainsKey(groupName))
                    {
                        m_GroupDailyTotalsDict.Add(groupName, new Dictionary<string, Dictionary<string, decimal>>());
                        m_GroupDailyTotalsDict[groupName].Add(dateItem, dailyTotals);
                    }
                    else
                    {
                        m_GroupDailyTotalsDict[groupName].Add(dateItem, dailyTotals);
                    }
                }
                // Stores the subtotal once per group name.
                if (!m_GroupTotalsDict.ContainsKey(groupName))
                {
                    m_GroupTotalsDict.Add(groupName, subTotals);
                }
            }
        }
        /// <summary>
        /// Adds the subtotal row: a light blue fill, the SubTotal label in the sum font, and the
        /// group's formatted totals for non-count totalization items, with other cells left empty.
        /// SetTotalData must have run first.
        /// </summary>
        private void SetGroupFooter(ref PdfGrid grid, string groupName)
        {
            grid.Rows.Add();
            grid.Rows[grid.Rows.Count - 1].Height = m_RowHeight;
            var subTotals = m_GroupTotalsDict[groupName];
            for (var columnsIndex = 0; columnsIndex < grid.Columns.Count; columnsIndex++)
            {
                var indexItems = columnsIndex - 1;
                grid.Rows[grid.Rows.Count - 1].Cells[columnsIndex].Style.BackgroundBrush = new PdfSolidBrush(new PdfRGBColor(201, 211, 233));
                if (columnsIndex == 0)
                {
                    grid.Rows[grid.Rows.Count - 1].Cells[columnsIndex].Style.Font = m_GridDataSumFont;
                    grid.Rows[grid.Rows.Count - 1].Cells[columnsIndex].Value = GlobalResources.GetString("SubTotal");
                }
                else if (DataInfo.IsTotalizationItems(DataInfo.Items[indexItems]) && !DataInfo.IsTotalCountItems(DataInfo.Items[indexItems]))
                {
                    var value = DataInfo.GetPageCountValue(DataInfo.Items[indexItems].CollectItem, subTotals[DataInfo.Items[indexItems].CollectItem].ToString());
                    if (!string.IsNullOrEmpty(value))
                    {
                        grid.Rows[grid.Rows.Count - 1].Cells[columnsIndex].Style.Font = m_GridDataFont;
                        grid.Rows[grid.Rows.Count - 1].Cells[columnsIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                        grid.Rows[grid.Rows.Count - 1].Cells[columnsIndex].Value = ConvertTotalizationItemValue(value, DataInfo.Items[indexItems].CollectItem, DataInfo.IsMetric);
                    }
                }
            }
        }
        /// <summary>
        /// Adds two rows: an empty spacer row, then the grand total row with white text on the same
        /// dark blue fill as the column header. The totals come from m_GrandTotals, and only
        /// non-count totalization items show a value.
        /// </summary>
        private void SetReportFooter(ref PdfGrid grid, string groupName)
        {
            grid.Rows.Add();
            grid.Rows[grid.Rows.Count - 1].Height = m_RowHeight;
            for (var columnsIndex = 0; columnsIndex < grid.Columns.Count; columnsIndex++)
            {
                grid.Rows[grid.Rows.Count - 1].Cells[columnsIndex].Value = string.Empty;
            }
            grid.Rows.Add();
            grid.Rows[grid.Rows.Count - 1].Height = m_RowHeight;
            for (var columnsIndex = 0; columnsIndex < grid.Columns.Count; columnsIndex++)
            {
                var indexItems = columnsIndex - 1;
                grid.Rows[grid.Rows.Count - 1].Cells[columnsIndex].Style.BackgroundBrush = new PdfSolidBrush(new PdfRGBColor(70, 104, 174));
                grid.Rows[grid.Rows.Count - 1].Cells[columnsIndex].Style.TextBrush = new PdfSolidBrush(Color.White);
                if (columnsIndex == 0)
                {
                    grid.Rows[grid.Rows.Count - 1].Cells[columnsIndex].Style.Font = m_GridDataSumFont;
                    grid.Rows[grid.Rows.Count - 1].Cells[columnsIndex].Value = GlobalResources.GetString("Total");
                }
                else if (DataInfo.IsTotalizationItems(DataInfo.Items[indexItems]) && !DataInfo.IsTotalCountItems(DataInfo.Items[indexItems]))
                {
                    var value = DataInfo.GetPageCountValue(DataInfo.Items[indexItems].CollectItem, m_GrandTotals[DataInfo.Items[indexItems].CollectItem].ToString());
                    if (!string.IsNullOrEmpty(value))
                    {
                        grid.Rows[grid.Rows.Count - 1].Cells[columnsIndex].Style.Font = m_GridDataFont;
                        grid.Rows[grid.Rows.Count - 1].Cells[columnsIndex].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                        grid.Rows[grid.Rows.Count - 1].Cells[columnsIndex].Value = ConvertTotalizationItemValue(value, DataInfo.Items[indexItems].CollectItem, DataInfo.IsMetric);
                    }
                }
            }
        }
        #endregion private method CreatePdf

    }
}
