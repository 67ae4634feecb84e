/*
 * Converts report definitions between the DTO shapes and the entity, container or Core shapes,
 * mostly as extension methods. A report format DTO keeps device items and collected items in two
 * lists, while the container keeps one ReportCollectItemList tagged by ItemType, 1 for device and
 * 2 for collected. FromReportFormat merges the two lists, adding two fixed keys for one report
 * condition, and ToReportFormat on a container splits them again. Schedules get one ReportGroup
 * row per group id. Ids move between text and long, and dates use DTOConverter's compact UTC
 * layout.
 */
using System;
using System.Collections.Generic;
namespace Mivolix.DeviceAdmin.Agent.Utils.Converter
{
    /// <summary>
    /// reportサービス用のコンバータクラスです。
    /// </summary>
    static class ReportServiceDTOConverter
    {
        /// <summary>収集情報が機番のみ場合にセットされるキー名</summary>
        public const string SPECIFIC_KEY_MMXFD = "MMXFD";
        /// <summary>収集情報が機番と総枚数の場合にセットされるキー名</summary>
        public const string SPECIFIC_KEY_IRDISP = "IRDISP";

        /// <summary>収集条件(デバイス情報)</summary>
        private const int deviceInfomation = 1;

        /// <summary>収集条件(収集情報)</summary>
        private const int collectInfomation = 2;

        /// <summary>
        /// ReportFormatのDTOをコンテナに変換します。
        /// </summary>
        /// <param name="inDTO">ReportFormatのDTO</param>
        /// <returns>ReportFormatのコンテナ</returns>
        public static Entity.ReportFormatContainer FromReportFormat(this DTO.ReportFormat inDTO)
        {
            // FormatId falls back to 0 when it is missing or non-numeric. That same id is stamped
            // on every collect item row built below.
            long formatId = 0;
            long.TryParse(inDTO.FormatId, out formatId);

            // The container gets a fresh item list. Device items are added first and collected
            // items after them, so the rows keep that order.
            Entity.ReportFormatContainer converted = new Entity.ReportFormatContainer();
            converted.ReportFormat = new Entity.ReportFormat();
            converted.ReportCollectItemList = new List<Entity.ReportCollectItem>();
            converted.ReportFormat.Id = formatId;
            converted.ReportFormat.ReportCondition = inDTO.ReportCondition;
            converted.ReportFormat.FileFormat = inDTO.FileFormat;
            converted.ReportFormat.SortKey1 = inDTO.SortKey1;
            converted.ReportFormat.OrderBy1 = inDTO.OrderBy1;
            converted.ReportFormat.SortKey2 = inDTO.SortKey2;
            converted.ReportFormat.OrderBy2 = inDTO.OrderBy2;

            //収集情報(デバイス情報)
            if (inDTO.DeviceItems != null)
            {
                // Each device item becomes a row with ItemType 1, and its Order is copied
                // unchanged as DisplayOrder.
                foreach (DTO.DeviceItem inDTODeviceItem in inDTO.DeviceItems)
                {
                    Entity.ReportCollectItem entityReportCollectItem = new Entity.ReportCollectItem()
                    {
                        ReportFormatId = formatId,
                        CollectItem = inDTODeviceItem.Item,
                        ItemType = deviceInfomation,
                        DisplayOrder = inDTODeviceItem.Order
                    };
                    converted.ReportCollectItemList.Add(entityReportCollectItem);
                }
            }

            // This runs after the device items are copied and before the collected items are
            // copied, so the two added keys are stored with the collected items. A null
            // CollectedItems is replaced with a new list first.
            if(inDTO.ReportCondition == (int)Define.ReportCondition.CondMivolixDevice)
            {
                if (inDTO.CollectedItems == null)
                {
                    inDTO.CollectedItems = new List<DTO.CollectedItem>();
                }
                // The two keys are appended to the collected list held by the DTO itself, so a
                // caller that keeps the DTO sees them afterwards.
                SetSpecificInfo(ref inDTO);
            }

            //収集情報(収集情報)
            if (inDTO.CollectedItems != null)
            {
                // Collected items, including any keys added above, become rows with ItemType 2 and
                // their Order as DisplayOrder.
                foreach (DTO.CollectedItem inDTOCollectedItem in inDTO.CollectedItems)
                {
                    Entity.ReportCollectItem entityReportCollectItem = new Entity.ReportCollectItem()
                    {
                        ReportFormatId = formatId,
                        CollectItem = inDTOCollectedItem.Item,
                        ItemType = collectInfomation,
                        DisplayOrder = inDTOCollectedItem.Order
                    };
                    converted.ReportCollectItemList.Add(entityReportCollectItem);
                }
            }
            return converted;
        }

