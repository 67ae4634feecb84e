/*
 * Exposes report formats, report schedules, manual report runs and report archives as a web
 * service built on one shared instance that serves concurrent calls. Each operation builds a
 * ReportFormatDataContainer with a request container and checks the path ids and body through
 * ServiceHelper. It then calls DBAccessProcedure, maps the entities to DTOs and sets the HTTP code
 * for the verb. SQLite exceptions go to ServiceHelper.ThrowSQLiteErrorProcess. Operations that
 * change schedules raise the schedule-changed event through EventMediator. Manual report runs, run
 * status and mail resend go through JobController or CreateReport, and are refused while
 * IsDisabledReports is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DTO;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using System.ServiceModel;
using Mivolix.DeviceAdmin.Agent.ServiceCore;
using Mivolix.DeviceAdmin.Agent.Report;
using Mivolix.DeviceAdmin.Agent.Core.SMTPSendMail;
using Mivolix.DeviceAdmin.Agent.Schedules;
using ReportFormat = Mivolix.DeviceAdmin.Agent.DTO.ReportFormat;
using ReportSchedule = Mivolix.DeviceAdmin.Agent.DTO.ReportSchedule;
using ReportArchive = Mivolix.DeviceAdmin.Agent.DTO.ReportArchive;

namespace Mivolix.DeviceAdmin.Agent.Services
{
	/// <summary>
	/// サービスを外部に公開するクラスです。
	/// </summary>
	[WebErrorHandleBehavior(), WebCatchControlBehavior(NoCache = true)]
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
	public class ReportService : IReportService
	{
		private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(
			System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// レポートフォーマット情報と対応するレポートフォーマットスケジュール一覧取得要求を処理します。
		/// </summary>
		/// <returns>含まれるレポートフォーマットIDを返します。</returns>
		public ReportFormatDataContainer GetReportFormat()
		{
			// The container is built before the try block so the SQLite handler gets the same
			// object the method returns; it holds only ID parts, not full format details.
			var dto = new ReportFormatDataContainer()
			{
				Request = ServiceHelper.CreateRequestContainer(),
				ReportFormatIdList = new List<ReportIdParts>()
			};

			try
			{
                // DBの検索処理
                var reportFormatList = DBAccessProcedure.GetReportFormat(-1L);
                // An empty result is not treated as an error here: the body carries DataNotFound
                // while the HTTP code is still set as for a normal GET, unlike the detail lookup,
                // which calls ThrowDataNotFound.
                if (reportFormatList.Count == 0)
                {
                    // データなし
                    dto.Response.Result = ResultCodeKind.DataNotFound;
                }
                else
                {
					foreach (var reportFormat in reportFormatList)
					{
						// Each format row is reduced to its ID parts; clients fetch full details
						// through GetReportFormatDetail.
						var tmp = reportFormat.ToReportIdParts();
						dto.ReportFormatIdList.Add(tmp);
					}
				}

				// Reached only on the success path inside the try block, so the SQLite handler
				// decides the response for database failures.
				ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            catch (System.Data.SQLite.SQLiteException se)
            {
                // The container goes with the exception so the error result can be reported on the
                // same DTO.
                ServiceHelper.ThrowSQLiteErrorProcess(se, dto);
            }

			return dto;
		}

		/// <summary>
		/// レポートフォーマットの詳細情報と依存するレポートスケジュール情報の取得要求を処理します。
		/// </summary>
		/// <param name="id">要求受け付けたレポートフォーマットID下記IDパラメータ群を返します。</param>
		/// <returns></returns>
		public ReportFormatDataContainer GetReportFormatDetail(string id)
		{
			var dto = new ReportFormatDataContainer()
			{
				Request = ServiceHelper.CreateRequestContainer(),
				ReportFormatList = new List<ReportFormat>()
			};

			// long.Parse on the next line depends on this check; a non-numeric id reaching it
			// would raise FormatException, which the SQLite catch below does not handle.
			ServiceHelper.ThrowIfNotLong(id, dto);
			long reportformatId = long.Parse(id);

			try
			{
				//DB
				var formatAndItem = DBAccessProcedure.GetReportFormatAndReportCollectItem(reportformatId);
				// The method uses only the first row of the joined format and collect-item result.
				if (formatAndItem.Count == 0)
				{
					ServiceHelper.ThrowDataNotFound(dto);
				}

				// Finds the ids of the schedules that refer to this format, so the detail also
				// lists which schedules depend on it.
				var scheduleIds = DBAccessProcedure.GetReportScheduleIdByFormatId(reportformatId);

				//アウトプット変換
				var dtoTmp = formatAndItem[0].ToReportFormat();
				// A fresh list is assigned, so ScheduleIdList holds exactly the ids read on the
				// line above, in the order DBAccessProcedure returned them.
				dtoTmp.ScheduleIdList = new List<ScheduleIdParts>();
				foreach (long scheduleId in scheduleIds)
				{
					dtoTmp.ScheduleIdList.Add(scheduleId.ToScheduleIdParts());
				}
				dto.ReportFormatList.Add(dtoTmp);

				ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
			}
			catch (System.Data.SQLite.SQLiteException se)
			{
				ServiceHelper.ThrowSQLiteErrorProcess(se, dto);
			}

			return dto;
		}

		/// <summary>
		/// レポートフォーマット情報の新規追加要求を処理します。
		/// </summary>
		/// <param name="reportData">要求受け付けたレポートフォーマット情報を追加パラメータとして登録する。</param>
		/// <returns></returns>
		public ReportFormatDataContainer AddReportFormat(ReportFormat reportData)
		{
			ReportFormatDataContainer dto = new ReportFormatDataContainer()
			{
				Request = ServiceHelper.CreateRequestContainer(),
				ReportFormatList = new List<ReportFormat>()
			};

			// The body is checked before the try block, so a missing body never reaches
			// FromReportFormat or the database.
			ServiceHelper.ThrowIfNull<ReportFormat, ReportFormatDataContainer>(reportData, dto);

			try
			{
				//アウトプット変換
				var formatItem = reportData.FromReportFormat();
				// The id created in the database is written back into the caller's own object, and
				// that object is returned. The response is the submitted data plus its new
				// FormatId, not a re-read of the stored row.
				reportData.FormatId = DBAccessProcedure.AddReportFormatCollection(formatItem).ToString();
				dto.ReportFormatList.Add(reportData);

				ServiceHelper.SetHttpResponseCode(HttpMethodKind.Post);
			}
			catch (System.Data.SQLite.SQLiteException se)
			{
				ServiceHelper.ThrowSQLiteErrorProcess(se, dto);
			}
			return dto;
		}

		/// <summary>
		/// レポートフォーマット情報と依存するレポートスケジュール情報の更新要求を処理します。
		/// </summary>
		/// <param name="id">要求受け付けたレポートフォーマットID/param>
		/// <param name="reportData">更新条件として登録する。</param>
		/// <returns></returns>
		public ReportFormatDataContainer UpdateReportFormat(string id, ReportFormat reportData)
		{
			var dto = new ReportFormatDataContainer()
			{
				Request = ServiceHelper.CreateRequestContainer(),
				ReportFormatList = new List<ReportFormat>()
			};

			ServiceHelper.ThrowIfNull<ReportFormat, ReportFormatDataContainer>(reportData, dto);
			ServiceHelper.ThrowIfNotLong(id, dto);
			// The id in the path and FormatId in the body must agree. For example, path "12" with
			// body FormatId "13" is rejected before any database call.
			ServiceHelper.ThrowIfNoMatchById(id, reportData.FormatId, dto);
			long reportformatId = long.Parse(id);

			try
			{
				//アウトプット変換
				var eff = DBAccessProcedure.UpdateReportFormatAndReportCollectItem(reportData.FromReportFormat());
				// Zero affected rows means no format with that id exists, so the update is
				// reported as not found.
				if (eff == 0)
				{
					ServiceHelper.ThrowDataNotFound(dto);
				}

				//DB
				var formatAndItem = DBAccessProcedure.GetReportFormatAndReportCollectItem(reportformatId);
				if (formatAndItem.Count == 0)
				{
					ServiceHelper.ThrowDataNotFound(dto);
				}

				//アウトプット変換
				var dtoTmp = formatAndItem[0].ToReportFormat();
				dto.ReportFormatList.Add(dtoTmp);

				ServiceHelper.SetHttpResponseCode(HttpMethodKind.Put);
			}
			catch (System.Data.SQLite.SQLiteException se)
			{
				ServiceHelper.ThrowSQLiteErrorProcess(se, dto);
			}

			return dto;
		}

		/// <summary>
		/// レポートフォーマット情報と依存するレポートスケジュール情報の削除要求を処理します。
		/// </summary>
		/// <param name="id">要求受け付けたレポートフォーマットID/param>
		/// <returns></returns>
		public ReportFormatDataContainer DeleteReportFormat(string id)
		{
			// A delete response carries no list; only the request container and the result are
			// filled.
			ReportFormatDataContainer dto = new ReportFormatDataContainer()
			{
				Request = ServiceHelper.CreateRequestContainer(),
			};

			ServiceHelper.ThrowIfNotLong(id, dto);
			long reportformatId = long.Parse(id);
			// DeleteReportFormat takes a list of ids, so the single id is wrapped in a one-element
			// list.
			List<long> ids = new List<long>() { reportformatId };

			try
			{
				var eff = DBAccessProcedure.DeleteReportFormat(ids);
				if (eff == 0)
				{
					ServiceHelper.ThrowDataNotFound(dto);
				}
				// The schedule-changed event is raised only after a delete that affected rows,
				// because schedules can depend on the deleted format.
				ServiceHelper.SetHttpResponseCode(HttpMethodKind.Delete);

				//スケジュール変更通知
				Agent.EventMediator.GetInstance().RaiseReportScheduleChanged(this);
			}
			catch (System.Data.SQLite.SQLiteException se)
			{
				ServiceHelper.ThrowSQLiteErrorProcess(se, dto);
			}

			return dto;
		}

		/// <summary>
		/// レポート作成要求を処理します。
		/// </summary>
		/// <param name="id">要求受け付けたレポートフォーマットID/param>
		/// <param name="reportData">レポート作成条件として登録する。</param>
		/// <returns></returns>
		public ReportFormatDataContainer StartReportCreation(string id, DTO.ManualReportParameter reportData)
		{
			// RunId starts empty and RunStatus starts at JobState.None, so a refused request never
			// returns a run id.
			ReportFormatDataContainer dto = new ReportFormatDataContainer()
			{
				Request = ServiceHelper.CreateRequestContainer(),
				RunId = string.Empty,
				RunStatus = (int)JobState.None
			};
			// Manual report runs are refused while the scheduler worker is disabled; the check
			// comes before the body and id checks.
			if (this.IsDisabledReports())
			{
				ServiceHelper.ThrowIllegalOperation(dto);
			}

			ServiceHelper.ThrowIfNull<DTO.ManualReportParameter, ReportFormatDataContainer>(reportData, dto);
			ServiceHelper.ThrowIfNotLong(id, dto);

			// The path id overwrites FormatId in the body rather than being compared with it as in
			// the update methods.
			reportData.FormatId = id;

			// ジョブ要求の作成
			ReportCreateParameter Params = ReportCreateParameter.GetParameter(JobTypes.Reporting);
			// 手動作成特有の値のセット
			Params.Manual = reportData.FromManualReportParameter();

			// ジョブ要求の実行
			JobParameter reqResult = JobController.GetInstance().ExecuteRequest(Params);

			// The run id from JobController is the handle a client passes to GetReportCreation to
			// poll the job. This method has no try block, so an exception from submitting the job
			// is not handled here.
			dto.RunId = reqResult.RunId.ToString();
			dto.RunStatus = (int)reqResult.RunState;

			// The async response code is used because the report is built later by the job; only
			// the submission state is known at this point.
			ServiceHelper.SetHttpResponseCode(HttpMethodKind.Async);
			return dto;

		}

		/// <summary>
		/// レポート作成状態取得要求を処理します。
		/// </summary>
		/// <param name="runid">ジョブステータスを示すレポート作成処理番号情報を返します。</param>
		/// <returns></returns>
		public ReportFormatDataContainer GetReportCreation(string runid)
		{
			var dto = new ReportFormatDataContainer()
			{
				Request = ServiceHelper.CreateRequestContainer(),
				RunStatus = (int)JobState.None
			};
			if (this.IsDisabledReports())
			{
				ServiceHelper.ThrowIllegalOperation(dto);
			}

			//変換
			ServiceHelper.ThrowIfNotGuid<ReportFormatDataContainer>(runid, dto);
			// Guid.Parse relies on the GUID check above, and a null parameter means the controller
			// has no job with that run id.
			JobParameter jobParam = JobController.GetInstance().GetParameter(Guid.Parse(runid));

			if (jobParam == null)
			{
				ServiceHelper.ThrowNotFoundByRunId(dto);
            }
            // Only the job state is returned; RunId is not filled in the response.
            dto.RunStatus = (int)jobParam.RunState;

			ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);

			return dto;
		}

		/// <summary>
		/// レポートフォーマットスケジュール情報の取得要求を処理します。
		/// </summary>
		/// <param name="formatid">要求受け付けたレポートフォーマットID/param>
		/// <param name="id">要求受け付けたレポートスケジュールID/param>
		/// <returns></returns>
		public ReportFormatDataContainer GetReportSchedule(string formatid, string id)
		{
			var dto = new ReportFormatDataContainer()
			{
				Request = ServiceHelper.CreateRequestContainer(),
                ScheduleInfo = new ReportSchedule() { GroupIdList = new List<GroupIdParts>() },
            };

			ServiceHelper.ThrowIfNotLong(formatid, dto);
			ServiceHelper.ThrowIfNotLong(id, dto);
			long reportformatId = long.Parse(formatid);
			long reportScheduleId = long.Parse(id);

			try
			{
				//DB
				List<Entity.ReportSchedule> scheduleList = DBAccessProcedure.GetReportSchedule(reportScheduleId);
				if (scheduleList.Count == 0)
				{
					ServiceHelper.ThrowNotFoundByRunId(dto);
				}
				else if (scheduleList[0].ReportFormatId != reportformatId)
				{
					ServiceHelper.ThrowDataInconsistent(dto);
				}

				// Group ids are read by schedule id and appended to the GroupIdList of the
				// schedule DTO built on the next line.
				List<ReportGroup> groupList = DBAccessProcedure.GetReportGroup(reportScheduleId);

				//DB->DTO変換
				dto.ScheduleInfo = scheduleList[0].ToReportSchedule();
				foreach (ReportGroup group in groupList)
				{
					var tmp = group.ToGroupIdParts();
					dto.ScheduleInfo.GroupIdList.Add(tmp);
				}
				ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
			}
			catch (System.Data.SQLite.SQLiteException se)
			{
				ServiceHelper.ThrowSQLiteErrorProcess(se, dto);
			}

			return dto;
		}

		/// <summary>
		/// レポートフォーマットスケジュール情報の新規追加要求を処理します。
		/// </summary>
		/// <param name="id">要求受け付けたレポートフォーマットID/param>
		/// <param name="scheduleData">要求受け付けたレポートフォーマットスケジュール情報を追加パラメータとして登録する。</param>
		/// <returns></returns>
		public ReportFormatDataContainer AddReportSchedule(string id, ReportSchedule scheduleData)
		{
			var dto = new ReportFormatDataContainer()
			{
				Request = ServiceHelper.CreateRequestContainer(),
				ScheduleInfo = new ReportSchedule()

			};

			ServiceHelper.ThrowIfNull<ReportSchedule, ReportFormatDataContainer>(scheduleData, dto);
			ServiceHelper.ThrowIfNotLong(id, dto);
			// FormatId in the body must equal the path id, so a schedule cannot be added under one
			// format while naming another.
			ServiceHelper.ThrowIfNoMatchById(id, scheduleData.FormatId, dto);
			long reportformatId = long.Parse(id);

			try
			{
				ReportScheduleContainer collection = scheduleData.FromReportSchedule();
				scheduleData.ScheduleId = DBAccessProcedure.AddReportScheduleCollection(collection).ToString();
				// The new id comes back as a number, is stored as text in the DTO and is parsed
				// again to read the row that was just inserted.
				long scheduleId = long.Parse(scheduleData.ScheduleId);

				//スケジューラ更新
				List<Entity.ReportSchedule> addSchedule = DBAccessProcedure.GetReportSchedule(scheduleId);
				// The stored row, not the request, is turned into a scheduler item; when the
				// conversion yields null, no next run is computed.
				ReportScheduleItem reportSchedule =
					Scheduler.ConvertToReportScheduleItem(addSchedule[0]);
				if (reportSchedule != null)
				{
					// The next run is computed from the current local time.
					reportSchedule.UpdateNextSchedule(DateTime.Now);
				}

				//DB
				addSchedule = DBAccessProcedure.GetReportSchedule(scheduleId);

				//DB->DTO変換
				dto.ScheduleInfo = addSchedule[0].ToReportSchedule();

				// The change event is raised last, after the response code is set, and only when
				// no exception was thrown earlier.
				ServiceHelper.SetHttpResponseCode(HttpMethodKind.Post);

				//スケジュール変更通知
				Agent.EventMediator.GetInstance().RaiseReportScheduleChanged(this);
			}
			catch (System.Data.SQLite.SQLiteException se)
			{
				ServiceHelper.ThrowSQLiteErrorProcess(se, dto);
			}

			return dto;
		}

		/// <summary>
		/// レポートフォーマットスケジュール情報の更新要求を処理します。
		/// </summary>
		/// <param name="formatid">要求受け付けたレポートフォーマットID/param>
		/// <param name="id">要求受け付けた更新条件となるレポートスケジュールID/param>
		/// <param name="scheduleData">要求受け付けた更新条件予定レポートフォーマットスケジュール情報として登録する。</param>
		/// <returns></returns>
		public ReportFormatDataContainer UpdateReportSchedule(string formatid, string id, ReportSchedule scheduleData)
		{
			var dto = new ReportFormatDataContainer()
			{
				Request = ServiceHelper.CreateRequestContainer(),
                ScheduleInfo = new ReportSchedule()
            };

            ServiceHelper.ThrowIfNull<ReportSchedule, ReportFormatDataContainer>(scheduleData, dto);
			ServiceHelper.ThrowIfNotLong(formatid, dto);
			ServiceHelper.ThrowIfNotLong(id, dto);
			// Both the format id and the schedule id in the path must match the body, so a body
			// cannot retarget a different schedule.
			ServiceHelper.ThrowIfNoMatchById(formatid, scheduleData.FormatId, dto);
			ServiceHelper.ThrowIfNoMatchById(id, scheduleData.ScheduleId, dto);
			long reportformatId = long.Parse(formatid);
			long reportScheduleId = long.Parse(id);

			try
			{
				ReportScheduleContainer collection = scheduleData.FromReportSchedule();
				// The affected-row count is not checked here; a schedule that does not exist is
				// detected by the read-back below.
				DBAccessProcedure.UpdateReportScheduleCollection(collection);

				//スケジューラ更新
				ReportScheduleItem reportSchedule =
					Scheduler.ConvertToReportScheduleItem(collection.ReportSchedule);
				if (reportSchedule != null)
				{
					reportSchedule.UpdateNextSchedule(DateTime.Now);
				}

				//DB
				var scheduleList = DBAccessProcedure.GetReportSchedule(reportScheduleId);
				// An empty read-back after the update means the schedule id did not exist, and it
				// is reported as not found.
				if (scheduleList.Count == 0)
				{
					ServiceHelper.ThrowDataNotFound(dto);
				}

				dto.ScheduleInfo = scheduleList[0].ToReportSchedule();
				ServiceHelper.SetHttpResponseCode(HttpMethodKind.Put);

				//スケジュール変更通知
				Agent.EventMediator.GetInstance().RaiseReportScheduleChanged(this);
			}
			catch (System.Data.SQLite.SQLiteException se)
			{
				ServiceHelper.ThrowSQLiteErrorProcess(se, dto);
			}

			return dto;
		}

		/// <summary>
		/// レポートフォーマットスケジュール情報の削除要求を処理します。
		/// </summary>
		/// <param name="formatid">要求受け付けたレポートフォーマットID/param>
		/// <param name="id">要求受け付けたの削除条件となるレポートスケジュールID/param>
		/// <returns></returns>
		public ReportFormatDataContainer DeleteReportSchedule(string formatid, string id)
		{
			var dto = new ReportFormatDataContainer()
			{
				Request = ServiceHelper.CreateRequestContainer()
			};

			ServiceHelper.ThrowIfNotLong(formatid, dto);
			ServiceHelper.ThrowIfNotLong(id, dto);
			long reportformatId = long.Parse(formatid);
			long reportScheduleId = long.Parse(id);
			// Only the schedule id is passed to the delete; the format id is checked as numeric
			// but not sent to DBAccessProcedure.
			List<long> ids = new List<long>() { reportScheduleId };

			try
			{
				var eff = DBAccessProcedure.DeleteReportSchedule(ids);

				// Zero deleted rows means not found; the change event is raised only after a
				// successful delete.
				if (eff == 0)
				{
					ServiceHelper.ThrowDataNotFound(dto);
				}
				ServiceHelper.SetHttpResponseCode(HttpMethodKind.Delete);
				//スケジュール変更通知
				Agent.EventMediator.GetInstance().RaiseReportScheduleChanged(this);
			}
			catch (System.Data.SQLite.SQLiteException se)
			{
				ServiceHelper.ThrowSQLiteErrorProcess(se, dto);
			}

			return dto;
		}

		/// <summary>
		/// レポートログ情報一覧の取得要求を処理します。
		/// </summary>
		/// <returns></returns>
		public ReportFormatDataContainer GetReportLog()
		{
			ReportFormatDataContainer dto = new ReportFormatDataContainer()
			{
				Request = ServiceHelper.CreateRequestContainer(),
				ReportArchiveList = new List<ReportArchive>()
			};

			try
			{
				// DB
				var reportList = DBAccessProcedure.GetReportArchiveAll();
				// As with GetReportFormat, having no archives gives DataNotFound in the body
				// instead of an error path.
				if (reportList.Count == 0)
				{
					// データなし
					dto.Response.Result = ResultCodeKind.DataNotFound;
				}
				else
				{
					foreach (var report in reportList)
					{
						var tmp = report.ToReportArchive();
						dto.ReportArchiveList.Add(tmp);
					}
				}

				ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            catch(System.Data.SQLite.SQLiteException se)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(se, dto);
            }

			return dto;
		}

		/// <summary>
		/// レポートログ情報の取得要求を処理します。
		/// </summary>
		/// <param name="id">要求受け付けたレポートログID/param>
		/// <param name="archivetype">要求受け付けたアーカイブファイルの種類/param>
		/// <returns></returns>
		public ReportFormatDataContainer GetReportLog(string id, string archivetype)
		{
			ReportFormatDataContainer dto = new ReportFormatDataContainer()
			{
				Request = ServiceHelper.CreateRequestContainer(),
				ReportArchiveList = new List<ReportArchive>()
			};

			ServiceHelper.ThrowIfNotLong(id, dto);
			long reportArchiveId = long.Parse(id);
			// archivetype is parsed directly with long.Parse, outside the try block, with no prior
			// check.
			long iArchiveType = long.Parse(archivetype);

			try
			{
				// Looks up the preview of one archive by its id and archive type; only the first
				// matching row is returned.
				List<Entity.ReportArchive> reportList = DBAccessProcedure.GetReportArchivePreview(reportArchiveId, iArchiveType);
				if (reportList.Count == 0)
				{
					ServiceHelper.ThrowDataNotFound(dto);
				}

				//DB->DTO変換
				dto.ReportArchiveList.Add(reportList[0].ToReportArchive());
				ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
			}
			catch (System.Data.SQLite.SQLiteException se)
			{
				ServiceHelper.ThrowSQLiteErrorProcess(se, dto);
			}

			return dto;
		}

		/// <summary>
		/// レポートログ再送信要求を処理する
		/// </summary>
		/// <param name="archiveData">再送信対象のログ情報</param>
		/// <returns></returns>
		public ReportFormatDataContainer SendReportMail(SendReportArchive archiveData)
		{
			var dto = new ReportFormatDataContainer()
			{
				Request = ServiceHelper.CreateRequestContainer()
			};

			// Resending mail is refused while the scheduler worker is disabled, like the manual
			// run and status operations.
			if (this.IsDisabledReports())
			{
				ServiceHelper.ThrowIllegalOperation(dto);
			}
			ServiceHelper.ThrowIfNull<SendReportArchive, ReportFormatDataContainer>(archiveData, dto);

			try
			{
				// A new CreateReport is made for each call, so no resend state is shared between
				// requests on this single service instance.
				CreateReport ctrl = new CreateReport();
				ctrl.ResendReportMail(archiveData);
				dto.Response.Result = ResultCodeKind.Success;
			}
			catch (AttachmentFileSizeOverException afe)
			{
				ErrorLogHelper.GetInstance().WriteEntry(
					afe.ToString(), System.Diagnostics.EventLogEntryType.Error);
				dto.Response.Result = ResultCodeKind.AttachmentFileSizeOver;
			}
			catch (MailSendFailedException se)
			{
				ErrorLogHelper.GetInstance().WriteEntry(
					se.ToString(), System.Diagnostics.EventLogEntryType.Error);
				dto.Response.Result = ResultCodeKind.MailSendError;
			}

			// This runs whether or not the send succeeded. A caught mail failure returns the same
			// HTTP code as success, with the failure only in Response.Result.
			ServiceHelper.SetHttpResponseCode(HttpMethodKind.Post);

			return dto;
		}

		/// <summary>
		/// レポートログ情報の削除要求を処理します。
		/// </summary>
		/// <param name="id">要求受け付けたレポートログID/param>
		/// <returns></returns>
		public ReportFormatDataContainer DeleteReportArchive(string id)
		{
			var dto = new ReportFormatDataContainer()
			{
				Request = ServiceHelper.CreateRequestContainer()
			};

			ServiceHelper.ThrowIfNotLong(id, dto);
			long reportArchiveId = long.Parse(id);
			// DeleteReportArchive also takes a list, so the single id is wrapped; deleting an
			// archive raises no schedule-changed event.
			List<long> ids = new List<long>() { reportArchiveId };

			try
			{
				var eff = DBAccessProcedure.DeleteReportArchive(ids);
				if (eff == 0)
				{
					ServiceHelper.ThrowDataNotFound(dto);
				}
				ServiceHelper.SetHttpResponseCode(HttpMethodKind.Delete);
			}
			catch (System.Data.SQLite.SQLiteException se)
			{
				ServiceHelper.ThrowSQLiteErrorProcess(se, dto);
			}

			return dto;

		}

		/// <summary>
		/// レポートフォーマットスケジュール情報の無効なら処理が動かないように判定する。
		/// </summary>
		private bool IsDisabledReports()
		{
			// Asks AlwaysWorkerController whether the Scheduler worker is disabled. Only
			// StartReportCreation, GetReportCreation and SendReportMail check this, so format,
			// schedule and archive CRUD still work while it is disabled.
			return AlwaysWorkerController.GetInstance().GetDisabled(typeof(Mivolix.DeviceAdmin.Agent.ServiceCore.Scheduler));
		}
	}
}
