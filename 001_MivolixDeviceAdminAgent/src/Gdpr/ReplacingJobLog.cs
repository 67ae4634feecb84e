/*
 * Replaces configured personal values in the collected job log records and writes changed records
 * back to the database. DoWork reads the records in pages of 500000, runs every setting from the
 * ReplaceDataParameter against each record through ReplaceJobLog, and updates the parameter's
 * counters and remaining count as it goes. All replacement strings of one run are built from the
 * start time taken at the beginning of DoWork. A cancel request takes effect after the current
 * record, and memory is reclaimed between pages.
 */
using System;
using System.Linq;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.DTO;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;

namespace Mivolix.DeviceAdmin.Agent.Gdpr
{
    public class ReplacingJobLog : IJobWorkable
    {
        /// <summary>
        /// Taken once per run and passed, with the setting's number, to every GetReplacedString
        /// call.
        /// </summary>
        private DateTime StartReplacingJobLogDateTime { get; set; }

        /// <summary>
        /// 置換設定。
        /// </summary>
        private ReplaceDataParameter ReplaceDataParameter { get; set; }
        /// <summary>
        /// 置換処理の実行
        /// </summary>
        public void DoWork(JobParameter inParameter)
        {
            // Any other JobParameter type casts to null and is rejected by the check that follows.
            this.ReplaceDataParameter = inParameter as ReplaceDataParameter;
            ArgumentChecker.ThrowIfNull(this.ReplaceDataParameter, "inParameter");

            this.StartReplacingJobLogDateTime = DateTime.Now.ToLocalTime();

            // The remaining count starts at the total and is decremented per record, giving
            // progress to whoever reads the parameter.
            this.ReplaceDataParameter.TargetJobLogRecordCount = DBAccessProcedure.GetJoblogRecordCount();
            this.ReplaceDataParameter.BeforeProcessJobLogRecordCount = this.ReplaceDataParameter.TargetJobLogRecordCount;

            long rowstart = 0;
            bool isExistData = true;

            do
            {
                // Pages are offset-based: rowstart is the number of rows already read.
                var results = DBAccessProcedure.GetJoblogCollectJobInfo(rowstart, 500000L);
                foreach (var result in results)
                {
                    // Per-record counts; each entry ends as 0 or 1 because each setting is applied
                    // to the record once.
                    int[] replacedcountList = new int[this.ReplaceDataParameter.ReplacedCountList.Length];
                    bool needUpdate = false;

                    for (int i = 0; i < replacedcountList.Length; i++)
                    {
                        var setting = this.ReplaceDataParameter.ReplaceSettings[i];
                        int replacedNo = i + 1;
                        // Settings run in order on the same record, so a later setting sees values
                        // an earlier one wrote; the replacement number is the setting's 1-based
                        // position.
                        if (this.ReplaceJobLog(result, setting, replacedNo))
                        {
                            replacedcountList[i]++;
                            needUpdate = true;
                        }
                    }
                    // データーベース更新
                    if (needUpdate)
                    {
                        // Only records that some setting changed are written back.
                        DBAccessProcedure.UpdateJoblogCollectJobInfo(result);
                    }
                    for (int i = 0; i < replacedcountList.Length; i++)
                    {
                        this.ReplaceDataParameter.ReplacedCountList[i] += replacedcountList[i];
                    }
                    this.ReplaceDataParameter.BeforeProcessJobLogRecordCount--;

                    // ユーザーキャンセル
                    if (this.ReplaceDataParameter.IsCancelRequested)
                    {
                        // Leaves the current page; the while condition then ends the run without
                        // fetching another.
                        break;
                    }
                }

                // A short page is the last one. Example: 1,200,000 rows are read as pages starting
                // at 0, 500000 and 1000000, and the third returns 200000, ending the loop; with
                // exactly 1,000,000 rows a third, empty page ends it.
                if (results.Count() < 500000L)
                {
                    isExistData = false;
                }
                else
                {
                    rowstart += results.Count();
                }

                // The page is dropped and a full collection forced so the previous page's records
                // can be reclaimed before the next page is loaded.
                results.Clear();
                results = null;

                GC.Collect(2);
                GC.WaitForPendingFinalizers();
                GC.Collect(2);
            } while (!this.ReplaceDataParameter.IsCancelRequested &&
                isExistData != false);
        }

