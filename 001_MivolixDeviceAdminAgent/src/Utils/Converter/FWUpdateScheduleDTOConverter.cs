/*
 * Converts firmware-update schedules between DTO form, with string ids and date strings, and
 * entity containers, and reads firmware package files. FromFUpdateSchedule and ToFUpdateSchedule
 * are the two directions: ids go through long.TryParse or ToString, and dates through
 * DTOConverter. ReadRCXData loads a file's raw bytes. GetClauseList opens a file as a zip archive
 * and collects the text of each LA.txt entry, tagged by language. The schedule id is copied into
 * every device row, firmware file and clause, which keeps them linked.
 */
using Mivolix.DeviceAdmin.Agent.DTO;
using Mivolix.DeviceAdmin.Agent.Entity;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Mivolix.DeviceAdmin.Agent.Utils.Converter
{
    public static class FWUpdateScheduleDTOConverter
    {
        /// <summary>
        /// Matched with case-sensitive ordinal string equality against the file-name part of each
        /// zip entry path.
        /// </summary>
        private const string LATEXT = "LA.txt";
        /// <summary>
        /// Ids that fail to parse become 0, since TryParse sets its out value to 0 on failure: "42"
        /// gives 42 and "abc" gives 0. CompleteDatetime and RcxData start as null. Each detail's
        /// FirmwareFile and ClauseData are read without null checks, so every detail must carry
        /// both.
        /// </summary>
        public static FwUpdateScheduleContainer FromFUpdateSchedule(ScheduleSummary inDTO)
        {
            long scheduleId = 0;
            long.TryParse(inDTO.ScheduleId, out scheduleId);

            FwUpdateSchedule schedule = new FwUpdateSchedule()
            {
                Id = scheduleId,
                ScheduleName = inDTO.ScheduleName,
                StartDatetime = DTOConverter.ToDateTimeNullable(inDTO.StartScheduleDate),
                CompleteDatetime = null,
                CompleteScheduleDatetime = DTOConverter.ToDateTimeNullable(inDTO.EndScheduleDate),
                CreateDatetime = DTOConverter.ToDateTimeNullable(inDTO.CreateDate),
                EditDatetime = DTOConverter.ToDateTimeNullable(inDTO.EditDate),
                FwUpdateStatus = inDTO.ScheduleStatus,
                Mode = inDTO.ScheduleMode,
                RecurrentDay = inDTO.RecurrentDay,
                RecurrentDatetime = DTOConverter.ToDateTimeNullable(inDTO.RecurrentFirstDate),

            };

            List<FwUpdateScheduleDeviceContainer> containerList = new List<FwUpdateScheduleDeviceContainer>();
            // A null detail list yields an empty device list, not null.
            if (inDTO.ScheduleDetailList != null)
            {
                foreach (ScheduleDetail detail in inDTO.ScheduleDetailList)
                {
                    long deviceId = 0;
                    long.TryParse(detail.DeviceId, out deviceId);

                    long fwfileId = 0;
                    long.TryParse(detail.FirmwareFile.FirmwareFileId, out fwfileId);

                    long clausefileId = 0;
                    long.TryParse(detail.ClauseData.ClauseDataId, out clausefileId);

                    // The device row's Id holds the schedule id, not a row id. The clause's
                    // FirmwarefileId holds the parsed ClauseDataId, and ToFUpdateSchedule reads
                    // that field back for the same purpose.
                    FwUpdateScheduleDeviceContainer container = new FwUpdateScheduleDeviceContainer()
                    {
                        FirmwareUpdateScheduleDevice = new FwUpdateScheduleDevice()
                        {
                            Id = scheduleId,
                            DeviceId = deviceId,
                            FirmwarefileId = fwfileId,
                            Type = detail.FirmwareFile.FirmwareType,
                            ModelName = detail.FirmwareFile.ModelName,
                            UpdateVersion = detail.FirmwareFile.FirmwareVersion,
                            BaseVersion = detail.BeforeFirmwareVersion,
                            StartDatetime = DTOConverter.ToDateTimeNullable(detail.StartDate),
                            CompleteDatetime = DTOConverter.ToDateTimeNullable(detail.EndDate),
                            FwUpdateStatus = detail.UpdateStatus,
                            HeaderFileRcx = detail.FirmwareFile.HeaderFileRCX,
                            BaseFullVersion = detail.BeforeFirmwareFullVersion,
                            UpdateFullVersion = detail.FirmwareFile.FirmwareFullVersion,
                            SectionB1 = detail.SectionB1,
                            SectionB3 = detail.SectionB3,
                            SectionB4 = detail.SectionB4,
                            FileExt = detail.FirmwareFile.FileExt,
                        },
                        FirmwareFile = new Entity.FirmwareFileInfo()
                        {
                            Id = fwfileId,
                            RcxData = null,
                            FwUpdateScheduleId = scheduleId,
                            FileExt = detail.FirmwareFile.FileExt,
                        },
                        ClauseData = new FirmwareClause()
                        {
                            FirmwarefileId = clausefileId,
                            FwUpdateScheduleId = scheduleId,
                            DeviceId = deviceId,
                        }
                    };

                    containerList.Add(container);
                }
            }

            FwUpdateScheduleContainer result = new FwUpdateScheduleContainer()
            {
                FirmwareUpdateSchedule = schedule,
                FirmwareUpdateScheduleDeviceList = containerList
            };

            return result;
        }

        /// <summary>
        /// Returns null when the path is empty or the file does not exist. Otherwise it allocates
        /// an array of the file's length and fills it with one Read call. Exceptions are swallowed
        /// by the empty catch.
        /// </summary>
        public static byte[] ReadRCXData(string filePath)
        {
            byte[] result = null;
            if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
            {
                try
                {
                    FileStream rcxStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                    result = new byte[rcxStream.Length];
                    rcxStream.Read(result, 0, result.Length);
                    rcxStream.Close();
                }
                catch
                {
                }
            }

            return result;
        }

        /// <summary>
        /// Walks the archive entries in order. Each non-directory entry named LA.txt becomes one
        /// clause whose Language is the lowercased name of its parent folder: "EN/LA.txt" gives
        /// "en". An empty or missing path gives an empty list. Errors while reading the archive
        /// propagate to the caller.
        /// </summary>
        public static List<FirmwareClause> GetClauseList(string filePath)
        {
            List<FirmwareClause> list = new List<FirmwareClause>();
            if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
            {
                FileStream rcxStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                ZipInputStream zipStream = new ZipInputStream(rcxStream);
                ZipEntry ent;
                while ((ent = zipStream.GetNextEntry()) != null)
                {
                    if (!ent.IsDirectory)
                    {
                        string fname = Path.GetFileName(ent.Name);
                        if (FWUpdateScheduleDTOConverter.LATEXT.Equals(fname))
                        {
                            FirmwareClause container = new FirmwareClause();
                            container.Language = Directory.GetParent(ent.Name).Name.ToLowerInvariant();

                            // Reads the entry in chunks of up to 2048 bytes until Read returns 0,
                            // decoding each chunk as UTF-16 little-endian (Encoding.Unicode) and
                            // appending it to Clause. An empty entry adds no text.
                            byte[] data = new byte[2048];
                            int size;

                            while ((size = zipStream.Read(data, 0, data.Length)) > 0)
                            {
                                byte[] binary = new byte[size];
                                Array.Copy(data, binary, size);
                                container.Clause += Encoding.Unicode.GetString(binary);
                            }
                            list.Add(container);
                        }
                    }
                }
                zipStream.Close();
                rcxStream.Close();
            }
            return list;
        }

        /// <summary>
        /// Reverse of FromFUpdateSchedule: numeric ids become strings and dates go through
        /// DTOConverter.FromDateTimeNullable. The input list and each container's device list are
        /// iterated directly, so neither may be null.
        /// </summary>
        public static List<ScheduleSummary> ToFUpdateSchedule(List<FwUpdateScheduleContainer> inDBAccessList)
        {
            List<ScheduleSummary> resultList = new List<ScheduleSummary>();

            foreach (FwUpdateScheduleContainer container in inDBAccessList)
            {
                List<ScheduleDetail> devDetailList = new List<ScheduleDetail>();
                foreach (FwUpdateScheduleDeviceContainer devContainer in container.FirmwareUpdateScheduleDeviceList)
                {
                    DTO.FirmwareFileInfo fwFile = new DTO.FirmwareFileInfo();
                    // Only the Id comes from the file entity; model, type, versions, header and
                    // extension come from the schedule device row. FilePath is always empty.
                    // Without a firmware file, an empty FirmwareFileInfo is sent.
                    if (devContainer.FirmwareFile != null)
                    {
                        fwFile.FirmwareFileId = devContainer.FirmwareFile.Id.ToString();
                        fwFile.ModelName = devContainer.FirmwareUpdateScheduleDevice.ModelName;
                        fwFile.FirmwareType = devContainer.FirmwareUpdateScheduleDevice.Type;
                        fwFile.FirmwareVersion = devContainer.FirmwareUpdateScheduleDevice.UpdateVersion;
                        fwFile.FilePath = string.Empty;
                        fwFile.FirmwareFullVersion = devContainer.FirmwareUpdateScheduleDevice.UpdateFullVersion;
                        fwFile.HeaderFileRCX = devContainer.FirmwareUpdateScheduleDevice.HeaderFileRcx;
                        fwFile.FileExt = devContainer.FirmwareUpdateScheduleDevice.FileExt;
                    }

                    ClauseDataInfo clauseDataInfo = new ClauseDataInfo();
                    // FirmwarefileId is read back as ClauseDataId, matching where
                    // FromFUpdateSchedule stored it. Without clause data, an empty ClauseDataInfo
                    // is sent.
                    if (devContainer.ClauseData != null)
                    {
                        clauseDataInfo.ClauseDataId = devContainer.ClauseData.FirmwarefileId.ToString();
                        clauseDataInfo.Text = devContainer.ClauseData.Clause;
                    }

                    ScheduleDetail detail = new ScheduleDetail()
                    {
                        ScheduleId = container.FirmwareUpdateSchedule.Id.ToString(),
                        DeviceId = devContainer.FirmwareUpdateScheduleDevice.DeviceId.ToString(),
                        ClauseData = clauseDataInfo,
                        FirmwareFile = fwFile,
                        BeforeFirmwareVersion = devContainer.FirmwareUpdateScheduleDevice.BaseVersion,
                        StartDate = DTOConverter.FromDateTimeNullable(devContainer.FirmwareUpdateScheduleDevice.StartDatetime),
                        EndDate = DTOConverter.FromDateTimeNullable(devContainer.FirmwareUpdateScheduleDevice.CompleteDatetime),
                        UpdateStatus = devContainer.FirmwareUpdateScheduleDevice.FwUpdateStatus,
                        BeforeFirmwareFullVersion = devContainer.FirmwareUpdateScheduleDevice.BaseFullVersion,
                        SectionB1 = devContainer.FirmwareUpdateScheduleDevice.SectionB1,
                        SectionB3 = devContainer.FirmwareUpdateScheduleDevice.SectionB3,
                        SectionB4 = devContainer.FirmwareUpdateScheduleDevice.SectionB4
                    };
                    devDetailList.Add(detail);
                }

                // EndScheduleDate maps CompleteScheduleDatetime and EndDate maps CompleteDatetime;
                // the latter is null for schedules built by FromFUpdateSchedule. UpdateDeviceCount
                // equals the number of device rows.
                ScheduleSummary summary = new ScheduleSummary()
                {
                    ScheduleId = container.FirmwareUpdateSchedule.Id.ToString(),
                    ScheduleName = container.FirmwareUpdateSchedule.ScheduleName,
                    StartScheduleDate = DTOConverter.FromDateTimeNullable(container.FirmwareUpdateSchedule.StartDatetime),
                    EndScheduleDate = DTOConverter.FromDateTimeNullable(container.FirmwareUpdateSchedule.CompleteScheduleDatetime),
                    CreateDate = DTOConverter.FromDateTimeNullable(container.FirmwareUpdateSchedule.CreateDatetime),
                    EditDate = DTOConverter.FromDateTimeNullable(container.FirmwareUpdateSchedule.EditDatetime),
                    EndDate = DTOConverter.FromDateTimeNullable(container.FirmwareUpdateSchedule.CompleteDatetime),
                    ScheduleStatus = container.FirmwareUpdateSchedule.FwUpdateStatus,
                    UpdateDeviceCount = container.FirmwareUpdateScheduleDeviceList.Count,
                    ScheduleDetailList = devDetailList,
                    ScheduleMode = container.FirmwareUpdateSchedule.Mode,
                    RecurrentDay = container.FirmwareUpdateSchedule.RecurrentDay,
                    RecurrentFirstDate = DTOConverter.FromDateTimeNullable(container.FirmwareUpdateSchedule.RecurrentDatetime)
                };
                resultList.Add(summary);
            }
            return resultList;
        }
    }
}
