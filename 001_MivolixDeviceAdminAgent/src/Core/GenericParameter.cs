/*
 * Provides the parameter for jobs that need nothing beyond their type: the cleanup and
 * DB-file-clean jobs. GetParameter creates one shared private class for both and stores the
 * requested type in JobTypeInternal, which JobType then reports.
 */
using System;
using System.Text;
using Mivolix.Core;
using Mivolix.DeviceAdmin.Agent.Utils;

namespace  Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// ジョブワーカに渡すパラメータの抽象クラスです。
    /// </summary>
    [Serializable]
    public abstract class GenericParameter : JobParameter
    {
        #region constructor
        /// <summary>
        /// 指定したJobTypeに応じて
        /// GenericParameterのインスタンスを生成します。
        /// </summary>
        /// <param name="type">任意のJobType</param>
        /// <returns>ワーカクラス用パラメータ</returns>
        /// <exception cref="System.NotSupportedException">対応していないジョブのタイプの場合。</exception>
        public static GenericParameter GetParameter(JobTypes type)
        {
            // Only Cleanup and DBFileClean are accepted; both cases build the same class and
            // differ only in the stored type. Any other value throws NotSupportedException.
            switch (type)
            {
                case JobTypes.Cleanup:
                    return new ConcreteGenericParameter()
                    {
                        JobTypeInternal = type
                    };
                case JobTypes.DBFileClean:
                    return new ConcreteGenericParameter()
                    {
                        JobTypeInternal = type
                    };
                default:
                    throw new NotSupportedException();
            }
        }
        #endregion
        #region class

        /// <summary>
        /// 任意のパラメータを持つジョブワーカクラスに渡すための
        /// パラメータです。
        /// </summary>
        [Serializable]
        private class ConcreteGenericParameter : GenericParameter
        {
            #region member property
            /// <summary>
            /// ジョブのタイプを取得します。
            /// </summary>
            public override JobTypes JobType
            {
                // Returns whatever GetParameter stored, which lets one class serve several job
                // types.
                get { return JobTypeInternal; }
            }

            /// <summary>
            /// ジョブのタイプを取得または設定します。
            /// </summary>
            public JobTypes JobTypeInternal { get; set; }
            #endregion

            #region member function

            /// <summary>
            /// 文字列形式の情報に変換する。
            /// </summary>
            /// <returns>情報を含む文字列<br />
            /// 含む情報は ジョブの「種類」</returns>
            public override string ToString()
            {
                // Shows only the type, e.g. "{type:Cleanup}".
                StringBuilder builder = new StringBuilder();
                builder.Append("{");
                builder.AppendFormat("type:{0}", JobType);
                builder.Append("}");
                return builder.ToString();
            }
            #endregion
        }
        #endregion
    }
}