        /// <summary>
        /// 収集したデバイスの特定情報をセットします。（機番のみ、機番と総印刷枚数）
        /// </summary>
        ///<param name="inDTO">ReportFormatのDTO</param>
        private static void SetSpecificInfo(ref DTO.ReportFormat inDTO)
        {
            // MMXFD is added before IRDISP. The keys are appended even if the list already holds
            // them, so converting the same DTO twice adds a second pair.
            string[] withOption = { SPECIFIC_KEY_MMXFD, SPECIFIC_KEY_IRDISP };
            foreach(string key in withOption)
            {
                // Order is taken from the count, read before each Add, and not from the largest
                // existing Order. With items ordered 1, 2, 3, MMXFD gets 4 and IRDISP gets 5; with
                // items ordered 1, 2, 5 they also get 4 and 5.
                inDTO.CollectedItems.Add(new DTO.CollectedItem()
                {
                    Item = key,
                    Order = inDTO.CollectedItems.Count + 1
                });
            }
        }

        /// <summary>
        /// ReportScheduleのDTOをコンテナに変換します。
        /// </summary>
        /// <param name="inDTO">ReportScheduleのDTO</param>
        /// <returns>ReportScheduleのコンテナ</returns>
        public static Entity.ReportScheduleContainer FromReportSchedule(this DTO.ReportSchedule inDTO)
        {
            // ScheduleId falls back to 0. GroupIdList must be non-null, and each GroupId must be
            // numeric, since long.Parse throws otherwise.
            long scheduleId = 0;
            long.TryParse(inDTO.ScheduleId, out scheduleId);
            // There is one ReportGroup per group id, each pointing at the same schedule id, in
            // GroupIdList order.
            List<Entity.ReportGroup> converted = new List<Entity.ReportGroup>();
            foreach (DTO.GroupIdParts groupId in inDTO.GroupIdList)
            {
                Entity.ReportGroup reportGroup = new Entity.ReportGroup()
                {
                    ReportScheduleId = scheduleId,
                    GroupId = long.Parse(groupId.GroupId)
                };
                converted.Add(reportGroup);
            }
            // With no groups, one ReportGroup is still added, carrying only the schedule id with
            // its GroupId left at the default. The container therefore always holds at least one
            // group row.
            if (inDTO.GroupIdList.Count == 0)
            {
                Entity.ReportGroup reportGroup = new Entity.ReportGroup()
                {
                    ReportScheduleId = scheduleId,
                };
                converted.Add(reportGroup);
            }
            // FormatId must be numeric and Mail must be non-null. Each date string is either
            // blank, giving null, or in the compact UTC layout read by ToUtcNullable; other text
            // throws. Mail.Body is not carried into the schedule.
            var converting = new Entity.ReportScheduleContainer()
            {
                ReportSchedule = new Entity.ReportSchedule()
                {
                    Id = scheduleId,
                    ReportFormatId = long.Parse(inDTO.FormatId),
                    ReportName = inDTO.ReportName,
                    NotifyType = inDTO.NotifyType,
                    MailAddress = inDTO.Mail.Address,
                    MailSubject = inDTO.Mail.Subject,
                    StartDatetime = DTOConverter.ToUtcNullable(inDTO.StartDate),
                    EndDateFlag = inDTO.EndDateFlag,
                    EndDate = DTOConverter.ToUtcNullable(inDTO.EndDate),
                    LastExecStartDatetime = DTOConverter.ToUtcNullable(inDTO.LastExecStartDate),
                    LastExecDatetime = DTOConverter.ToUtcNullable(inDTO.LastExecDate),
                    NextScheduleDatetime = DTOConverter.ToUtcNullable(inDTO.NextSchedule),
                    RecurrenceType = inDTO.RecurrenceType,
                    RecurrenceDayOfWeek = inDTO.RecurrenceDayOfWeek,
                    RecurrenceDayOfMonth = inDTO.RecurrenceDayOfMonth,
                    RecurrenceDayOfYear = inDTO.RecurrenceDayOfYear,
                    ReportPeriod = inDTO.ReportPeriod,
                    TimeRangeFlag = inDTO.TimeRangeFlag,
                    TimeRangeFrom = DTOConverter.ToUtcNullable(inDTO.TimeRangeFrom),
                    TimeRangeTo = DTOConverter.ToUtcNullable(inDTO.TimeRangeTo),
                    DateRangePrevious = inDTO.DateRangePrevious,
                    DateRangeSpan = inDTO.DateRangeSpan,
                    DateRangeFromFlag = inDTO.DateRangeFromFlag,
                    DateRangeFrom = DTOConverter.ToUtcNullable(inDTO.DateRangeFrom)
                },
                ReportGroupList = converted
            };
            return converting;
        }

