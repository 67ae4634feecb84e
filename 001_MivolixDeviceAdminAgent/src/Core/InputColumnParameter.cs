/*
 * Holds one device's ID and four user-input values to be saved; it is the element type of
 * DeviceJobWorkerParameter.InputColumnParameterList.
 */
using System;
using System.Text;

namespace  Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// Suseringputに保存する値を扱うクラスです。
    /// </summary>
    [Serializable]
    public class InputColumnParameter
    {
        /// <summary>DEVICE_IDを取得または設定します。</summary>
        public string DeviceId { get; set; }
        /// <summary>Userinput1を格納します</summary>
        public string UserInput1;
        /// <summary>Userinput2を格納します</summary>
        public string UserInput2;
        /// <summary>Userinput3を格納します</summary>
        public string UserInput3;
        /// <summary>Userinput4を格納します</summary>
        public string UserInput4;

        #region メソッド
        /// <summary>
        /// 文字列形式の情報に変換する。
        /// </summary>
        /// <returns>情報を含む文字列<br />
        /// IDと保持しているUserinput</returns>
        public override string ToString()
        {
            // Unlike DeviceParameter, the ID here is a string. Unset user inputs are null and
            // format as nothing after their label, e.g. ",userinput2: " when UserInput2 is null.
            StringBuilder builder = new StringBuilder();
            builder.Append("{");
            builder.AppendFormat("id: {0}", DeviceId);
            builder.AppendFormat(",userinput1: {0}", UserInput1);
            builder.AppendFormat(",userinput2: {0}", UserInput2);
            builder.AppendFormat(",userinput3: {0}", UserInput3);
            builder.AppendFormat(",userinput4: {0}", UserInput4);
            builder.Append("}");
            return builder.ToString();
        }
        #endregion
    }
}
