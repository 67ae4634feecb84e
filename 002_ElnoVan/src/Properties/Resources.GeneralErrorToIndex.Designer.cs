namespace ElnoVan.Properties
{
    using System;
    
    
    /// <summary>
    ///   指定された型の強いリソース、ローカライズされた文字列などを検索するためのリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して、自動生成されました。
    //  ドキュメントを編集するには 
    // プロパティ、ResGen を実行するか、または VS.NET プロジェクトを再ビルドします。
    // をご覧ください。
    public partial class Resources
    {
        
        public static string GENERAL_ERROR_VALUE_26MORE_393LESS
        {
            get
            {
                return ResourceManager.GetString("GENERAL_ERROR_VALUE_26MORE_393LESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   %1 は 50.8mm より大きく %2 は 215.9mm 未満です
        ///   を検索します。
        /// </summary>
        public static string GENERAL_ERROR_VALUE_50_8MORE_215_9LESS
        {
            get
            {
                return ResourceManager.GetString("GENERAL_ERROR_VALUE_50_8MORE_215_9LESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   %1 は 50.8mm より大きく %2 は 393.7mm 未満です
        ///   を検索します。
        /// </summary>
        public static string GENERAL_ERROR_VALUE_50_8MORE_393_7LESS
        {
            get
            {
                return ResourceManager.GetString("GENERAL_ERROR_VALUE_50_8MORE_393_7LESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   %1 は 50.8mm より大きく %2 は 914.4mm 未満です
        ///   を検索します。
        /// </summary>
        public static string GENERAL_ERROR_VALUE_50_8MORE_914_4LESS
        {
            get
            {
                return ResourceManager.GetString("GENERAL_ERROR_VALUE_50_8MORE_914_4LESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   %1 は -5.0 より大きく %2 は 5.0 未満です
        ///   を検索します。
        /// </summary>
        public static string GENERAL_ERROR_VALUE_M5_0MORE_5_0LESS
        {
            get
            {
                return ResourceManager.GetString("GENERAL_ERROR_VALUE_M5_0MORE_5_0LESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///     エクスポート
        ///   を検索します。
        /// </summary>
        public static string GENERAL_EXPORT
        {
            get
            {
                return ResourceManager.GetString("GENERAL_EXPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///     ファイル
        ///   を検索します。
        /// </summary>
        public static string GENERAL_FILE
        {
            get
            {
                return ResourceManager.GetString("GENERAL_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   *.csv
        ///   を検索します。
        /// </summary>
        public static string GENERAL_FILE_EXTENSION_CSV
        {
            get
            {
                return ResourceManager.GetString("GENERAL_FILE_EXTENSION_CSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   *.ene
        ///   を検索します。
        /// </summary>
        public static string GENERAL_FILE_EXTENSION_ENE
        {
            get
            {
                return ResourceManager.GetString("GENERAL_FILE_EXTENSION_ENE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   *.ENE;*.CSV
        ///   を検索します。
        /// </summary>
        public static string GENERAL_FILE_EXTENSION_ENE_CSV
        {
            get
            {
                return ResourceManager.GetString("GENERAL_FILE_EXTENSION_ENE_CSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   *.slk
        ///   を検索します。
        /// </summary>
        public static string GENERAL_FILE_EXTENSION_SLK
        {
            get
            {
                return ResourceManager.GetString("GENERAL_FILE_EXTENSION_SLK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   *.SLK;*.CSV
        ///   を検索します。
        /// </summary>
        public static string GENERAL_FILE_EXTENSION_SLK_CSV
        {
            get
            {
                return ResourceManager.GetString("GENERAL_FILE_EXTENSION_SLK_CSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///    ファイルを開く
        ///   を検索します。
        /// </summary>
        public static string GENERAL_FILEOPEN
        {
            get
            {
                return ResourceManager.GetString("GENERAL_FILEOPEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///    csvファイル(*.csv)|*.csv
        ///   を検索します。
        /// </summary>
        public static string GENERAL_FILEOPEN_FILETYPE_CSV
        {
            get
            {
                return ResourceManager.GetString("GENERAL_FILEOPEN_FILETYPE_CSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///    dataファイル(*.ene)|*.ENE
        ///   を検索します。
        /// </summary>
        public static string GENERAL_FILEOPEN_FILETYPE_ENE
        {
            get
            {
                return ResourceManager.GetString("GENERAL_FILEOPEN_FILETYPE_ENE", resourceCulture);
            }
        }
        
        /// <summary>
        ///    データファイル(*.ENE;*.CSV)|*.ENE;*.CSV
        ///   を検索します。
        /// </summary>
        public static string GENERAL_FILEOPEN_FILETYPE_ENE_CSV
        {
            get
            {
                return ResourceManager.GetString("GENERAL_FILEOPEN_FILETYPE_ENE_CSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///    symファイル(*.slk)|*.SLK
        ///   を検索します。
        /// </summary>
        public static string GENERAL_FILEOPEN_FILETYPE_SYLK
        {
            get
            {
                return ResourceManager.GetString("GENERAL_FILEOPEN_FILETYPE_SYLK", resourceCulture);
            }
        }
        
        /// <summary>
        ///    データファイル(*.SLK;*.CSV)|*.SLK;*.CSV
        ///   を検索します。
        /// </summary>
        public static string GENERAL_FILEOPEN_FILETYPE_SYLK_CSV
        {
            get
            {
                return ResourceManager.GetString("GENERAL_FILEOPEN_FILETYPE_SYLK_CSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   すべてのファイル（*.*）|*.*
        ///   を検索します。
        /// </summary>
        public static string GENERAL_FILTER_ALL
        {
            get
            {
                return ResourceManager.GetString("GENERAL_FILTER_ALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   すべてのファイル（*.*）|*.*
        ///   を検索します。
        /// </summary>
        public static string GENERAL_FILTER_ALL_EXT
        {
            get
            {
                return ResourceManager.GetString("GENERAL_FILTER_ALL_EXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PEMまたはDER（*.pem;*.der）|*.pem;*.der|すべてのファイル（*.*）|*.*
        ///   を検索します。
        /// </summary>
        public static string GENERAL_FILTER_DER
        {
            get
            {
                return ResourceManager.GetString("GENERAL_FILTER_DER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PEMまたはDER|*.pem;*.der|すべてのファイル|*.*
        ///   を検索します。
        /// </summary>
        public static string GENERAL_FILTER_DER_EXT
        {
            get
            {
                return ResourceManager.GetString("GENERAL_FILTER_DER_EXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PEMまたはDER（*.pem;*.staple.der;*.der）|*.pem;*.staple.der;*.der|すべてのファイル（*.*）|*.*
        ///   を検索します。
        /// </summary>
        public static string GENERAL_FILTER_PEM
        {
            get
            {
                return ResourceManager.GetString("GENERAL_FILTER_PEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PEMまたはDER（*.pem;*.der）|*.pem;*.der|すべてのファイル（*.*）|*.*
        ///   を検索します。
        /// </summary>
        public static string GENERAL_FILTER_PEM_DER
        {
            get
            {
                return ResourceManager.GetString("GENERAL_FILTER_PEM_DER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PEMまたはDER|*.pem;*.der|すべてのファイル|*.*
        ///   を検索します。
        /// </summary>
        public static string GENERAL_FILTER_PEM_DER_EXT
        {
            get
            {
                return ResourceManager.GetString("GENERAL_FILTER_PEM_DER_EXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PEMファイル|*.pem;*.crt;*.cer;*.key;*.staple.der;*.der|すべてのファイル|*.*
        ///   を検索します。
        /// </summary>
        public static string GENERAL_FILTER_PEM_EXT
        {
            get
            {
                return ResourceManager.GetString("GENERAL_FILTER_PEM_EXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   終了
        ///   を検索します。
        /// </summary>
        public static string GENERAL_FINISH
        {
            get
            {
                return ResourceManager.GetString("GENERAL_FINISH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   高
        ///   を検索します。
        /// </summary>
        public static string GENERAL_HIGH
        {
            get
            {
                return ResourceManager.GetString("GENERAL_HIGH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   時間
        ///   を検索します。
        /// </summary>
        public static string GENERAL_HOURS
        {
            get
            {
                return ResourceManager.GetString("GENERAL_HOURS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ID :
        ///   を検索します。
        /// </summary>
        public static string GENERAL_ID
        {
            get
            {
                return ResourceManager.GetString("GENERAL_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///     インポート
        ///   を検索します。
        /// </summary>
        public static string GENERAL_IMPORT
        {
            get
            {
                return ResourceManager.GetString("GENERAL_IMPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   個別
        ///   を検索します。
        /// </summary>
        public static string GENERAL_INDIVIDUAL
        {
            get
            {
                return ResourceManager.GetString("GENERAL_INDIVIDUAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///    追加
        ///   を検索します。
        /// </summary>
        public static string GENERAL_INSERT
        {
            get
            {
                return ResourceManager.GetString("GENERAL_INSERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   大
        ///   を検索します。
        /// </summary>
        public static string GENERAL_LARGE
        {
            get
            {
                return ResourceManager.GetString("GENERAL_LARGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///    読込
        ///   を検索します。
        /// </summary>
        public static string GENERAL_LOAD
        {
            get
            {
                return ResourceManager.GetString("GENERAL_LOAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   長
        ///   を検索します。
        /// </summary>
        public static string GENERAL_LONG
        {
            get
            {
                return ResourceManager.GetString("GENERAL_LONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   低
        ///   を検索します。
        /// </summary>
        public static string GENERAL_LOW
        {
            get
            {
                return ResourceManager.GetString("GENERAL_LOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   手入力
        ///   を検索します。
        /// </summary>
        public static string GENERAL_MANUAL
        {
            get
            {
                return ResourceManager.GetString("GENERAL_MANUAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   中
        ///   を検索します。
        /// </summary>
        public static string GENERAL_MEDIUM
        {
            get
            {
                return ResourceManager.GetString("GENERAL_MEDIUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   分
        ///   を検索します。
        /// </summary>
        public static string GENERAL_MINUTES
        {
            get
            {
                return ResourceManager.GetString("GENERAL_MINUTES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   分
        ///   を検索します。
        /// </summary>
        public static string GENERAL_MINUTES_SHORT
        {
            get
            {
                return ResourceManager.GetString("GENERAL_MINUTES_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///     名前
        ///   を検索します。
        /// </summary>
        public static string GENERAL_NAME
        {
            get
            {
                return ResourceManager.GetString("GENERAL_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///     新しいパスワード:
        ///   を検索します。
        /// </summary>
        public static string GENERAL_NEWPASSWORD
        {
            get
            {
                return ResourceManager.GetString("GENERAL_NEWPASSWORD", resourceCulture);
            }
        }
        
        /// <summary>
        ///    ＞＞
        ///   を検索します。
        /// </summary>
        public static string GENERAL_NEXT
        {
            get
            {
                return ResourceManager.GetString("GENERAL_NEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///     いいえ
        ///   を検索します。
        /// </summary>
        public static string GENERAL_NO
        {
            get
            {
                return ResourceManager.GetString("GENERAL_NO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実行しない
        ///   を検索します。
        /// </summary>
        public static string GENERAL_NOTDO
        {
            get
            {
                return ResourceManager.GetString("GENERAL_NOTDO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   拒否
        ///   を検索します。
        /// </summary>
        public static string GENERAL_NOTPERMIT
        {
            get
            {
                return ResourceManager.GetString("GENERAL_NOTPERMIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   未使用
        ///   を検索します。
        /// </summary>
        public static string GENERAL_NOUSE
        {
            get
            {
                return ResourceManager.GetString("GENERAL_NOUSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///     番号
        ///   を検索します。
        /// </summary>
        public static string GENERAL_NUMBER
        {
            get
            {
                return ResourceManager.GetString("GENERAL_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///    無効
        ///   を検索します。
        /// </summary>
        public static string GENERAL_OFF
        {
            get
            {
                return ResourceManager.GetString("GENERAL_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///     OK
        ///   を検索します。
        /// </summary>
        public static string GENERAL_OK
        {
            get
            {
                return ResourceManager.GetString("GENERAL_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///    有効
        ///   を検索します。
        /// </summary>
        public static string GENERAL_ON
        {
            get
            {
                return ResourceManager.GetString("GENERAL_ON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   パスワード
        ///   を検索します。
        /// </summary>
        public static string GENERAL_PASSWORD
        {
            get
            {
                return ResourceManager.GetString("GENERAL_PASSWORD", resourceCulture);
            }
        }
        
        /// <summary>
        ///     パスワード(確認):
        ///   を検索します。
        /// </summary>
        public static string GENERAL_PASSWORD_CONF
        {
            get
            {
                return ResourceManager.GetString("GENERAL_PASSWORD_CONF", resourceCulture);
            }
        }
        
        /// <summary>
        ///    パスワード変更
        ///   を検索します。
        /// </summary>
        public static string GENERAL_PASSWORD_TITLE
        {
            get
            {
                return ResourceManager.GetString("GENERAL_PASSWORD_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///    ペースト
        ///   を検索します。
        /// </summary>
        public static string GENERAL_PASTE
        {
            get
            {
                return ResourceManager.GetString("GENERAL_PASTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   許可
        ///   を検索します。
        /// </summary>
        public static string GENERAL_PERMIT
        {
            get
            {
                return ResourceManager.GetString("GENERAL_PERMIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///    ＜＜
        ///   を検索します。
        /// </summary>
        public static string GENERAL_PREV
        {
            get
            {
                return ResourceManager.GetString("GENERAL_PREV", resourceCulture);
            }
        }
        
        /// <summary>
        ///     登録
        ///   を検索します。
        /// </summary>
        public static string GENERAL_REGIST
        {
            get
            {
                return ResourceManager.GetString("GENERAL_REGIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///     解除
        ///   を検索します。
        /// </summary>
        public static string GENERAL_RELEASE
        {
            get
            {
                return ResourceManager.GetString("GENERAL_RELEASE", resourceCulture);
            }
        }
        
        /// <summary>
        ///     すべて削除
        ///   を検索します。
        /// </summary>
        public static string GENERAL_REMOVEALL
        {
            get
            {
                return ResourceManager.GetString("GENERAL_REMOVEALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   省略
        ///   を検索します。
        /// </summary>
        public static string GENERAL_RESTOMIT
        {
            get
            {
                return ResourceManager.GetString("GENERAL_RESTOMIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///    秒
        ///   を検索します。
        /// </summary>
        public static string GENERAL_SECONDS
        {
            get
            {
                return ResourceManager.GetString("GENERAL_SECONDS", resourceCulture);
            }
        }
        
        /// <summary>
        ///    秒
        ///   を検索します。
        /// </summary>
        public static string GENERAL_SECONDS_SHORT
        {
            get
            {
                return ResourceManager.GetString("GENERAL_SECONDS_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///     選択
        ///   を検索します。
        /// </summary>
        public static string GENERAL_SELECT
        {
            get
            {
                return ResourceManager.GetString("GENERAL_SELECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   セミコロン
        ///   を検索します。
        /// </summary>
        public static string GENERAL_SEMICOLON
        {
            get
            {
                return ResourceManager.GetString("GENERAL_SEMICOLON", resourceCulture);
            }
        }
        
        /// <summary>
        ///    製造番号
        ///   を検索します。
        /// </summary>
        public static string GENERAL_SERIALNUMBER
        {
            get
            {
                return ResourceManager.GetString("GENERAL_SERIALNUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   設定
        ///   を検索します。
        /// </summary>
        public static string GENERAL_SET
        {
            get
            {
                return ResourceManager.GetString("GENERAL_SET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   初期値
        ///   を検索します。
        /// </summary>
        public static string GENERAL_SETTING
        {
            get
            {
                return ResourceManager.GetString("GENERAL_SETTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///    OFFで固定
        ///   を検索します。
        /// </summary>
        public static string GENERAL_SETTING_OFF
        {
            get
            {
                return ResourceManager.GetString("GENERAL_SETTING_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///    ONで固定
        ///   を検索します。
        /// </summary>
        public static string GENERAL_SETTING_ON
        {
            get
            {
                return ResourceManager.GetString("GENERAL_SETTING_ON", resourceCulture);
            }
        }
        
        /// <summary>
        ///     固定
        ///   を検索します。
        /// </summary>
        public static string GENERAL_SETTING_VALUE
        {
            get
            {
                return ResourceManager.GetString("GENERAL_SETTING_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///    限定
        ///   を検索します。
        /// </summary>
        public static string GENERAL_SETTING_VALUE2
        {
            get
            {
                return ResourceManager.GetString("GENERAL_SETTING_VALUE2", resourceCulture);
            }
        }
        
        /// <summary>
        ///    #（ハッシュ）
        ///   を検索します。
        /// </summary>
        public static string GENERAL_SHARP
        {
            get
            {
                return ResourceManager.GetString("GENERAL_SHARP", resourceCulture);
            }
        }
        
        /// <summary>
        ///     短い
        ///   を検索します。
        /// </summary>
        public static string GENERAL_SHORT
        {
            get
            {
                return ResourceManager.GetString("GENERAL_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   スラッシュ
        ///   を検索します。
        /// </summary>
        public static string GENERAL_SLASH
        {
            get
            {
                return ResourceManager.GetString("GENERAL_SLASH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   小
        ///   を検索します。
        /// </summary>
        public static string GENERAL_SMALL
        {
            get
            {
                return ResourceManager.GetString("GENERAL_SMALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   半角空白　またはスペース
        ///   を検索します。
        /// </summary>
        public static string GENERAL_SPACE
        {
            get
            {
                return ResourceManager.GetString("GENERAL_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   成功
        ///   を検索します。
        /// </summary>
        public static string GENERAL_SUCCESS
        {
            get
            {
                return ResourceManager.GetString("GENERAL_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///    実行結果
        ///   を検索します。
        /// </summary>
        public static string GENERAL_TEST_RESULT
        {
            get
            {
                return ResourceManager.GetString("GENERAL_TEST_RESULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   外部ツール
        ///   を検索します。
        /// </summary>
        public static string GENERAL_TOOL_TITLE
        {
            get
            {
                return ResourceManager.GetString("GENERAL_TOOL_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///     種類
        ///   を検索します。
        /// </summary>
        public static string GENERAL_TYPE
        {
            get
            {
                return ResourceManager.GetString("GENERAL_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   解除
        ///   を検索します。
        /// </summary>
        public static string GENERAL_UNSET
        {
            get
            {
                return ResourceManager.GetString("GENERAL_UNSET", resourceCulture);
            }
        }
        
        /// <summary>
        ///    ▲
        ///   を検索します。
        /// </summary>
        public static string GENERAL_UP
        {
            get
            {
                return ResourceManager.GetString("GENERAL_UP", resourceCulture);
            }
        }
        
        /// <summary>
        ///    更新
        ///   を検索します。
        /// </summary>
        public static string GENERAL_UPDATE
        {
            get
            {
                return ResourceManager.GetString("GENERAL_UPDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   使用
        ///   を検索します。
        /// </summary>
        public static string GENERAL_USE
        {
            get
            {
                return ResourceManager.GetString("GENERAL_USE", resourceCulture);
            }
        }
        
        /// <summary>
        ///    10件
        ///   を検索します。
        /// </summary>
        public static string GENERAL_VALUE_10
        {
            get
            {
                return ResourceManager.GetString("GENERAL_VALUE_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///    10秒
        ///   を検索します。
        /// </summary>
        public static string GENERAL_VALUE_10_SECOND
        {
            get
            {
                return ResourceManager.GetString("GENERAL_VALUE_10_SECOND", resourceCulture);
            }
        }
        
        /// <summary>
        ///    120件
        ///   を検索します。
        /// </summary>
        public static string GENERAL_VALUE_120
        {
            get
            {
                return ResourceManager.GetString("GENERAL_VALUE_120", resourceCulture);
            }
        }
        
        /// <summary>
        ///    180件
        ///   を検索します。
        /// </summary>
        public static string GENERAL_VALUE_180
        {
            get
            {
                return ResourceManager.GetString("GENERAL_VALUE_180", resourceCulture);
            }
        }
        
        /// <summary>
        ///    180秒
        ///   を検索します。
        /// </summary>
        public static string GENERAL_VALUE_180_SECOND
        {
            get
            {
                return ResourceManager.GetString("GENERAL_VALUE_180_SECOND", resourceCulture);
            }
        }
        
        /// <summary>
        ///    20件
        ///   を検索します。
        /// </summary>
        public static string GENERAL_VALUE_20
        {
            get
            {
                return ResourceManager.GetString("GENERAL_VALUE_20", resourceCulture);
            }
        }
        
        /// <summary>
        ///    240件
        ///   を検索します。
        /// </summary>
        public static string GENERAL_VALUE_240
        {
            get
            {
                return ResourceManager.GetString("GENERAL_VALUE_240", resourceCulture);
            }
        }
        
        /// <summary>
        ///    3 0件
        ///   を検索します。
        /// </summary>
        public static string GENERAL_VALUE_30
        {
            get
            {
                return ResourceManager.GetString("GENERAL_VALUE_30", resourceCulture);
            }
        }
        
        /// <summary>
        ///    30秒
        ///   を検索します。
        /// </summary>
        public static string GENERAL_VALUE_30_SECOND
        {
            get
            {
                return ResourceManager.GetString("GENERAL_VALUE_30_SECOND", resourceCulture);
            }
        }
        
        /// <summary>
        ///    300件
        ///   を検索します。
        /// </summary>
        public static string GENERAL_VALUE_300
        {
            get
            {
                return ResourceManager.GetString("GENERAL_VALUE_300", resourceCulture);
            }
        }
        
        /// <summary>
        ///    300秒
        ///   を検索します。
        /// </summary>
        public static string GENERAL_VALUE_300_SECOND
        {
            get
            {
                return ResourceManager.GetString("GENERAL_VALUE_300_SECOND", resourceCulture);
            }
        }
        
        /// <summary>
        ///    40件
        ///   を検索します。
        /// </summary>
        public static string GENERAL_VALUE_40
        {
            get
            {
                return ResourceManager.GetString("GENERAL_VALUE_40", resourceCulture);
            }
        }
        
        /// <summary>
        ///    5件
        ///   を検索します。
        /// </summary>
        public static string GENERAL_VALUE_5
        {
            get
            {
                return ResourceManager.GetString("GENERAL_VALUE_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///    50件
        ///   を検索します。
        /// </summary>
        public static string GENERAL_VALUE_50
        {
            get
            {
                return ResourceManager.GetString("GENERAL_VALUE_50", resourceCulture);
            }
        }
        
        /// <summary>
        ///    60件
        ///   を検索します。
        /// </summary>
        public static string GENERAL_VALUE_60
        {
            get
            {
                return ResourceManager.GetString("GENERAL_VALUE_60", resourceCulture);
            }
        }
        
        /// <summary>
        ///    60秒
        ///   を検索します。
        /// </summary>
        public static string GENERAL_VALUE_60_SECOND
        {
            get
            {
                return ResourceManager.GetString("GENERAL_VALUE_60_SECOND", resourceCulture);
            }
        }
        
        /// <summary>
        ///     はい
        ///   を検索します。
        /// </summary>
        public static string GENERAL_YES
        {
            get
            {
                return ResourceManager.GetString("GENERAL_YES", resourceCulture);
            }
        }
        
        /// <summary>
        ///    リモートパネルを非表示
        ///   を検索します。
        /// </summary>
        public static string HIDE_REMOTE_PANEL
        {
            get
            {
                return ResourceManager.GetString("HIDE_REMOTE_PANEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   キャラクタ単位のグラフィック
        ///   を検索します。
        /// </summary>
        public static string I239X_ALTGRAPHICS
        {
            get
            {
                return ResourceManager.GetString("I239X_ALTGRAPHICS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   global::System.String の新しいローカライズされた文字列を検索します。
        /// </summary>
        public static string I239X_AUTOCR
        {
            get
            {
                return ResourceManager.GetString("I239X_AUTOCR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   global::System.String の新しいローカライズされた文字列を検索します。
        /// </summary>
        public static string I239X_AUTOLF
        {
            get
            {
                return ResourceManager.GetString("I239X_AUTOLF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ビットイメージ
        ///   を検索します。
        /// </summary>
        public static string I239X_BITIMAGE
        {
            get
            {
                return ResourceManager.GetString("I239X_BITIMAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///    ダーク
        ///   を検索します。
        /// </summary>
        public static string I239X_BITIMAGE_DARK
        {
            get
            {
                return ResourceManager.GetString("I239X_BITIMAGE_DARK", resourceCulture);
            }
        }
        
        /// <summary>
        ///    ライト
        ///   を検索します。
        /// </summary>
        public static string I239X_BITIMAGE_LIGHT
        {
            get
            {
                return ResourceManager.GetString("I239X_BITIMAGE_LIGHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///    文字コード
        ///   を検索します。
        /// </summary>
        public static string I239X_CHARSET
        {
            get
            {
                return ResourceManager.GetString("I239X_CHARSET", resourceCulture);
            }
        }
        
        /// <summary>
        ///    コードページ
        ///   を検索します。
        /// </summary>
        public static string I239X_CODEPAGE
        {
            get
            {
                return ResourceManager.GetString("I239X_CODEPAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///    フォント
        ///   を検索します。
        /// </summary>
        public static string I239X_FONT
        {
            get
            {
                return ResourceManager.GetString("I239X_FONT", resourceCulture);
            }
        }
        
        /// <summary>
        ///    通常
        ///   を検索します。
        /// </summary>
        public static string I239X_FONT_1
        {
            get
            {
                return ResourceManager.GetString("I239X_FONT_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    標準
        ///   を検索します。
        /// </summary>
        public static string I239X_FONT_10
        {
            get
            {
                return ResourceManager.GetString("I239X_FONT_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Special（F)
        ///   を検索します。
        /// </summary>
        public static string I239X_FONT_11
        {
            get
            {
                return ResourceManager.GetString("I239X_FONT_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Special（G)
        ///   を検索します。
        /// </summary>
        public static string I239X_FONT_12
        {
            get
            {
                return ResourceManager.GetString("I239X_FONT_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Condensed
        ///   を検索します。
        /// </summary>
        public static string I239X_FONT_13
        {
            get
            {
                return ResourceManager.GetString("I239X_FONT_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///    太字
        ///   を検索します。
        /// </summary>
        public static string I239X_FONT_2
        {
            get
            {
                return ResourceManager.GetString("I239X_FONT_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///    半細字
        ///   を検索します。
        /// </summary>
        public static string I239X_FONT_6
        {
            get
            {
                return ResourceManager.GetString("I239X_FONT_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///    ピッチ（文字幅）
        ///   を検索します。
        /// </summary>
        public static string I239X_PITCH
        {
            get
            {
                return ResourceManager.GetString("I239X_PITCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///    通常
        ///   を検索します。
        /// </summary>
        public static string I239X_PITCH_1
        {
            get
            {
                return ResourceManager.GetString("I239X_PITCH_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    標準
        ///   を検索します。
        /// </summary>
        public static string I239X_PITCH_2
        {
            get
            {
                return ResourceManager.GetString("I239X_PITCH_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///    大
        ///   を検索します。
        /// </summary>
        public static string I239X_PITCH_3
        {
            get
            {
                return ResourceManager.GetString("I239X_PITCH_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///    特大
        ///   を検索します。
        /// </summary>
        public static string I239X_PITCH_4
        {
            get
            {
                return ResourceManager.GetString("I239X_PITCH_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///    極特大
        ///   を検索します。
        /// </summary>
        public static string I239X_PITCH_5
        {
            get
            {
                return ResourceManager.GetString("I239X_PITCH_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///    極特大 特
        ///   を検索します。
        /// </summary>
        public static string I239X_PITCH_6
        {
            get
            {
                return ResourceManager.GetString("I239X_PITCH_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///    極特大 極
        ///   を検索します。
        /// </summary>
        public static string I239X_PITCH_7
        {
            get
            {
                return ResourceManager.GetString("I239X_PITCH_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///    さらに設定
        ///   を検索します。
        /// </summary>
        public static string I239X_SETTING_GRP
        {
            get
            {
                return ResourceManager.GetString("I239X_SETTING_GRP", resourceCulture);
            }
        }
        
        /// <summary>
        ///    テキスト
        ///   を検索します。
        /// </summary>
        public static string I239X_TEXT
        {
            get
            {
                return ResourceManager.GetString("I239X_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///    上部余白の制御
        ///   を検索します。
        /// </summary>
        public static string I239X_TOPMARGIN
        {
            get
            {
                return ResourceManager.GetString("I239X_TOPMARGIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///    0（ゼロ）文字
        ///   を検索します。
        /// </summary>
        public static string I239X_ZEROCHAR
        {
            get
            {
                return ResourceManager.GetString("I239X_ZEROCHAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///    iBeacon 設定
        ///   を検索します。
        /// </summary>
        public static string IBEACON_CONF
        {
            get
            {
                return ResourceManager.GetString("IBEACON_CONF", resourceCulture);
            }
        }
        
        public static string IBEACON_DEVICE_SEARCH
        {
            get
            {
                return ResourceManager.GetString("IBEACON_DEVICE_SEARCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///    ICMPv6拡張ヘッダ封入機能
        ///   を検索します。
        /// </summary>
        public static string ICMPv6_ENABLE
        {
            get
            {
                return ResourceManager.GetString("ICMPv6_ENABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///    IDアドレス解析使用時の機能
        ///   を検索します。
        /// </summary>
        public static string ICMPv6_SETTTING_GRP
        {
            get
            {
                return ResourceManager.GetString("ICMPv6_SETTTING_GRP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ユーザ情報を追加します。よろしいですか？」
        ///   を検索します。
        /// </summary>
        public static string IMPORT_ACCESSLIMIT_CONF_MSG
        {
            get
            {
                return ResourceManager.GetString("IMPORT_ACCESSLIMIT_CONF_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「データベース更新進捗中です。且つ接続チェックが始った場合は強制停止を実施してもよろしいですか？」
        ///   を検索します。
        /// </summary>
        public static string IMPORT_CANCEL_MSG
        {
            get
            {
                return ResourceManager.GetString("IMPORT_CANCEL_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///    ユーザー接続チェック実施中
        ///   を検索します。
        /// </summary>
        public static string IMPORT_CANCEL_TITLE
        {
            get
            {
                return ResourceManager.GetString("IMPORT_CANCEL_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   更新完了
        ///   を検索します。
        /// </summary>
        public static string IMPORT_COMPLETE
        {
            get
            {
                return ResourceManager.GetString("IMPORT_COMPLETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   接続チェック
        ///   を検索します。
        /// </summary>
        public static string IMPORT_CONNECTING_MSG
        {
            get
            {
                return ResourceManager.GetString("IMPORT_CONNECTING_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エントリーNo
        ///   を検索します。
        /// </summary>
        public static string IMPORT_DETAIL__NO_
        {
            get
            {
                return ResourceManager.GetString("IMPORT_DETAIL__NO_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   設定
        ///   を検索します。
        /// </summary>
        public static string IMPORT_DETAIL_DETAIL
        {
            get
            {
                return ResourceManager.GetString("IMPORT_DETAIL_DETAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   項目名
        ///   を検索します。
        /// </summary>
        public static string IMPORT_DETAIL_ITEMNAME
        {
            get
            {
                return ResourceManager.GetString("IMPORT_DETAIL_ITEMNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   NO
        ///   を検索します。
        /// </summary>
        public static string IMPORT_DETAIL_NO_
        {
            get
            {
                return ResourceManager.GetString("IMPORT_DETAIL_NO_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   設定値
        ///   を検索します。
        /// </summary>
        public static string IMPORT_DETAIL_VALUE
        {
            get
            {
                return ResourceManager.GetString("IMPORT_DETAIL_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラー項目詳細
        ///   を検索します。
        /// </summary>
        public static string IMPORT_ERRORDETAIL
        {
            get
            {
                return ResourceManager.GetString("IMPORT_ERRORDETAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   全項目
        ///   を検索します。
        /// </summary>
        public static string IMPORT_ERRORDETAIL_ALLITEMS
        {
            get
            {
                return ResourceManager.GetString("IMPORT_ERRORDETAIL_ALLITEMS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラーメッセージ
        ///   を検索します。
        /// </summary>
        public static string IMPORT_ERRORDETAIL_ERROR_MSG
        {
            get
            {
                return ResourceManager.GetString("IMPORT_ERRORDETAIL_ERROR_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラー発生セル
        ///   を検索します。
        /// </summary>
        public static string IMPORT_ERRORDETAIL_MSG
        {
            get
            {
                return ResourceManager.GetString("IMPORT_ERRORDETAIL_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「%1を開くことに失敗しました。」
        ///   を検索します。
        /// </summary>
        public static string IMPORT_FILE_ERROR
        {
            get
            {
                return ResourceManager.GetString("IMPORT_FILE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「%1を開くことに失敗しました。データ形式に誤りがあります。」
        ///   を検索します。
        /// </summary>
        public static string IMPORT_FILE_FORMAT_ERROR
        {
            get
            {
                return ResourceManager.GetString("IMPORT_FILE_FORMAT_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「%1にデータ形式に誤りがあります。」
        ///   を検索します。
        /// </summary>
        public static string IMPORT_FILE_FORMAT_ERROR_2
        {
            get
            {
                return ResourceManager.GetString("IMPORT_FILE_FORMAT_ERROR_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「エントリー数は100以下に設定してください。」
        ///   を検索します。
        /// </summary>
        public static string IMPORT_INPUT_ENTRYNUM_ERROR
        {
            get
            {
                return ResourceManager.GetString("IMPORT_INPUT_ENTRYNUM_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「開始行番号は終了行番号以下に設定してください。」
        ///   を検索します。
        /// </summary>
        public static string IMPORT_INPUT_ERROR
        {
            get
            {
                return ResourceManager.GetString("IMPORT_INPUT_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「グループ所属は正規グループにしてください。」
        ///   を検索します。
        /// </summary>
        public static string IMPORT_INPUT_GROUPEMPTY_ERROR
        {
            get
            {
                return ResourceManager.GetString("IMPORT_INPUT_GROUPEMPTY_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   成功
        ///   を検索します。
        /// </summary>
        public static string IMPORT_LAUSER_COMPLETE
        {
            get
            {
                return ResourceManager.GetString("IMPORT_LAUSER_COMPLETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ユーザー情報を追加します。よろしいですか？
        ///   を検索します。
        /// </summary>
        public static string IMPORT_LAUSER_CONF_MSG_ADD
        {
            get
            {
                return ResourceManager.GetString("IMPORT_LAUSER_CONF_MSG_ADD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ユーザー情報を全置換えます。\n本当に実行しますか
        ///   を検索します。
        /// </summary>
        public static string IMPORT_LAUSER_CONF_MSG_REPLACEALL
        {
            get
            {
                return ResourceManager.GetString("IMPORT_LAUSER_CONF_MSG_REPLACEALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラーメッセージ
        ///   を検索します。
        /// </summary>
        public static string IMPORT_LAUSER_ERRORDETAIL_ERROR_MSG
        {
            get
            {
                return ResourceManager.GetString("IMPORT_LAUSER_ERRORDETAIL_ERROR_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   インポート方法
        ///   を検索します。
        /// </summary>
        public static string IMPORT_LAUSER_IMPORTMETHOD
        {
            get
            {
                return ResourceManager.GetString("IMPORT_LAUSER_IMPORTMETHOD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   インポート元
        ///   を検索します。
        /// </summary>
        public static string IMPORT_LAUSER_IMPORTSOURCE
        {
            get
            {
                return ResourceManager.GetString("IMPORT_LAUSER_IMPORTSOURCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   インポート元
        ///   を検索します。
        /// </summary>
        public static string IMPORT_LAUSER_IMPORTSRC
        {
            get
            {
                return ResourceManager.GetString("IMPORT_LAUSER_IMPORTSRC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定ディレクトリ名と一致するグループを指定できます。
        ///   を検索します。
        /// </summary>
        public static string IMPORT_LAUSER_LDAP_ADDRESS
        {
            get
            {
                return ResourceManager.GetString("IMPORT_LAUSER_LDAP_ADDRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   仮の設定でインポートすると、既存グループ情報が削除されます。
        ///   を検索します。
        /// </summary>
        public static string IMPORT_LAUSER_LDAP_ADDRESS_MSG
        {
            get
            {
                return ResourceManager.GetString("IMPORT_LAUSER_LDAP_ADDRESS_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取込み設定
        ///   を検索します。
        /// </summary>
        public static string IMPORT_LAUSER_LDAP_SETTING
        {
            get
            {
                return ResourceManager.GetString("IMPORT_LAUSER_LDAP_SETTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LDAPサーバーの設定(任意)
        ///   を検索します。
        /// </summary>
        public static string IMPORT_LAUSER_LDAPSERVER_SETTING
        {
            get
            {
                return ResourceManager.GetString("IMPORT_LAUSER_LDAPSERVER_SETTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「%1を開くことに失敗しました。パスワードが違います。」
        ///   を検索します。
        /// </summary>
        public static string IMPORT_PASSWORD_ERROR
        {
            get
            {
                return ResourceManager.GetString("IMPORT_PASSWORD_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   もっと詳しく
        ///   を検索します。
        /// </summary>
        public static string IMPORT_READMORE
        {
            get
            {
                return ResourceManager.GetString("IMPORT_READMORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   設定ファイルのパス
        ///   を検索します。
        /// </summary>
        public static string IMPORT_READMORE_PATH
        {
            get
            {
                return ResourceManager.GetString("IMPORT_READMORE_PATH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   インポート元
        ///   を検索します。
        /// </summary>
        public static string IMPORT_SRC_PATH
        {
            get
            {
                return ResourceManager.GetString("IMPORT_SRC_PATH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   更新中です
        ///   を検索します。
        /// </summary>
        public static string IMPORT_UPDATING_MSG
        {
            get
            {
                return ResourceManager.GetString("IMPORT_UPDATING_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   検証結果
        ///   を検索します。
        /// </summary>
        public static string IMPORT_VERIFRESULT
        {
            get
            {
                return ResourceManager.GetString("IMPORT_VERIFRESULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   取込内容を修正します。
        ///   を検索します。
        /// </summary>
        public static string IMPORT_VERIFRESULT_EDIT
        {
            get
            {
                return ResourceManager.GetString("IMPORT_VERIFRESULT_EDIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラー項目詳細
        ///   を検索します。
        /// </summary>
        public static string IMPORT_VERIFRESULT_ERRORDETAIL
        {
            get
            {
                return ResourceManager.GetString("IMPORT_VERIFRESULT_ERRORDETAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラー情報
        ///   を検索します。
        /// </summary>
        public static string IMPORT_VERIFRESULT_ERRORINFO
        {
            get
            {
                return ResourceManager.GetString("IMPORT_VERIFRESULT_ERRORINFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「データチェック中にエラーが発生しました。「%1」を修正してからインポートしてください。」
        ///   を検索します。
        /// </summary>
        public static string IMPORT_VERIFRESULT_FINISH_ERROR
        {
            get
            {
                return ResourceManager.GetString("IMPORT_VERIFRESULT_FINISH_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「少なくとも1つのエントリーが正しい場合は、エラーエントリーをスキップして正しいエントリーだけをインポートすることが可能です。」
        ///   を検索します。
        /// </summary>
        public static string IMPORT_VERIFRESULT_FINISH_MSG
        {
            get
            {
                return ResourceManager.GetString("IMPORT_VERIFRESULT_FINISH_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「エラー情報が存在しているために、正しいエントリーだけをインポートすることができません。マスルールを修正してからインポートしてください。」
        ///   を検索します。
        /// </summary>
        public static string IMPORT_VERIFRESULT_FINISH_MSG2
        {
            get
            {
                return ResourceManager.GetString("IMPORT_VERIFRESULT_FINISH_MSG2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「エントリーの取込み準備完了です。インポートしてください。」
        ///   を検索します。
        /// </summary>
        public static string IMPORT_VERIFRESULT_FINISH_NO_ERROR
        {
            get
            {
                return ResourceManager.GetString("IMPORT_VERIFRESULT_FINISH_NO_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   インポート情報
        ///   を検索します。
        /// </summary>
        public static string IMPORT_VERIFRESULT_IMPORTINFO
        {
            get
            {
                return ResourceManager.GetString("IMPORT_VERIFRESULT_IMPORTINFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   修正完了後ユーザーマスタ設定を上書き保存します。
        ///   を検索します。
        /// </summary>
        public static string IMPORT_VERIFRESULT_IMPORTINFO_EDIT
        {
            get
            {
                return ResourceManager.GetString("IMPORT_VERIFRESULT_IMPORTINFO_EDIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   検証結果の詳細説明
        ///   を検索します。
        /// </summary>
        public static string IMPORT_VERIFRESULT_READMORE
        {
            get
            {
                return ResourceManager.GetString("IMPORT_VERIFRESULT_READMORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   チェック中です
        ///   を検索します。
        /// </summary>
        public static string IMPORT_VERIFYING_MSG
        {
            get
            {
                return ResourceManager.GetString("IMPORT_VERIFYING_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   1
        ///   を検索します。
        /// </summary>
        public static string Index1
        {
            get
            {
                return ResourceManager.GetString("Index1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   10
        ///   を検索します。
        /// </summary>
        public static string Index10
        {
            get
            {
                return ResourceManager.GetString("Index10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   100
        ///   を検索します。
        /// </summary>
        public static string Index100
        {
            get
            {
                return ResourceManager.GetString("Index100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   1000
        ///   を検索します。
        /// </summary>
        public static string Index1000
        {
            get
            {
                return ResourceManager.GetString("Index1000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   1001
        ///   を検索します。
        /// </summary>
        public static string Index1001
        {
            get
            {
                return ResourceManager.GetString("Index1001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   1002
        ///   を検索します。
        /// </summary>
        public static string Index1002
        {
            get
            {
                return ResourceManager.GetString("Index1002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   1003
        ///   を検索します。
        /// </summary>
        public static string Index1003
        {
            get
            {
                return ResourceManager.GetString("Index1003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   1004
        ///   を検索します。
        /// </summary>
        public static string Index1004
        {
            get
            {
                return ResourceManager.GetString("Index1004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   1005
        ///   を検索します。
        /// </summary>
        public static string Index1005
        {
            get
            {
                return ResourceManager.GetString("Index1005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   1006
        ///   を検索します。
        /// </summary>
        public static string Index1006
        {
            get
            {
                return ResourceManager.GetString("Index1006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   1007
        ///   を検索します。
        /// </summary>
        public static string Index1007
        {
            get
            {
                return ResourceManager.GetString("Index1007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   1008
        ///   を検索します。
        /// </summary>
        public static string Index1008
        {
            get
            {
                return ResourceManager.GetString("Index1008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   1009
        ///   を検索します。
        /// </summary>
        public static string Index1009
        {
            get
            {
                return ResourceManager.GetString("Index1009", resourceCulture);
            }
        }
    }
}