        /// <summary>
        /// 手動レポート作成条件のDTOをジョブ用のパラメータに変換します。
        /// </summary>
        /// <param name="inDTO">ManualReportParameterのDTO</param>
        /// <returns>変換後のManualReportParameter</returns>
        public static Core.ManualReportParameter FromManualReportParameter(this DTO.ManualReportParameter inDTO)
        {
            // FormatId must be numeric. DateRangePreviousUnit is cast straight to
            // Core.CalendarUnits, so an integer outside the named values passes through unchanged.
            // Dates follow the same blank-or-compact-UTC rule as the schedule.
            var converted = new Core.ManualReportParameter()
            {
                FormatId = long.Parse(inDTO.FormatId),
                ReportName = inDTO.ReportName,
                NotifyType = inDTO.NotifyType,
                MailAddress = inDTO.MailAddress,
                MailSubject = inDTO.MailSubject,
                ReportPeriod = inDTO.ReportPeriod,
                IsTimeRangeWholeDay = inDTO.IsTimeRangeWholeDay,
                TimeRangeFrom = DTOConverter.ToUtcNullable(inDTO.TimeRangeFrom),
                TimeRangeTo = DTOConverter.ToUtcNullable(inDTO.TimeRangeTo),
                DateRangePrevious = inDTO.DateRangePrevious,
                DateRangePreviousUnit = (Core.CalendarUnits)inDTO.DateRangePreviousUnit,
                IsDateRangeFromGenerationDay = inDTO.IsDateRangeFromGenerationDay,
                DateRangeFromDay = DTOConverter.ToUtcNullable(inDTO.DateRangeFromDay)
            };
            // Each subscriber's GroupId is parsed with long.Parse and appended to the Subscrivers
            // collection of the new parameter. A null list adds nothing.
            if (inDTO.Subscrivers != null)
            {
                foreach (DTO.GroupIdParts groupId in inDTO.Subscrivers)
                {
                    converted.Subscrivers.Add(new Core.GroupParameter() { GroupId = long.Parse(groupId.GroupId) });
                }
            }
            return converted;
        }

        /// <summary>
        /// ReportArchiveのDTOを変換後のデータに変換します。
        /// </summary>
        /// <param name="inDTO">ReportArchiveのDTO</param>
        /// <returns>変換後のReportArchive</returns>
        public static Entity.ReportArchive FromReportArchive(this DTO.ReportArchive inDTO)
        {
            // ArchiveId falls back to 0. Mail must be non-null, and CreateDate must be blank or in
            // the compact UTC layout. Csv, Html and Pdf are copied as given.
            long archiveId = 0;
            long.TryParse(inDTO.ArchiveId, out archiveId);
            var converted = new Entity.ReportArchive()
            {
                Id = archiveId,
                ReportName = inDTO.ReportName,
                GroupName = inDTO.GroupName,
                MailAddress = inDTO.Mail.Address,
                MailSubject = inDTO.Mail.Subject,
                MailBody = inDTO.Mail.Body,
                HasArchive = inDTO.HasArchive,
                Csv = inDTO.Csv,
                Html = inDTO.Html,
                Pdf = inDTO.Pdf,
                FileName = inDTO.FileName,
                CreatedDatetime = DTOConverter.ToUtcNullable(inDTO.CreateDate)
            };
            return converted;
        }

        /// <summary>
        /// ReportFormatの対象IDをDTOに変換します。
        /// </summary>
        /// <param name="inDBAccess">ReportFormat</param>
        /// <returns>対象IDのDTO</returns>
        public static DTO.ReportIdParts ToReportIdParts(this Entity.ReportFormat inDBAccess)
        {
            // Only the format id is exposed, as decimal text.
            var converted = new DTO.ReportIdParts()
            {
                FormatId = inDBAccess.Id.ToString()
            };
            return converted;
        }

