/*
 * Holds the outcome of applying a configuration to one device: identity data, a summary code, 500
 * numbered text result slots and a list of per-item results. The constructor pre-sizes the item
 * list with empty ItemResult objects, so AddItemResult can only fill positions below that count
 * and never grows the list. SetResultToField turns an int code into text and stores it in one slot
 * chosen by a zero-based index, while CopyResult carries the summary and all 500 slots over from
 * another instance. ConnectionMethod and ModelAndResult derive display values from AddedInfo and
 * ResultSummary, and no shown member checks a code against either enum's range.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElnoVan.Data
{
    /// <summary>
    /// ConfigApplyEngine処理済みデバイス詳細情報
    /// </summary>
    public class ConfigLogDeviceDetail
    {
        #region ConfigApplyResult列挙型
        /// <summary>
        /// ConfigApplyResult列挙型
        /// </summary>
        public enum ConfigApplyResult : int
        {
            /// <summary>
            /// 正常適用
            /// </summary>
            Success = 1,
            /// <summary>
            /// 適用できない項目を含み、正常適用
            /// </summary>
            SuccessExceptSupport = 0,
            /// <summary>
            /// キャンセルされた
            /// </summary>
            Cancel = -1,
            /// <summary>
            /// 対応していない
            /// </summary>
            ExceptSupport = -2,
            /// <summary>
            /// 通信失敗
            /// </summary>
            CommunicationError = -3,
            /// <summary>
            /// ユーザー名、パスワードの認証に失敗
            /// </summary>
            AuthenticationError = -4,
            /// <summary>
            /// エラー
            /// </summary>
            Error = -5,

            /// <summary>
            /// 結果値の下限値
            /// </summary>
            MinResultValue = Error,
            /// <summary>
            /// 結果値の上限値
            /// </summary>
            MaxResultValue = Success
        }
        #endregion

        #region ConfigApplyItemResult列挙型
        /// <summary>
        /// ConfigApplyItemResult列挙型
        /// </summary>
        public enum ConfigApplyItemResult : int
        {
            /// <summary>
            /// 正常適用
            /// </summary>
            Success = 1,
            /// <summary>
            /// 適用できない項目を含み、正常適用
            /// </summary>
            SuccessExceptSupport = 0,
            /// <summary>
            /// 適用失敗：指定値の桁数オーバー
            /// </summary>
            OverFlowError = -1,
            /// <summary>
            /// 適用失敗：指定値が対象外
            /// </summary>
            ExceptSupportValue = -2,
            /// <summary>
            /// 適用失敗：対象外
            /// </summary>
            ExceptSupport = -3,
            /// <summary>
            /// 適用失敗：ユニキャストが無効になっている
            /// </summary>
            UnicastDisable = -4,
            /// <summary>
            /// 適用失敗：プロトコエラー
            /// </summary>
            ProtocolError = -5,
            /// <summary>
            /// 適用失敗：エラー詳細参照
            /// </summary>
            ErrorLogDetail = -6,

            /// <summary>
            /// 結果値の下限値
            /// </summary>
            MinResultValue = ErrorLogDetail,
            /// <summary>
            /// 結果値の上限値
            /// </summary>
            MaxResultValue = Success
        }
        #endregion

        /// <summary>
        /// 項目詳細用の結果情報
        /// </summary>
        public class ItemResult
        {
            /// <summary>
            /// ConfigAppItemDataクラスのIDフィールド
            /// </summary>
            public string ItemId = null;
            /// <summary>
            /// ConfigAppItemDataクラスのStringIDフィールド
            /// </summary>
            public string ItemStringId = null;
            /// <summary>
            /// ConfigAppItemDataクラスのフィールド
            /// </summary>
            public int Result;
            /// <summary>
            /// ConfigAppItemDataクラスのフィールド
            /// </summary>
            public string Message = null;
        }


        /// <summary>
        /// 結果サマリ値
        /// </summary>
        private int m_resultSummary;
        /// <summary>
        /// 一括設定箇所グループ
        /// </summary>
        public string ApplyGroup { get; set; }
        /// <summary>
        /// MACアドレス
        /// </summary>
        public string MacAddress { get; set; }
        /// <summary>
        /// デバイスのモデル名
        /// </summary>
        public string Model { get; set; }
        /// <summary>
        /// 機器の所属グループ
        /// </summary>
        public string Groups { get; set; }
        /// <summary>
        /// 追加情報(DeviceInfoControllerクラスのAddedInfoプロパティと同じ)
        /// </summary>
        public int AddedInfo { get; set; }
        /// <summary>
        /// シリアル番号
        /// </summary>
        public string Serial { get; set; }
        /// <summary>
        /// 取得時使用された通信方式の取得(AddedInfoのビット1 = 0 / ビット2 = 1 / 該当なし = -1)
        /// </summary>
        public int ConnectionMethod
        {
            // Bit value 1 is tested before bit value 2, so when both are set the result is 0. For
            // example, AddedInfo = 3 gives 0, AddedInfo = 2 gives 1, and AddedInfo = 4 or 0 gives
            // -1.
            get
            {
                // Only the lowest bit is tested here and higher bits are ignored. AddedInfo = 5
                // (binary 101) still returns 0, and so does any negative odd value, because its
                // lowest bit is set in two's complement.
                if ((AddedInfo & 1) != 0)
                    return 0;
                // This is reached only when the lowest bit is clear. AddedInfo = 6 (binary 110)
                // returns 1 here.
                if ((AddedInfo & 2) != 0)
                    return 1;
                // -1 means neither of the two low bits is set. Callers that compare the result
                // against 0 or 1 must also handle this third value.
                return -1;
            }
        }
        /// <summary>
        /// 適用実行中に変更されたIPアドレス
        /// </summary>
        public string ResultIpAddress { get; set; }
        /// <summary>
        /// 表示用仮想プロパティ( &lt;結果値&gt;モデル名)
        /// </summary>
        public string ModelAndResult
        {
            // The value is computed on every read and never stored, so it always reflects the
            // current ResultSummary and Model, including after CopyResult has replaced the
            // summary.
            get
            {
                // This reads ResultSummary rather than the field. ResultSummary = -3 with Model
                // "X" gives "<-3>X". A null Model adds nothing in C# string concatenation, so the
                // text becomes "<-3>".
                return ("<" + ResultSummary.ToString() + ">" + Model);
            }
        }

        #region Result_1～Result_500プロパティ
        /// <summary>
        /// 適用結果1
        /// </summary>
        public string Result_1 { get; set; }
        /// <summary>
        /// 説明結果２
        /// </summary>
        public string Result_2 { get; set; }
        /// <summary>
        /// 説明結果３
        /// </summary>
        public string Result_3 { get; set; }
        /// <summary>
        /// 説明結果４
        /// </summary>
        public string Result_4 { get; set; }
        /// <summary>
        /// 説明結果５
        /// </summary>
        public string Result_5 { get; set; }
        /// <summary>
        /// 説明結果６
        /// </summary>
        public string Result_6 { get; set; }
        /// <summary>
        /// 説明結果７
        /// </summary>
        public string Result_7 { get; set; }
        /// <summary>
        /// 説明結果８
        /// </summary>
        public string Result_8 { get; set; }
        /// <summary>
        /// 説明結果９
        /// </summary>
        public string Result_9 { get; set; }
        /// <summary>
        /// 説明結果１０
        /// </summary>
        public string Result_10 { get; set; }
        /// <summary>
        /// 説明結果１１
        /// </summary>
        public string Result_11 { get; set; }
        /// <summary>
        /// 説明結果１２
        /// </summary>
        public string Result_12 { get; set; }
        /// <summary>
        /// 説明結果１３
        /// </summary>
        public string Result_13 { get; set; }
        /// <summary>
        /// 説明結果１４
        /// </summary>
        public string Result_14 { get; set; }
        /// <summary>
        /// 説明結果１５
        /// </summary>
        public string Result_15 { get; set; }
        /// <summary>
        /// 説明結果１６
        /// </summary>
        public string Result_16 { get; set; }
        /// <summary>
        /// 説明結果１７
        /// </summary>
        public string Result_17 { get; set; }
        /// <summary>
        /// 説明結果１８
        /// </summary>
        public string Result_18 { get; set; }
        /// <summary>
        /// 説明結果１９
        /// </summary>
        public string Result_19 { get; set; }
        /// <summary>
        /// 説明結果２０
        /// </summary>
        public string Result_20 { get; set; }
        /// <summary>
        /// 説明結果２１
        /// </summary>
        public string Result_21 { get; set; }
        /// <summary>
        /// 説明結果２２
        /// </summary>
        public string Result_22 { get; set; }
        /// <summary>
        /// 説明結果２３
        /// </summary>
        public string Result_23 { get; set; }
        /// <summary>
        /// 説明結果２４
        /// </summary>
        public string Result_24 { get; set; }
        /// <summary>
        /// 説明結果２５
        /// </summary>
        public string Result_25 { get; set; }
        /// <summary>
        /// 説明結果２６
        /// </summary>
        public string Result_26 { get; set; }
        /// <summary>
        /// 説明結果２７
        /// </summary>
        public string Result_27 { get; set; }
        /// <summary>
        /// 説明結果２８
        /// </summary>
        public string Result_28 { get; set; }
        /// <summary>
        /// 説明結果２９
        /// </summary>
        public string Result_29 { get; set; }
        /// <summary>
        /// 説明結果３０
        /// </summary>
        public string Result_30 { get; set; }
        /// <summary>
        /// 説明結果３１
        /// </summary>
        public string Result_31 { get; set; }
        /// <summary>
        /// 説明結果３２
        /// </summary>
        public string Result_32 { get; set; }
        /// <summary>
        /// 説明結果３３
        /// </summary>
        public string Result_33 { get; set; }
        /// <summary>
        /// 説明結果３４
        /// </summary>
        public string Result_34 { get; set; }
        /// <summary>
        /// 説明結果３５
        /// </summary>
        public string Result_35 { get; set; }
        /// <summary>
        /// 説明結果３６
        /// </summary>
        public string Result_36 { get; set; }
        /// <summary>
        /// 説明結果３７
        /// </summary>
        public string Result_37 { get; set; }
        /// <summary>
        /// 説明結果３８
        /// </summary>
        public string Result_38 { get; set; }
        /// <summary>
        /// 説明結果３９
        /// </summary>
        public string Result_39 { get; set; }
        /// <summary>
        /// 説明結果４０
        /// </summary>
        public string Result_40 { get; set; }
        /// <summary>
        /// 説明結果４１
        /// </summary>
        public string Result_41 { get; set; }
        /// <summary>
        /// 説明結果４２
        /// </summary>
        public string Result_42 { get; set; }
        /// <summary>
        /// 説明結果４３
        /// </summary>
        public string Result_43 { get; set; }
        /// <summary>
        /// 説明結果４４
        /// </summary>
        public string Result_44 { get; set; }
        /// <summary>
        /// 説明結果４５
        /// </summary>
        public string Result_45 { get; set; }
        /// <summary>
        /// 説明結果４６
        /// </summary>
        public string Result_46 { get; set; }
        /// <summary>
        /// 説明結果４７
        /// </summary>
        public string Result_47 { get; set; }
        /// <summary>
        /// 説明結果４８
        /// </summary>
        public string Result_48 { get; set; }
        /// <summary>
        /// 説明結果４９
        /// </summary>
        public string Result_49 { get; set; }
        /// <summary>
        /// 説明結果５０
        /// </summary>
        public string Result_50 { get; set; }
        /// <summary>
        /// 説明結果５１
        /// </summary>
        public string Result_51 { get; set; }
        /// <summary>
        /// 説明結果５２
        /// </summary>
        public string Result_52 { get; set; }
        /// <summary>
        /// 説明結果５３
        /// </summary>
        public string Result_53 { get; set; }
        /// <summary>
        /// 説明結果５４
        /// </summary>
        public string Result_54 { get; set; }
        /// <summary>
        /// 説明結果５５
        /// </summary>
        public string Result_55 { get; set; }
        /// <summary>
        /// 説明結果５６
        /// </summary>
        public string Result_56 { get; set; }
        /// <summary>
        /// 説明結果５７
        /// </summary>
        public string Result_57 { get; set; }
        /// <summary>
        /// 説明結果５８
        /// </summary>
        public string Result_58 { get; set; }
        /// <summary>
        /// 説明結果５９
        /// </summary>
        public string Result_59 { get; set; }
        /// <summary>
        /// 説明結果６０
        /// </summary>
        public string Result_60 { get; set; }
        /// <summary>
        /// 説明結果６１
        /// </summary>
        public string Result_61 { get; set; }
        /// <summary>
        /// 説明結果６２
        /// </summary>
        public string Result_62 { get; set; }
        /// <summary>
        /// 説明結果６３
        /// </summary>
        public string Result_63 { get; set; }
        /// <summary>
        /// 説明結果６４
        /// </summary>
        public string Result_64 { get; set; }
        /// <summary>
        /// 説明結果６５
        /// </summary>
        public string Result_65 { get; set; }
        /// <summary>
        /// 説明結果６６
        /// </summary>
        public string Result_66 { get; set; }
        /// <summary>
        /// 説明結果６７
        /// </summary>
        public string Result_67 { get; set; }
        /// <summary>
        /// 説明結果６８
        /// </summary>
        public string Result_68 { get; set; }
        /// <summary>
        /// 説明結果６９
        /// </summary>
        public string Result_69 { get; set; }
        /// <summary>
        /// 説明結果７０
        /// </summary>
        public string Result_70 { get; set; }
        /// <summary>
        /// 説明結果７１
        /// </summary>
        public string Result_71 { get; set; }
        /// <summary>
        /// 説明結果７２
        /// </summary>
        public string Result_72 { get; set; }
        /// <summary>
        /// 説明結果７３
        /// </summary>
        public string Result_73 { get; set; }
        /// <summary>
        /// 説明結果７４
        /// </summary>
        public string Result_74 { get; set; }
        /// <summary>
        /// 説明結果７５
        /// </summary>
        public string Result_75 { get; set; }
        /// <summary>
        /// 説明結果７６
        /// </summary>
        public string Result_76 { get; set; }
        /// <summary>
        /// 説明結果７７
        /// </summary>
        public string Result_77 { get; set; }
        /// <summary>
        /// 説明結果７８
        /// </summary>
        public string Result_78 { get; set; }
        /// <summary>
        /// 説明結果７９
        /// </summary>
        public string Result_79 { get; set; }
        /// <summary>
        /// 説明結果８０
        /// </summary>
        public string Result_80 { get; set; }
        /// <summary>
        /// 説明結果８１
        /// </summary>
        public string Result_81 { get; set; }
        /// <summary>
        /// 説明結果８２
        /// </summary>
        public string Result_82 { get; set; }
        /// <summary>
        /// 説明結果８３
        /// </summary>
        public string Result_83 { get; set; }
        /// <summary>
        /// 説明結果８４
        /// </summary>
        public string Result_84 { get; set; }
        /// <summary>
        /// 説明結果８５
        /// </summary>
        public string Result_85 { get; set; }
        /// <summary>
        /// 説明結果８６
        /// </summary>
        public string Result_86 { get; set; }
        /// <summary>
        /// 説明結果８７
        /// </summary>
        public string Result_87 { get; set; }
        /// <summary>
        /// 説明結果８８
        /// </summary>
        public string Result_88 { get; set; }
        /// <summary>
        /// 説明結果８９
        /// </summary>
        public string Result_89 { get; set; }
        /// <summary>
        /// 説明結果９０
        /// </summary>
        public string Result_90 { get; set; }
        /// <summary>
        /// 説明結果９１
        /// </summary>
        public string Result_91 { get; set; }
        /// <summary>
        /// 説明結果９２
        /// </summary>
        public string Result_92 { get; set; }
        /// <summary>
        /// 説明結果９３
        /// </summary>
        public string Result_93 { get; set; }
        /// <summary>
        /// 説明結果９４
        /// </summary>
        public string Result_94 { get; set; }
        /// <summary>
        /// 説明結果９５
        /// </summary>
        public string Result_95 { get; set; }
        /// <summary>
        /// 説明結果９６
        /// </summary>
        public string Result_96 { get; set; }
        /// <summary>
        /// 説明結果９７
        /// </summary>
        public string Result_97 { get; set; }
        /// <summary>
        /// 説明結果９８
        /// </summary>
        public string Result_98 { get; set; }
        /// <summary>
        /// 説明結果９９
        /// </summary>
        public string Result_99 { get; set; }
        /// <summary>
        /// 説明結果１００
        /// </summary>
        public string Result_100 { get; set; }
        /// <summary>
        /// 説明結果１０１
        /// </summary>
        public string Result_101 { get; set; }
        /// <summary>
        /// 説明結果１０２
        /// </summary>
        public string Result_102 { get; set; }
        /// <summary>
        /// 説明結果１０３
        /// </summary>
        public string Result_103 { get; set; }
        /// <summary>
        /// 説明結果１０４
        /// </summary>
        public string Result_104 { get; set; }
        /// <summary>
        /// 説明結果１０５
        /// </summary>
        public string Result_105 { get; set; }
        /// <summary>
        /// 説明結果１０６
        /// </summary>
        public string Result_106 { get; set; }
        /// <summary>
        /// 説明結果１０７
        /// </summary>
        public string Result_107 { get; set; }
        /// <summary>
        /// 説明結果１０８
        /// </summary>
        public string Result_108 { get; set; }
        /// <summary>
        /// 説明結果１０９
        /// </summary>
        public string Result_109 { get; set; }
        /// <summary>
        /// 説明結果１１０
        /// </summary>
        public string Result_110 { get; set; }
        /// <summary>
        /// 説明結果１１１
        /// </summary>
        public string Result_111 { get; set; }
        /// <summary>
        /// 説明結果１１２
        /// </summary>
        public string Result_112 { get; set; }
        /// <summary>
        /// 説明結果１１３
        /// </summary>
        public string Result_113 { get; set; }
        /// <summary>
        /// 説明結果１１４
        /// </summary>
        public string Result_114 { get; set; }
        /// <summary>
        /// 説明結果１１５
        /// </summary>
        public string Result_115 { get; set; }
        /// <summary>
        /// 説明結果１１６
        /// </summary>
        public string Result_116 { get; set; }
        /// <summary>
        /// 説明結果１１７
        /// </summary>
        public string Result_117 { get; set; }
        /// <summary>
        /// 説明結果１１８
        /// </summary>
        public string Result_118 { get; set; }
        /// <summary>
        /// 説明結果１１９
        /// </summary>
        public string Result_119 { get; set; }
        /// <summary>
        /// 説明結果１２０
        /// </summary>
        public string Result_120 { get; set; }
        /// <summary>
        /// 説明結果１２１
        /// </summary>
        public string Result_121 { get; set; }
        /// <summary>
        /// 説明結果１２２
        /// </summary>
        public string Result_122 { get; set; }
        /// <summary>
        /// 説明結果１２３
        /// </summary>
        public string Result_123 { get; set; }
        /// <summary>
        /// 説明結果１２４
        /// </summary>
        public string Result_124 { get; set; }
        /// <summary>
        /// 説明結果１２５
        /// </summary>
        public string Result_125 { get; set; }
        /// <summary>
        /// 説明結果１２６
        /// </summary>
        public string Result_126 { get; set; }
        /// <summary>
        /// 説明結果１２７
        /// </summary>
        public string Result_127 { get; set; }
        /// <summary>
        /// 説明結果１２８
        /// </summary>
        public string Result_128 { get; set; }
        /// <summary>
        /// 説明結果１２９
        /// </summary>
        public string Result_129 { get; set; }
        /// <summary>
        /// 説明結果１３０
        /// </summary>
        public string Result_130 { get; set; }
        /// <summary>
        /// 説明結果１３１
        /// </summary>
        public string Result_131 { get; set; }
        /// <summary>
        /// 説明結果１３２
        /// </summary>
        public string Result_132 { get; set; }
        /// <summary>
        /// 説明結果１３３
        /// </summary>
        public string Result_133 { get; set; }
        /// <summary>
        /// 説明結果１３４
        /// </summary>
        public string Result_134 { get; set; }
        /// <summary>
        /// 説明結果１３５
        /// </summary>
        public string Result_135 { get; set; }
        /// <summary>
        /// 説明結果１３６
        /// </summary>
        public string Result_136 { get; set; }
        /// <summary>
        /// 説明結果１３７
        /// </summary>
        public string Result_137 { get; set; }
        /// <summary>
        /// 説明結果１３８
        /// </summary>
        public string Result_138 { get; set; }
        /// <summary>
        /// 説明結果１３９
        /// </summary>
        public string Result_139 { get; set; }
        /// <summary>
        /// 説明結果１４０
        /// </summary>
        public string Result_140 { get; set; }
        /// <summary>
        /// 説明結果１４１
        /// </summary>
        public string Result_141 { get; set; }
        /// <summary>
        /// 説明結果１４２
        /// </summary>
        public string Result_142 { get; set; }
        /// <summary>
        /// 説明結果１４３
        /// </summary>
        public string Result_143 { get; set; }
        /// <summary>
        /// 説明結果１４４
        /// </summary>
        public string Result_144 { get; set; }
        /// <summary>
        /// 説明結果１４５
        /// </summary>
        public string Result_145 { get; set; }
        /// <summary>
        /// 説明結果１４６
        /// </summary>
        public string Result_146 { get; set; }
        /// <summary>
        /// 説明結果１４７
        /// </summary>
        public string Result_147 { get; set; }
        /// <summary>
        /// 説明結果１４８
        /// </summary>
        public string Result_148 { get; set; }
        /// <summary>
        /// 説明結果１４９
        /// </summary>
        public string Result_149 { get; set; }
        /// <summary>
        /// 説明結果１５０
        /// </summary>
        public string Result_150 { get; set; }
        /// <summary>
        /// 説明結果１５１
        /// </summary>
        public string Result_151 { get; set; }
        /// <summary>
        /// 説明結果１５２
        /// </summary>
        public string Result_152 { get; set; }
        /// <summary>
        /// 説明結果１５３
        /// </summary>
        public string Result_153 { get; set; }
        /// <summary>
        /// 説明結果１５４
        /// </summary>
        public string Result_154 { get; set; }
        /// <summary>
        /// 説明結果１５５
        /// </summary>
        public string Result_155 { get; set; }
        /// <summary>
        /// 説明結果１５６
        /// </summary>
        public string Result_156 { get; set; }
        /// <summary>
        /// 説明結果１５７
        /// </summary>
        public string Result_157 { get; set; }
        /// <summary>
        /// 説明結果１５８
        /// </summary>
        public string Result_158 { get; set; }
        /// <summary>
        /// 説明結果１５９
        /// </summary>
        public string Result_159 { get; set; }
        /// <summary>
        /// 説明結果１６０
        /// </summary>
        public string Result_160 { get; set; }
        /// <summary>
        /// 説明結果１６１
        /// </summary>
        public string Result_161 { get; set; }
        /// <summary>
        /// 説明結果１６２
        /// </summary>
        public string Result_162 { get; set; }
        /// <summary>
        /// 説明結果１６３
        /// </summary>
        public string Result_163 { get; set; }
        /// <summary>
        /// 説明結果１６４
        /// </summary>
        public string Result_164 { get; set; }
        /// <summary>
        /// 説明結果１６５
        /// </summary>
        public string Result_165 { get; set; }
        /// <summary>
        /// 説明結果１６６
        /// </summary>
        public string Result_166 { get; set; }
        /// <summary>
        /// 説明結果１６７
        /// </summary>
        public string Result_167 { get; set; }
        /// <summary>
        /// 説明結果１６８
        /// </summary>
        public string Result_168 { get; set; }
        /// <summary>
        /// 説明結果１６９
        /// </summary>
        public string Result_169 { get; set; }
        /// <summary>
        /// 説明結果１７０
        /// </summary>
        public string Result_170 { get; set; }
        /// <summary>
        /// 説明結果１７１
        /// </summary>
        public string Result_171 { get; set; }
        /// <summary>
        /// 説明結果１７２
        /// </summary>
        public string Result_172 { get; set; }
        /// <summary>
        /// 説明結果１７３
        /// </summary>
        public string Result_173 { get; set; }
        /// <summary>
        /// 説明結果１７４
        /// </summary>
        public string Result_174 { get; set; }
        /// <summary>
        /// 説明結果１７５
        /// </summary>
        public string Result_175 { get; set; }
        /// <summary>
        /// 説明結果１７６
        /// </summary>
        public string Result_176 { get; set; }
        /// <summary>
        /// 説明結果１７７
        /// </summary>
        public string Result_177 { get; set; }
        /// <summary>
        /// 説明結果１７８
        /// </summary>
        public string Result_178 { get; set; }
        /// <summary>
        /// 説明結果１７９
        /// </summary>
        public string Result_179 { get; set; }
        /// <summary>
        /// 説明結果１８０
        /// </summary>
        public string Result_180 { get; set; }
        /// <summary>
        /// 説明結果１８１
        /// </summary>
        public string Result_181 { get; set; }
        /// <summary>
        /// 説明結果１８２
        /// </summary>
        public string Result_182 { get; set; }
        /// <summary>
        /// 説明結果１８３
        /// </summary>
        public string Result_183 { get; set; }
        /// <summary>
        /// 説明結果１８４
        /// </summary>
        public string Result_184 { get; set; }
        /// <summary>
        /// 説明結果１８５
        /// </summary>
        public string Result_185 { get; set; }
        /// <summary>
        /// 説明結果１８６
        /// </summary>
        public string Result_186 { get; set; }
        /// <summary>
        /// 説明結果１８７
        /// </summary>
        public string Result_187 { get; set; }
        /// <summary>
        /// 説明結果１８８
        /// </summary>
        public string Result_188 { get; set; }
        /// <summary>
        /// 説明結果１８９
        /// </summary>
        public string Result_189 { get; set; }
        /// <summary>
        /// 説明結果１９０
        /// </summary>
        public string Result_190 { get; set; }
        /// <summary>
        /// 説明結果１９１
        /// </summary>
        public string Result_191 { get; set; }
        /// <summary>
        /// 説明結果１９２
        /// </summary>
        public string Result_192 { get; set; }
        /// <summary>
        /// 説明結果１９３
        /// </summary>
        public string Result_193 { get; set; }
        /// <summary>
        /// 説明結果１９４
        /// </summary>
        public string Result_194 { get; set; }
        /// <summary>
        /// 説明結果１９５
        /// </summary>
        public string Result_195 { get; set; }
        /// <summary>
        /// 説明結果１９６
        /// </summary>
        public string Result_196 { get; set; }
        /// <summary>
        /// 説明結果１９７
        /// </summary>
        public string Result_197 { get; set; }
        /// <summary>
        /// 説明結果１９８
        /// </summary>
        public string Result_198 { get; set; }
        /// <summary>
        /// 説明結果１９９
        /// </summary>
        public string Result_199 { get; set; }
        /// <summary>
        /// 説明結果２００
        /// </summary>
        public string Result_200 { get; set; }
        /// <summary>
        /// 説明結果２０１
        /// </summary>
        public string Result_201 { get; set; }
        /// <summary>
        /// 説明結果２０２
        /// </summary>
        public string Result_202 { get; set; }
        /// <summary>
        /// 説明結果２０３
        /// </summary>
        public string Result_203 { get; set; }
        /// <summary>
        /// 説明結果２０４
        /// </summary>
        public string Result_204 { get; set; }
        /// <summary>
        /// 説明結果２０５
        /// </summary>
        public string Result_205 { get; set; }
        /// <summary>
        /// 説明結果２０６
        /// </summary>
        public string Result_206 { get; set; }
        /// <summary>
        /// 説明結果２０７
        /// </summary>
        public string Result_207 { get; set; }
        /// <summary>
        /// 説明結果２０８
        /// </summary>
        public string Result_208 { get; set; }
        /// <summary>
        /// 説明結果２０９
        /// </summary>
        public string Result_209 { get; set; }
        /// <summary>
        /// 説明結果２１０
        /// </summary>
        public string Result_210 { get; set; }
        /// <summary>
        /// 説明結果２１１
        /// </summary>
        public string Result_211 { get; set; }
        /// <summary>
        /// 説明結果２１２
        /// </summary>
        public string Result_212 { get; set; }
        /// <summary>
        /// 説明結果２１３
        /// </summary>
        public string Result_213 { get; set; }
        /// <summary>
        /// 説明結果２１４
        /// </summary>
        public string Result_214 { get; set; }
        /// <summary>
        /// 説明結果２１５
        /// </summary>
        public string Result_215 { get; set; }
        /// <summary>
        /// 説明結果２１６
        /// </summary>
        public string Result_216 { get; set; }
        /// <summary>
        /// 説明結果２１７
        /// </summary>
        public string Result_217 { get; set; }
        /// <summary>
        /// 説明結果２１８
        /// </summary>
        public string Result_218 { get; set; }
        /// <summary>
        /// 説明結果２１９
        /// </summary>
        public string Result_219 { get; set; }
        /// <summary>
        /// 説明結果２２０
        /// </summary>
        public string Result_220 { get; set; }
        /// <summary>
        /// 説明結果２２１
        /// </summary>
        public string Result_221 { get; set; }
        /// <summary>
        /// 説明結果２２２
        /// </summary>
        public string Result_222 { get; set; }
        /// <summary>
        /// 説明結果２２３
        /// </summary>
        public string Result_223 { get; set; }
        /// <summary>
        /// 説明結果２２４
        /// </summary>
        public string Result_224 { get; set; }
        /// <summary>
        /// 説明結果２２５
        /// </summary>
        public string Result_225 { get; set; }
        /// <summary>
        /// 説明結果２２６
        /// </summary>
        public string Result_226 { get; set; }
        /// <summary>
        /// 説明結果２２７
        /// </summary>
        public string Result_227 { get; set; }
        /// <summary>
        /// 説明結果２２８
        /// </summary>
        public string Result_228 { get; set; }
        /// <summary>
        /// 説明結果２２９
        /// </summary>
        public string Result_229 { get; set; }
        /// <summary>
        /// 説明結果２３０
        /// </summary>
        public string Result_230 { get; set; }
        /// <summary>
        /// 説明結果２３１
        /// </summary>
        public string Result_231 { get; set; }
        /// <summary>
        /// 説明結果２３２
        /// </summary>
        public string Result_232 { get; set; }
        /// <summary>
        /// 説明結果２３３
        /// </summary>
        public string Result_233 { get; set; }
        /// <summary>
        /// 説明結果２３４
        /// </summary>
        public string Result_234 { get; set; }
        /// <summary>
        /// 説明結果２３５
        /// </summary>
        public string Result_235 { get; set; }
        /// <summary>
        /// 説明結果２３６
        /// </summary>
        public string Result_236 { get; set; }
        /// <summary>
        /// 説明結果２３７
        /// </summary>
        public string Result_237 { get; set; }
        /// <summary>
        /// 説明結果２３８
        /// </summary>
        public string Result_238 { get; set; }
        /// <summary>
        /// 説明結果２３９
        /// </summary>
        public string Result_239 { get; set; }
        /// <summary>
        /// 説明結果２４０
        /// </summary>
        public string Result_240 { get; set; }
        /// <summary>
        /// 説明結果２４１
        /// </summary>
        public string Result_241 { get; set; }
        /// <summary>
        /// 説明結果２４２
        /// </summary>
        public string Result_242 { get; set; }
        /// <summary>
        /// 説明結果２４３
        /// </summary>
        public string Result_243 { get; set; }
        /// <summary>
        /// 説明結果２４４
        /// </summary>
        public string Result_244 { get; set; }
        /// <summary>
        /// 説明結果２４５
        /// </summary>
        public string Result_245 { get; set; }
        /// <summary>
        /// 説明結果２４６
        /// </summary>
        public string Result_246 { get; set; }
        /// <summary>
        /// 説明結果２４７
        /// </summary>
        public string Result_247 { get; set; }
        /// <summary>
        /// 説明結果２４８
        /// </summary>
        public string Result_248 { get; set; }
        /// <summary>
        /// 説明結果２４９
        /// </summary>
        public string Result_249 { get; set; }
        /// <summary>
        /// 説明結果２５０
        /// </summary>
        public string Result_250 { get; set; }
        /// <summary>
        /// 説明結果２５１
        /// </summary>
        public string Result_251 { get; set; }
        /// <summary>
        /// 説明結果２５２
        /// </summary>
        public string Result_252 { get; set; }
        /// <summary>
        /// 説明結果２５３
        /// </summary>
        public string Result_253 { get; set; }
        /// <summary>
        /// 説明結果２５４
        /// </summary>
        public string Result_254 { get; set; }
        /// <summary>
        /// 説明結果２５５
        /// </summary>
        public string Result_255 { get; set; }
        /// <summary>
        /// 説明結果２５６
        /// </summary>
        public string Result_256 { get; set; }
        /// <summary>
        /// 説明結果２５７
        /// </summary>
        public string Result_257 { get; set; }
        /// <summary>
        /// 説明結果２５８
        /// </summary>
        public string Result_258 { get; set; }
        /// <summary>
        /// 説明結果２５９
        /// </summary>
        public string Result_259 { get; set; }
        /// <summary>
        /// 説明結果２６０
        /// </summary>
        public string Result_260 { get; set; }
        /// <summary>
        /// 説明結果２６１
        /// </summary>
        public string Result_261 { get; set; }
        /// <summary>
        /// 説明結果２６２
        /// </summary>
        public string Result_262 { get; set; }
        /// <summary>
        /// 説明結果２６３
        /// </summary>
        public string Result_263 { get; set; }
        /// <summary>
        /// 説明結果２６４
        /// </summary>
        public string Result_264 { get; set; }
        /// <summary>
        /// 説明結果２６５
        /// </summary>
        public string Result_265 { get; set; }
        /// <summary>
        /// 説明結果２６６
        /// </summary>
        public string Result_266 { get; set; }
        /// <summary>
        /// 説明結果２６７
        /// </summary>
        public string Result_267 { get; set; }
        /// <summary>
        /// 説明結果２６８
        /// </summary>
        public string Result_268 { get; set; }
        /// <summary>
        /// 説明結果２６９
        /// </summary>
        public string Result_269 { get; set; }
        /// <summary>
        /// 説明結果２７０
        /// </summary>
        public string Result_270 { get; set; }
        /// <summary>
        /// 説明結果２７１
        /// </summary>
        public string Result_271 { get; set; }
        /// <summary>
        /// 説明結果２７２
        /// </summary>
        public string Result_272 { get; set; }
        /// <summary>
        /// 説明結果２７３
        /// </summary>
        public string Result_273 { get; set; }
        /// <summary>
        /// 説明結果２７４
        /// </summary>
        public string Result_274 { get; set; }
        /// <summary>
        /// 説明結果２７５
        /// </summary>
        public string Result_275 { get; set; }
        /// <summary>
        /// 説明結果２７６
        /// </summary>
        public string Result_276 { get; set; }
        /// <summary>
        /// 説明結果２７７
        /// </summary>
        public string Result_277 { get; set; }
        /// <summary>
        /// 説明結果２７８
        /// </summary>
        public string Result_278 { get; set; }
        /// <summary>
        /// 説明結果２７９
        /// </summary>
        public string Result_279 { get; set; }
        /// <summary>
        /// 説明結果２８０
        /// </summary>
        public string Result_280 { get; set; }
        /// <summary>
        /// 説明結果２８１
        /// </summary>
        public string Result_281 { get; set; }
        /// <summary>
        /// 説明結果２８２
        /// </summary>
        public string Result_282 { get; set; }
        /// <summary>
        /// 説明結果２８３
        /// </summary>
        public string Result_283 { get; set; }
        /// <summary>
        /// 説明結果２８４
        /// </summary>
        public string Result_284 { get; set; }
        /// <summary>
        /// 説明結果２８５
        /// </summary>
        public string Result_285 { get; set; }
        /// <summary>
        /// 説明結果２８６
        /// </summary>
        public string Result_286 { get; set; }
        /// <summary>
        /// 説明結果２８７
        /// </summary>
        public string Result_287 { get; set; }
        /// <summary>
        /// 説明結果２８８
        /// </summary>
        public string Result_288 { get; set; }
        /// <summary>
        /// 説明結果２８９
        /// </summary>
        public string Result_289 { get; set; }
        /// <summary>
        /// 説明結果２９０
        /// </summary>
        public string Result_290 { get; set; }
        /// <summary>
        /// 説明結果２９１
        /// </summary>
        public string Result_291 { get; set; }
        /// <summary>
        /// 説明結果２９２
        /// </summary>
        public string Result_292 { get; set; }
        /// <summary>
        /// 説明結果２９３
        /// </summary>
        public string Result_293 { get; set; }
        /// <summary>
        /// 説明結果２９４
        /// </summary>
        public string Result_294 { get; set; }
        /// <summary>
        /// 説明結果２９５
        /// </summary>
        public string Result_295 { get; set; }
        /// <summary>
        /// 説明結果２９６
        /// </summary>
        public string Result_296 { get; set; }
        /// <summary>
        /// 説明結果２９７
        /// </summary>
        public string Result_297 { get; set; }
        /// <summary>
        /// 説明結果２９８
        /// </summary>
        public string Result_298 { get; set; }
        /// <summary>
        /// 説明結果２９９
        /// </summary>
        public string Result_299 { get; set; }
        /// <summary>
        /// 説明結果３００
        /// </summary>
        public string Result_300 { get; set; }
        /// <summary>
        /// 説明結果３０１
        /// </summary>
        public string Result_301 { get; set; }
        /// <summary>
        /// 説明結果３０２
        /// </summary>
        public string Result_302 { get; set; }
        /// <summary>
        /// 説明結果３０３
        /// </summary>
        public string Result_303 { get; set; }
        /// <summary>
        /// 説明結果３０４
        /// </summary>
        public string Result_304 { get; set; }
        /// <summary>
        /// 説明結果３０５
        /// </summary>
        public string Result_305 { get; set; }
        /// <summary>
        /// 説明結果３０６
        /// </summary>
        public string Result_306 { get; set; }
        /// <summary>
        /// 説明結果３０７
        /// </summary>
        public string Result_307 { get; set; }
        /// <summary>
        /// 説明結果３０８
        /// </summary>
        public string Result_308 { get; set; }
        /// <summary>
        /// 説明結果３０９
        /// </summary>
        public string Result_309 { get; set; }
        /// <summary>
        /// 説明結果３１０
        /// </summary>
        public string Result_310 { get; set; }
        /// <summary>
        /// 説明結果３１１
        /// </summary>
        public string Result_311 { get; set; }
        /// <summary>
        /// 説明結果３１２
        /// </summary>
        public string Result_312 { get; set; }
        /// <summary>
        /// 説明結果３１３
        /// </summary>
        public string Result_313 { get; set; }
        /// <summary>
        /// 説明結果３１４
        /// </summary>
        public string Result_314 { get; set; }
        /// <summary>
        /// 説明結果３１５
        /// </summary>
        public string Result_315 { get; set; }
        /// <summary>
        /// 説明結果３１６
        /// </summary>
        public string Result_316 { get; set; }
        /// <summary>
        /// 説明結果３１７
        /// </summary>
        public string Result_317 { get; set; }
        /// <summary>
        /// 説明結果３１８
        /// </summary>
        public string Result_318 { get; set; }
        /// <summary>
        /// 説明結果３１９
        /// </summary>
        public string Result_319 { get; set; }
        /// <summary>
        /// 説明結果３２０
        /// </summary>
        public string Result_320 { get; set; }
        /// <summary>
        /// 説明結果３２１
        /// </summary>
        public string Result_321 { get; set; }
        /// <summary>
        /// 説明結果３２２
        /// </summary>
        public string Result_322 { get; set; }
        /// <summary>
        /// 説明結果３２３
        /// </summary>
        public string Result_323 { get; set; }
        /// <summary>
        /// 説明結果３２４
        /// </summary>
        public string Result_324 { get; set; }
        /// <summary>
        /// 説明結果３２５
        /// </summary>
        public string Result_325 { get; set; }
        /// <summary>
        /// 説明結果３２６
        /// </summary>
        public string Result_326 { get; set; }
        /// <summary>
        /// 説明結果３２７
        /// </summary>
        public string Result_327 { get; set; }
        /// <summary>
        /// 説明結果３２８
        /// </summary>
        public string Result_328 { get; set; }
        /// <summary>
        /// 説明結果３２９
        /// </summary>
        public string Result_329 { get; set; }
        /// <summary>
        /// 説明結果３３０
        /// </summary>
        public string Result_330 { get; set; }
        /// <summary>
        /// 説明結果３３１
        /// </summary>
        public string Result_331 { get; set; }
        /// <summary>
        /// 説明結果３３２
        /// </summary>
        public string Result_332 { get; set; }
        /// <summary>
        /// 説明結果３３３
        /// </summary>
        public string Result_333 { get; set; }
        /// <summary>
        /// 説明結果３３４
        /// </summary>
        public string Result_334 { get; set; }
        /// <summary>
        /// 説明結果３３５
        /// </summary>
        public string Result_335 { get; set; }
        /// <summary>
        /// 説明結果３３６
        /// </summary>
        public string Result_336 { get; set; }
        /// <summary>
        /// 説明結果３３７
        /// </summary>
        public string Result_337 { get; set; }
        /// <summary>
        /// 説明結果３３８
        /// </summary>
        public string Result_338 { get; set; }
        /// <summary>
        /// 説明結果３３９
        /// </summary>
        public string Result_339 { get; set; }
        /// <summary>
        /// 説明結果３４０
        /// </summary>
        public string Result_340 { get; set; }
        /// <summary>
        /// 説明結果３４１
        /// </summary>
        public string Result_341 { get; set; }
        /// <summary>
        /// 説明結果３４２
        /// </summary>
        public string Result_342 { get; set; }
        /// <summary>
        /// 説明結果３４３
        /// </summary>
        public string Result_343 { get; set; }
        /// <summary>
        /// 説明結果３４４
        /// </summary>
        public string Result_344 { get; set; }
        /// <summary>
        /// 説明結果３４５
        /// </summary>
        public string Result_345 { get; set; }
        /// <summary>
        /// 説明結果３４６
        /// </summary>
        public string Result_346 { get; set; }
        /// <summary>
        /// 説明結果３４７
        /// </summary>
        public string Result_347 { get; set; }
        /// <summary>
        /// 説明結果３４８
        /// </summary>
        public string Result_348 { get; set; }
        /// <summary>
        /// 説明結果３４９
        /// </summary>
        public string Result_349 { get; set; }
        /// <summary>
        /// 説明結果３５０
        /// </summary>
        public string Result_350 { get; set; }
        /// <summary>
        /// 説明結果３５１
        /// </summary>
        public string Result_351 { get; set; }
        /// <summary>
        /// 説明結果３５２
        /// </summary>
        public string Result_352 { get; set; }
        /// <summary>
        /// 説明結果３５３
        /// </summary>
        public string Result_353 { get; set; }
        /// <summary>
        /// 説明結果３５４
        /// </summary>
        public string Result_354 { get; set; }
        /// <summary>
        /// 説明結果３５５
        /// </summary>
        public string Result_355 { get; set; }
        /// <summary>
        /// 説明結果３５６
        /// </summary>
        public string Result_356 { get; set; }
        /// <summary>
        /// 説明結果３５７
        /// </summary>
        public string Result_357 { get; set; }
        /// <summary>
        /// 説明結果３５８
        /// </summary>
        public string Result_358 { get; set; }
        /// <summary>
        /// 説明結果３５９
        /// </summary>
        public string Result_359 { get; set; }
        /// <summary>
        /// 説明結果３６０
        /// </summary>
        public string Result_360 { get; set; }
        /// <summary>
        /// 説明結果３６１
        /// </summary>
        public string Result_361 { get; set; }
        /// <summary>
        /// 説明結果３６２
        /// </summary>
        public string Result_362 { get; set; }
        /// <summary>
        /// 説明結果３６３
        /// </summary>
        public string Result_363 { get; set; }
        /// <summary>
        /// 説明結果３６４
        /// </summary>
        public string Result_364 { get; set; }
        /// <summary>
        /// 説明結果３６５
        /// </summary>
        public string Result_365 { get; set; }
        /// <summary>
        /// 説明結果３６６
        /// </summary>
        public string Result_366 { get; set; }
        /// <summary>
        /// 説明結果３６７
        /// </summary>
        public string Result_367 { get; set; }
        /// <summary>
        /// 説明結果３６８
        /// </summary>
        public string Result_368 { get; set; }
        /// <summary>
        /// 説明結果３６９
        /// </summary>
        public string Result_369 { get; set; }
        /// <summary>
        /// 説明結果３７０
        /// </summary>
        public string Result_370 { get; set; }
        /// <summary>
        /// 説明結果３７１
        /// </summary>
        public string Result_371 { get; set; }
        /// <summary>
        /// 説明結果３７２
        /// </summary>
        public string Result_372 { get; set; }
        /// <summary>
        /// 説明結果３７３
        /// </summary>
        public string Result_373 { get; set; }
        /// <summary>
        /// 説明結果３７４
        /// </summary>
        public string Result_374 { get; set; }
        /// <summary>
        /// 説明結果３７５
        /// </summary>
        public string Result_375 { get; set; }
        /// <summary>
        /// 説明結果３７６
        /// </summary>
        public string Result_376 { get; set; }
        /// <summary>
        /// 説明結果３７７
        /// </summary>
        public string Result_377 { get; set; }
        /// <summary>
        /// 説明結果３７８
        /// </summary>
        public string Result_378 { get; set; }
        /// <summary>
        /// 説明結果３７９
        /// </summary>
        public string Result_379 { get; set; }
        /// <summary>
        /// 説明結果３８０
        /// </summary>
        public string Result_380 { get; set; }
        /// <summary>
        /// 説明結果３８１
        /// </summary>
        public string Result_381 { get; set; }
        /// <summary>
        /// 説明結果３８２
        /// </summary>
        public string Result_382 { get; set; }
        /// <summary>
        /// 説明結果３８３
        /// </summary>
        public string Result_383 { get; set; }
        /// <summary>
        /// 説明結果３８４
        /// </summary>
        public string Result_384 { get; set; }
        /// <summary>
        /// 説明結果３８５
        /// </summary>
        public string Result_385 { get; set; }
        /// <summary>
        /// 説明結果３８６
        /// </summary>
        public string Result_386 { get; set; }
        /// <summary>
        /// 説明結果３８７
        /// </summary>
        public string Result_387 { get; set; }
        /// <summary>
        /// 説明結果３８８
        /// </summary>
        public string Result_388 { get; set; }
        /// <summary>
        /// 説明結果３８９
        /// </summary>
        public string Result_389 { get; set; }
        /// <summary>
        /// 説明結果３９０
        /// </summary>
        public string Result_390 { get; set; }
        /// <summary>
        /// 説明結果３９１
        /// </summary>
        public string Result_391 { get; set; }
        /// <summary>
        /// 説明結果３９２
        /// </summary>
        public string Result_392 { get; set; }
        /// <summary>
        /// 説明結果３９３
        /// </summary>
        public string Result_393 { get; set; }
        /// <summary>
        /// 説明結果３９４
        /// </summary>
        public string Result_394 { get; set; }
        /// <summary>
        /// 説明結果３９５
        /// </summary>
        public string Result_395 { get; set; }
        /// <summary>
        /// 説明結果３９６
        /// </summary>
        public string Result_396 { get; set; }
        /// <summary>
        /// 説明結果３９７
        /// </summary>
        public string Result_397 { get; set; }
        /// <summary>
        /// 説明結果３９８
        /// </summary>
        public string Result_398 { get; set; }
        /// <summary>
        /// 説明結果３９９
        /// </summary>
        public string Result_399 { get; set; }
        /// <summary>
        /// 説明結果４００
        /// </summary>
        public string Result_400 { get; set; }
        /// <summary>
        /// 説明結果４０１
        /// </summary>
        public string Result_401 { get; set; }
        /// <summary>
        /// 説明結果４０２
        /// </summary>
        public string Result_402 { get; set; }
        /// <summary>
        /// 説明結果４０３
        /// </summary>
        public string Result_403 { get; set; }
        /// <summary>
        /// 説明結果４０４
        /// </summary>
        public string Result_404 { get; set; }
        /// <summary>
        /// 説明結果４０５
        /// </summary>
        public string Result_405 { get; set; }
        /// <summary>
        /// 説明結果４０６
        /// </summary>
        public string Result_406 { get; set; }
        /// <summary>
        /// 説明結果４０７
        /// </summary>
        public string Result_407 { get; set; }
        /// <summary>
        /// 説明結果４０８
        /// </summary>
        public string Result_408 { get; set; }
        /// <summary>
        /// 説明結果４０９
        /// </summary>
        public string Result_409 { get; set; }
        /// <summary>
        /// 説明結果４１０
        /// </summary>
        public string Result_410 { get; set; }
        /// <summary>
        /// 説明結果４１１
        /// </summary>
        public string Result_411 { get; set; }
        /// <summary>
        /// 説明結果４１２
        /// </summary>
        public string Result_412 { get; set; }
        /// <summary>
        /// 説明結果４１３
        /// </summary>
        public string Result_413 { get; set; }
        /// <summary>
        /// 説明結果４１４
        /// </summary>
        public string Result_414 { get; set; }
        /// <summary>
        /// 説明結果４１５
        /// </summary>
        public string Result_415 { get; set; }
        /// <summary>
        /// 説明結果４１６
        /// </summary>
        public string Result_416 { get; set; }
        /// <summary>
        /// 説明結果４１７
        /// </summary>
        public string Result_417 { get; set; }
        /// <summary>
        /// 説明結果４１８
        /// </summary>
        public string Result_418 { get; set; }
        /// <summary>
        /// 説明結果４１９
        /// </summary>
        public string Result_419 { get; set; }
        /// <summary>
        /// 説明結果４２０
        /// </summary>
        public string Result_420 { get; set; }
        /// <summary>
        /// 説明結果４２１
        /// </summary>
        public string Result_421 { get; set; }
        /// <summary>
        /// 説明結果４２２
        /// </summary>
        public string Result_422 { get; set; }
        /// <summary>
        /// 説明結果４２３
        /// </summary>
        public string Result_423 { get; set; }
        /// <summary>
        /// 説明結果４２４
        /// </summary>
        public string Result_424 { get; set; }
        /// <summary>
        /// 説明結果４２５
        /// </summary>
        public string Result_425 { get; set; }
        /// <summary>
        /// 説明結果４２６
        /// </summary>
        public string Result_426 { get; set; }
        /// <summary>
        /// 説明結果４２７
        /// </summary>
        public string Result_427 { get; set; }
        /// <summary>
        /// 説明結果４２８
        /// </summary>
        public string Result_428 { get; set; }
        /// <summary>
        /// 説明結果４２９
        /// </summary>
        public string Result_429 { get; set; }
        /// <summary>
        /// 説明結果４３０
        /// </summary>
        public string Result_430 { get; set; }
        /// <summary>
        /// 説明結果４３１
        /// </summary>
        public string Result_431 { get; set; }
        /// <summary>
        /// 説明結果４３２
        /// </summary>
        public string Result_432 { get; set; }
        /// <summary>
        /// 説明結果４３３
        /// </summary>
        public string Result_433 { get; set; }
        /// <summary>
        /// 説明結果４３４
        /// </summary>
        public string Result_434 { get; set; }
        /// <summary>
        /// 説明結果４３５
        /// </summary>
        public string Result_435 { get; set; }
        /// <summary>
        /// 説明結果４３６
        /// </summary>
        public string Result_436 { get; set; }
        /// <summary>
        /// 説明結果４３７
        /// </summary>
        public string Result_437 { get; set; }
        /// <summary>
        /// 説明結果４３８
        /// </summary>
        public string Result_438 { get; set; }
        /// <summary>
        /// 説明結果４３９
        /// </summary>
        public string Result_439 { get; set; }
        /// <summary>
        /// 説明結果４４０
        /// </summary>
        public string Result_440 { get; set; }
        /// <summary>
        /// 説明結果４４１
        /// </summary>
        public string Result_441 { get; set; }
        /// <summary>
        /// 説明結果４４２
        /// </summary>
        public string Result_442 { get; set; }
        /// <summary>
        /// 説明結果４４３
        /// </summary>
        public string Result_443 { get; set; }
        /// <summary>
        /// 説明結果４４４
        /// </summary>
        public string Result_444 { get; set; }
        /// <summary>
        /// 説明結果４４５
        /// </summary>
        public string Result_445 { get; set; }
        /// <summary>
        /// 説明結果４４６
        /// </summary>
        public string Result_446 { get; set; }
        /// <summary>
        /// 説明結果４４７
        /// </summary>
        public string Result_447 { get; set; }
        /// <summary>
        /// 説明結果４４８
        /// </summary>
        public string Result_448 { get; set; }
        /// <summary>
        /// 説明結果４４９
        /// </summary>
        public string Result_449 { get; set; }
        /// <summary>
        /// 説明結果４５０
        /// </summary>
        public string Result_450 { get; set; }
        /// <summary>
        /// 説明結果４５１
        /// </summary>
        public string Result_451 { get; set; }
        /// <summary>
        /// 説明結果４５２
        /// </summary>
        public string Result_452 { get; set; }
        /// <summary>
        /// 説明結果４５３
        /// </summary>
        public string Result_453 { get; set; }
        /// <summary>
        /// 説明結果４５４
        /// </summary>
        public string Result_454 { get; set; }
        /// <summary>
        /// 説明結果４５５
        /// </summary>
        public string Result_455 { get; set; }
        /// <summary>
        /// 説明結果４５６
        /// </summary>
        public string Result_456 { get; set; }
        /// <summary>
        /// 説明結果４５７
        /// </summary>
        public string Result_457 { get; set; }
        /// <summary>
        /// 説明結果４５８
        /// </summary>
        public string Result_458 { get; set; }
        /// <summary>
        /// 説明結果４５９
        /// </summary>
        public string Result_459 { get; set; }
        /// <summary>
        /// 説明結果４６０
        /// </summary>
        public string Result_460 { get; set; }
        /// <summary>
        /// 説明結果４６１
        /// </summary>
        public string Result_461 { get; set; }
        /// <summary>
        /// 説明結果４６２
        /// </summary>
        public string Result_462 { get; set; }
        /// <summary>
        /// 説明結果４６３
        /// </summary>
        public string Result_463 { get; set; }
        /// <summary>
        /// 説明結果４６４
        /// </summary>
        public string Result_464 { get; set; }
        /// <summary>
        /// 説明結果４６５
        /// </summary>
        public string Result_465 { get; set; }
        /// <summary>
        /// 説明結果４６６
        /// </summary>
        public string Result_466 { get; set; }
        /// <summary>
        /// 説明結果４６７
        /// </summary>
        public string Result_467 { get; set; }
        /// <summary>
        /// 説明結果４６８
        /// </summary>
        public string Result_468 { get; set; }
        /// <summary>
        /// 説明結果４６９
        /// </summary>
        public string Result_469 { get; set; }
        /// <summary>
        /// 説明結果４７０
        /// </summary>
        public string Result_470 { get; set; }
        /// <summary>
        /// 説明結果４７１
        /// </summary>
        public string Result_471 { get; set; }
        /// <summary>
        /// 説明結果４７２
        /// </summary>
        public string Result_472 { get; set; }
        /// <summary>
        /// 説明結果４７３
        /// </summary>
        public string Result_473 { get; set; }
        /// <summary>
        /// 説明結果４７４
        /// </summary>
        public string Result_474 { get; set; }
        /// <summary>
        /// 説明結果４７５
        /// </summary>
        public string Result_475 { get; set; }
        /// <summary>
        /// 説明結果４７６
        /// </summary>
        public string Result_476 { get; set; }
        /// <summary>
        /// 説明結果４７７
        /// </summary>
        public string Result_477 { get; set; }
        /// <summary>
        /// 説明結果４７８
        /// </summary>
        public string Result_478 { get; set; }
        /// <summary>
        /// 説明結果４７９
        /// </summary>
        public string Result_479 { get; set; }
        /// <summary>
        /// 説明結果４８０
        /// </summary>
        public string Result_480 { get; set; }
        /// <summary>
        /// 説明結果４８１
        /// </summary>
        public string Result_481 { get; set; }
        /// <summary>
        /// 説明結果４８２
        /// </summary>
        public string Result_482 { get; set; }
        /// <summary>
        /// 説明結果４８３
        /// </summary>
        public string Result_483 { get; set; }
        /// <summary>
        /// 説明結果４８４
        /// </summary>
        public string Result_484 { get; set; }
        /// <summary>
        /// 説明結果４８５
        /// </summary>
        public string Result_485 { get; set; }
        /// <summary>
        /// 説明結果４８６
        /// </summary>
        public string Result_486 { get; set; }
        /// <summary>
        /// 説明結果４８７
        /// </summary>
        public string Result_487 { get; set; }
        /// <summary>
        /// 説明結果４８８
        /// </summary>
        public string Result_488 { get; set; }
        /// <summary>
        /// 説明結果４８９
        /// </summary>
        public string Result_489 { get; set; }
        /// <summary>
        /// 説明結果４９０
        /// </summary>
        public string Result_490 { get; set; }
        /// <summary>
        /// 説明結果４９１
        /// </summary>
        public string Result_491 { get; set; }
        /// <summary>
        /// 説明結果４９２
        /// </summary>
        public string Result_492 { get; set; }
        /// <summary>
        /// 説明結果４９３
        /// </summary>
        public string Result_493 { get; set; }
        /// <summary>
        /// 説明結果４９４
        /// </summary>
        public string Result_494 { get; set; }
        /// <summary>
        /// 説明結果４９５
        /// </summary>
        public string Result_495 { get; set; }
        /// <summary>
        /// 説明結果４９６
        /// </summary>
        public string Result_496 { get; set; }
        /// <summary>
        /// 説明結果４９７
        /// </summary>
        public string Result_497 { get; set; }
        /// <summary>
        /// 説明結果４９８
        /// </summary>
        public string Result_498 { get; set; }
        /// <summary>
        /// 説明結果４９９
        /// </summary>
        public string Result_499 { get; set; }
        /// <summary>
        /// 説明結果５００
        /// </summary>
        public string Result_500 { get; set; }
        #endregion


        /// <summary>
        /// 結果情報の変更
        /// </summary>
        /// <param name="index">インデックス(0～499)</param>
        /// <param name="result">結果コード</param>
        /// <returns>常に true</returns>
        public bool SetResultToField(int index, int result)
        {
            // The code is converted once, before the switch, so every case assigns the same text:
            // -5 becomes "-5" and 1 becomes "1". Nothing checks it against ConfigApplyResult or
            // ConfigApplyItemResult, so any int, such as 42, is stored as given.
            string str = result.ToString();

            // The index is zero-based while the property names start at 1, so each case writes to
            // Result_(index + 1). There is no default branch: an index below 0 or above 499
            // matches nothing and leaves every slot unchanged. The method still returns true in
            // that case.
            switch (index)
            {
                // Index 0 is the first slot: SetResultToField(0, 1) sets Result_1 to "1".
                case 0: Result_1 = str; break;
                // Index 1 writes Result_2. The same offset of one holds for every case that
                // follows, through index 499.
                case 1: Result_2 = str;break;
                case 2: Result_3 = str;break;
                case 3: Result_4 = str;break;
                case 4: Result_5 = str;break;
                case 5: Result_6 = str;break;
                case 6: Result_7 = str;break;
                case 7: Result_8 = str;break;
                case 8: Result_9 = str;break;
                // Index 9 is the tenth slot, so Result_10, not Result_9, receives the text. A
                // caller that numbers slots from 1 must subtract one before calling.
                case 9: Result_10 = str;break;
                case 10: Result_11 = str;break;
                case 11: Result_12 = str;break;
                case 12: Result_13 = str;break;
                case 13: Result_14 = str;break;
                case 14: Result_15 = str;break;
                case 15: Result_16 = str;break;
                case 16: Result_17 = str;break;
                case 17: Result_18 = str;break;
                case 18: Result_19 = str;break;
                case 19: Result_20 = str;break;
                case 20: Result_21 = str;break;
                case 21: Result_22 = str;break;
                case 22: Result_23 = str;break;
                case 23: Result_24 = str;break;
                case 24: Result_25 = str;break;
                case 25: Result_26 = str;break;
                case 26: Result_27 = str;break;
                case 27: Result_28 = str;break;
                case 28: Result_29 = str;break;
                case 29: Result_30 = str;break;
                case 30: Result_31 = str;break;
                case 31: Result_32 = str;break;
                case 32: Result_33 = str;break;
                case 33: Result_34 = str;break;
                case 34: Result_35 = str;break;
                case 35: Result_36 = str;break;
                case 36: Result_37 = str;break;
                case 37: Result_38 = str;break;
                case 38: Result_39 = str;break;
                case 39: Result_40 = str;break;
                case 40: Result_41 = str;break;
                case 41: Result_42 = str;break;
                case 42: Result_43 = str;break;
                case 43: Result_44 = str;break;
                case 44: Result_45 = str;break;
                case 45: Result_46 = str;break;
                case 46: Result_47 = str;break;
                case 47: Result_48 = str;break;
                case 48: Result_49 = str;break;
                // SetResultToField(49, 0) stores "0" in Result_50. That "0" is text, not a missing
                // value, and it differs from the null that an untouched slot holds.
                case 49: Result_50 = str;break;
                case 50: Result_51 = str;break;
                case 51: Result_52 = str;break;
                case 52: Result_53 = str;break;
                case 53: Result_54 = str;break;
                case 54: Result_55 = str;break;
                case 55: Result_56 = str;break;
                case 56: Result_57 = str;break;
                case 57: Result_58 = str;break;
                case 58: Result_59 = str;break;
                case 59: Result_60 = str;break;
                case 60: Result_61 = str;break;
                case 61: Result_62 = str;break;
                case 62: Result_63 = str;break;
                case 63: Result_64 = str;break;
                case 64: Result_65 = str;break;
                case 65: Result_66 = str;break;
                case 66: Result_67 = str;break;
                case 67: Result_68 = str;break;
                case 68: Result_69 = str;break;
                case 69: Result_70 = str;break;
                case 70: Result_71 = str;break;
                case 71: Result_72 = str;break;
                case 72: Result_73 = str;break;
                case 73: Result_74 = str;break;
                case 74: Result_75 = str;break;
                case 75: Result_76 = str;break;
                case 76: Result_77 = str;break;
                case 77: Result_78 = str;break;
                case 78: Result_79 = str;break;
                case 79: Result_80 = str;break;
                case 80: Result_81 = str;break;
                case 81: Result_82 = str;break;
                case 82: Result_83 = str;break;
                case 83: Result_84 = str;break;
                case 84: Result_85 = str;break;
                case 85: Result_86 = str;break;
                case 86: Result_87 = str;break;
                case 87: Result_88 = str;break;
                case 88: Result_89 = str;break;
                case 89: Result_90 = str;break;
                case 90: Result_91 = str;break;
                case 91: Result_92 = str;break;
                case 92: Result_93 = str;break;
                case 93: Result_94 = str;break;
                case 94: Result_95 = str;break;
                case 95: Result_96 = str;break;
                case 96: Result_97 = str;break;
                case 97: Result_98 = str;break;
                case 98: Result_99 = str;break;
                // Result_100 is the first slot with a three-digit suffix, and it is reached with
                // index 99, not 100.
                case 99: Result_100 = str;break;
                // Index 100 goes to Result_101, one past the number passed in, as in every other
                // case.
                case 100: Result_101 = str;break;
                case 101: Result_102 = str;break;
                case 102: Result_103 = str;break;
                case 103: Result_104 = str;break;
                case 104: Result_105 = str;break;
                case 105: Result_106 = str;break;
                case 106: Result_107 = str;break;
                case 107: Result_108 = str;break;
                case 108: Result_109 = str;break;
                case 109: Result_110 = str;break;
                case 110: Result_111 = str;break;
                case 111: Result_112 = str;break;
                case 112: Result_113 = str;break;
                case 113: Result_114 = str;break;
                case 114: Result_115 = str;break;
                case 115: Result_116 = str;break;
                case 116: Result_117 = str;break;
                case 117: Result_118 = str;break;
                case 118: Result_119 = str;break;
                case 119: Result_120 = str;break;
                case 120: Result_121 = str;break;
                case 121: Result_122 = str;break;
                case 122: Result_123 = str;break;
                case 123: Result_124 = str;break;
                case 124: Result_125 = str;break;
                case 125: Result_126 = str;break;
                case 126: Result_127 = str;break;
                case 127: Result_128 = str;break;
                case 128: Result_129 = str;break;
                case 129: Result_130 = str;break;
                case 130: Result_131 = str;break;
                case 131: Result_132 = str;break;
                case 132: Result_133 = str;break;
                case 133: Result_134 = str;break;
                case 134: Result_135 = str;break;
                case 135: Result_136 = str;break;
                case 136: Result_137 = str;break;
                case 137: Result_138 = str;break;
                case 138: Result_139 = str;break;
                case 139: Result_140 = str;break;
                case 140: Result_141 = str;break;
                case 141: Result_142 = str;break;
                case 142: Result_143 = str;break;
                case 143: Result_144 = str;break;
                case 144: Result_145 = str;break;
                case 145: Result_146 = str;break;
                case 146: Result_147 = str;break;
                case 147: Result_148 = str;break;
                case 148: Result_149 = str;break;
                // Writing the same index twice keeps only the later code. Calling with index 149
                // and -1, then again with index 149 and 1, leaves Result_150 as "1".
                case 149: Result_150 = str;break;
                case 150: Result_151 = str;break;
                case 151: Result_152 = str;break;
                case 152: Result_153 = str;break;
                case 153: Result_154 = str;break;
                case 154: Result_155 = str;break;
                case 155: Result_156 = str;break;
                case 156: Result_157 = str;break;
                case 157: Result_158 = str;break;
                case 158: Result_159 = str;break;
                case 159: Result_160 = str;break;
                case 160: Result_161 = str;break;
                case 161: Result_162 = str;break;
                case 162: Result_163 = str;break;
                case 163: Result_164 = str;break;
                case 164: Result_165 = str;break;
                case 165: Result_166 = str;break;
                case 166: Result_167 = str;break;
                case 167: Result_168 = str;break;
                case 168: Result_169 = str;break;
                case 169: Result_170 = str;break;
                case 170: Result_171 = str;break;
                case 171: Result_172 = str;break;
                case 172: Result_173 = str;break;
                case 173: Result_174 = str;break;
                case 174: Result_175 = str;break;
                case 175: Result_176 = str;break;
                case 176: Result_177 = str;break;
                case 177: Result_178 = str;break;
                case 178: Result_179 = str;break;
                case 179: Result_180 = str;break;
                case 180: Result_181 = str;break;
                case 181: Result_182 = str;break;
                case 182: Result_183 = str;break;
                case 183: Result_184 = str;break;
                case 184: Result_185 = str;break;
                case 185: Result_186 = str;break;
                case 186: Result_187 = str;break;
                case 187: Result_188 = str;break;
                case 188: Result_189 = str;break;
                case 189: Result_190 = str;break;
                case 190: Result_191 = str;break;
                case 191: Result_192 = str;break;
                case 192: Result_193 = str;break;
                case 193: Result_194 = str;break;
                case 194: Result_195 = str;break;
                case 195: Result_196 = str;break;
                case 196: Result_197 = str;break;
                case 197: Result_198 = str;break;
                case 198: Result_199 = str;break;
                // Index 199 fills Result_200. Each slot is its own property, so setting one never
                // clears or alters a neighbouring slot.
                case 199: Result_200 = str;break;
                case 200: Result_201 = str;break;
                case 201: Result_202 = str;break;
                case 202: Result_203 = str;break;
                case 203: Result_204 = str;break;
                case 204: Result_205 = str;break;
                case 205: Result_206 = str;break;
                case 206: Result_207 = str;break;
                case 207: Result_208 = str;break;
                case 208: Result_209 = str;break;
                case 209: Result_210 = str;break;
                case 210: Result_211 = str;break;
                case 211: Result_212 = str;break;
                case 212: Result_213 = str;break;
                case 213: Result_214 = str;break;
                case 214: Result_215 = str;break;
                case 215: Result_216 = str;break;
                case 216: Result_217 = str;break;
                case 217: Result_218 = str;break;
                case 218: Result_219 = str;break;
                case 219: Result_220 = str;break;
                case 220: Result_221 = str;break;
                case 221: Result_222 = str;break;
                case 222: Result_223 = str;break;
                case 223: Result_224 = str;break;
                case 224: Result_225 = str;break;
                case 225: Result_226 = str;break;
                case 226: Result_227 = str;break;
                case 227: Result_228 = str;break;
                case 228: Result_229 = str;break;
                case 229: Result_230 = str;break;
                case 230: Result_231 = str;break;
                case 231: Result_232 = str;break;
                case 232: Result_233 = str;break;
                case 233: Result_234 = str;break;
                case 234: Result_235 = str;break;
                case 235: Result_236 = str;break;
                case 236: Result_237 = str;break;
                case 237: Result_238 = str;break;
                case 238: Result_239 = str;break;
                case 239: Result_240 = str;break;
                case 240: Result_241 = str;break;
                case 241: Result_242 = str;break;
                case 242: Result_243 = str;break;
                case 243: Result_244 = str;break;
                case 244: Result_245 = str;break;
                case 245: Result_246 = str;break;
                case 246: Result_247 = str;break;
                case 247: Result_248 = str;break;
                case 248: Result_249 = str;break;
                // Index 249, the midpoint of the valid range, writes Result_250. The break ends
                // the switch after one assignment, so a single call writes at most one slot.
                case 249: Result_250 = str;break;
                case 250: Result_251 = str;break;
                case 251: Result_252 = str;break;
                case 252: Result_253 = str;break;
                case 253: Result_254 = str;break;
                case 254: Result_255 = str;break;
                case 255: Result_256 = str;break;
                case 256: Result_257 = str;break;
                case 257: Result_258 = str;break;
                case 258: Result_259 = str;break;
                case 259: Result_260 = str;break;
                case 260: Result_261 = str;break;
                case 261: Result_262 = str;break;
                case 262: Result_263 = str;break;
                case 263: Result_264 = str;break;
                case 264: Result_265 = str;break;
                case 265: Result_266 = str;break;
                case 266: Result_267 = str;break;
                case 267: Result_268 = str;break;
                case 268: Result_269 = str;break;
                case 269: Result_270 = str;break;
                case 270: Result_271 = str;break;
                case 271: Result_272 = str;break;
                case 272: Result_273 = str;break;
                case 273: Result_274 = str;break;
                case 274: Result_275 = str;break;
                case 275: Result_276 = str;break;
                case 276: Result_277 = str;break;
                case 277: Result_278 = str;break;
                case 278: Result_279 = str;break;
                case 279: Result_280 = str;break;
                case 280: Result_281 = str;break;
                case 281: Result_282 = str;break;
                case 282: Result_283 = str;break;
                case 283: Result_284 = str;break;
                case 284: Result_285 = str;break;
                case 285: Result_286 = str;break;
                case 286: Result_287 = str;break;
                case 287: Result_288 = str;break;
                case 288: Result_289 = str;break;
                case 289: Result_290 = str;break;
                case 290: Result_291 = str;break;
                case 291: Result_292 = str;break;
                case 292: Result_293 = str;break;
                case 293: Result_294 = str;break;
                case 294: Result_295 = str;break;
                case 295: Result_296 = str;break;
                case 296: Result_297 = str;break;
                case 297: Result_298 = str;break;
                case 298: Result_299 = str;break;
                // Index 299 writes Result_300; with a code of -4 the slot holds the text "-4".
                case 299: Result_300 = str;break;
                case 300: Result_301 = str;break;
                case 301: Result_302 = str;break;
                case 302: Result_303 = str;break;
                case 303: Result_304 = str;break;
                case 304: Result_305 = str;break;
                case 305: Result_306 = str;break;
                case 306: Result_307 = str;break;
                case 307: Result_308 = str;break;
                case 308: Result_309 = str;break;
                case 309: Result_310 = str;break;
                case 310: Result_311 = str;break;
                case 311: Result_312 = str;break;
                case 312: Result_313 = str;break;
                case 313: Result_314 = str;break;
                case 314: Result_315 = str;break;
                case 315: Result_316 = str;break;
                case 316: Result_317 = str;break;
                case 317: Result_318 = str;break;
                case 318: Result_319 = str;break;
                case 319: Result_320 = str;break;
                case 320: Result_321 = str;break;
                case 321: Result_322 = str;break;
                case 322: Result_323 = str;break;
                case 323: Result_324 = str;break;
                case 324: Result_325 = str;break;
                case 325: Result_326 = str;break;
                case 326: Result_327 = str;break;
                case 327: Result_328 = str;break;
                case 328: Result_329 = str;break;
                case 329: Result_330 = str;break;
                case 330: Result_331 = str;break;
                case 331: Result_332 = str;break;
                case 332: Result_333 = str;break;
                case 333: Result_334 = str;break;
                case 334: Result_335 = str;break;
                case 335: Result_336 = str;break;
                case 336: Result_337 = str;break;
                case 337: Result_338 = str;break;
                case 338: Result_339 = str;break;
                case 339: Result_340 = str;break;
                case 340: Result_341 = str;break;
                case 341: Result_342 = str;break;
                case 342: Result_343 = str;break;
                case 343: Result_344 = str;break;
                case 344: Result_345 = str;break;
                case 345: Result_346 = str;break;
                case 346: Result_347 = str;break;
                case 347: Result_348 = str;break;
                case 348: Result_349 = str;break;
                // Index 349 gives Result_350. The slots are separate properties rather than an
                // array, so access by index works only through this switch. Adding a slot 501
                // would need a new property, a new case here and a new line in CopyResult.
                case 349: Result_350 = str;break;
                case 350: Result_351 = str;break;
                case 351: Result_352 = str;break;
                case 352: Result_353 = str;break;
                case 353: Result_354 = str;break;
                case 354: Result_355 = str;break;
                case 355: Result_356 = str;break;
                case 356: Result_357 = str;break;
                case 357: Result_358 = str;break;
                case 358: Result_359 = str;break;
                case 359: Result_360 = str;break;
                case 360: Result_361 = str;break;
                case 361: Result_362 = str;break;
                case 362: Result_363 = str;break;
                case 363: Result_364 = str;break;
                case 364: Result_365 = str;break;
                case 365: Result_366 = str;break;
                case 366: Result_367 = str;break;
                case 367: Result_368 = str;break;
                case 368: Result_369 = str;break;
                case 369: Result_370 = str;break;
                case 370: Result_371 = str;break;
                case 371: Result_372 = str;break;
                case 372: Result_373 = str;break;
                case 373: Result_374 = str;break;
                case 374: Result_375 = str;break;
                case 375: Result_376 = str;break;
                case 376: Result_377 = str;break;
                case 377: Result_378 = str;break;
                case 378: Result_379 = str;break;
                case 379: Result_380 = str;break;
                case 380: Result_381 = str;break;
                case 381: Result_382 = str;break;
                case 382: Result_383 = str;break;
                case 383: Result_384 = str;break;
                case 384: Result_385 = str;break;
                case 385: Result_386 = str;break;
                case 386: Result_387 = str;break;
                case 387: Result_388 = str;break;
                case 388: Result_389 = str;break;
                case 389: Result_390 = str;break;
                case 390: Result_391 = str;break;
                case 391: Result_392 = str;break;
                case 392: Result_393 = str;break;
                case 393: Result_394 = str;break;
                case 394: Result_395 = str;break;
                case 395: Result_396 = str;break;
                case 396: Result_397 = str;break;
                case 397: Result_398 = str;break;
                case 398: Result_399 = str;break;
                // Index 399 writes Result_400. Slots never written keep their default of null, so
                // a reader can tell a written "0" from an empty slot.
                case 399: Result_400 = str;break;
                case 400: Result_401 = str;break;
                case 401: Result_402 = str;break;
                case 402: Result_403 = str;break;
                case 403: Result_404 = str;break;
                case 404: Result_405 = str;break;
                case 405: Result_406 = str;break;
                case 406: Result_407 = str;break;
                case 407: Result_408 = str;break;
                case 408: Result_409 = str;break;
                case 409: Result_410 = str;break;
                case 410: Result_411 = str;break;
                case 411: Result_412 = str;break;
                case 412: Result_413 = str;break;
                case 413: Result_414 = str;break;
                case 414: Result_415 = str;break;
                case 415: Result_416 = str;break;
                case 416: Result_417 = str;break;
                case 417: Result_418 = str;break;
                case 418: Result_419 = str;break;
                case 419: Result_420 = str;break;
                case 420: Result_421 = str;break;
                case 421: Result_422 = str;break;
                case 422: Result_423 = str;break;
                case 423: Result_424 = str;break;
                case 424: Result_425 = str;break;
                case 425: Result_426 = str;break;
                case 426: Result_427 = str;break;
                case 427: Result_428 = str;break;
                case 428: Result_429 = str;break;
                case 429: Result_430 = str;break;
                case 430: Result_431 = str;break;
                case 431: Result_432 = str;break;
                case 432: Result_433 = str;break;
                case 433: Result_434 = str;break;
                case 434: Result_435 = str;break;
                case 435: Result_436 = str;break;
                case 436: Result_437 = str;break;
                case 437: Result_438 = str;break;
                case 438: Result_439 = str;break;
                case 439: Result_440 = str;break;
                case 440: Result_441 = str;break;
                case 441: Result_442 = str;break;
                case 442: Result_443 = str;break;
                case 443: Result_444 = str;break;
                case 444: Result_445 = str;break;
                case 445: Result_446 = str;break;
                case 446: Result_447 = str;break;
                case 447: Result_448 = str;break;
                case 448: Result_449 = str;break;
                // Index 449 reaches Result_450. The result slots are not linked to the ItemResults
                // list, so this call changes no ItemResult, even when that list has 450 or more
                // entries.
                case 449: Result_450 = str;break;
                case 450: Result_451 = str;break;
                case 451: Result_452 = str;break;
                case 452: Result_453 = str;break;
                case 453: Result_454 = str;break;
                case 454: Result_455 = str;break;
                case 455: Result_456 = str;break;
                case 456: Result_457 = str;break;
                case 457: Result_458 = str;break;
                case 458: Result_459 = str;break;
                case 459: Result_460 = str;break;
                case 460: Result_461 = str;break;
                case 461: Result_462 = str;break;
                case 462: Result_463 = str;break;
                case 463: Result_464 = str;break;
                case 464: Result_465 = str;break;
                case 465: Result_466 = str;break;
                case 466: Result_467 = str;break;
                case 467: Result_468 = str;break;
                case 468: Result_469 = str;break;
                case 469: Result_470 = str;break;
                case 470: Result_471 = str;break;
                case 471: Result_472 = str;break;
                case 472: Result_473 = str;break;
                case 473: Result_474 = str;break;
                case 474: Result_475 = str;break;
                case 475: Result_476 = str;break;
                case 476: Result_477 = str;break;
                case 477: Result_478 = str;break;
                case 478: Result_479 = str;break;
                case 479: Result_480 = str;break;
                case 480: Result_481 = str;break;
                case 481: Result_482 = str;break;
                case 482: Result_483 = str;break;
                case 483: Result_484 = str;break;
                case 484: Result_485 = str;break;
                case 485: Result_486 = str;break;
                case 486: Result_487 = str;break;
                case 487: Result_488 = str;break;
                case 488: Result_489 = str;break;
                case 489: Result_490 = str;break;
                case 490: Result_491 = str;break;
                case 491: Result_492 = str;break;
                case 492: Result_493 = str;break;
                case 493: Result_494 = str;break;
                case 494: Result_495 = str;break;
                case 495: Result_496 = str;break;
                case 496: Result_497 = str;break;
                case 497: Result_498 = str;break;
                case 498: Result_499 = str;break;
                // Index 499 is the highest index with a case and fills Result_500. Index 500
                // passes through the whole switch without writing anything.
                case 499: Result_500 = str;break;
            }
            // This is returned after any index, valid or not, so true means only that the method
            // finished. It is no evidence that a slot changed.
            return (true);
        }


        /// <summary>
        /// 項目別結果情報 データリスト
        /// </summary>
        private List<ItemResult> m_itemResults = new List<ItemResult>();

        /// <summary>
        /// 指定する数のItemResultを持つコンストラクタ
        /// </summary>
        /// <param name="count">項目数</param>
        public ConfigLogDeviceDetail(int count)
        {
            // The field initializer has already created an empty list before this body runs, so
            // the placeholders are appended to it. With count 3 the list holds three empty
            // ItemResult objects at indices 0 to 2. With count 0 or a negative count it stays
            // empty, and every later AddItemResult call fails on its index.
            AddItemElementsAll(count);
        }

        /// <summary>
        /// 結果サマリ値プロパティ
        /// </summary>
        public int ResultSummary
        {
            // ModelAndResult and CopyResult both read and write the summary through this property
            // rather than through m_resultSummary.
            get
            {
                // An instance whose summary was never set returns 0, the default of an int field.
                // That number equals SuccessExceptSupport in both enums.
                return (m_resultSummary);
            }
            // The setter stores any int without comparing it to MinResultValue or MaxResultValue,
            // so a value such as 7 is kept as is.
            set
            {
                m_resultSummary = value;
            }
        }

        /// <summary>
        /// 項目別結果情報 データリストアクセスプロパティ
        /// </summary>
        public List<ItemResult> ItemResults
        {
            // The getter hands out the list object itself. Callers that add, remove or edit
            // entries therefore change this instance's item results directly, and ItemTotalCount
            // then reports the new count.
            get
            {
                return (m_itemResults);
            }
            // The setter replaces the whole list, including the placeholders made by the
            // constructor. After a replacement, the indices AddItemResult accepts follow the new
            // list's Count. Assigning null makes AddItemResult, ItemTotalCount and
            // AddItemElementsAll throw NullReferenceException.
            set
            {
                m_itemResults = value;
            }
        }

        /// <summary>
        /// 指定された数のItemResultを追加
        /// </summary>
        /// <param name="count">追加する要素数</param>
        public void AddItemElementsAll(int count)
        {
            // The loop appends and never clears, so calls add up: count 3 followed by count 2
            // leaves five entries. A count of 0 or less skips the loop and adds nothing.
            while (count > 0)
            {
                // Each entry is a new object with ItemId, ItemStringId and Message null and Result
                // 0. An unfilled entry therefore looks the same as one filled with result 0 and
                // null texts.
                m_itemResults.Add(new ItemResult());
                // Counting down the parameter itself needs no separate loop variable, and the
                // caller's variable is unaffected because an int is passed by value.
                count--;        // 残りを減らす
            }
        }

        /// <summary>
        /// 単品アイテムの追加
        /// </summary>
        /// <param name="index">設定先のインデックス</param>
        /// <param name="id">項目ID</param>
        /// <param name="stringid">項目文字列ID</param>
        /// <param name="result">結果コード</param>
        /// <param name="message">メッセージ</param>
        public void AddItemResult(int index, string id, string stringid, int result, string message)
        {
            // This fills an existing placeholder and does not add one, so the list length is
            // unchanged. The index must lie between 0 and ItemTotalCount() - 1. With a three-entry
            // list, index 3 throws ArgumentOutOfRangeException from the List indexer before any
            // field is written.
            m_itemResults[index].ItemId = id;            
            // Calling again with the same index overwrites all four fields, so the last call wins
            // and no earlier value is kept.
            m_itemResults[index].ItemStringId = stringid;
            // The int result is stored as given, unlike SetResultToField, which turns its code
            // into text. A code of -6 stays the number -6 here.
            m_itemResults[index].Result = result;
            // A null message is stored as null; nothing replaces it with empty text.
            m_itemResults[index].Message = message;
        }

        /// <summary>
        /// 項目詳細の数を調査
        /// </summary>
        /// <returns>項目の個数</returns>
        public int ItemTotalCount()
        {
            // The count includes placeholders that were never filled. A detail built with count 10
            // reports 10 even before any AddItemResult call.
            return (m_itemResults.Count);
        }
        /// <summary>
        /// 指定したインスタンスから結果情報をコピー
        /// </summary>
        /// <param name="src">コピー元</param>
        public void CopyResult(ConfigLogDeviceDetail src)
        {
            // Only ResultSummary and the 500 Result_ slots are copied. ApplyGroup, MacAddress,
            // Model, Groups, AddedInfo, Serial, ResultIpAddress and ItemResults keep this
            // instance's values, so ModelAndResult then shows src's summary with this instance's
            // model. A null src throws NullReferenceException here, before any slot is changed.
            this.ResultSummary	= src.ResultSummary;
			// Each slot is copied to the slot with the same number. A code written into src with
			// SetResultToField(0, …) therefore appears here in Result_1.
			this.Result_1=src.Result_1;
			this.Result_2=src.Result_2;
			this.Result_3=src.Result_3;
			this.Result_4=src.Result_4;
			this.Result_5=src.Result_5;
			this.Result_6=src.Result_6;
			this.Result_7=src.Result_7;
			this.Result_8=src.Result_8;
			this.Result_9=src.Result_9;
			this.Result_10=src.Result_10;
			this.Result_11=src.Result_11;
			this.Result_12=src.Result_12;
			this.Result_13=src.Result_13;
			this.Result_14=src.Result_14;
			this.Result_15=src.Result_15;
			this.Result_16=src.Result_16;
			this.Result_17=src.Result_17;
			this.Result_18=src.Result_18;
			this.Result_19=src.Result_19;
			this.Result_20=src.Result_20;
			this.Result_21=src.Result_21;
			this.Result_22=src.Result_22;
			this.Result_23=src.Result_23;
			this.Result_24=src.Result_24;
			this.Result_25=src.Result_25;
			this.Result_26=src.Result_26;
			this.Result_27=src.Result_27;
			this.Result_28=src.Result_28;
			this.Result_29=src.Result_29;
			this.Result_30=src.Result_30;
			this.Result_31=src.Result_31;
			this.Result_32=src.Result_32;
			this.Result_33=src.Result_33;
			this.Result_34=src.Result_34;
			this.Result_35=src.Result_35;
			this.Result_36=src.Result_36;
			this.Result_37=src.Result_37;
			this.Result_38=src.Result_38;
			this.Result_39=src.Result_39;
			this.Result_40=src.Result_40;
			this.Result_41=src.Result_41;
			this.Result_42=src.Result_42;
			this.Result_43=src.Result_43;
			this.Result_44=src.Result_44;
			this.Result_45=src.Result_45;
			this.Result_46=src.Result_46;
			this.Result_47=src.Result_47;
			this.Result_48=src.Result_48;
			this.Result_49=src.Result_49;
			// Result_50 corresponds to index 49 in SetResultToField. The copy works by property
			// name, not by index, so no offset is applied here.
			this.Result_50=src.Result_50;
			this.Result_51=src.Result_51;
			this.Result_52=src.Result_52;
			this.Result_53=src.Result_53;
			this.Result_54=src.Result_54;
			this.Result_55=src.Result_55;
			this.Result_56=src.Result_56;
			this.Result_57=src.Result_57;
			this.Result_58=src.Result_58;
			this.Result_59=src.Result_59;
			this.Result_60=src.Result_60;
			this.Result_61=src.Result_61;
			this.Result_62=src.Result_62;
			this.Result_63=src.Result_63;
			this.Result_64=src.Result_64;
			this.Result_65=src.Result_65;
			this.Result_66=src.Result_66;
			this.Result_67=src.Result_67;
			this.Result_68=src.Result_68;
			this.Result_69=src.Result_69;
			this.Result_70=src.Result_70;
			this.Result_71=src.Result_71;
			this.Result_72=src.Result_72;
			this.Result_73=src.Result_73;
			this.Result_74=src.Result_74;
			this.Result_75=src.Result_75;
			this.Result_76=src.Result_76;
			this.Result_77=src.Result_77;
			this.Result_78=src.Result_78;
			this.Result_79=src.Result_79;
			this.Result_80=src.Result_80;
			this.Result_81=src.Result_81;
			this.Result_82=src.Result_82;
			this.Result_83=src.Result_83;
			this.Result_84=src.Result_84;
			this.Result_85=src.Result_85;
			this.Result_86=src.Result_86;
			this.Result_87=src.Result_87;
			this.Result_88=src.Result_88;
			this.Result_89=src.Result_89;
			this.Result_90=src.Result_90;
			this.Result_91=src.Result_91;
			this.Result_92=src.Result_92;
			this.Result_93=src.Result_93;
			this.Result_94=src.Result_94;
			this.Result_95=src.Result_95;
			this.Result_96=src.Result_96;
			this.Result_97=src.Result_97;
			this.Result_98=src.Result_98;
			this.Result_99=src.Result_99;
			// Strings are immutable and only the reference is assigned. A later SetResultToField
			// on src gives src's slot a new string and leaves Result_100 here unchanged.
			this.Result_100=src.Result_100;
			this.Result_101=src.Result_101;
			this.Result_102=src.Result_102;
			this.Result_103=src.Result_103;
			this.Result_104=src.Result_104;
			this.Result_105=src.Result_105;
			this.Result_106=src.Result_106;
			this.Result_107=src.Result_107;
			this.Result_108=src.Result_108;
			this.Result_109=src.Result_109;
			this.Result_110=src.Result_110;
			this.Result_111=src.Result_111;
			this.Result_112=src.Result_112;
			this.Result_113=src.Result_113;
			this.Result_114=src.Result_114;
			this.Result_115=src.Result_115;
			this.Result_116=src.Result_116;
			this.Result_117=src.Result_117;
			this.Result_118=src.Result_118;
			this.Result_119=src.Result_119;
			this.Result_120=src.Result_120;
			this.Result_121=src.Result_121;
			this.Result_122=src.Result_122;
			this.Result_123=src.Result_123;
			this.Result_124=src.Result_124;
			this.Result_125=src.Result_125;
			this.Result_126=src.Result_126;
			this.Result_127=src.Result_127;
			this.Result_128=src.Result_128;
			this.Result_129=src.Result_129;
			this.Result_130=src.Result_130;
			this.Result_131=src.Result_131;
			this.Result_132=src.Result_132;
			this.Result_133=src.Result_133;
			this.Result_134=src.Result_134;
			this.Result_135=src.Result_135;
			this.Result_136=src.Result_136;
			this.Result_137=src.Result_137;
			this.Result_138=src.Result_138;
			this.Result_139=src.Result_139;
			this.Result_140=src.Result_140;
			this.Result_141=src.Result_141;
			this.Result_142=src.Result_142;
			this.Result_143=src.Result_143;
			this.Result_144=src.Result_144;
			this.Result_145=src.Result_145;
			this.Result_146=src.Result_146;
			this.Result_147=src.Result_147;
			this.Result_148=src.Result_148;
			this.Result_149=src.Result_149;
			// A slot filled in this instance but null in src becomes null after the copy. Earlier
			// results held here are replaced, not merged with src's.
			this.Result_150=src.Result_150;
			this.Result_151=src.Result_151;
			this.Result_152=src.Result_152;
			this.Result_153=src.Result_153;
			this.Result_154=src.Result_154;
			this.Result_155=src.Result_155;
			this.Result_156=src.Result_156;
			this.Result_157=src.Result_157;
			this.Result_158=src.Result_158;
			this.Result_159=src.Result_159;
			this.Result_160=src.Result_160;
			this.Result_161=src.Result_161;
			this.Result_162=src.Result_162;
			this.Result_163=src.Result_163;
			this.Result_164=src.Result_164;
			this.Result_165=src.Result_165;
			this.Result_166=src.Result_166;
			this.Result_167=src.Result_167;
			this.Result_168=src.Result_168;
			this.Result_169=src.Result_169;
			this.Result_170=src.Result_170;
			this.Result_171=src.Result_171;
			this.Result_172=src.Result_172;
			this.Result_173=src.Result_173;
			this.Result_174=src.Result_174;
			this.Result_175=src.Result_175;
			this.Result_176=src.Result_176;
			this.Result_177=src.Result_177;
			this.Result_178=src.Result_178;
			this.Result_179=src.Result_179;
			this.Result_180=src.Result_180;
			this.Result_181=src.Result_181;
			this.Result_182=src.Result_182;
			this.Result_183=src.Result_183;
			this.Result_184=src.Result_184;
			this.Result_185=src.Result_185;
			this.Result_186=src.Result_186;
			this.Result_187=src.Result_187;
			this.Result_188=src.Result_188;
			this.Result_189=src.Result_189;
			this.Result_190=src.Result_190;
			this.Result_191=src.Result_191;
			this.Result_192=src.Result_192;
			this.Result_193=src.Result_193;
			this.Result_194=src.Result_194;
			this.Result_195=src.Result_195;
			this.Result_196=src.Result_196;
			this.Result_197=src.Result_197;
			this.Result_198=src.Result_198;
			this.Result_199=src.Result_199;
			// Result_200 follows the same one-to-one rule. Copying an instance onto itself
			// reassigns each slot its own value and changes nothing.
			this.Result_200=src.Result_200;
			this.Result_201=src.Result_201;
			this.Result_202=src.Result_202;
			this.Result_203=src.Result_203;
			this.Result_204=src.Result_204;
			this.Result_205=src.Result_205;
			this.Result_206=src.Result_206;
			this.Result_207=src.Result_207;
			this.Result_208=src.Result_208;
			this.Result_209=src.Result_209;
			this.Result_210=src.Result_210;
			this.Result_211=src.Result_211;
			this.Result_212=src.Result_212;
			this.Result_213=src.Result_213;
			this.Result_214=src.Result_214;
			this.Result_215=src.Result_215;
			this.Result_216=src.Result_216;
			this.Result_217=src.Result_217;
			this.Result_218=src.Result_218;
			this.Result_219=src.Result_219;
			this.Result_220=src.Result_220;
			this.Result_221=src.Result_221;
			this.Result_222=src.Result_222;
			this.Result_223=src.Result_223;
			this.Result_224=src.Result_224;
			this.Result_225=src.Result_225;
			this.Result_226=src.Result_226;
			this.Result_227=src.Result_227;
			this.Result_228=src.Result_228;
			this.Result_229=src.Result_229;
			this.Result_230=src.Result_230;
			this.Result_231=src.Result_231;
			this.Result_232=src.Result_232;
			this.Result_233=src.Result_233;
			this.Result_234=src.Result_234;
			this.Result_235=src.Result_235;
			this.Result_236=src.Result_236;
			this.Result_237=src.Result_237;
			this.Result_238=src.Result_238;
			this.Result_239=src.Result_239;
			this.Result_240=src.Result_240;
			this.Result_241=src.Result_241;
			this.Result_242=src.Result_242;
			this.Result_243=src.Result_243;
			this.Result_244=src.Result_244;
			this.Result_245=src.Result_245;
			this.Result_246=src.Result_246;
			this.Result_247=src.Result_247;
			this.Result_248=src.Result_248;
			this.Result_249=src.Result_249;
			this.Result_250=src.Result_250;
			this.Result_251=src.Result_251;
			this.Result_252=src.Result_252;
			this.Result_253=src.Result_253;
			this.Result_254=src.Result_254;
			this.Result_255=src.Result_255;
			this.Result_256=src.Result_256;
			this.Result_257=src.Result_257;
			this.Result_258=src.Result_258;
			this.Result_259=src.Result_259;
			this.Result_260=src.Result_260;
			this.Result_261=src.Result_261;
			this.Result_262=src.Result_262;
			this.Result_263=src.Result_263;
			this.Result_264=src.Result_264;
			this.Result_265=src.Result_265;
			this.Result_266=src.Result_266;
			this.Result_267=src.Result_267;
			this.Result_268=src.Result_268;
			this.Result_269=src.Result_269;
			this.Result_270=src.Result_270;
			this.Result_271=src.Result_271;
			this.Result_272=src.Result_272;
			this.Result_273=src.Result_273;
			this.Result_274=src.Result_274;
			this.Result_275=src.Result_275;
			this.Result_276=src.Result_276;
			this.Result_277=src.Result_277;
			this.Result_278=src.Result_278;
			this.Result_279=src.Result_279;
			this.Result_280=src.Result_280;
			this.Result_281=src.Result_281;
			this.Result_282=src.Result_282;
			this.Result_283=src.Result_283;
			this.Result_284=src.Result_284;
			this.Result_285=src.Result_285;
			this.Result_286=src.Result_286;
			this.Result_287=src.Result_287;
			this.Result_288=src.Result_288;
			this.Result_289=src.Result_289;
			this.Result_290=src.Result_290;
			this.Result_291=src.Result_291;
			this.Result_292=src.Result_292;
			this.Result_293=src.Result_293;
			this.Result_294=src.Result_294;
			this.Result_295=src.Result_295;
			this.Result_296=src.Result_296;
			this.Result_297=src.Result_297;
			this.Result_298=src.Result_298;
			this.Result_299=src.Result_299;
			// Result_300 is copied even when src never set it, since there is no null check. The
			// target thus ends up with exactly src's pattern of filled and empty slots.
			this.Result_300=src.Result_300;
			this.Result_301=src.Result_301;
			this.Result_302=src.Result_302;
			this.Result_303=src.Result_303;
			this.Result_304=src.Result_304;
			this.Result_305=src.Result_305;
			this.Result_306=src.Result_306;
			this.Result_307=src.Result_307;
			this.Result_308=src.Result_308;
			this.Result_309=src.Result_309;
			this.Result_310=src.Result_310;
			this.Result_311=src.Result_311;
			this.Result_312=src.Result_312;
			this.Result_313=src.Result_313;
			this.Result_314=src.Result_314;
			this.Result_315=src.Result_315;
			this.Result_316=src.Result_316;
			this.Result_317=src.Result_317;
			this.Result_318=src.Result_318;
			this.Result_319=src.Result_319;
			this.Result_320=src.Result_320;
			this.Result_321=src.Result_321;
			this.Result_322=src.Result_322;
			this.Result_323=src.Result_323;
			this.Result_324=src.Result_324;
			this.Result_325=src.Result_325;
			this.Result_326=src.Result_326;
			this.Result_327=src.Result_327;
			this.Result_328=src.Result_328;
			this.Result_329=src.Result_329;
			this.Result_330=src.Result_330;
			this.Result_331=src.Result_331;
			this.Result_332=src.Result_332;
			this.Result_333=src.Result_333;
			this.Result_334=src.Result_334;
			this.Result_335=src.Result_335;
			this.Result_336=src.Result_336;
			this.Result_337=src.Result_337;
			this.Result_338=src.Result_338;
			this.Result_339=src.Result_339;
			this.Result_340=src.Result_340;
			this.Result_341=src.Result_341;
			this.Result_342=src.Result_342;
			this.Result_343=src.Result_343;
			this.Result_344=src.Result_344;
			this.Result_345=src.Result_345;
			this.Result_346=src.Result_346;
			this.Result_347=src.Result_347;
			this.Result_348=src.Result_348;
			this.Result_349=src.Result_349;
			this.Result_350=src.Result_350;
			this.Result_351=src.Result_351;
			this.Result_352=src.Result_352;
			this.Result_353=src.Result_353;
			this.Result_354=src.Result_354;
			this.Result_355=src.Result_355;
			this.Result_356=src.Result_356;
			this.Result_357=src.Result_357;
			this.Result_358=src.Result_358;
			this.Result_359=src.Result_359;
			this.Result_360=src.Result_360;
			this.Result_361=src.Result_361;
			this.Result_362=src.Result_362;
			this.Result_363=src.Result_363;
			this.Result_364=src.Result_364;
			this.Result_365=src.Result_365;
			this.Result_366=src.Result_366;
			this.Result_367=src.Result_367;
			this.Result_368=src.Result_368;
			this.Result_369=src.Result_369;
			this.Result_370=src.Result_370;
			this.Result_371=src.Result_371;
			this.Result_372=src.Result_372;
			this.Result_373=src.Result_373;
			this.Result_374=src.Result_374;
			this.Result_375=src.Result_375;
			this.Result_376=src.Result_376;
			this.Result_377=src.Result_377;
			this.Result_378=src.Result_378;
			this.Result_379=src.Result_379;
			this.Result_380=src.Result_380;
			this.Result_381=src.Result_381;
			this.Result_382=src.Result_382;
			this.Result_383=src.Result_383;
			this.Result_384=src.Result_384;
			this.Result_385=src.Result_385;
			this.Result_386=src.Result_386;
			this.Result_387=src.Result_387;
			this.Result_388=src.Result_388;
			this.Result_389=src.Result_389;
			this.Result_390=src.Result_390;
			this.Result_391=src.Result_391;
			this.Result_392=src.Result_392;
			this.Result_393=src.Result_393;
			this.Result_394=src.Result_394;
			this.Result_395=src.Result_395;
			this.Result_396=src.Result_396;
			this.Result_397=src.Result_397;
			this.Result_398=src.Result_398;
			this.Result_399=src.Result_399;
			// Adding or removing a slot property means updating this list as well as the switch in
			// SetResultToField, or the two will disagree about which slots exist.
			this.Result_400=src.Result_400;
			this.Result_401=src.Result_401;
			this.Result_402=src.Result_402;
			this.Result_403=src.Result_403;
			this.Result_404=src.Result_404;
			this.Result_405=src.Result_405;
			this.Result_406=src.Result_406;
			this.Result_407=src.Result_407;
			this.Result_408=src.Result_408;
			this.Result_409=src.Result_409;
			this.Result_410=src.Result_410;
			this.Result_411=src.Result_411;
			this.Result_412=src.Result_412;
			this.Result_413=src.Result_413;
			this.Result_414=src.Result_414;
			this.Result_415=src.Result_415;
			this.Result_416=src.Result_416;
			this.Result_417=src.Result_417;
			this.Result_418=src.Result_418;
			this.Result_419=src.Result_419;
			this.Result_420=src.Result_420;
			this.Result_421=src.Result_421;
			this.Result_422=src.Result_422;
			this.Result_423=src.Result_423;
			this.Result_424=src.Result_424;
			this.Result_425=src.Result_425;
			this.Result_426=src.Result_426;
			this.Result_427=src.Result_427;
			this.Result_428=src.Result_428;
			this.Result_429=src.Result_429;
			this.Result_430=src.Result_430;
			this.Result_431=src.Result_431;
			this.Result_432=src.Result_432;
			this.Result_433=src.Result_433;
			this.Result_434=src.Result_434;
			this.Result_435=src.Result_435;
			this.Result_436=src.Result_436;
			this.Result_437=src.Result_437;
			this.Result_438=src.Result_438;
			this.Result_439=src.Result_439;
			this.Result_440=src.Result_440;
			this.Result_441=src.Result_441;
			this.Result_442=src.Result_442;
			this.Result_443=src.Result_443;
			this.Result_444=src.Result_444;
			this.Result_445=src.Result_445;
			this.Result_446=src.Result_446;
			this.Result_447=src.Result_447;
			this.Result_448=src.Result_448;
			this.Result_449=src.Result_449;
			this.Result_450=src.Result_450;
			this.Result_451=src.Result_451;
			this.Result_452=src.Result_452;
			this.Result_453=src.Result_453;
			this.Result_454=src.Result_454;
			this.Result_455=src.Result_455;
			this.Result_456=src.Result_456;
			this.Result_457=src.Result_457;
			this.Result_458=src.Result_458;
			this.Result_459=src.Result_459;
			this.Result_460=src.Result_460;
			this.Result_461=src.Result_461;
			this.Result_462=src.Result_462;
			this.Result_463=src.Result_463;
			this.Result_464=src.Result_464;
			this.Result_465=src.Result_465;
			this.Result_466=src.Result_466;
			this.Result_467=src.Result_467;
			this.Result_468=src.Result_468;
			this.Result_469=src.Result_469;
			this.Result_470=src.Result_470;
			this.Result_471=src.Result_471;
			this.Result_472=src.Result_472;
			this.Result_473=src.Result_473;
			this.Result_474=src.Result_474;
			this.Result_475=src.Result_475;
			this.Result_476=src.Result_476;
			this.Result_477=src.Result_477;
			this.Result_478=src.Result_478;
			this.Result_479=src.Result_479;
			this.Result_480=src.Result_480;
			this.Result_481=src.Result_481;
			this.Result_482=src.Result_482;
			this.Result_483=src.Result_483;
			this.Result_484=src.Result_484;
			this.Result_485=src.Result_485;
			this.Result_486=src.Result_486;
			this.Result_487=src.Result_487;
			this.Result_488=src.Result_488;
			this.Result_489=src.Result_489;
			this.Result_490=src.Result_490;
			this.Result_491=src.Result_491;
			this.Result_492=src.Result_492;
			this.Result_493=src.Result_493;
			this.Result_494=src.Result_494;
			this.Result_495=src.Result_495;
			this.Result_496=src.Result_496;
			this.Result_497=src.Result_497;
			this.Result_498=src.Result_498;
			this.Result_499=src.Result_499;
			// Result_500 is the last slot copied. After this line every Result_ value and
			// ResultSummary match src, while ItemResults still refers to this instance's own list.
			this.Result_500=src.Result_500;
        }
    }
}
