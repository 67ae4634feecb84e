/*
 * Holds the values gathered for the device picked in the device list: its ID, whether information
 * is still being fetched or has failed, and whether newer firmware exists on the server, with that
 * version. It also holds the device image. It has no behaviour beyond plain get/set properties.
 */
using System.Windows.Media.Imaging;

namespace ElnoVan.ViewModel.BindData
{
    /// <summary>
    /// デバイスリストでSelectedItemChangedイベント発生時のデータの一時格納データクラスです
    /// </summary>
    public class DeviceTmpData
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DeviceTmpData()
        {
            this.DeviceID = null;
            // The three flags are nullable but start as false rather than null; the ID, version
            // and image start as null.
            this.IsWaitState = false;
            this.IsFailedSetting = false;
            this.IsExistLatestFW = false;
            this.LatestFirmwareVersion = null;
            this.UnitImage = null;
        }

        #region プロパティ
        /// <summary>
        /// デバイスID
        /// </summary>
        public string DeviceID { set; get; }

        /// <summary>
        /// 情報取得中かどうか
        /// </summary>
        public bool? IsWaitState { set; get; }

        /// <summary>
        /// 失敗表示をするかどうか
        /// </summary>
        public bool? IsFailedSetting { set; get; }

        /// <summary>
        /// サーバのフォルダ内に最新ファームが存在するかどうか
        /// </summary>
        public bool? IsExistLatestFW { set; get; }

        /// <summary>
        /// サーバのFirmフォルダにある最新のファームのバージョン
        /// </summary>
        public string LatestFirmwareVersion { set; get; }

        /// <summary>
        /// デバイスのイメージ
        /// </summary>
        public BitmapImage UnitImage { set; get; }
        #endregion
    }


}
