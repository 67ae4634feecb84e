/*
 * Supplies the parameters for per-device jobs that save user-input columns or change a device's
 * deleted flag. GetParameter returns the subclass for SetDeviceInputColumn or UpdateDeviceDeleted;
 * callers then fill SelectedDevices and either InputColumnParameterList or DeleteFlag. Both
 * subclasses report IsAllDevices as false. Each overrides only the property its job uses and
 * leaves the other as the base auto-property.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;

using Mivolix.DeviceAdmin.Agent.DTO;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Core;



namespace  Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// デバイスジョブのワーカに渡すパラメータの抽象クラスです。
    /// </summary>
    [Serializable]
    public abstract class DeviceJobWorkerParameter : JobParameter
    {
        #region constructor
        /// <summary>
        /// 指定したJobTypeに応じて
        /// DeviceJobWorkerParameterのインスタンスを生成します。
        /// </summary>
        /// <param name="type">任意のJobType</param>
        /// <returns>ワーカクラス用パラメータ</returns>
        public static DeviceJobWorkerParameter GetParameter(JobTypes type)
        {
            // Any job type other than these two throws NotSupportedException.
            switch (type)
            {
                case JobTypes.SetDeviceInputColumn:
                    return new SetDeviceInputColumnParameter();
                case JobTypes.UpdateDeviceDeleted:
                    return new UpdateDeviceDeletedParameter();
                default:
                    throw new NotSupportedException();
            }
        }
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public DeviceJobWorkerParameter()
        {
            // Initialised empty so workers can iterate SelectedDevices without a null check.
            SelectedDevices = new List<DeviceParameter>();
        }
        #endregion
        #region property
        /// <summary>
        /// 全デバイス用であることを示すbool値
        /// </summary>
        abstract public bool IsAllDevices { get; }

        /// <summary>
        /// JobWoekrに渡されるSelectedDeviceに対応するデバイス情報のリストを取得または設定します。
        /// </summary>
        public IList<DeviceParameter> SelectedDevices { get; set; }

        /// <summary>
        /// デバイス詳細二Suserinputを保存する為の値のリストを取得または設定します。
        /// </summary>
        virtual public IList<InputColumnParameter> InputColumnParameterList { get; set; }

        /// <summary>
        /// 削除フラグを取得または設定します。
        /// </summary>
        virtual public bool DeleteFlag { get; set; }
         
        #endregion
        #region class

        /// <summary>
        /// 個別デバイスのSuserinputの入力情報を
        /// ワーカクラスに渡すためのパラメータです。
        /// </summary>
        [Serializable]
        private sealed class SetDeviceInputColumnParameter : DeviceJobWorkerParameter
        {
            /// <summary>
            /// Backing list starts empty, so InputColumnParameterList is non-null until a caller
            /// assigns null; the base auto-property used by the other subclass starts as null.
            /// </summary>
            IList<InputColumnParameter> m_InputColumnList = new List<InputColumnParameter>();
            #region member property
            /// <summary>
            /// ジョブのタイプを取得します。
            /// </summary>
            public override JobTypes JobType
            {
                get { return JobTypes.SetDeviceInputColumn; }
            }

            /// <summary>
            /// 現在のジョブに全デバイスを指定する場合はtrueを返します。
            /// </summary>
            public override bool IsAllDevices
            {
                get { return false; }
            }

            /// <summary>
            /// デバイスに対応する、コラムに保存する情報のリストを取得または設定します。
            /// </summary>
            public override IList<InputColumnParameter> InputColumnParameterList
            {
                get {return m_InputColumnList;}
                set
                {
                    // Assigning a different list clears the current one first, so any other code
                    // still holding the old list reference sees it emptied. Reassigning the same
                    // list skips the clear, which would otherwise wipe the new value. Assigning
                    // null clears the old list and leaves the property null.
                    if (m_InputColumnList != null && !ReferenceEquals(m_InputColumnList, value))
                    {
                        m_InputColumnList.Clear();
                        m_InputColumnList = null;
                    }
                    m_InputColumnList = value;
                }
            }
            #endregion
        }

        /// <summary>
        /// 個別デバイスの削除フラグを
        /// ワーカクラスに渡すためのパラメータです。
        /// </summary>
        [Serializable]
        private sealed class UpdateDeviceDeletedParameter : DeviceJobWorkerParameter
        {
            /// <summary>
            /// Defaults to true, so a freshly created UpdateDeviceDeleted parameter requests
            /// deletion unless DeleteFlag is set to false; the base auto-property, used by the
            /// other subclass, defaults to false.
            /// </summary>
            private bool m_DeleteFlag = true;
            #region member property

            /// <summary>
            /// ジョブのタイプを取得します。
            /// </summary>
            public override JobTypes JobType
            {
                get { return JobTypes.UpdateDeviceDeleted; }
            }

            /// <summary>
            /// 現在のジョブに全デバイスを指定する場合はtrueを返します。
            /// </summary>
            public override bool IsAllDevices
            {
                get { return false; }
            }

            /// <summary>
            /// 削除フラグを取得または設定します。
            /// </summary>
            public override bool DeleteFlag
            {
                get { return m_DeleteFlag; }
                set { m_DeleteFlag = value; }
            }
            #endregion
        }
        #endregion
    }
}