        /// <summary>
        /// ReportScheduleのグループ対象IDをDTOに変換します。
        /// </summary>
        /// <param name="inDBAccess">ReportGroup</param>
        /// <returns>グループ対象IDのDTO</returns>
        public static DTO.GroupIdParts ToGroupIdParts(this Entity.ReportGroup inDBAccess)
        {
            // A default group id, such as the one in the placeholder row from FromReportSchedule,
            // is written as "0".
            var converted = new DTO.GroupIdParts()
            {
                GroupId = inDBAccess.GroupId.ToString()
            };
            return converted;
        }

        /// <summary>
        /// ReportFormatを変換後のデータに変換します。
        /// </summary>
        /// <param name="inDBAccess">ReportFormat</param>
        /// <returns>変換後のReportFormat</returns>
        public static DTO.ReportFormat ToReportFormat(this Entity.ReportFormat inDBAccess)
        {
            // Only the header fields are set. DeviceItems and CollectedItems are not assigned
            // here, unlike in the container overload below.
            var converted = new DTO.ReportFormat()
            {
                FormatId = inDBAccess.Id.ToString(),
                ReportCondition = inDBAccess.ReportCondition,
                FileFormat = inDBAccess.FileFormat,
                SortKey1 = inDBAccess.SortKey1,
                OrderBy1 = inDBAccess.OrderBy1,
                SortKey2 = inDBAccess.SortKey2,
                OrderBy2 = inDBAccess.OrderBy2
            };
            return converted;
        }

        /// <summary>
        /// ReportFormatのコンテナをDTOに変換します。
        /// </summary>
        /// <param name="inDBAccess">ReportFormatのコンテナ</param>
        /// <returns>ReportFormatのDTO</returns>
        public static DTO.ReportFormat ToReportFormat(this Entity.ReportFormatContainer inDBAccess)
        {
            // Both item lists start empty, so the result always has lists even when the container
            // has no item rows.
            var converted = new DTO.ReportFormat();
            converted.DeviceItems = new List<DTO.DeviceItem>();
            converted.CollectedItems = new List<DTO.CollectedItem>();
            converted.FormatId = inDBAccess.ReportFormat.Id.ToString();
            converted.ReportCondition = inDBAccess.ReportFormat.ReportCondition;
            converted.FileFormat = inDBAccess.ReportFormat.FileFormat;
            converted.SortKey1 = inDBAccess.ReportFormat.SortKey1;
            converted.OrderBy1 = inDBAccess.ReportFormat.OrderBy1;
            converted.SortKey2 = inDBAccess.ReportFormat.SortKey2;
            converted.OrderBy2 = inDBAccess.ReportFormat.OrderBy2;
            // A null item list leaves both lists empty instead of null.
            if (inDBAccess.ReportCollectItemList != null)
            {
                foreach (Entity.ReportCollectItem reportCollectItem in inDBAccess.ReportCollectItemList)
                {
                    // Rows with ItemType 1 go to DeviceItems. Every other type, not only 2, goes
                    // to CollectedItems, including any MMXFD and IRDISP rows added by
                    // FromReportFormat.
                    if (deviceInfomation == reportCollectItem.ItemType)
                    {
                        var device = new DTO.DeviceItem()
                        {
                            Item = reportCollectItem.CollectItem,
                            Order = reportCollectItem.DisplayOrder
                        };
                        converted.DeviceItems.Add(device);
                    }
                    else
                    {
                        var collect = new DTO.CollectedItem()
                        {
                            Item = reportCollectItem.CollectItem,
                            Order = reportCollectItem.DisplayOrder
                        };
                        converted.CollectedItems.Add(collect);
                    }
                }
            }
            return converted;
        }