        /// <summary>
        /// job_infoに対し、置換を行います。
        /// </summary>
        /// <param name="jobinfo">Job情報</param>
        /// <param name="setting">置換設定</param>
        /// <param name="number">置換番号</param>
        /// <returns>置換が実施されたかどうか。</returns>
        private bool ReplaceJobLog(JoblogCollectJobinfo jobinfo, GdprReplaceData setting, int number)
        {
            // True only when this setting changed at least one field; the caller uses it to decide
            // the database write and the counts.
            bool updated = false;
            // 設定がない場合は、置換を行わない。
            if (setting == null)
            {
                return false;
            }

            // Type must equal 1, 2, 4 or 8 exactly; any other value leaves the record alone.
            switch (setting.Type)
            {
                // Type 1 needs an exact match on the login id and replaces login id, user name and
                // document name with one generated string.
                case 1:
                    if (setting != null && !string.IsNullOrEmpty(setting.SrcString) &&
                        jobinfo.UserLoginId == setting.SrcString)
                    {
                        string replaceStr = GdprUtility.GetReplacedString(StartReplacingJobLogDateTime, number);
                        jobinfo.UserLoginId = replaceStr;
                        jobinfo.UserName = replaceStr;
                        jobinfo.PrintDocumentName = replaceStr;

                        updated = true;
                    }
                    break;

                // Type 2 applies only to scan jobs of scan type Scan. The substring test is just a
                // gate; ScanTo is then split on ';' and only segments equal to SrcString are
                // replaced. Example: ScanTo "u1;u2" with SrcString "u1" becomes the replacement
                // string followed by ";u2", while ScanTo "u10" passes the gate but matches no
                // segment, so updated stays false.
                case 2:
                    if (setting != null && !string.IsNullOrEmpty(setting.SrcString) &&
                        jobinfo.JobType == (int)RegisterReport.DataCollectorJobType.Scan &&
                        jobinfo.ScanType == (int)RegisterReport.DataCollectScanType.Scan &&
                        jobinfo.ScanTo.IndexOf(setting.SrcString) >= 0)
                    {
                        var splitter = jobinfo.ScanTo.Split(new char[] { ';' });
                        jobinfo.ScanTo = string.Empty;
                        foreach (var result in splitter)
                        {
                            // A separator is added only once ScanTo is non-empty, so a leading
                            // empty segment is dropped from the rebuilt list.
                            if (!string.IsNullOrEmpty(jobinfo.ScanTo))
                            {
                                jobinfo.ScanTo += ";";
                            }
                            if (result == setting.SrcString)
                            {
                                jobinfo.ScanTo += GdprUtility.GetReplacedString(StartReplacingJobLogDateTime, number);
                                updated = true;
                            }
                            else
                            {
                                jobinfo.ScanTo += result;
                            }
                        }
                    }
                    break;

                // Type 4 repeats the type 2 rebuild for scan jobs sent to FTP.
                case 4:
                    if (setting != null && !string.IsNullOrEmpty(setting.SrcString) &&
                        jobinfo.JobType == (int)RegisterReport.DataCollectorJobType.Scan &&
                        jobinfo.ScanType == (int)RegisterReport.DataCollectScanType.Scan_To_FTP &&
                        jobinfo.ScanTo.IndexOf(setting.SrcString) >= 0)
                    {
                        var splitter = jobinfo.ScanTo.Split(new char[] { ';' });
                        jobinfo.ScanTo = string.Empty;
                        foreach (var result in splitter)
                        {
                            if (!string.IsNullOrEmpty(jobinfo.ScanTo))
                            {
                                jobinfo.ScanTo += ";";
                            }
                            if (result == setting.SrcString)
                            {
                                jobinfo.ScanTo += GdprUtility.GetReplacedString(StartReplacingJobLogDateTime, number);
                                updated = true;
                            }
                            else
                            {
                                jobinfo.ScanTo += result;
                            }
                        }
                    }
                    break;

                // Type 8 repeats it for scan jobs sent by email.
                case 8:
                    if (setting != null && !string.IsNullOrEmpty(setting.SrcString) &&
                        jobinfo.JobType == (int)RegisterReport.DataCollectorJobType.Scan &&
                        jobinfo.ScanType == (int)RegisterReport.DataCollectScanType.Scan_To_Email &&
                        jobinfo.ScanTo.IndexOf(setting.SrcString) >= 0)
                    {
                        var splitter = jobinfo.ScanTo.Split(new char[] { ';' });
                        jobinfo.ScanTo = string.Empty;
                        foreach (var result in splitter)
                        {
                            if (!string.IsNullOrEmpty(jobinfo.ScanTo))
                            {
                                jobinfo.ScanTo += ";";
                            }
                            if (result == setting.SrcString)
                            {
                                jobinfo.ScanTo += GdprUtility.GetReplacedString(StartReplacingJobLogDateTime, number);
                                updated = true;
                            }
                            else
                            {
                                jobinfo.ScanTo += result;
                            }
                        }
                    }
                    break;

                default:
                    return false;
            }
            return updated;
        }
    }
}
