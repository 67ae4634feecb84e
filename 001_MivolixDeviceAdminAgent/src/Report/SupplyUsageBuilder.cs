/*
 * Builds a supply-usage report in three forms, HTML, CSV and PDF, showing per-device ink levels
 * and counters grouped by device group and date range. SetData is called once per date range to
 * load collected device values into the DataInfo repositories: dates, group names, group members
 * and per-device item lists. Every Create method then reads only from those repositories. The HTML
 * and CSV writers walk group, then date, then device, summing totalized counters into daily, group
 * and grand totals as they go. The PDF path precomputes those totals with SetTotalData, renders
 * one page per temporary file while carrying row positions from call to call, and then merges the
 * files.
 */
using Mivolix.Core;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using Mivolix.PCC;
using Spire.Pdf;
using Spire.Pdf.Graphics;
using Spire.Pdf.Grid;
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
    /// Members used here but not declared in this class, such as m_Margin, m_RowHeight,
    /// m_PageNumHeight, the grid fonts and the merge and cleanup helpers, are inherited from
    /// PdfReportBuilderBase.
    /// </summary>
    public class SupplyUsageBuilder : PdfReportBuilderBase
    {
        /// <summary>
        /// Created by the constructor and filled by SetData. Every output method reads its dates,
        /// groups, members, items and header texts from here, so all SetData calls must come before
        /// any Create call.
        /// </summary>
        public ReportDataItem DataInfo { get; set; }

        /// <summary>
        /// Cache of ink-bar bitmaps used by the first SetGridData overload. It is keyed by the
        /// color name from m_HeaderIndexColorNameDict and then by the rounded ink value, so each
        /// color and level is drawn once. The bitmaps are disposed in CleanupPdfResources.
        /// </summary>
        private Dictionary<string, Dictionary<float, Bitmap>> m_ColorBarDict = new Dictionary<string, Dictionary<float, Bitmap>>();
        /// <summary>
        /// PdfImage built from each cached bitmap, under the same two keys. A color gets its entry
        /// in both dictionaries at the same moment, so finding the color in m_ColorBarDict means it
        /// also exists here.
        /// </summary>
        private Dictionary<string, Dictionary<float, PdfImage>> m_PdfColorBarDict = new Dictionary<string, Dictionary<float, PdfImage>>();
        /// <summary>
        /// Maps a PDF grid column index to the color name and brush for that column's ink bars. The
        /// index is the item index plus one, because column 0 holds the date. SetGridHeader fills
        /// it once per column and the entries are kept across pages; the brushes are disposed in
        /// CleanupPdfResources.
        /// </summary>
        private Dictionary<int, KeyValuePair<string, Brush>> m_HeaderIndexColorNameDict = new Dictionary<int, KeyValuePair<string, Brush>>();

        /// <summary>
        /// Per-item sums over all groups, dates and devices. SetTotalData sets it and
        /// SetReportFooter reads it.
        /// </summary>
        private Dictionary<string, decimal> m_GrandTotals;
        /// <summary>
        /// Maps a group name to per-item sums for that group. SetTotalData fills it and
        /// SetGroupFooter reads it.
        /// </summary>
        private Dictionary<string, Dictionary<string, decimal>> m_GroupTotalsDict;
        /// <summary>
        /// Keyed by group name, then date-range string, then item, holding the sums for that group
        /// on that date. The second SetGridData overload reads it for the daily total rows.
        /// </summary>
        private Dictionary<string, Dictionary<string, Dictionary<string, decimal>>> m_GroupDailyTotalsDict;

        /// <summary>
        /// Holds the bitmaps created by the second SetGridData overload for one page. SetGrid
        /// disposes and clears them once the grid has been drawn.
        /// </summary>
        private List<Bitmap> m_CanvasBarList = new List<Bitmap>();

        /// <summary>
        /// Only builds DataInfo from the parameters; the builder holds no device data until SetData
        /// is called.
        /// </summary>
        public SupplyUsageBuilder(ManualReportParameter reportParam, ReportFormatContainer formatContainer, bool bLastDayOfMonth)
        {
            DataInfo = new ReportDataItem(reportParam, formatContainer, bLastDayOfMonth);
        }

        /// <summary>
        /// Adds the devices of one date range to DataInfo. Each ReportDataContainer is treated as
        /// one group. For every device, the ink-supply values and additional-info values are
        /// gathered into a list, filtered by GetCollectInfoForCondition and keyed by device id.
        /// That map is merged into CollectItemsRepository under dateRange. The group and the date
        /// are then registered if they are new. DateRange keeps the order of these calls, and every
        /// output writes its rows in that order.
        /// </summary>
        public void SetData(string dateRange, List<ReportDataContainer> reportData)
        {
            // Maps device id to collected values for this call. A device id that appears twice in
            // reportData makes Add throw.
            var dict = new Dictionary<long, List<DataCollectInfo>>();
            var groupMembers = new List<GroupMember>();
            // Ends up holding the name of the last container in reportData, and that is the only
            // group name registered below. groupMembers, by contrast, collects devices from every
            // container.
            var groupName = "";
            foreach (var rd in reportData)
            {
                groupName = rd.GroupName;
                foreach (var colData in rd.DeviceCollectData)
                {
                    groupMembers.Add(new GroupMember() { DeviceId = colData.Device.Id });
                    // Called on each device's collected values with the item definitions, before
                    // any value is read from them below.
                    ReportConverter.SummaryConsumableChangeValues(colData.CollectData, DataInfo.Items);
                    var dataCollects = new List<DataCollectInfo>();
                    // Get inksupply data
                    foreach (var item in DataInfo.Items.Where(x => x.ItemType == 2))
                    {
                        // Looks the item up under its own name first; if that key is absent,
                        // ToSpecialColorItemName gives another key to try. Either way the value is
                        // stored under item.CollectItem, so later lookups by item name match no
                        // matter which key supplied it.
                        var collectItem = colData.CollectData.ContainsKey(item.CollectItem)
                            ? item.CollectItem
                            : ReportConverter.ToSpecialColorItemName(item.CollectItem, colData.CollectData);
                        if (colData.CollectData.ContainsKey(collectItem))
                        {
                            dataCollects.Add(new DataCollectInfo() { DeviceId = colData.Device.Id, ItemName = item.CollectItem, ItemValue = colData.CollectData[collectItem] });
                        }
                    }
                    // Get additional info data
                    foreach (var item in DataInfo.ItemsAddStatus.Where(x => x.ItemType == 1))
                    {
                        // Each additional-info item (ItemType 1) is added without the ContainsKey
                        // check used for ink items. Its content comes entirely from GetDeviceData.
                        var collectInfo = DataInfo.GetDeviceData(item, colData);
                        dataCollects.Add(collectInfo);
                    }
                    // The filtered list replaces the collected one, so only the entries
                    // GetCollectInfoForCondition keeps are stored.
                    dataCollects = DataInfo.GetCollectInfoForCondition(colData.Device.Id, dataCollects);
                    dict.Add(colData.Device.Id, dataCollects);
                }
            }
            // When this date range was loaded before, devices already stored for it keep their
            // first values and only new device ids are added.
            if (DataInfo.CollectItemsRepository.ContainsKey(dateRange))
            {
                foreach (var row in dict)
                {
                    if (!DataInfo.CollectItemsRepository[dateRange].ContainsKey(row.Key))
                    {
                        DataInfo.CollectItemsRepository[dateRange].Add(row.Key, row.Value);
                    }
                }
            }
            else
            {
                DataInfo.CollectItemsRepository.Add(dateRange, dict);
            }

            // A group is registered only the first time its name is seen. A later call for the
            // same group adds no members, so its member list stays the one from the first call. An
            // empty reportData registers nothing.
            if (reportData.Count != 0 && !DataInfo.GroupNames.Contains(groupName))
            {
                // GroupedByValue becomes a comma-separated list in registration order, e.g. "A"
                // after the first group and "A, B" after the second.
                DataInfo.HeaderItem.GroupedByValue += (DataInfo.HeaderItem.GroupedByValue == "" ? "" : ", ") + groupName;
                DataInfo.GroupNames.Add(groupName);
                DataInfo.GroupMembersRepository.Add(groupName, groupMembers);
            }
            // DateRange holds each date once, in first-seen order. That order sets the row order
            // of every output, and SetTotalData relies on the dates being unique.
            if (!DataInfo.DateRange.Contains(dateRange))
            {
                DataInfo.DateRange.Add(dateRange);
            }
        }

        /// <summary>
        /// Produces the whole HTML report as a string. The head holds a style element with the
        /// supply CSS; the body holds a container with the logo header, the preface table and the
        /// grouped data tables with totals.
        /// </summary>
        public string CreateHtml(ReportCreateParameter reportJobParameter)
        {
            string retHtml = null;

            // Title and value pairs for the preface. The values are lambdas, so they are read from
            // HeaderItem when the preface is written, not when this list is built.
            var prefaceActionRepository = new List<KeyValuePair<string, Func<string>>>()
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
                // Title is set before WriteHtmlDocument, so the report header written inside the
                // body can reuse it.
                writer.Title = GlobalResources.GetString("MivolixDeviceAdminReport");
                // The first lambda writes the head contents and the second writes the body
                // contents.
                writer.WriteHtmlDocument(() =>
                {
                    writer.WriteHtmlElement("style", new HtmlReportWriter.HtmlElementAttributes { { "type", "text/css" } }, () =>
                    {
                        writer.WriteInnerHtml(HtmlReportHelper.CssForSupply);
                    }
                    );
                }, 
                () =>
                {
                    writer.WriteHtmlDivisionElement(null, "container", () => 
                    {
                        HtmlReportHelper.WriteReportHeader(writer, writer.Title, DataInfo.GetLogo());
                        HtmlReportHelper.WriteReportPreface(writer, prefaceActionRepository);
                        WriteHtmlBodyContentsWithTotal(writer, reportJobParameter);
                    }
                    );
                }
                );

                // Taken inside the using block, while the writer still exists and after
                // WriteHtmlDocument has finished writing.
                retHtml = writer.ToString();
            }

            return retHtml;
        }

        /// <summary>
        /// Writes one table per group, with one row per device per date and no total rows; dates
        /// are separated by a blank row. It walks the data in the same order as
        /// WriteHtmlBodyContentsWithTotal.
        /// </summary>
        public void WriteHtmlBodyContents(HtmlReportWriter writer, ReportCreateParameter reportJobParameter)
        {
            foreach (var group in DataInfo.GroupNames)
            {
                HtmlReportHelper.WriteGroupName(writer, group);

                writer.WriteHtmlTableElement(null, "data", () =>
                {
                    WriteDataColumnHeader(writer);

                    foreach (var rd in DataInfo.DateRange)
                    {
                        // The date appears only in the first device row of each date. It is set to
                        // null after that row, so later rows of the same date leave the date cell
                        // empty.
                        var dateTextDisplay = rd;
                        System.Collections.Generic.Dictionary<long, System.Collections.Generic.List<Mivolix.DeviceAdmin.Agent.Entity.DataCollectInfo>> collectDevicesRepository;
                        // SetData stores a repository entry under every date it adds to DateRange.
                        collectDevicesRepository = DataInfo.CollectItemsRepository.ContainsKey(rd) ? DataInfo.CollectItemsRepository[rd] : null;
                        foreach (var device in DataInfo.GroupMembersRepository[group])
                        {

                            writer.WriteHtmlTableRowElement(null, null, () =>
                            {
                                writer.WriteHtmlTableDetailElement(null, null, () =>
                                {
                                    writer.WriteInnerText(dateTextDisplay);
                                });
                                // The indexer requires each group member to have data for this
                                // date; a member missing from the date's map makes it throw.
                                var collectInfoByDevice = collectDevicesRepository[device.DeviceId];
                                foreach (var item in DataInfo.Items)
                                {
                                    // Returning here leaves only the current row's lambda, so this
                                    // row is cut short. The enclosing loops keep running, and each
                                    // later row writes its date cell and then stops at this same
                                    // check.
                                    if (reportJobParameter.IsCancelRequested)
                                    {
                                        return;
                                    }

                                    // FirstOrDefault gives null when the device has no value for
                                    // this item. The branches below then leave the cell empty.
                                    var collInfo = collectInfoByDevice.Where((x) => x.ItemName == item.CollectItem).FirstOrDefault();
                                    if (DataInfo.IsInkItems(item))
                                    {
                                        var value = "";

                                        if (collInfo != null)
                                        {
                                            // Ink cells render as a bar. The corrected value sets
                                            // the inner div's pixel width through
                                            // GetInkRemainingGraphWidth, and the name from
                                            // GetInkClassName becomes that div's CSS class.
                                            var remainingVal = DataInfo.CorrectedInkValue(collInfo.ItemValue);
                                            value = $"<div class=\"{DataInfo.GetInkClassName(item)}\" style=\"width:{HtmlReportHelper.GetInkRemainingGraphWidth(remainingVal)}px;\"></div>";
                                        }
                                        writer.WriteHtmlTableDetailElement(null, "graph", () =>
                                        {
                                            writer.WriteInnerHtml($"<div class=\"ink\">{value}</div>");
                                        });
                                    }
                                    else
                                    {
                                        // Other items print their raw value as text; a null value
                                        // prints nothing.
                                        var value = collInfo?.ItemValue;
                                        writer.WriteHtmlTableDetailElement(null, null, () =>
                                        {
                                            writer.WriteInnerText(value);
                                        });
                                    }
                                }
                            });
                            dateTextDisplay = null;
                        }
                        // A blank row separates dates but is skipped after the last one. The
                        // comparison is by string value, and since DateRange has no duplicates
                        // only the final date matches.
                        if (rd != DataInfo.DateRange.Last())
                        {
                            WriteDataBlankLine(writer);
                        }

                        // Yields the remainder of this thread's time slice to other ready threads
                        // between dates.
                        Thread.Sleep(0);
                    }
                });
            }
        }

        /// <summary>
        /// Follows the same walk as WriteHtmlBodyContents but also sums each counter into daily,
        /// group and grand totals. It writes a total row after every date, a subtotal row after
        /// every group, and a blank row plus the grand total after the last group.
        /// </summary>
        private void WriteHtmlBodyContentsWithTotal(HtmlReportWriter writer, ReportCreateParameter reportJobParameter)
        {
            // Holds one zero entry per item that is totalized and is neither an ink item nor a
            // total-count item; only these are summed and shown in total rows. Copying this
            // template gives each total level its own independent dictionary.
            var templateTotals = new Dictionary<string, decimal>();
            foreach (var item in DataInfo.Items.Where(x => DataInfo.IsTotalizationItems(x) && !DataInfo.IsInkItems(x) && !DataInfo.IsTotalCountItems(x)))
            {
                templateTotals.Add(item.CollectItem, 0);
            }
            var grandTotals = new Dictionary<string, decimal>(templateTotals);

            foreach (var group in DataInfo.GroupNames)
            {
                // Created fresh for each group, so a subtotal never includes other groups.
                var groupTotals = new Dictionary<string,decimal>(templateTotals);

                HtmlReportHelper.WriteGroupName(writer, group);

                writer.WriteHtmlTableElement(null, "data", () =>
                {
                    WriteDataColumnHeader(writer);

                    foreach (var rd in DataInfo.DateRange)
                    {
                        // Created fresh for each date inside the group, so the daily row covers
                        // only this group's devices on this date.
                        var dailyTotals = new Dictionary<string, decimal>(templateTotals);
                        var dateTextDisplay = rd;
                        System.Collections.Generic.Dictionary<long, System.Collections.Generic.List<Mivolix.DeviceAdmin.Agent.Entity.DataCollectInfo>> collectDevicesRepository;
                        collectDevicesRepository = DataInfo.CollectItemsRepository.ContainsKey(rd) ? DataInfo.CollectItemsRepository[rd] : null;
                        foreach (var device in DataInfo.GroupMembersRepository[group])
                        {

                            writer.WriteHtmlTableRowElement(null, null, () =>
                            {
                                writer.WriteHtmlTableDetailElement(null, null, () =>
                                {
                                    writer.WriteInnerText(dateTextDisplay);
                                });
                                var collectInfoByDevice = collectDevicesRepository[device.DeviceId];
                                foreach (var item in DataInfo.Items)
                                {
                                    if (reportJobParameter.IsCancelRequested)
                                    {
                                        return;
                                    }

                                    var collInfo = collectInfoByDevice.Where((x) => x.ItemName == item.CollectItem).FirstOrDefault();
                                    if (DataInfo.IsTotalizationItems(item) && !DataInfo.IsInkItems(item) && !DataInfo.IsTotalCountItems(item))
                                    {
                                        // The cell shows the value after GetPageCountValue and
                                        // after unit conversion by ConvertTotalizationItemValue
                                        // with IsMetric. The totals below add the raw ItemValue
                                        // instead.
                                        var value = collInfo == null ? null : DataInfo.GetPageCountValue(collInfo.ItemName, collInfo.ItemValue);
                                        value = (collInfo == null) ? null : ConvertTotalizationItemValue(value, collInfo.ItemName, DataInfo.IsMetric);
                                        writer.WriteHtmlTableDetailElement(null, "num", () =>
                                        {
                                            writer.WriteInnerText(value);
                                        });

                                        decimal d = new decimal();
                                        // TryParse leaves d at zero for a missing or non-numeric
                                        // value, so such cells add nothing. For example, values
                                        // "120", "" and "abc" from three devices give a daily
                                        // total of 120.
                                        decimal.TryParse(collInfo == null ? "" : collInfo.ItemValue, out d);
                                        // The same amount goes into all three levels in one step,
                                        // so the grand total equals the sum of the group
                                        // subtotals.
                                        dailyTotals[item.CollectItem] += d;
                                        groupTotals[item.CollectItem] += d;
                                        grandTotals[item.CollectItem] += d;

                                    }
                                    else if (DataInfo.IsInkItems(item))
                                    {
                                        var value = "";

                                        if (collInfo != null)
                                        {
                                            var remainingVal = DataInfo.CorrectedInkValue(collInfo.ItemValue);
                                            value = $"<div class=\"{DataInfo.GetInkClassName(item)}\" style=\"width:{HtmlReportHelper.GetInkRemainingGraphWidth(remainingVal)}px;\"></div>";
                                        }
                                        writer.WriteHtmlTableDetailElement(null, "graph", () =>
                                        {
                                            writer.WriteInnerHtml($"<div class=\"ink\">{value}</div>");
                                        });
                                    }
                                    else
                                    {
                                        var value = collInfo?.ItemValue;
                                        writer.WriteHtmlTableDetailElement(null, null, () =>
                                        {
                                            writer.WriteInnerText(value);
                                        });
                                    }
                                }
                            });
                            dateTextDisplay = null;
                        }
                        {
                            // Written after the device rows of every date, even when the group has
                            // no members and so produced no rows for that date.
                            WriteDataTotal(writer, "total", DataInfo.RateTotalName, dailyTotals);
                        }

                        Thread.Sleep(0);
                    }
                    {
                        // Subtotal row for this group, placed after its last date.
                        WriteDataTotal(writer, "total2", GlobalResources.GetString("SubTotal"), groupTotals);
                    }

                    // Only the last group's table gets the grand total. GroupNames has no
                    // duplicates, so this matches once.
                    if (group == DataInfo.GroupNames.Last())
                    {
                        WriteDataBlankLine(writer);
                        WriteDataTotal(writer, "total3", GlobalResources.GetString("Total"), grandTotals);
                    }
                });
            }
        }

        /// <summary>
        /// Writes the header row: a date-range column, then one column per item titled from
        /// MibCultureNames, with ink columns given the inkheader class. Every item's CollectItem
        /// must be a key of MibCultureNames, or the lookup throws.
        /// </summary>
        private void WriteDataColumnHeader(HtmlReportWriter writer)
        {
            writer.WriteHtmlTableRowElement(null, "colheader", () =>
            {
                writer.WriteHtmlTableDetailElement(null, null, () =>
                {
                    writer.WriteInnerTextWrappedinDivision(GlobalResources.GetString("DateRange"));
                });
                foreach (var item in DataInfo.Items)
                {
                    var title = DataInfo.MibCultureNames[item.CollectItem];
                    if (DataInfo.IsInkItems(item))
                    {
                        writer.WriteHtmlTableDetailElement(null, "inkheader", () =>
                        {
                            writer.WriteInnerTextWrappedinDivision(title);
                        });
                    }
                    else
                    {
                        writer.WriteHtmlTableDetailElement(null, null, () =>
                        {
                            writer.WriteInnerTextWrappedinDivision(title);
                        });
                    }
                }
            });
        }

        /// <summary>
        /// Writes a blank row with a non-breaking space in the date cell and one empty cell per
        /// item, so the row keeps the table's column count.
        /// </summary>
        private void WriteDataBlankLine(HtmlReportWriter writer)
        {
            writer.WriteHtmlTableRowElement(null, null, () =>
            {
                writer.WriteHtmlTableDetailElement(null, null, () =>
                {
                    writer.WriteInnerHtml("&nbsp;");
                });
                foreach (var item in DataInfo.Items)
                {
                    writer.WriteHtmlTableDetailElement(null, null, null);
                }
            });
        }

        /// <summary>
        /// Writes a total row with the given CSS class and label. Only totalized items that are
        /// neither ink nor total-count get a value, formatted like the data cells; every other
        /// column gets an empty cell. totals must contain all of those items, which the caller's
        /// template ensures.
        /// </summary>
        private void WriteDataTotal(HtmlReportWriter writer, string className, string title, Dictionary<string, decimal> totals)
        {
            writer.WriteHtmlTableRowElement(null, className, () =>
            {
                writer.WriteHtmlTableDetailElement(null, null, () =>
                {
                    writer.WriteInnerText(title);
                });
                foreach (var item in DataInfo.Items)
                {
                    if (DataInfo.IsTotalizationItems(item) && !DataInfo.IsInkItems(item) && !DataInfo.IsTotalCountItems(item))
                    {
                        // The decimal sum is turned back into text, e.g. 120 becomes "120", then
                        // goes through the same page-count and unit conversions as the data cells.
                        string value = DataInfo.GetPageCountValue(item.CollectItem, totals[item.CollectItem].ToString());
                        value = ConvertTotalizationItemValue(value, item.CollectItem, DataInfo.IsMetric);
                        writer.WriteHtmlTableDetailElement(null, "num", () =>
                        {
                            writer.WriteInnerText(value);
                        });
                    }
                    else
                    {
                        writer.WriteHtmlTableDetailElement(null, null, null);
                    }
                }
            });
        }

        /// <summary>
        /// Builds the CSV text: header lines, then for each group a column header, one line per
        /// device per date, a daily total line per date and a subtotal line, and finally a grand
        /// total. Columns follow ItemsAddStatus rather than Items. Cancellation returns an empty
        /// string.
        /// </summary>
        public string CreateCsvWithTotal(ReportCreateParameter reportJobParameter)
        {
            // One column per item plus the date column. Separator must be exactly one character,
            // since Char.Parse throws otherwise. For example, "," with 5 items gives separator
            // ",,,,,,", six characters, used for lines that are blank but keep the column count.
            var columnsLength = DataInfo.ItemsAddStatus.Count + 1;
            var separator = new string(Char.Parse(DataInfo.Separator), columnsLength);

            var sb = new StringBuilder();
            sb.Append(GlobalResources.GetString("MivolixDeviceAdminReport")).Append(separator).AppendLine();
            sb.AppendLine(separator);

            var heads = new List<KeyValuePair<string, Func<string>>>();
            heads.Add(new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.ReportTypeTitle, () => DataInfo.HeaderItem.ReportTypeValue));
            heads.Add(new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.CreatedDateTitle, () => DataInfo.HeaderItem.CreatedDateValue));
            heads.Add(new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.GroupedByTitle, () => DataInfo.HeaderItem.GroupedByValue));
            heads.Add(new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.SortedByTitle, () => DataInfo.HeaderItem.SortedByValue));
            heads.Add(new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.DateRangeTitle, () => DataInfo.HeaderItem.DateRangeValue));
            heads.Add(new KeyValuePair<string, Func<string>>(DataInfo.HeaderItem.ReportPeriodTitle, () => DataInfo.HeaderItem.ReportPeriodValue));

            foreach (var head in heads)
            {
                // Each header line is the title, one separator, the value escaped by
                // CheckModifyCSVItem against a comma, then columnsLength - 1 more separators.
                sb.Append(head.Key).Append(DataInfo.Separator)
                    .Append(StringHelper.CheckModifyCSVItem(head.Value(), ","))
                    .Append(new string(Char.Parse(DataInfo.Separator), columnsLength - 1)).AppendLine();
            }

            // Follows the same template rule as the HTML writer. The template is built from Items
            // while the lines below iterate ItemsAddStatus. An ItemsAddStatus entry that passes
            // the totalization test must therefore also be in Items, or indexing the totals
            // throws.
            Dictionary<string, decimal> templateTotals = new Dictionary<string, decimal>();
            foreach (var item in DataInfo.Items.Where(x => DataInfo.IsTotalizationItems(x) && !DataInfo.IsInkItems(x) && !DataInfo.IsTotalCountItems(x)))
            {
                templateTotals.Add(item.CollectItem, 0);
            }
            var grandTotals = new Dictionary<string, decimal>(templateTotals);

            foreach (var group in DataInfo.GroupNames)
            {
                var groupTotals = new Dictionary<string, decimal>(templateTotals);

                // Each group's table is preceded by a blank line, the group label line and another
                // blank line.
                sb.AppendLine(separator);
                sb.Append(GlobalResources.GetString("GroupColon")).Append(" ").Append(group).Append(separator).AppendLine();
                sb.AppendLine(separator);
                var colums = new StringBuilder();
                // Every line of the table begins with a separator, so the first CSV column stays
                // empty and the date sits in the second.
                colums.Append(DataInfo.Separator).Append(GlobalResources.GetString("DateRange"));
                foreach (var item in DataInfo.ItemsAddStatus)
                {
                    colums.Append(DataInfo.Separator).Append(DataInfo.MibCultureNames[item.CollectItem]);
                }
                sb.AppendLine(colums.ToString());

                // Reset for each group, so the first line of every group shows its date.
                var preDate = "";
                foreach (var rd in DataInfo.DateRange)
                {
                    var dailyTotals = new Dictionary<string, decimal>(templateTotals);
                    var collectDevicesRepository = DataInfo.CollectItemsRepository.ContainsKey(rd) ? DataInfo.CollectItemsRepository[rd] : null;
                    foreach (var device in DataInfo.GroupMembersRepository[group])
                    {
                        var line = new StringBuilder();
                        line.Append(DataInfo.Separator);
                        // With RevertCSVFormat set, only the first device line of each date
                        // carries the date; otherwise every line repeats it.
                        if (ConfigurationUtility.RevertCSVFormat())
                        {
                            if (rd != preDate)
                            {
                                line.Append(rd);
                            }
                        }
                        else
                        {
                            line.Append(rd);
                        }
                        // Same precondition as the HTML writer: each member needs data for this
                        // date.
                        var collectInfoByDevice = collectDevicesRepository[device.DeviceId];
                        foreach (var item in DataInfo.ItemsAddStatus)
                        {
                            if (reportJobParameter.IsCancelRequested)
                            {
                                return string.Empty;
                            }

                            var collInfo = collectInfoByDevice.Where((x) => x.ItemName == item.CollectItem).FirstOrDefault();
                            if (DataInfo.IsTotalizationItems(item) && !DataInfo.IsInkItems(item) && !DataInfo.IsTotalCountItems(item))
                            {
                                // A missing value gives an empty cell here rather than null.
                                var value = collInfo == null ? "" : DataInfo.GetPageCountValue(collInfo.ItemName, collInfo.ItemValue);
                                value = collInfo == null ? "" : ConvertTotalizationItemValue(value, collInfo.ItemName, DataInfo.IsMetric);
                                line.Append(DataInfo.Separator).Append(value);

                                decimal d = new decimal();
                                // Totals add the raw value; missing or non-numeric values count as
                                // zero.
                                decimal.TryParse(collInfo == null ? "" : collInfo.ItemValue, out d);
                                dailyTotals[item.CollectItem] += d;
                                groupTotals[item.CollectItem] += d;
                                grandTotals[item.CollectItem] += d;
                            }
                            else if (collInfo == null)
                            {
                                // Non-totalized items without data still get their separator, so
                                // later columns stay aligned.
                                line.Append(DataInfo.Separator);
                            }
                            else if (DataInfo.IsInkItems(item))
                            {
                                // Ink levels are written as asterisks, as many as
                                // CorrectedInkValue returns; e.g. 3 gives "***".
                                var correctStar = DataInfo.CorrectedInkValue(collInfo.ItemValue);
                                line.Append(DataInfo.Separator).Append(new string('*', correctStar));
                            }
                            else
                            {
                                // Free-text values are escaped against the separator actually in
                                // use.
                                line.Append(DataInfo.Separator).Append(StringHelper.CheckModifyCSVItem(collInfo.ItemValue, DataInfo.Separator));
                            }
                        }
                        sb.AppendLine(line.ToString());
                        // Recorded after the line is written, so in the reverted format the next
                        // line of the same date omits the date.
                        preDate = rd;
                    }
                    {
                        var totalLine = new StringBuilder();
                        // The label is followed by one separator per ItemType 1 entry in
                        // ItemsAddStatus. The loop below then writes cells only for ink,
                        // total-count and totalized items, and nothing for the rest.
                        totalLine.Append(DataInfo.Separator).Append(DataInfo.RateTotalName)
                            .Append(new string(Char.Parse(DataInfo.Separator), DataInfo.ItemsAddStatus.FindAll(x => x.ItemType == 1).Count));

                        foreach (var item in DataInfo.ItemsAddStatus)
                        {
                            // In total lines, ink and total-count columns get an empty escaped
                            // cell.
                            if (DataInfo.IsInkItems(item) || DataInfo.IsTotalCountItems(item))
                            {
                                totalLine.Append(DataInfo.Separator).Append(StringHelper.CheckModifyCSVItem(string.Empty, DataInfo.Separator));
                            }
                            else if (DataInfo.IsTotalizationItems(item))
                            {
                                // Writes the daily total for this item, formatted like the data
                                // cells.
                                var value = DataInfo.GetPageCountValue(item.CollectItem, dailyTotals[item.CollectItem].ToString());
                                value = ConvertTotalizationItemValue(value, item.CollectItem, DataInfo.IsMetric);
                                totalLine.Append(DataInfo.Separator).Append(value);
                            }
                        }
                        sb.AppendLine(totalLine.ToString());
                    }
                }
                {
                    var subTotalLine = new StringBuilder();
                    // Builds the subtotal line the same way as the daily total line, but from
                    // groupTotals.
                    subTotalLine.Append(DataInfo.Separator).Append(GlobalResources.GetString("SubTotal"))
                        .Append(new string(Char.Parse(DataInfo.Separator), DataInfo.ItemsAddStatus.FindAll(x => x.ItemType == 1).Count));

                    foreach (var item in DataInfo.ItemsAddStatus)
                    {
                        if (DataInfo.IsInkItems(item) || DataInfo.IsTotalCountItems(item))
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
                    sb.AppendLine(subTotalLine.ToString());
                }
            }

            // The grand total block is written only when at least one group exists, with a blank
            // line before and after it.
            if (DataInfo.GroupNames.Count > 0)
            {
                sb.AppendLine(separator);
                var totalLine = new StringBuilder();
                totalLine.Append(DataInfo.Separator).Append(GlobalResources.GetString("Total"))
                    .Append(new string(Char.Parse(DataInfo.Separator), DataInfo.ItemsAddStatus.FindAll(x => x.ItemType == 1).Count));
                foreach (var item in DataInfo.ItemsAddStatus)
                {
                    if (DataInfo.IsInkItems(item) || DataInfo.IsTotalCountItems(item))
                    {
                        totalLine.Append(DataInfo.Separator).Append(StringHelper.CheckModifyCSVItem(string.Empty, DataInfo.Separator));
                    }
                    else if (DataInfo.IsTotalizationItems(item))
                    {
                        var value = DataInfo.GetPageCountValue(item.CollectItem, grandTotals[item.CollectItem].ToString());
                        value = ConvertTotalizationItemValue(value, item.CollectItem, DataInfo.IsMetric);
                        totalLine.Append(DataInfo.Separator).Append(value);
                    }
                }
                sb.AppendLine(totalLine.ToString());
                sb.AppendLine(separator);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Renders the PDF report page by page into a temporary folder, merges the pages and
        /// returns the merged file through GetFileBinaryStr. It returns an empty string when
        /// cancelled or when the merge fails. Temporary files and cached images are released on a
        /// background task in every case.
        /// </summary>
        public string CreatePdf(ReportCreateParameter reportJobParameter)
        {
            string retStr = string.Empty;
            string tmpFolderFullPath = GetTmpReportFolderPath();

            try
            {
                // Fonts must be set before any header or grid is drawn.
                SetFont();

                var tmpGuid = Guid.NewGuid();
                // The first 20 hex characters of a new GUID name the merged file and prefix every
                // page file of this run.
                string mergedpdfName = tmpGuid.ToString("N").Substring(0, 20) + ".pdf";
                string mergedFullPath = Path.Combine(tmpFolderFullPath, mergedpdfName);
                var pdfFilePaths = new List<string>();

                // The report header is drawn only on the first page of the whole report.
                bool isWriteReportHeader = false;

                int fileNumbering = 1;

                // Totals must exist before the first page, because SetGridData and the footer
                // methods read them.
                SetTotalData();

                foreach (var group in DataInfo.GroupNames)
                {
                    bool isWriteAllGroupMembers = false;
                    bool isWriteGroupName = false;
                    // Only the last group's pages may carry the grand total.
                    bool isWriteTotal = DataInfo.GroupNames[DataInfo.GroupNames.Count - 1] == group ? true : false;
                    // Resume positions in DateRange and in this group's member list. SetGridData
                    // updates them through ref, so the next page starts at the first row that did
                    // not fit. Both start at zero for each group.
                    int writeScopeIndexDateRange = 0;
                    int writeScopeIndexGroupMembersRepository = 0;

                    // Each pass produces one single-page PDF file. The loop repeats until
                    // SetGridData reports the whole group, footers included, as written.
                    do
                    {
                        // Cancellation is checked once per page. Returning here still runs the
                        // finally block's cleanup.
                        if (reportJobParameter.IsCancelRequested)
                        {
                            return string.Empty;
                        }

                        // Page files are numbered across all groups with at least four digits;
                        // e.g. page 12 gets the suffix "_0012.pdf".
                        string filename = tmpGuid.ToString("N").Substring(0, 20) + string.Format("_{0:D4}.pdf", fileNumbering);
                        string fullPath = Path.Combine(tmpFolderFullPath, filename);

                        // The logo arrives as a PNG data URI. Stripping the prefix leaves the
                        // base64 body, which is decoded again for every page.
                        byte[] bytes = Convert.FromBase64String(DataInfo.GetLogo().Replace("data:image/png;base64,", string.Empty));
                        using (MemoryStream ms = new MemoryStream(bytes, 0, bytes.Length))
                        using (Image img = Image.FromStream(ms, true))
                        using (PdfDocument pdf = new PdfDocument())
                        {
                            PdfPageBase page;
                            // The page is set up for Items.Count + 1 columns, matching the grid:
                            // one for the date plus one per item.
                            CreatePdfPage(pdf, out page, DataInfo.Items.Count + 1);
                            var point = SetLogoAndReportName(ref page, img, m_ProductName + " Report");
                            point.Y += 10;

                            if (!isWriteReportHeader)
                            {
                                point = SetReportHeader(ref page, point);
                                isWriteReportHeader = true;
                            }

                            // The group name is drawn only on the group's first page; continuation
                            // pages go straight to the grid.
                            if (!isWriteGroupName)
                            {
                                point.Y += 10;
                                point = SetGroupName(ref page, point, group);
                                isWriteGroupName = true;
                            }

                            point.Y += 10;
                            // This calls the overload that takes isWriteTotal. That overload adds
                            // daily totals and footers and moves both resume indices forward.
                            SetGrid(ref page, point, group, isWriteTotal, ref writeScopeIndexDateRange, ref writeScopeIndexGroupMembersRepository, out isWriteAllGroupMembers);

                            // The page number is centered horizontally and placed above the bottom
                            // margin.
                            SetPageNum(ref page, new PointF(pdf.PageSettings.Width / 2, pdf.PageSettings.Height - m_Margin.Bottom - m_PageNumHeight), fileNumbering);

                            pdf.FileInfo.Version = PdfVersion.Version1_7;
                            m_FilePropertyTitle = DataInfo.HeaderItem.ReportTypeValue;
                            // Saving is serialized through a static lock on PdfReportBuilderBase.
                            lock (PdfReportBuilderBase.m_LockSavePdfFile)
                            {
                                pdf.SaveToFile(fullPath);
                            }

                            pdfFilePaths.Add(fullPath);
                        }

                        fileNumbering++;
                    }
                    while (!isWriteAllGroupMembers);
                }

                // With no groups, a single page holding only the report header is produced, so the
                // merge still has a file.
                if (DataInfo.GroupNames.Count == 0)
                {
                    string filename = tmpGuid.ToString("N").Substring(0, 20) + string.Format("_{0:D4}.pdf", fileNumbering);
                    string fullPath = Path.Combine(tmpFolderFullPath, filename);

                    byte[] bytes = Convert.FromBase64String(DataInfo.GetLogo().Replace("data:image/png;base64,", string.Empty));
                    using (MemoryStream ms = new MemoryStream(bytes, 0, bytes.Length))
                    using (Image img = Image.FromStream(ms, true))
                    using (PdfDocument pdf = new PdfDocument())
                    {
                        PdfPageBase page;
                        CreatePdfPage(pdf, out page, DataInfo.Items.Count + 1);
                        var point = SetLogoAndReportName(ref page, img, m_ProductName + " Report");
                        point.Y += 10;

                        point = SetReportHeader(ref page, point);

                        SetPageNum(ref page, new PointF(pdf.PageSettings.Width / 2, pdf.PageSettings.Height - m_Margin.Bottom - m_PageNumHeight), fileNumbering);

                        pdf.FileInfo.Version = PdfVersion.Version1_7;
                        m_FilePropertyTitle = DataInfo.HeaderItem.ReportTypeValue;
                        lock (PdfReportBuilderBase.m_LockSavePdfFile)
                        {
                            pdf.SaveToFile(fullPath);
                        }

                        pdfFilePaths.Add(fullPath);
                    }
                }

                // MergePdfFilesPerHundred combines the page files into mergedFullPath. Only when
                // it succeeds is the merged file read into the return value.
                if (MergePdfFilesPerHundred(pdfFilePaths, mergedFullPath))
                {
                    retStr = GetFileBinaryStr(mergedFullPath);
                }
            }
            finally
            {
                // Started without waiting, so the method returns before the folder is deleted and
                // the resources are released. This also runs after cancellation or an exception.
                Task.Factory.StartNew(()=> {
                    SafelyDeleteTempDirectory(tmpFolderFullPath);
                    CleanupPdfResources();
                });
            }

            return retStr;
        }

        /// <summary>
        /// Draws the six header title and value pairs as a grid through SetReportHeaderGrid, and
        /// returns the position just below that grid.
        /// </summary>
        private PointF SetReportHeader(ref PdfPageBase page, PointF point)
        {
            var reportHeaderInfos = new List<string[]>();
            reportHeaderInfos.Add(new[] { DataInfo.HeaderItem.ReportTypeTitle, DataInfo.HeaderItem.ReportTypeValue });
            reportHeaderInfos.Add(new[] { DataInfo.HeaderItem.CreatedDateTitle, DataInfo.HeaderItem.CreatedDateValue });
            reportHeaderInfos.Add(new[] { DataInfo.HeaderItem.GroupedByTitle, DataInfo.HeaderItem.GroupedByValue });
            reportHeaderInfos.Add(new[] { DataInfo.HeaderItem.SortedByTitle, DataInfo.HeaderItem.SortedByValue });
            reportHeaderInfos.Add(new[] { DataInfo.HeaderItem.DateRangeTitle, DataInfo.HeaderItem.DateRangeValue });
            reportHeaderInfos.Add(new[] { DataInfo.HeaderItem.ReportPeriodTitle, DataInfo.HeaderItem.ReportPeriodValue });

            var grid = new PdfGrid();

            return SetReportHeaderGrid(ref page, point, ref grid, reportHeaderInfos);
        }

        /// <summary>
        /// Variant without totals. It sets up a grid that may cross pages and repeats its header
        /// row, fills it through the matching SetGridData with the rows that fit on this page, and
        /// draws it at point.Y. Its bar images stay cached in m_ColorBarDict after drawing.
        /// </summary>
        private void SetGrid(ref PdfPageBase page, PointF point, string groupName, ref int writeScopeIndexDateRange, ref int writeScopeIndexGroupMembersRepository, out bool isWriteAllGroupMembers)
        {
            var grid = new PdfGrid();
            grid.AllowCrossPages = true;
            grid.RepeatHeader = true;
            grid.Style.CellPadding.Left = 5;
            grid.Style.CellPadding.Right = 5;
            SetGridHeader(ref grid);
            SetGridData(ref grid, ref page, point, groupName, ref writeScopeIndexDateRange, ref writeScopeIndexGroupMembersRepository, out isWriteAllGroupMembers);
            grid.Draw(page, new PointF(0, point.Y));
        }

        /// <summary>
        /// Adds one column per item plus the date column, each of width m_WidthDataGridColumn, and
        /// a header row with white text on a solid fill. For ink columns it also records the bar
        /// color under the column index. Several ink class names map to one shared color name, so
        /// their bars share cache entries; an unknown class name falls back to black.
        /// </summary>
        private void SetGridHeader(ref PdfGrid grid)
        {
            grid.Columns.Add(DataInfo.Items.Count + 1);
            grid.Rows.Add();

            for (var i = 0; i < grid.Columns.Count; i++)
            {
                // Column i shows Items[i - 1], so itemIndex is -1 for the date column.
                var itemIndex = i - 1;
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
                    grid.Rows[0].Cells[i].Value = DataInfo.MibCultureNames[DataInfo.Items[itemIndex].CollectItem];
                }

                if (itemIndex >= 0)
                {
                    if (DataInfo.IsInkItems(DataInfo.Items[itemIndex]))
                    {
                        // Set once per column index and kept for the builder's lifetime, so the
                        // first page's choice applies to every later page and group.
                        if (!m_HeaderIndexColorNameDict.ContainsKey(i))
                        {
                            SolidBrush solidBrush = null;
                            string matchedColorName = string.Empty;
                            // GetInkClassName is called again for each comparison, and the first
                            // match wins. Several variants below, such as photoblack, matteblack,
                            // vividmagenta and the light-black kinds, reuse an existing color name
                            // rather than having their own.
                            if (DataInfo.GetInkClassName(DataInfo.Items[itemIndex]) == "black")
                            {
                                solidBrush = new SolidBrush(Color.FromArgb(0, 0, 0));
                                matchedColorName = "black";
                            }
                            else if (DataInfo.GetInkClassName(DataInfo.Items[itemIndex]) == "photoblack")
                            {
                                solidBrush = new SolidBrush(Color.FromArgb(0, 0, 0));
                                matchedColorName = "black";
                            }
                            else if (DataInfo.GetInkClassName(DataInfo.Items[itemIndex]) == "matteblack")
                            {
                                solidBrush = new SolidBrush(Color.FromArgb(0, 0, 0));
                                matchedColorName = "black";
                            }
                            else if (DataInfo.GetInkClassName(DataInfo.Items[itemIndex]) == "cyan")
                            {
                                solidBrush = new SolidBrush(Color.FromArgb(0, 174, 239));
                                matchedColorName = "cyan";
                            }
                            else if (DataInfo.GetInkClassName(DataInfo.Items[itemIndex]) == "lightcyan")
                            {
                                solidBrush = new SolidBrush(Color.FromArgb(142, 216, 248));
                                matchedColorName = "lightcyan";
                            }
                            else if (DataInfo.GetInkClassName(DataInfo.Items[itemIndex]) == "magenta")
                            {
                                solidBrush = new SolidBrush(Color.FromArgb(237, 0, 140));
                                matchedColorName = "magenta";
                            }
                            else if (DataInfo.GetInkClassName(DataInfo.Items[itemIndex]) == "lightmagenta")
                            {
                                solidBrush = new SolidBrush(Color.FromArgb(247, 174, 205));
                                matchedColorName = "lightmagenta";
                            }
                            else if (DataInfo.GetInkClassName(DataInfo.Items[itemIndex]) == "vividmagenta")
                            {
                                solidBrush = new SolidBrush(Color.FromArgb(237, 0, 140));
                                matchedColorName = "magenta";
                            }
                            else if (DataInfo.GetInkClassName(DataInfo.Items[itemIndex]) == "vividlightmagenta")
                            {
                                solidBrush = new SolidBrush(Color.FromArgb(247, 174, 205));
                                matchedColorName = "lightmagenta";
                            }
                            else if (DataInfo.GetInkClassName(DataInfo.Items[itemIndex]) == "yellow")
                            {
                                solidBrush = new SolidBrush(Color.FromArgb(255, 242, 0));
                                matchedColorName = "yellow";
                            }
                            else if (DataInfo.GetInkClassName(DataInfo.Items[itemIndex]) == "orange")
                            {
                                solidBrush = new SolidBrush(Color.FromArgb(244, 121, 50));
                                matchedColorName = "orange";
                            }
                            else if (DataInfo.GetInkClassName(DataInfo.Items[itemIndex]) == "green")
                            {
                                solidBrush = new SolidBrush(Color.FromArgb(0, 178, 89));
                                matchedColorName = "green";
                            }
                            else if (DataInfo.GetInkClassName(DataInfo.Items[itemIndex]) == "lightblack")
                            {
                                solidBrush = new SolidBrush(Color.FromArgb(153, 153, 153));
                                matchedColorName = "lightblack";
                            }
                            else if (DataInfo.GetInkClassName(DataInfo.Items[itemIndex]) == "lightlightblack")
                            {
                                solidBrush = new SolidBrush(Color.FromArgb(153, 153, 153));
                                matchedColorName = "lightblack";
                            }
                            else if (DataInfo.GetInkClassName(DataInfo.Items[itemIndex]) == "middlelightblack")
                            {
                                solidBrush = new SolidBrush(Color.FromArgb(153, 153, 153));
                                matchedColorName = "lightblack";
                            }
                            else if (DataInfo.GetInkClassName(DataInfo.Items[itemIndex]) == "glossoptimizer")
                            {
                                solidBrush = new SolidBrush(Color.FromArgb(245, 245, 245));
                                matchedColorName = "glossoptimizer";
                            }
                            else if (DataInfo.GetInkClassName(DataInfo.Items[itemIndex]) == "violet")
                            {
                                solidBrush = new SolidBrush(Color.FromArgb(92, 45, 145));
                                matchedColorName = "violet";
                            }
                            else if (DataInfo.GetInkClassName(DataInfo.Items[itemIndex]) == "blue")
                            {
                                solidBrush = new SolidBrush(Color.FromArgb(46, 49, 146));
                                matchedColorName = "blue";
                            }
                            else if (DataInfo.GetInkClassName(DataInfo.Items[itemIndex]) == "white")
                            {
                                solidBrush = new SolidBrush(Color.FromArgb(255, 255, 255));
                                matchedColorName = "white";
                            }
                            else if (DataInfo.GetInkClassName(DataInfo.Items[itemIndex]) == "metallicsilver")
                            {
                                solidBrush = new SolidBrush(Color.FromArgb(192, 192, 192));
                                matchedColorName = "metallicsilver";
                            }
                            else if (DataInfo.GetInkClassName(DataInfo.Items[itemIndex]) == "red")
                            {
                                solidBrush = new SolidBrush(Color.FromArgb(209, 33, 78));
                                matchedColorName = "red";
                            }
                            else if (DataInfo.GetInkClassName(DataInfo.Items[itemIndex]) == "cleaning")
                            {
                                solidBrush = new SolidBrush(Color.FromArgb(153, 153, 153));
                                matchedColorName = "cleaning";
                            }
                            else if (DataInfo.GetInkClassName(DataInfo.Items[itemIndex]) == "fluorescentpink")
                            {
                                solidBrush = new SolidBrush(Color.FromArgb(237, 0, 140));
                                matchedColorName = "fluorescentpink";
                            }
                            else if (DataInfo.GetInkClassName(DataInfo.Items[itemIndex]) == "fluorescentyellow")
                            {
                                solidBrush = new SolidBrush(Color.FromArgb(255, 242, 0));
                                matchedColorName = "fluorescentyellow";
                            }
                            else if (DataInfo.GetInkClassName(DataInfo.Items[itemIndex]) == "maintenancebox")
                            {
                                solidBrush = new SolidBrush(Color.FromArgb(99, 99, 17));
                                matchedColorName = "maintenancebox";
                            }
                            else
                            {
                                // Any class name not listed above is drawn in black under the name
                                // black.
                                solidBrush = new SolidBrush(Color.FromArgb(0, 0, 0));
                                matchedColorName = "black";
                            }
                            m_HeaderIndexColorNameDict.Add(i, new KeyValuePair<string, Brush>(matchedColorName, solidBrush));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds data rows starting at the resume position, one row per device per date, until the
        /// next row would overflow the page. On overflow that row is removed and the indices keep
        /// pointing at it, so the next call starts there. isWriteAllGroupMembers comes back true
        /// only when the last date was reached without overflow. This variant writes no total rows.
        /// </summary>
        private void SetGridData(ref PdfGrid grid, ref PdfPageBase page, PointF point, string groupName, ref int writeScopeIndexDateRange, ref int writeScopeIndexGroupMembersRepository, out bool isWriteAllGroupMembers)
        {
            bool isWriteEnd = false;
            for (var i = 0; i < DataInfo.DateRange.Count; i++)
            {
                if (isWriteEnd)
                {
                    break;
                }

                // On the first pass, i jumps to the saved date index. After that, i moves past it
                // and the saved index follows i.
                if (writeScopeIndexDateRange >= i)
                {
                    i = writeScopeIndexDateRange;
                }
                else
                {
                    writeScopeIndexDateRange = i;
                }

                var dateRangeIndex = DataInfo.DateRange[i];
                var collectDevicesRepository = DataInfo.CollectItemsRepository.ContainsKey(dateRangeIndex) ? DataInfo.CollectItemsRepository[dateRangeIndex] : null;

                // Reset for each date and for each call, so the date shows on the first row of
                // each date and again on the first row of a continuation page.
                var preparingDisplayDate = "";
                for (var j = 0; j < DataInfo.GroupMembersRepository[groupName].Count; j++)
                {
                    if (isWriteEnd)
                    {
                        break;
                    }

                    // Devices follow the same resume rule: the saved member index is used once,
                    // and then it tracks j.
                    if (writeScopeIndexGroupMembersRepository >= j)
                    {
                        j = writeScopeIndexGroupMembersRepository;
                    }
                    else
                    {
                        writeScopeIndexGroupMembersRepository = j;
                    }
                    var groupMemberIndex = DataInfo.GroupMembersRepository[groupName][j];

                    grid.Rows.Add();
                    var collectInfoByDevice = collectDevicesRepository[groupMemberIndex.DeviceId];

                    // Column 0 holds the date; column k holds Items[k - 1].
                    for (int k = 0; k < grid.Columns.Count; k++)
                    {
                        int indexItems = k - 1;
                        if (k == 0)
                        {
                            if (dateRangeIndex != preparingDisplayDate)
                            {
                                grid.Rows[grid.Rows.Count - 1].Cells[k].Style.Font = m_GridDataFont;
                                grid.Rows[grid.Rows.Count - 1].Cells[k].Value = dateRangeIndex;
                            }
                        }
                        else
                        {
                            var collInfo = collectInfoByDevice.Where(x => x.ItemName == DataInfo.Items[indexItems].CollectItem).FirstOrDefault();
                            if (collInfo != null)
                            {
                                if (DataInfo.IsInkItems(DataInfo.Items[indexItems]))
                                {

                                    // Rounds the ink level: values below 2 become 2, odd values
                                    // under 100 go up by one, and all others stay. For example, 0
                                    // gives 2, 37 gives 38 and 100 stays 100. This keeps
                                    // whole-number cache keys under 100 even.
                                    float itemValue = 0;
                                    float.TryParse(collInfo.ItemValue, out itemValue);
                                    if (itemValue < 2)
                                    {
                                        itemValue = 2;
                                    }
                                    else if (itemValue < 100 && (itemValue % 2) != 0)
                                    {
                                        itemValue++;
                                    }

                                    Bitmap imgBar = null;
                                    string colorName = string.Empty;
                                    Brush brush = null;

                                    // The bar length is the level as a fraction of the cell width;
                                    // e.g. 38 in a cell 60 wide gives 22.8. A value of exactly 100
                                    // uses the full width.
                                    float fCut = itemValue / 100;
                                    float width = (fCut == 1) ? grid.Rows[grid.Rows.Count - 1].Cells[k].Width : grid.Rows[grid.Rows.Count - 1].Cells[k].Width * fCut;

                                    // If this column has no color entry, colorName stays empty and
                                    // brush stays null. No new bar is drawn, but an image already
                                    // cached under the empty name is still reused.
                                    if (m_HeaderIndexColorNameDict.ContainsKey(k))
                                    {
                                        var kvt = m_HeaderIndexColorNameDict[k];
                                        colorName = kvt.Key;
                                        brush = kvt.Value;
                                    }

                                    if (!m_ColorBarDict.ContainsKey(colorName))
                                    {
                                        m_ColorBarDict.Add(colorName, new Dictionary<float, Bitmap>());
                                        m_PdfColorBarDict.Add(colorName, new Dictionary<float, PdfImage>());
                                    }

                                    // A cached image for this color and level is reused as the
                                    // cell background instead of being drawn again.
                                    if (m_PdfColorBarDict[colorName].ContainsKey(itemValue))
                                    {
                                        grid.Rows[grid.Rows.Count - 1].Cells[k].Style.BackgroundImage = m_PdfColorBarDict[colorName][itemValue];
                                    }
                                    else if (brush != null)
                                    {
                                        // The bitmap uses 200 pixels per grid unit in each
                                        // direction, with the cell size truncated to whole units
                                        // first; e.g. a cell 60 by 20 gives 12000 by 4000 pixels.
                                        // The white base fill is what shows past the end of the
                                        // bar.
                                        int resolution = 200;

                                        imgBar = new Bitmap((int)grid.Rows[grid.Rows.Count - 1].Cells[k].Width * resolution,
                                            (int)grid.Rows[grid.Rows.Count - 1].Cells[k].Height * resolution);

                                        using (Graphics g = Graphics.FromImage(imgBar))
                                        {
                                            g.FillRectangle(Brushes.White, 0, 0, grid.Rows[grid.Rows.Count - 1].Cells[k].Width * resolution,
                                                grid.Rows[grid.Rows.Count - 1].Cells[k].Height * resolution);

                                            // White ink would not show on white, so it gets a
                                            // light gray bar with the white fill inset 30 pixels
                                            // on the left and 20 on the other sides, leaving a
                                            // gray outline.
                                            if (colorName == "white")
                                            {
                                                g.FillRectangle(Brushes.LightGray, new RectangleF(0, 0, (width * resolution),
                                                    grid.Rows[grid.Rows.Count - 1].Cells[k].Height * resolution));

                                                g.FillRectangle(brush, new RectangleF(30, 20, (width * resolution) - 50,
                                                    grid.Rows[grid.Rows.Count - 1].Cells[k].Height * resolution - 40));
                                            }
                                            else
                                            {
                                                g.FillRectangle(brush, new RectangleF(0, 0, (width * resolution),
                                                    grid.Rows[grid.Rows.Count - 1].Cells[k].Height * resolution));
                                            }

                                            g.Dispose();
                                        }

                                        // The new entry goes into both caches, so the next cell
                                        // with this color and level takes the PdfImage branch
                                        // above.
                                        m_ColorBarDict[colorName].Add(itemValue, imgBar);

                                        PdfImage image = PdfImage.FromImage(imgBar);
                                        m_PdfColorBarDict[colorName].Add(itemValue, image);

                                        grid.Rows[grid.Rows.Count - 1].Cells[k].Style.BackgroundImage = image;
                                    }
                                }
                                else if (!string.IsNullOrEmpty(collInfo.ItemValue))
                                {
                                    // Non-ink items with a value are printed as text,
                                    // right-aligned for totalized items and left-aligned
                                    // otherwise. Empty values leave the cell blank.
                                    grid.Rows[grid.Rows.Count - 1].Cells[k].Style.Font = m_GridDataFont;
                                    if (DataInfo.IsTotalizationItems(DataInfo.Items[indexItems]))
                                    {
                                        grid.Rows[grid.Rows.Count - 1].Cells[k].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                                        grid.Rows[grid.Rows.Count - 1].Cells[k].Value = collInfo.ItemValue;
                                    }
                                    else
                                    {
                                        grid.Rows[grid.Rows.Count - 1].Cells[k].StringFormat = new PdfStringFormat(PdfTextAlignment.Left, PdfVerticalAlignment.Middle);
                                        grid.Rows[grid.Rows.Count - 1].Cells[k].Value = collInfo.ItemValue;
                                    }
                                }
                            }
                        }
                    }
                    // Set after the row is filled, so later rows of this date leave the date cell
                    // empty.
                    preparingDisplayDate = dateRangeIndex;

                    // Page-fit check: the sum of all row heights, header row included, must fit in
                    // the page height left below point.Y after the top and bottom margins and the
                    // page-number band. The row that breaks this is removed and both loops stop.
                    float total = 0;
                    foreach (var item in grid.Rows)
                    {
                        total += item.Height;
                    }
                    if (page.Size.Height - point.Y - m_Margin.Top - m_Margin.Bottom - m_PageNumHeight < total)
                    {
                        grid.Rows.RemoveAt(grid.Rows.Count - 1);
                        isWriteEnd = true;
                    }
                }

                // After a full date, the member index returns to zero so the next date starts with
                // the first device.
                if (!isWriteEnd)
                {
                    writeScopeIndexGroupMembersRepository = 0;
                }
            }

            // A single white border pen 1.5 wide is shared by every cell.
            var border = new PdfBorders();
            border.All = new PdfPen(Color.White, 1.5f);
            foreach (PdfGridRow row in grid.Rows)
            {
                foreach (PdfGridCell cell in row.Cells)
                {
                    cell.Style.Borders = border;
                }
            }

            // The group is finished only when the saved index is at the last date and nothing
            // overflowed.
            if (DataInfo.DateRange.Count - 1 == writeScopeIndexDateRange && !isWriteEnd)
            {
                isWriteAllGroupMembers = true;
            }
            else
            {
                isWriteAllGroupMembers = false;
            }
        }

        /// <summary>
        /// Sets up the grid the same way as the other overload, but passes isWriteTotal on and
        /// frees this page's bar bitmaps in finally, whether drawing succeeded or threw.
        /// </summary>
        private void SetGrid(ref PdfPageBase page, PointF point, string groupName, bool isWriteTotal, ref int writeScopeIndexDateRange, ref int writeScopeIndexGroupMembersRepository, out bool isWriteAllGroupMembers)
        {
            var grid = new PdfGrid();
            grid.AllowCrossPages = true;
            grid.RepeatHeader = true;
            grid.Style.CellPadding.Left = 5;
            grid.Style.CellPadding.Right = 5;
            SetGridHeader(ref grid);
            try
            {
                SetGridData(ref grid, ref page, point, groupName, isWriteTotal, ref writeScopeIndexDateRange, ref writeScopeIndexGroupMembersRepository, out isWriteAllGroupMembers);
                grid.Draw(page, new PointF(0, point.Y));
            }
            finally
            {
                // Disposed only after Draw has used the cell images built from these bitmaps.
                if (m_CanvasBarList != null)
                {
                    foreach (var item in m_CanvasBarList)
                    {
                        if (item != null)
                        {
                            item.Dispose();
                        }
                    }
                    m_CanvasBarList.Clear();
                }
            }
        }

        /// <summary>
        /// The variant CreatePdf uses. Besides data rows, it adds a daily total row after each
        /// date's last device and, once all dates fit, the group footer, plus the report footer for
        /// the last group. When everything is written both resume indices are set to -1. A later
        /// call that sees -1 writes only the footers, which places them on a page of their own if
        /// they did not fit before.
        /// </summary>
        private void SetGridData(ref PdfGrid grid, ref PdfPageBase page, PointF point, string groupName, bool isWriteTotal, ref int writeScopeIndexDateRange, ref int writeScopeIndexGroupMembersRepository, out bool isWriteAllGroupMembers)
        {
            bool isWriteEnd = false;
            for (var i = 0; i < DataInfo.DateRange.Count; i++)
            {
                // A value of -1 means every data row was written on an earlier page, so no data
                // rows are added.
                if (writeScopeIndexDateRange < 0 || writeScopeIndexGroupMembersRepository < 0 || isWriteEnd)
                {
                    break;
                }

                if (writeScopeIndexDateRange >= i)
                {
                    i = writeScopeIndexDateRange;
                }
                else
                {
                    writeScopeIndexDateRange = i;
                }

                var dateRangeIndex = DataInfo.DateRange[i];
                var collectDevicesRepository = DataInfo.CollectItemsRepository.ContainsKey(dateRangeIndex) ? DataInfo.CollectItemsRepository[dateRangeIndex] : null;

                var preparingDisplayDate = "";
                for (var j = 0; j < DataInfo.GroupMembersRepository[groupName].Count; j++)
                {
                    if (isWriteEnd)
                    {
                        break;
                    }

                    if (writeScopeIndexGroupMembersRepository >= j)
                    {
                        j = writeScopeIndexGroupMembersRepository;
                    }
                    else
                    {
                        writeScopeIndexGroupMembersRepository = j;
                    }
                    var groupMemberIndex = DataInfo.GroupMembersRepository[groupName][j];

                    grid.Rows.Add();
                    var collectInfoByDevice = collectDevicesRepository[groupMemberIndex.DeviceId];

                    for (int k = 0; k < grid.Columns.Count; k++)
                    {
                        int indexItems = k - 1;
                        if (k == 0)
                        {
                            if (dateRangeIndex != preparingDisplayDate)
                            {
                                grid.Rows[grid.Rows.Count - 1].Cells[k].Style.Font = m_GridDataFont;
                                grid.Rows[grid.Rows.Count - 1].Cells[k].Value = dateRangeIndex;
                            }
                        }
                        else
                        {
                            var collInfo = collectInfoByDevice.Where(x => x.ItemName == DataInfo.Items[indexItems].CollectItem).FirstOrDefault();
                            if (collInfo != null)
                            {
                                if (DataInfo.IsInkItems(DataInfo.Items[indexItems]))
                                {
                                    float itemValue = 0;
                                    float.TryParse(collInfo.ItemValue, out itemValue);
                                    if (itemValue < 2)
                                    {
                                        itemValue = 2;
                                    }
                                    else if (itemValue < 100 && (itemValue % 2) != 0)
                                    {
                                        itemValue++;
                                    }

                                    Bitmap imgBar = null;
                                    string colorName = string.Empty;
                                    Brush brush = null;

                                    float fCut = itemValue / 100;
                                    float width = (fCut == 1) ? grid.Rows[grid.Rows.Count - 1].Cells[k].Width : grid.Rows[grid.Rows.Count - 1].Cells[k].Width * fCut;

                                    if (m_HeaderIndexColorNameDict.ContainsKey(k))
                                    {
                                        var kvt = m_HeaderIndexColorNameDict[k];
                                        colorName = kvt.Key;
                                        brush = kvt.Value;
                                    }

                                    if (brush != null)
                                    {
                                        // Uses only 10 pixels per grid unit here (a cell 60 by 20
                                        // gives 600 by 200 pixels) and no cache. Each ink cell
                                        // gets its own bitmap, held in m_CanvasBarList until the
                                        // grid is drawn.
                                        int resolution = 10;

                                        imgBar = new Bitmap((int)grid.Rows[grid.Rows.Count - 1].Cells[k].Width * resolution,
                                            (int)grid.Rows[grid.Rows.Count - 1].Cells[k].Height * resolution);
                                        m_CanvasBarList.Add(imgBar);

                                        using (Graphics g = Graphics.FromImage(imgBar))
                                        {
                                            g.FillRectangle(Brushes.White, 0, 0, grid.Rows[grid.Rows.Count - 1].Cells[k].Width * resolution,
                                                grid.Rows[grid.Rows.Count - 1].Cells[k].Height * resolution);

                                            // Uses the same white-ink outline as the cached
                                            // variant. The inset is given in pixels, so at this
                                            // resolution it takes a larger share of the cell.
                                            if (colorName == "white")
                                            {
                                                g.FillRectangle(Brushes.LightGray, new RectangleF(0, 0, (width * resolution),
                                                    grid.Rows[grid.Rows.Count - 1].Cells[k].Height * resolution));

                                                g.FillRectangle(brush, new RectangleF(30, 20, (width * resolution) - 50,
                                                    grid.Rows[grid.Rows.Count - 1].Cells[k].Height * resolution - 40));
                                            }
                                            else
                                            {
                                                g.FillRectangle(brush, new RectangleF(0, 0, (width * resolution),
                                                    grid.Rows[grid.Rows.Count - 1].Cells[k].Height * resolution));
                                            }

                                            g.Dispose();
                                        }

                                        PdfImage image = PdfImage.FromImage(imgBar);

                                        grid.Rows[grid.Rows.Count - 1].Cells[k].Style.BackgroundImage = image;
                                    }
                                }
                                else if (!string.IsNullOrEmpty(collInfo.ItemValue))
                                {
                                    grid.Rows[grid.Rows.Count - 1].Cells[k].Style.Font = m_GridDataFont;
                                    if (DataInfo.IsTotalizationItems(DataInfo.Items[indexItems]))
                                    {
                                        grid.Rows[grid.Rows.Count - 1].Cells[k].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                                        grid.Rows[grid.Rows.Count - 1].Cells[k].Value = collInfo.ItemValue;
                                    }
                                    else
                                    {
                                        grid.Rows[grid.Rows.Count - 1].Cells[k].StringFormat = new PdfStringFormat(PdfTextAlignment.Left, PdfVerticalAlignment.Middle);
                                        grid.Rows[grid.Rows.Count - 1].Cells[k].Value = collInfo.ItemValue;
                                    }
                                }
                            }
                        }
                    }
                    preparingDisplayDate = dateRangeIndex;

                    // After the group's last device on this date, a shaded total row follows with
                    // that date's sums from m_GroupDailyTotalsDict. Only totalized items that are
                    // not ink or total-count show a value.
                    if (DataInfo.GroupMembersRepository[groupName].Count - 1 == writeScopeIndexGroupMembersRepository)
                    {
                        grid.Rows.Add();
                        grid.Rows[grid.Rows.Count - 1].Height = m_RowHeight;
                        var dailyTotals = m_GroupDailyTotalsDict[groupName][dateRangeIndex];
                        for (int k = 0; k < grid.Columns.Count; k++)
                        {
                            var itemIndex = k - 1;
                            grid.Rows[grid.Rows.Count - 1].Cells[k].Style.BackgroundBrush = new PdfSolidBrush(new PdfRGBColor(226, 226, 226));

                            if (k == 0)
                            {
                                grid.Rows[grid.Rows.Count - 1].Cells[k].Style.Font = m_GridDataSumFont;
                                grid.Rows[grid.Rows.Count - 1].Cells[k].Value = DataInfo.RateTotalName;
                            }
                            else if (DataInfo.IsTotalizationItems(DataInfo.Items[itemIndex]) && !DataInfo.IsInkItems(DataInfo.Items[itemIndex]) && !DataInfo.IsTotalCountItems(DataInfo.Items[itemIndex]))
                            {
                                // If GetPageCountValue returns null or empty, the cell is left
                                // blank.
                                var value = DataInfo.GetPageCountValue(DataInfo.Items[itemIndex].CollectItem, dailyTotals[DataInfo.Items[itemIndex].CollectItem].ToString());
                                if (!string.IsNullOrEmpty(value))
                                {
                                    grid.Rows[grid.Rows.Count - 1].Cells[k].Style.Font = m_GridDataFont;
                                    grid.Rows[grid.Rows.Count - 1].Cells[k].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                                    grid.Rows[grid.Rows.Count - 1].Cells[k].Value = ConvertTotalizationItemValue(value, DataInfo.Items[itemIndex].CollectItem, DataInfo.IsMetric);
                                }
                            }
                        }
                    }

                    float total = 0;
                    foreach (var item in grid.Rows)
                    {
                        total += item.Height;
                    }
                    // On overflow the last row is dropped. If that row was the daily total, the
                    // device row before it is dropped as well, so a date's last device and its
                    // total move to the next page together. The member index stays on the last
                    // member, so the next call writes both.
                    if (page.Size.Height - point.Y - m_Margin.Top - m_Margin.Bottom - m_PageNumHeight < total)
                    {
                        grid.Rows.RemoveAt(grid.Rows.Count - 1);
                        if (writeScopeIndexGroupMembersRepository == DataInfo.GroupMembersRepository[groupName].Count - 1)
                        {
                            grid.Rows.RemoveAt(grid.Rows.Count - 1);
                            writeScopeIndexGroupMembersRepository = DataInfo.GroupMembersRepository[groupName].Count - 1;
                        }

                        isWriteEnd = true;
                    }

                    // This sits inside the member loop. After a row fits, the index drops to zero
                    // and the next j sets it again, so after a date's last device it is left at
                    // zero for the next date.
                    if (!isWriteEnd)
                    {
                        writeScopeIndexGroupMembersRepository = 0;
                    }
                }
            }

            // Trace with 2 dates where every row fits: the date index ends at 1 with no overflow,
            // both indices become -1, and the footers are appended. The footers are one subtotal
            // row, or three rows for the last group with its blank and grand-total rows.
            if (DataInfo.DateRange.Count - 1 == writeScopeIndexDateRange && !isWriteEnd)
            {
                writeScopeIndexDateRange = -1;
                writeScopeIndexGroupMembersRepository = -1;
                isWriteAllGroupMembers = true;

                // writeLineCount is the number of footer rows just added.
                var writeLineCount = 1;

                SetGroupFooter(ref grid, groupName);
                if (isWriteTotal)
                {
                    writeLineCount = 3;
                    SetReportFooter(ref grid, groupName);
                }

                float total = 0;
                foreach (var item in grid.Rows)
                {
                    total += item.Height;
                }
                // The fit check adds writeLineCount more rows of m_RowHeight on top of a row sum
                // that already includes the footers.
                total += (m_RowHeight * writeLineCount);

                // If the footers do not fit, they are removed and isWriteAllGroupMembers becomes
                // false while both indices stay -1. The next page then takes the else-if branch
                // below and holds only the footers.
                if (page.Size.Height - point.Y - m_Margin.Top - m_Margin.Bottom - m_PageNumHeight < total)
                {
                    for (int i = 0; i < writeLineCount; i++)
                    {
                        grid.Rows.RemoveAt(grid.Rows.Count - 1);
                    }
                    isWriteAllGroupMembers = false;
                }
            }
            else if (writeScopeIndexDateRange == -1 && writeScopeIndexGroupMembersRepository == -1)
            {
                // Footer-only page: the data loop broke at once on -1, so the grid holds just the
                // header row and these footers.
                SetGroupFooter(ref grid, groupName);
                if (isWriteTotal)
                {
                    SetReportFooter(ref grid, groupName);
                }

                isWriteAllGroupMembers = true;
            }
            else
            {
                isWriteAllGroupMembers = false;
            }

            // The same shared white border is applied to every cell, footer rows included.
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
        /// Computes every PDF total before drawing: grand totals, per-group totals and per-group
        /// per-date totals. It covers every totalized item, including ink and total-count items,
        /// although the footers show only the others. Missing or non-numeric values count as zero.
        /// It must run after all SetData calls and before SetGridData, which reads these
        /// dictionaries.
        /// </summary>
        private void SetTotalData()
        {
            var _templateTotals = new Dictionary<string, decimal>();
            foreach (var item in DataInfo.Items.Where(x => DataInfo.IsTotalizationItems(x)))
            {
                _templateTotals.Add(item.CollectItem, 0);
            }
            // Each level gets a copy of the template, so it has its own zeroed dictionary.
            m_GrandTotals = new Dictionary<string, decimal>(_templateTotals);

            m_GroupTotalsDict = new Dictionary<string, Dictionary<string, decimal>>();
            m_GroupDailyTotalsDict = new Dictionary<string, Dictionary<string, Dictionary<string, decimal>>>();

            foreach (var group in DataInfo.GroupNames)
            {
                var groupTotals = new Dictionary<string, decimal>(_templateTotals);

                foreach (var rd in DataInfo.DateRange)
                {
                    var dailyTotals = new Dictionary<string, decimal>(_templateTotals);
                    var collectDevicesRepository = DataInfo.CollectItemsRepository.ContainsKey(rd) ? DataInfo.CollectItemsRepository[rd] : null;

                    foreach (var device in DataInfo.GroupMembersRepository[group])
                    {
                        // As in the writers, every member needs data on every date.
                        var collectInfoByDevice = collectDevicesRepository[device.DeviceId];

                        foreach (var item in DataInfo.Items)
                        {
                            var collInfo = collectInfoByDevice.Where((x) => x.ItemName == item.CollectItem).FirstOrDefault();
                            if (DataInfo.IsTotalizationItems(item))
                            {
                                decimal itemValue = new decimal();
                                decimal.TryParse(collInfo == null ? "" : collInfo.ItemValue, out itemValue);
                                dailyTotals[item.CollectItem] += itemValue;
                                groupTotals[item.CollectItem] += itemValue;
                                m_GrandTotals[item.CollectItem] += itemValue;
                            }
                        }
                    }
                    // The group's date dictionary is created with its first date. Add would throw
                    // on a repeated date, which DateRange never holds.
                    if (!m_GroupDailyTotalsDict.ContainsKey(group))
                    {
                        m_GroupDailyTotalsDict.Add(group, new Dictionary<string, Dictionary<string, decimal>>());
                        m_GroupDailyTotalsDict[group].Add(rd, dailyTotals);
                    }
                    else
                    {
                        m_GroupDailyTotalsDict[group].Add(rd, dailyTotals);
                    }
                }

                // The check would keep the first total for a repeated group name; GroupNames has
                // no duplicates, so each group is added once.
                if (!m_GroupTotalsDict.ContainsKey(group))
                {
                    m_GroupTotalsDict.Add(group, groupTotals);
                }
            }
        }

        /// <summary>
        /// Appends a subtotal row with its own shaded fill, labelled SubTotal, showing the group's
        /// sums for totalized items that are not ink or total-count items.
        /// </summary>
        private void SetGroupFooter(ref PdfGrid grid, string groupName)
        {
            grid.Rows.Add();
            grid.Rows[grid.Rows.Count - 1].Height = m_RowHeight;
            var groupTotals = m_GroupTotalsDict[groupName];
            for (int k = 0; k < grid.Columns.Count; k++)
            {
                var itemIndex = k - 1;
                grid.Rows[grid.Rows.Count - 1].Cells[k].Style.BackgroundBrush = new PdfSolidBrush(new PdfRGBColor(201, 211, 233));

                if (k == 0)
                {
                    grid.Rows[grid.Rows.Count - 1].Cells[k].Style.Font = m_GridDataSumFont;
                    grid.Rows[grid.Rows.Count - 1].Cells[k].Value = GlobalResources.GetString("SubTotal");
                }
                else if (DataInfo.IsTotalizationItems(DataInfo.Items[itemIndex]) && !DataInfo.IsInkItems(DataInfo.Items[itemIndex]) && !DataInfo.IsTotalCountItems(DataInfo.Items[itemIndex]))
                {
                    var value = DataInfo.GetPageCountValue(DataInfo.Items[itemIndex].CollectItem, groupTotals[DataInfo.Items[itemIndex].CollectItem].ToString());
                    if (!string.IsNullOrEmpty(value))
                    {
                        grid.Rows[grid.Rows.Count - 1].Cells[k].Style.Font = m_GridDataFont;
                        grid.Rows[grid.Rows.Count - 1].Cells[k].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                        grid.Rows[grid.Rows.Count - 1].Cells[k].Value = ConvertTotalizationItemValue(value, DataInfo.Items[itemIndex].CollectItem, DataInfo.IsMetric);
                    }
                }
            }
        }

        /// <summary>
        /// Appends two rows: an empty spacer and the grand total row, whose fill matches the grid
        /// header and whose text is white. Values come from m_GrandTotals under the same item rule
        /// as the other total rows.
        /// </summary>
        private void SetReportFooter(ref PdfGrid grid, string groupName)
        {
            grid.Rows.Add();
            grid.Rows[grid.Rows.Count - 1].Height = m_RowHeight;
            for (int k = 0; k < grid.Columns.Count; k++)
            {
                // Spacer row: every cell is set to an empty string.
                grid.Rows[grid.Rows.Count - 1].Cells[k].Value = string.Empty;
            }

            grid.Rows.Add();
            grid.Rows[grid.Rows.Count - 1].Height = m_RowHeight;
            for (int k = 0; k < grid.Columns.Count; k++)
            {
                var itemIndex = k - 1;
                grid.Rows[grid.Rows.Count - 1].Cells[k].Style.BackgroundBrush = new PdfSolidBrush(new PdfRGBColor(70, 104, 174));
                grid.Rows[grid.Rows.Count - 1].Cells[k].Style.TextBrush = new PdfSolidBrush(Color.White);
                if (k == 0)
                {
                    grid.Rows[grid.Rows.Count - 1].Cells[k].Style.Font = m_GridDataSumFont;
                    grid.Rows[grid.Rows.Count - 1].Cells[k].Value = GlobalResources.GetString("Total");
                }
                else if (DataInfo.IsTotalizationItems(DataInfo.Items[itemIndex]) && !DataInfo.IsInkItems(DataInfo.Items[itemIndex]) && !DataInfo.IsTotalCountItems(DataInfo.Items[itemIndex]))
                {
                    var value = DataInfo.GetPageCountValue(DataInfo.Items[itemIndex].CollectItem, m_GrandTotals[DataInfo.Items[itemIndex].CollectItem].ToString());
                    if (!string.IsNullOrEmpty(value))
                    {
                        grid.Rows[grid.Rows.Count - 1].Cells[k].Style.Font = m_GridDataFont;
                        grid.Rows[grid.Rows.Count - 1].Cells[k].StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                        grid.Rows[grid.Rows.Count - 1].Cells[k].Value = ConvertTotalizationItemValue(value, DataInfo.Items[itemIndex].CollectItem, DataInfo.IsMetric);
                    }
                }
            }
        }

        /// <summary>
        /// Hides the base method. It disposes every cached bar bitmap and every ink brush, clears
        /// those dictionaries, and then runs the base cleanup.
        /// </summary>
        private new void CleanupPdfResources()
        {
            foreach (var dict in m_ColorBarDict.Values)
            {
                foreach (var item in dict.Values)
                {
                    item.Dispose();
                }
                dict.Clear();
            }
            m_ColorBarDict.Clear();

            // These brushes were created in SetGridHeader. Once the dictionary is cleared, a later
            // render builds new brushes.
            foreach (var item in m_HeaderIndexColorNameDict.Values)
            {
                item.Value.Dispose();
            }
            m_HeaderIndexColorNameDict.Clear();

            base.CleanupPdfResources();
        }
    }
}