        /// <summary>
        /// ReportScheduleを変換後のデータに変換します。
        /// </summary>
        /// <param name="inDBAccess">ReportSchedule</param>
        /// <returns>変換後のReportSchedule</returns>
        public static DTO.ReportSchedule ToReportSchedule(this Entity.ReportSchedule inDBAccess)
        {
            // Dates are written with FromDateTimeNullable, so null stays null and other values
            // become compact UTC text. GroupIdList is an empty list here, because this method
            // reads no groups, and Mail carries no Body.
            var converted = new DTO.ReportSchedule()
            {
                ScheduleId = inDBAccess.Id.ToString(),
                FormatId = inDBAccess.ReportFormatId.ToString(),
                ReportName = inDBAccess.ReportName,
                NotifyType = inDBAccess.NotifyType,
                Mail = new DTO.MailInformation()
                {
                    Address = inDBAccess.MailAddress,
                    Subject = inDBAccess.MailSubject,
                },
                StartDate = DTOConverter.FromDateTimeNullable(inDBAccess.StartDatetime),
                EndDateFlag = inDBAccess.EndDateFlag,
                EndDate = DTOConverter.FromDateTimeNullable(inDBAccess.EndDate),
                LastExecStartDate = DTOConverter.FromDateTimeNullable(inDBAccess.LastExecStartDatetime),
                LastExecDate = DTOConverter.FromDateTimeNullable(inDBAccess.LastExecDatetime),
                NextSchedule = DTOConverter.FromDateTimeNullable(inDBAccess.NextScheduleDatetime),
                RecurrenceType = inDBAccess.RecurrenceType,
                RecurrenceDayOfWeek = inDBAccess.RecurrenceDayOfWeek,
                RecurrenceDayOfMonth = inDBAccess.RecurrenceDayOfMonth,
                RecurrenceDayOfYear = inDBAccess.RecurrenceDayOfYear,
                ReportPeriod = inDBAccess.ReportPeriod,
                TimeRangeFlag = inDBAccess.TimeRangeFlag,
                TimeRangeFrom = DTOConverter.FromDateTimeNullable(inDBAccess.TimeRangeFrom),
                TimeRangeTo = DTOConverter.FromDateTimeNullable(inDBAccess.TimeRangeTo),
                DateRangePrevious = inDBAccess.DateRangePrevious,
                DateRangeSpan = inDBAccess.DateRangeSpan,
                DateRangeFromFlag = inDBAccess.DateRangeFromFlag,
                DateRangeFrom = DTOConverter.FromDateTimeNullable(inDBAccess.DateRangeFrom),
                GroupIdList = new List<DTO.GroupIdParts>()
            };
            return converted;
        }

        /// <summary>
        /// ReportArchiveを変換後のデータに変換します。
        /// </summary>
        /// <param name="inDBAccess">ReportArchive</param>
        /// <returns>変換後のReportArchive</returns>
        public static DTO.ReportArchive ToReportArchive(this Entity.ReportArchive inDBAccess)
        {
            // This mirrors FromReportArchive. A null CreatedDatetime gives a null CreateDate, and
            // the three file fields are copied as they are.
            var converted = new DTO.ReportArchive()
            {
                ArchiveId = inDBAccess.Id.ToString(),
                ReportName = inDBAccess.ReportName,
                GroupName = inDBAccess.GroupName,
                Mail = new DTO.MailInformation()
                {
                    Address = inDBAccess.MailAddress,
                    Subject = inDBAccess.MailSubject,
                    Body = inDBAccess.MailBody
                },
                HasArchive = inDBAccess.HasArchive,
                Csv = inDBAccess.Csv,
                Html = inDBAccess.Html,
                Pdf = inDBAccess.Pdf,
                FileName = inDBAccess.FileName,
                CreateDate = DTOConverter.FromDateTimeNullable(inDBAccess.CreatedDatetime),
            };
            return converted;
        }

        /// <summary>
        /// ReportArchiveを対象としたIDパーツを作成します。
        /// </summary>
        /// <param name="inDBAccess">ReportArchive</param>
        /// <returns>変換後のArchiveIdParts</returns>
        public static DTO.ArchiveIdParts ToArchiveIdParts(this Entity.ReportArchive inDBAccess)
        {
            // Only the archive id is carried, as decimal text.
            var converted = new DTO.ArchiveIdParts()
            {
                ArchiveId = inDBAccess.Id.ToString()
            };
            return converted;
        }

        /// <summary>
        /// ReportScheduleを対象としたIDパーツを作成します。
        /// </summary>
        /// <param name="inDBAccess">ReportScheduleのID</param>
        /// <returns>変換後のScheduleIdParts</returns>
        public static DTO.ScheduleIdParts ToScheduleIdParts(this long inDBAccess)
        {
            // This is an extension on long, so a bare schedule id can be turned into parts with
            // id.ToScheduleIdParts(); 15 becomes "15".
            var converted = new DTO.ScheduleIdParts()
            {
                ScheduleId = inDBAccess.ToString()
            };
            return converted;
        }
    }
}
