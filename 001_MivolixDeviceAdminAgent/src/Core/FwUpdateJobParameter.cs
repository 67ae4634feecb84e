/*
 * Defines the parameters passed to firmware-update schedule add, update and delete jobs.
 * GetParameter maps each of the three job types to its own private subclass. Callers then set
 * FwUpdateScheduleSummary, whose ScheduleDetailList names the affected devices, and the worker
 * writes results back into it. The three subclasses differ only in JobType: each reports
 * IsAllDevices as false and keeps its ProcessStateList in a backing list that starts empty and is
 * cleared when replaced.
 */
using System;
using System.Collections.Generic;

using Mivolix.DeviceAdmin.Agent.DTO;
using Mivolix.DeviceAdmin.Agent.DbAccess;

namespace  Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// ファームウェアアップデートスジュールワーカに渡す。
    /// ジョブパラメータを管理する抽象クラスです。
    /// </summary>
    [Serializable]
    public abstract class FwUpdateJobParameter : JobParameter
    {
        #region constructor

        /// <summary>
        /// 指定したJobTypeに応じて
        /// FwUpdateJobParameterのインスタンスを生成します。
        /// </summary>
        /// <param name="type">任意のJobType</param>
        /// <returns>FwUpdateJobParameter</returns>
        public static FwUpdateJobParameter GetParameter(JobTypes type)
        {
            // Other job types throw NotSupportedException.
            switch (type)
            {
                case JobTypes.FwScheduleAdding:
                    return new AddFirmwareUpdateScheduleParameter();
                case JobTypes.FwScheduleUpdating:
                    return new UpdateFirmwareUpdateScheduleParameter();
                case JobTypes.FwScheduleDeleting:
                    return new DeleteFirmwareUpdateScheduleParameter();
                default:
                    throw new NotSupportedException();
            }
        }
        #endregion
        #region abstract properties
        /// <summary>
        /// 現在のジョブに全デバイスを指定する場合はtrueを返します
        /// </summary>
        abstract public bool IsAllDevices { get; }

        /// <summary>
        /// FWアップデートスケジュールの内容を格納する。
        /// </summary>
        public ScheduleSummary FwUpdateScheduleSummary { get; set; }
        #endregion

        #region virtual properties
        /// <summary>
        /// ProcessStateのリストを取得または設定します
        /// </summary>
        virtual public List<ProcessState> ProcessStateList { get; set; }
        #endregion

        #region class

        /// <summary>
        /// ファームウェアアップデートスケジュール追加に使うパラメータ
        /// </summary>
        [Serializable]
        private sealed class AddFirmwareUpdateScheduleParameter : FwUpdateJobParameter
        {
            /// <summary>
            /// Starts empty, so ProcessStateList is non-null until a caller assigns null;
            /// FwUpdateJobWorker skips the whole operation when it is null.
            /// </summary>
            private List<ProcessState> m_ProcessStateList =
                new List<ProcessState>();

            #region member property
            /// <summary>
            /// ジョブのタイプを取得します。
            /// </summary>
            public override JobTypes JobType
            {
                // Each subclass's JobType selects the matching branch in FwUpdateJobWorker.DoWork:
                // adding, updating or deleting a schedule.
                get { return JobTypes.FwScheduleAdding; }
            }
            /// <summary>
            /// 現在のジョブに全デバイスを指定する場合はtrueを返します
            /// </summary>
            public override bool IsAllDevices
            {
                get { return false; }
            }

            /// <summary>
            ///  任意のプロセスステートのリスト取得または設定します
            /// </summary>
            public override List<ProcessState> ProcessStateList
            {
                get
                {
                    return m_ProcessStateList;
                }
                set
                {
                    // Replacing with a different list empties the old one first, so any other code
                    // still holding it sees it cleared. Reassigning the same instance skips this
                    // so the list is not wiped. Assigning null clears the old list and leaves the
                    // property null.
                    if (m_ProcessStateList != null && !ReferenceEquals(m_ProcessStateList, value))
                    {
                        m_ProcessStateList.Clear();
                        m_ProcessStateList = null;
                    }
                    m_ProcessStateList = value;
                }
            }
            #endregion
        }

        /// <summary>
        /// ファームウェアアップデートスケジュール更新に使うパラメータ
        /// </summary>
        [Serializable]
        private sealed class UpdateFirmwareUpdateScheduleParameter : FwUpdateJobParameter
        {
            /// <summary>
            /// Same empty starting list as the add variant, with the same effect on the worker's
            /// null check.
            /// </summary>
            private List<ProcessState> m_ProcessStateList =
                new List<ProcessState>();

            #region member property
            /// <summary>
            /// ジョブのタイプを取得します。
            /// </summary>
            public override JobTypes JobType
            {
                get { return JobTypes.FwScheduleUpdating; }
            }
            /// <summary>
            /// 現在のジョブに全デバイスを指定する場合はtrueを返します
            /// </summary>
            public override bool IsAllDevices
            {
                get { return false; }
            }

            /// <summary>
            ///  任意のプロセスステートのリスト取得または設定します
            /// </summary>
            public override List<ProcessState> ProcessStateList
            {
                get
                {
                    return m_ProcessStateList;
                }
                set
                {
                    // Same replace-and-clear rule as in the add variant.
                    if (m_ProcessStateList != null && !ReferenceEquals(m_ProcessStateList, value))
                    {
                        m_ProcessStateList.Clear();
                        m_ProcessStateList = null;
                    }
                    m_ProcessStateList = value;
                }
            }
            #endregion
        }

        /// <summary>
        /// ファームウェアアップデートスケジュール削除に使うパラメータ
        /// </summary>
        [Serializable]
        private sealed class DeleteFirmwareUpdateScheduleParameter : FwUpdateJobParameter
        {
            /// <summary>
            /// Same empty starting list as the other two variants.
            /// </summary>
            private List<ProcessState> m_ProcessStateList =
                new List<ProcessState>();

            #region member property
            /// <summary>
            /// ジョブのタイプを取得します。
            /// </summary>
            public override JobTypes JobType
            {
                get { return JobTypes.FwScheduleDeleting; }
            }
            /// <summary>
            /// 現在のジョブに全デバイスを指定する場合はtrueを返します
            /// </summary>
            public override bool IsAllDevices
            {
                get { return false; }
            }
            /// <summary>
            ///  任意のプロセスステートのリスト取得または設定します
            /// </summary>
            public override List<ProcessState> ProcessStateList
            {
                get
                {
                    return m_ProcessStateList;
                }
                set
                {
                    // Same replace-and-clear rule as the other two variants.
                    if (m_ProcessStateList != null && !ReferenceEquals(m_ProcessStateList, value))
                    {
                        m_ProcessStateList.Clear();
                        m_ProcessStateList = null;
                    }
                    m_ProcessStateList = value;
                }
            }
            #endregion
        }
        #endregion
    }
}
