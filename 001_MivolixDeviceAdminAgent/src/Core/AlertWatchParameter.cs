/*
 * Builds the parameter object for alert-watch jobs. GetParameter maps a job type to a private,
 * serializable concrete subclass and rejects every other type. The base constructor is protected,
 * so callers outside this hierarchy get instances only through GetParameter.
 */
using System;
using System.Text;

namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// アラート監視用のパラメータクラス
    /// </summary>
    [Serializable]
    public abstract class AlertWatchParameter : JobParameter
    {
        /// <summary>
        /// アラート監視用のパラメータのインスタンスを返す
        /// </summary>
        /// <param name="type">ジョブタイプ</param>
        /// <returns>パラメータのインスタンス</returns>
        public static AlertWatchParameter GetParameter(JobTypes type)
        {
            // AlertWatch is the only type accepted here. The concrete class is private, so this
            // branch is the only way it is ever created.
            if ( type == JobTypes.AlertWatch )
            {
                return new ConcreteAlertWatchParameter();
            }

            // Any other job type throws NotSupportedException instead of returning null, including
            // types that other parameter classes accept.
            throw new NotSupportedException();
        }

        /// <summary>
        /// パラメータのコンストラクタ
        /// </summary>
        protected AlertWatchParameter()
            : base()
        {
            // 何もしない。
        }

        #region Classes

        /// <summary>
        /// コンクリートインスタンスクラス
        /// </summary>
        [Serializable]
        private class ConcreteAlertWatchParameter : AlertWatchParameter
        {
            #region Properties

            /// <summary>
            /// ジョブ種別を返す
            /// </summary>
            public override JobTypes JobType
            {
                // The value is fixed, so every instance reports AlertWatch whatever it was
                // deserialized from.
                get { return JobTypes.AlertWatch; }
            }

            #endregion

            #region Methods
            /// <summary>
            /// 文字列形式でパラメータ情報を返す
            /// </summary>
            /// <returns>パラメータ情報を含んだ文字列</returns>
            public override string ToString()
            {
                // ジョブ種別を返す。
                StringBuilder bld = new StringBuilder();

                bld.Append("{");

                // The enum is formatted by name, so the whole string is {type:AlertWatch}.
                bld.AppendFormat("type:{0}", JobType);

                bld.Append("}");

                return bld.ToString();
            }

            #endregion
        }


        #endregion
    }
}
