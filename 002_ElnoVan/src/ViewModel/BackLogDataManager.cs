/*
 * Keeps the back-log devices in three views tied together by device ID: the original Device
 * objects in one dictionary, per-device temporary flags in a second dictionary, and display rows
 * in an observable collection for a grid. SetBackLogDevice turns a Device into a row, gets or
 * creates that device's temporary entry, and copies the entry's flags onto the row. It then
 * inserts or replaces the row, and only after that records the Device. DeleteBackLogDevice removes
 * the ID from all three views. One shared instance is reached through Instance, and each
 * collection is guarded by its own lock object.
 */
using Mivolix.EDAdmin.ComLib.Dto.Device;
using ElnoVan.Common;
using ElnoVan.ViewModel.BindData;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ElnoVan.ViewModel
{
    public sealed class BackLogDataManager : ViewModelBase
    {
        //
        // メンバ
        //
        #region メンバ
        
        //
        // static
        //
        #region static

        // ロック
        private static object m_SyncRoot = new object();
        /// <summary>
        /// Marked volatile so that a thread reading the field outside the lock in Instance sees a
        /// fully constructed object, which the double-checked locking there depends on.
        /// </summary>
        private static volatile BackLogDataManager m_Instance;

        // ロック
        private static object m_LockDeviceList = new object();
        /// <summary>
        /// With m_LockDeviceList above, each collection has its own lock: m_LockDeviceList guards
        /// m_BackLogDeviceList, m_LockDeviceDict guards m_BackLogDeviceDict, and m_LockTmpDataDict
        /// guards m_BackLogDeviceTmpDataDict.
        /// </summary>
        private static object m_LockDeviceDict = new object();
        private static object m_LockTmpDataDict = new object();
        #endregion


        // バインド情報
        private System.Collections.ObjectModel.ObservableCollection<DataGridDevice> m_MainDeviceList = new System.Collections.ObjectModel.ObservableCollection<DataGridDevice>();
        /// <summary>
        /// Grid rows, kept at one per device ID by UpdateDataGridDevice; each row carries the flags
        /// merged from the temporary data when the row was written.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<DataGridDevice> m_BackLogDeviceList = new System.Collections.ObjectModel.ObservableCollection<DataGridDevice>();

        // プリンター情報
        private Dictionary<string, Device> m_BackLogDeviceDict = new Dictionary<string, Device>();
        /// <summary>
        /// Holds the wait-state, failed-setting and latest-firmware flags per device;
        /// SetBackLogDevice reuses an existing entry instead of resetting it, so the flags outlive
        /// re-registration of the same device.
        /// </summary>
        private Dictionary<string, DeviceTmpData> m_BackLogDeviceTmpDataDict = new Dictionary<string, DeviceTmpData>();
        #endregion

        //
        // プロパティ
        //
        #region プロパティ

        public static BackLogDataManager Instance
        {
            get
            {
                // The outer null check avoids taking the lock once the instance exists; the inner
                // check, inside the lock, stops two threads that both saw null from each creating
                // an instance.
                if (m_Instance == null)
                {
                    lock (m_SyncRoot)
                    {
                        if (m_Instance == null)
                        {
                            m_Instance = new BackLogDataManager();
                        }
                    }
                }
                return m_Instance;
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<DataGridDevice> MainDeviceList
        {
            get
            {
                return this.m_MainDeviceList;
            }
            set
            {
                this.m_MainDeviceList = value;
            }
        }
        public System.Collections.ObjectModel.ObservableCollection<DataGridDevice> BackLogDeviceList
        {
            get
            {
                return this.m_BackLogDeviceList;
            }
            set
            {
                this.m_BackLogDeviceList = value;
            }
        }

        public Dictionary<string, Device> BackLogDeviceDict
        {
            get
            {
                // Builds a new dictionary of copies made by BindDataManager.CopyDeviceClass, so
                // callers can read or change the result without holding m_LockDeviceDict and
                // without touching the stored Devices; null values are skipped and each copy is
                // keyed by its own DeviceId.
                Dictionary<string, Device> tmpDict = new Dictionary<string, Device>();
                lock (m_LockDeviceDict)
                {
                    foreach (var row in this.m_BackLogDeviceDict.Values)
                    {
                        if (row == null)
                        {
                            continue;
                        }
                        Device tmpDevice = BindDataManager.Instance.CopyDeviceClass(row);
                        tmpDict.Add(tmpDevice.DeviceId, tmpDevice);
                    }
                }
                return tmpDict;
            }
        }

        // 外部AP用情報テーブルプロパティ
        public Dictionary<string, DeviceTmpData> BackLogDeviceTmpDataDict
        {
            get
            {
                lock (m_LockTmpDataDict)
                {
                    // Hands out the stored dictionary itself, not a copy; the lock covers only
                    // reading the reference, so anything the caller then does with the dictionary
                    // happens outside this lock.
                    return this.m_BackLogDeviceTmpDataDict;
                }
            }
        }
        #endregion

        //
        // メソッド
        //
        #region メソッド
        
        //
        // パブリック
        //
        #region パブリック

        /// <summary>
        /// プリンター情報を登録する
        /// </summary>
        /// <param name="baseItem">プリンター情報</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool SetBackLogDevice(Device baseItem)
        {
            // Steps run in a fixed order: conversion, temporary entry, flag merge, grid update,
            // then the Device dictionary. A failure at any step returns false and skips the later
            // steps, but a temporary entry created before a later failure stays in place.
            DataGridDevice gridItem = new DataGridDevice();

            // プリンタ情報をグリッド表示用情報へ変換
            if (DeviceListConverter.ConvertDevice(ref gridItem, baseItem) == false)
            {
                return false;
            }

            // 登録デバイス取得
            string deviceId = gridItem.DeviceID;

            // 一時情報の取得
            DeviceTmpData tmpItem = new DeviceTmpData();
            // An unknown DeviceID gets a fresh DeviceTmpData with default flags; a known one
            // reuses the stored entry, so flags set earlier carry over into the new row.
            lock (m_LockTmpDataDict)
            {
                if (!m_BackLogDeviceTmpDataDict.ContainsKey(deviceId))
                {
                    tmpItem.DeviceID = deviceId;
                    m_BackLogDeviceTmpDataDict.Add(deviceId, tmpItem);
                }
                else
                {
                    tmpItem = m_BackLogDeviceTmpDataDict[deviceId];
                }
            }

            // バインド用一時情報を合わせる
            if (AddBackLogDeviceTmpData(ref gridItem, tmpItem) == false)
            {
                return false;
            }

            // グリッド表示用情報の登録
            if (UpdateDataGridDevice(gridItem) == false)
            {
                return false;
            }

            // インスタンス情報の登録
            lock (m_LockDeviceDict)
            {
                // The Device is stored only after its grid row is in place, replacing any earlier
                // Device held under the same ID.
                if (!m_BackLogDeviceDict.ContainsKey(deviceId))
                {
                    m_BackLogDeviceDict.Add(deviceId, baseItem);
                }
                else
                {
                    m_BackLogDeviceDict[deviceId] = baseItem;
                }
            }

            return true;
        }

        /// <summary>
        /// プリンター情報を削除する
        /// </summary>
        /// <param name="deviceId">プリンターID</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool DeleteBackLogDevice(string deviceId)
        {
            bool result = false;

            // Device情報取得
            lock (m_LockDeviceDict)
            {
                if (this.m_BackLogDeviceDict.ContainsKey(deviceId))
                {
                    this.m_BackLogDeviceDict.Remove(deviceId);
                    result = true;
                }
                else
                {
                    result = false;
                }
            }

            // 一時情報 削除
            this.DeleteBackLogDeviceTmpData(deviceId);

            // グリッド情報 削除
            result = DeleteDataGridDevice(deviceId) && result;

            // DeleteDataGridDevice is evaluated before result in the && expression, so the grid
            // row is removed even when the Device was not registered. True comes back only when
            // both the Device entry and the row existed; whether a temporary entry was removed
            // does not affect the result.
            return result;
        }
        #endregion


        //
        // プライベート
        //
        #region プライベート

        /// <summary>
        /// プリンタ情報（画面表示用）を設定する
        /// </summary>
        /// <param name="gridItem">プリンタ情報（画面表示用）</param>
        /// <returns>true:成功 false:失敗</returns>
        private bool UpdateDataGridDevice(DataGridDevice gridItem)
        {
            int index = -1;

            lock (m_LockDeviceList)
            {
                // FirstOrDefault on an int sequence yields 0 both when the match is the first row
                // and when nothing matches, so the index 0 case is checked again below.
                index = this.m_BackLogDeviceList
                            .Select((item, i) => new { Index = i, Value = item })
                            .Where(item => item.Value.DeviceID.Equals(gridItem.DeviceID))
                            .Select(item => item.Index)
                            .FirstOrDefault();
            }

            // 存在しない場合は、1件目のアイテムか調査する
            if (index == 0)
            {
                // Row 0 is replaced only if it really has this DeviceID; an empty list, or a
                // different ID at row 0, means the device is new, and the row is appended.
                // Example: rows A, B and incoming C give index 0; row 0 is A, so C is added as row
                // 2.
                if ((m_BackLogDeviceList.Count == 0) || (m_BackLogDeviceList[index].DeviceID != gridItem.DeviceID))
                {
                    lock (m_LockDeviceList)
                    {
                        this.m_BackLogDeviceList.Add(gridItem);
                    }
                }
                else
                {
                    lock (m_LockDeviceList)
                    {
                        // 抽出したデバイスへ更新
                        this.m_BackLogDeviceList[index] = gridItem;
                    }
                }
            }
            // 存在する場合は、抽出したデバイスへ更新
            else if (index > 0)
            {
                // A positive index can only come from a real match, so the row is replaced in
                // place and keeps its position in the grid.
                lock (m_LockDeviceList)
                {
                    // 抽出したデバイスへ更新
                    this.m_BackLogDeviceList[index] = gridItem;
                }
            }
            else
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// プリンタ情報（画面表示用）を削除する
        /// </summary>
        /// <param name="deviceId">デバイスID</param>
        /// <returns>true:成功 false:失敗</returns>
        private bool DeleteDataGridDevice(string deviceId)
        {
            // Same lookup as in UpdateDataGridDevice: index 0 means either a match in the first
            // row or no match at all.
            int index = this.m_BackLogDeviceList
                        .Select((item, i) => new { Index = i, Value = item })
                        .Where(item => item.Value.DeviceID.Equals(deviceId))
                        .Select(item => item.Index)
                        .FirstOrDefault();

            // 存在しない場合は、1件目のアイテムか調査する
            if (index == 0)
            {
                // Gives false when the list is empty or row 0 holds another ID. Example: rows A, B
                // and ID C give index 0; row 0 is A, so nothing is removed.
                if ((m_BackLogDeviceList.Count == 0) || (m_BackLogDeviceList[index].DeviceID != deviceId))
                {
                    return false;
                }
                lock (m_LockDeviceList)
                {
                    this.m_BackLogDeviceList.RemoveAt(index);
                }
            }
            // 存在する場合は、抽出したデバイスを削除
            else if (index > 0)
            {
                lock (m_LockDeviceList)
                {
                    this.m_BackLogDeviceList.RemoveAt(index);
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 端末情報画面一時情報を登録する
        /// </summary>
        /// <param name="tmpItem">端末情報画面一時情報</param>
        /// <returns>true:成功 false:失敗</returns>
        private bool SetBackLogDeviceTmpData(DeviceTmpData tmpItem)
        {
            // 存在しない場合は、エラー
            if (!m_BackLogDeviceDict.ContainsKey(tmpItem.DeviceID))
            {
                // Temporary data is accepted only for a device already present in the Device
                // dictionary; otherwise nothing is stored.
                return false;
            }

            // 登録済の場合は置換
            lock (m_LockTmpDataDict)
            {
                if (!m_BackLogDeviceTmpDataDict.ContainsKey(tmpItem.DeviceID))
                {
                    m_BackLogDeviceTmpDataDict.Add(tmpItem.DeviceID, tmpItem);
                }
                else
                {
                    m_BackLogDeviceTmpDataDict[tmpItem.DeviceID] = tmpItem;
                }
            }

            // Re-registers the stored Device, so its grid row is rebuilt and picks up the new
            // flags through AddBackLogDeviceTmpData; that call's result is returned.
            return SetBackLogDevice(m_BackLogDeviceDict[tmpItem.DeviceID]);
        }

        /// <summary>
        /// バインド用一時情報を合わせる
        /// </summary>
        /// <param name="gridItem">プリンタ情報（画面表示用）</param>
        /// <param name="tmpItem">端末情報画面一時情報</param>
        /// <returns>true:成功 false:失敗</returns>
        private bool AddBackLogDeviceTmpData(ref DataGridDevice gridItem, DeviceTmpData tmpItem)
        {
            // Flags are copied only when both IDs match; otherwise the row is left unchanged and
            // the false result stops SetBackLogDevice before the grid is touched.
            if (gridItem.DeviceID == tmpItem.DeviceID)
            {
                gridItem.IsWaitState = tmpItem.IsWaitState;
                gridItem.IsFailedSetting = tmpItem.IsFailedSetting;
                gridItem.IsExistLatestFW = tmpItem.IsExistLatestFW;
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 端末情報画面一時情報を削除する
        /// </summary>
        /// <param name="deviceId">デバイスID</param>
        /// <returns>true:成功 false:失敗</returns>
        private bool DeleteBackLogDeviceTmpData(string deviceId)
        {
            lock (m_LockTmpDataDict)
            {
                // Returns false when no entry exists for the ID; DeleteBackLogDevice does not use
                // this result.
                if (this.m_BackLogDeviceTmpDataDict.ContainsKey(deviceId))
                {
                    this.m_BackLogDeviceTmpDataDict.Remove(deviceId);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// プリンタ情報（画面表示用）のディープコピーを作成する
        /// </summary>
        /// <param name="original">オリジナル</param>
        /// <returns>コピー後のインスタンス</returns>
        private static DataGridDevice CopyDataGridDeviceClass(DataGridDevice original)
        {
            DataGridDevice copyClass = new DataGridDevice();

            // Reads each property that GetProperties returns from original and writes it onto a
            // new DataGridDevice; values of reference type are assigned, not cloned, so both
            // objects share them.
            foreach (PropertyInfo p in original.GetType().GetProperties())
            {
                p.SetValue(copyClass, p.GetValue(original, null), null);
            }
            return copyClass;
        }
        #endregion

        #endregion
    }
}
