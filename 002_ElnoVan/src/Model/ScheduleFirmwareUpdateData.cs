/*
 * Holds the data for a firmware update schedule and the devices it targets, for binding in the UI.
 * FWUpdateScheduleData carries timing, recurrence and firmware choice, and its ScheduledDeviceList
 * holds one FWUpdateDeviceData per device. Its copy constructor rebuilds a schedule by copying
 * each device row and takes the firmware type, file extension, version and file ID from those
 * rows. Each FWUpdateDeviceData records whether firmware was already registered when it was copied
 * and whether FWType has changed since, and FWViewPath uses that state to pick the path text to
 * show.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Mivolix.EDAdmin.ComLib.Dto.Firmware;

namespace ElnoVan.Model
{
    // Custome file infomation
    public class FWUPSD_CustomFileInfo
    {
        //FW file path in user environment
        public string UserLocalPath { get; set; }

        //FW file path
        public string UpdateFilePath { get; set; }

        //FW file path(Backend)
        public string EncUpdateFilePath { get; set; }

        //FW file extention
        public ElnoVan.ViewModel.FWFileExtention FileExt { get; set; }

        //Rcx header config
        public string RcxHeaderPath { get; set; }

        //Encrypted Rcx header body
        public string EncRcxHeaderBody { get; set; }

        //Clause data ID
        public string ClauseUsePath { get; set; }

        //Clause package file(Zip file)
        public string ClausePackagePath { get; set; }
    }

    //Firmware update schedule model
    public class FWUpdateScheduleData : INotifyPropertyChanged
    {
        #region property

        public string ScheduleId { get; set; }

        public string ScheduleName { get; set; }

        private int m_deviceCount = 0;
        /// <summary>
        /// Returns the row count of ScheduledDeviceList when that list is non-null and non-empty,
        /// and falls back to the last set value only otherwise; setting 5 with 3 rows listed still
        /// reads 3, and with an empty list reads 5.
        /// </summary>
        public int DeviceCount
        {
            get
            {
                if ((ScheduledDeviceList != null) && (ScheduledDeviceList.Count != 0))
                    return ScheduledDeviceList.Count;

                return m_deviceCount;
            }
            set { m_deviceCount = value; }
        }

        public FirmwareTypeFlag FWType { get; set; }

        public string FWFileId { get; set; }

        public string NewVersion { get; set; }

        public DateTime ScheduleDateTime { get; set; }

        public bool UpdateExecuteNow { get; set; }

        public FWUPSD_CustomFileInfo CustomFWInfo { get; set; }

        public string FirmwareLicenceAgreement { get; set; }

        public bool UpdateConfirmationURL { get; set; }

        public bool LicenseAgreementChecked { get; set; }

        private int m_scheduleStatusValue = 0;
        public int ScheduleStatusValue
        {
            get { return m_scheduleStatusValue; }
            // Raises PropertyChanged only on a real change, so assigning the current status
            // notifies nobody.
            set
            {
                if (m_scheduleStatusValue != value)
                {
                    m_scheduleStatusValue = value;
                    OnPropertyChanged("ScheduleStatusValue");
                }
            }
        }

        /// <summary>
        /// Starts as an empty collection, but the setter accepts null, so DeviceCount and the copy
        /// constructor both test for null before reading it.
        /// </summary>
        private ObservableCollection<FWUpdateDeviceData> m_scheduledDeviceList = new ObservableCollection<FWUpdateDeviceData>();
        public ObservableCollection<FWUpdateDeviceData> ScheduledDeviceList
        {
			get { return m_scheduledDeviceList; }
			set { m_scheduledDeviceList = value; }
        }

        public int ScheduleMode { get; set; }

        public int RecurrentDay { get; set; }

        public DateTime EndScheduleDateTime { get; set; }

        public DateTime RecurrentFirstDateTime { get; set; }

        public DateTime RecurrentNextDateTime { get; set; }

        #endregion

        #region constructor

        public FWUpdateScheduleData()
        {
            ScheduleName = Properties.Resources.Index2208;
            CustomFWInfo = new FWUPSD_CustomFileInfo();
            UpdateExecuteNow = false;
            UpdateConfirmationURL = false;
        }

        /// <summary>
        /// Copies identity, timing, status and recurrence from data (which must not be null);
        /// CustomFWInfo is recreated, the two flags are reset, and the licence agreement text and
        /// LicenseAgreementChecked are not copied.
        /// </summary>
        public FWUpdateScheduleData(FWUpdateScheduleData data)
        {
            ScheduleId = data.ScheduleId;
            ScheduleName = data.ScheduleName;
            ScheduleDateTime = data.ScheduleDateTime;
            ScheduleStatusValue = data.ScheduleStatusValue;
            CustomFWInfo = new FWUPSD_CustomFileInfo();
            UpdateExecuteNow = false;
            UpdateConfirmationURL = false;

            ScheduleMode = data.ScheduleMode;
            RecurrentDay = data.RecurrentDay;
            EndScheduleDateTime = data.EndScheduleDateTime;
            RecurrentFirstDateTime = data.RecurrentFirstDateTime;
            RecurrentNextDateTime = data.RecurrentNextDateTime;

            if (data.ScheduledDeviceList != null)
            {
                // Firmware type and file extension come from the first device row only; with no
                // rows they stay at their default values.
                FWUpdateDeviceData deviceData = data.ScheduledDeviceList.FirstOrDefault();
                if (deviceData != null)
                {
                    FWType = deviceData.FWType;
                    CustomFWInfo.FileExt = deviceData.FileExt;
                }
            }

            if (data.ScheduledDeviceList != null)
            {
                foreach (FWUpdateDeviceData rowData in data.ScheduledDeviceList)
                {
                    // NewVersion and FWFileId are taken together from the first row with a
                    // non-empty NewVersion, and later rows never overwrite them; rows with
                    // versions "", "2.1", "2.2" give 2.1 and that row's FWFileId.
                    if (string.IsNullOrEmpty(NewVersion) && !string.IsNullOrEmpty(rowData.NewVersion))
                    {
                        NewVersion = rowData.NewVersion;
                        FWFileId = rowData.FWFileId;
                    }

                    // Each row is copied into a new FWUpdateDeviceData, so edits here leave the
                    // source rows alone and each copy works out its own registered state.
                    FWUpdateDeviceData tmpData = new FWUpdateDeviceData(rowData);
                    ScheduledDeviceList.Add(tmpData);
                }
            }
        }

        #endregion

        #region INotifyPropertyChanged member

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        protected virtual void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        #endregion
    }

    //Device data of FW update schedule model
    public class FWUpdateDeviceData : INotifyPropertyChanged
    {
        #region property

        public string DeviceId { get; set; }

        public string Mac { get; set; }

        public string Model { get; set; }

        public string Ip { get; set; }

        public string Serial { get; set; }

        public string HostName { get; set; }

        public string New { get; set; }

        public string CurrentVersion { get; set; }
        public string CurrentFullVersion { get; set; }

        public string NewVersion { get; set; }
        public string NewFullVersion { get; set; }

        public string OptionFirmwareVersion { get; set; }

        public int SectionB1 { get; set; }

        public int SectionB3 { get; set; }

        public int SectionB4 { get; set; }

        public string UpdateSiteFWVersion { get; set; }

        public int? ConnectionMethod { get; set; }

        public string DeviceStatus { get; set; }

        public FirmwareTypeFlag FWType
        {
            get { return m_fwType; }
            set
            {
                // A real change marks the type dirty and notifies FWViewPath too, since the shown
                // path depends on the type; assigning the current value does nothing.
                if (m_fwType != value)
                {
                    m_fwType = value;
                    m_IsDirtyFwType = true;

                    OnPropertyChanged("FWType");
                    OnPropertyChanged("FWViewPath");
                }
            }
        }

        // The property FWPath is binded by Property FWViewPath
        private string m_fwPath;
        public string FWPath
        {
            get { return m_fwPath; }
            // Unlike FWType, this notifies FWPath and FWViewPath even when the value is unchanged.
            set
            {
                m_fwPath = value;
                OnPropertyChanged("FWPath");
                OnPropertyChanged("FWViewPath");
			}
        }

		public string FWViewPath
		{
			get
			{
				// Stays empty for any branch that assigns nothing, such as a registered, changed
				// row whose starting type is neither Url nor Standard.
				string vpath = string.Empty;

				if (m_IsFwRegistered)
				{
					// A registered row whose type is unchanged shows the registered-firmware
					// resource text, whatever FWPath holds.
					if (!m_IsDirtyFwType)
					{
						vpath = Properties.Resources.Index2202;
					}
					else if (m_initFwType == FirmwareTypeFlag.Url)
					{
						// Started as Url: once back at Url, FWPath is shown if set, else the
						// resource text; under any other type the result is empty.
						if (FWType == m_initFwType)
						{
							if (!string.IsNullOrEmpty(m_fwPath))
							{
								vpath = m_fwPath;
							}
                            else
							{
								vpath = Properties.Resources.Index2202;
							}
						}
					}
					else if (m_initFwType == FirmwareTypeFlag.Standard)
					{
						// Started as Standard: a row copied as Standard and switched to Url shows
						// FWPath, and switched back shows the resource text even though it stays
						// dirty.
						if (FWType == m_initFwType)
						{
							vpath = Properties.Resources.Index2202;
						}
						else
						{
							vpath = m_fwPath;
						}
					}
				}
				else
				{
					// An unregistered row shows FWPath only while its type is Url.
					if (FWType == FirmwareTypeFlag.Url)
					{
						vpath = m_fwPath;
					}
				}

				return vpath;
			}
		}

		private string m_rcxPath;
		public string RCXPath
        {
            get { return m_rcxPath; }
            // Notifies only RCXPath; FWViewPath does not read this value.
            set
            {
                m_rcxPath = value;
                OnPropertyChanged("RCXPath");
            }
        }

        //FW file extention
        public ElnoVan.ViewModel.FWFileExtention FileExt { get; set; }

        //Clause Data ID
        public string ClauseDataId { get; set; }

        //Clause path
        public string LAPath { get; set; }

        //Clause Zip packcage
        public string LAZipPackcage { get; set; }

        public string FWFileId { get; set; }

        public string LoadStatus { get; set; }

        //FW file path[For NWTYPE]
        public string NWTYPE_RCXPath { get; set; }

        //Load status[For NWTYPE]
        public string NWTYPELoadStatus { get; set; }

        //Rcx file body
        public string EncRcxHeaderBody { get; set; }

        public string FwCertificateForUse { get; set; }

        public int? CertificateKind { get; set; }

        private FirmwareTypeFlag m_fwType;
        /// <summary>
        /// True only for rows built by the copy constructor from a source whose FWFileId and
        /// NewVersion are both non-empty.
        /// </summary>
        private bool m_IsFwRegistered;
        /// <summary>
        /// Set by any real change to FWType; cleared only by construction or ResetDirty.
        /// </summary>
        private bool m_IsDirtyFwType;
        /// <summary>
        /// Fixed at construction to the starting FWType, the baseline FWViewPath compares the
        /// current type against.
        /// </summary>
        private readonly FirmwareTypeFlag m_initFwType;
        #endregion property

        #region Constructor

        //Constructor
        public FWUpdateDeviceData()
        {
            DeviceId = string.Empty;
            Model = string.Empty;
            Mac = string.Empty;
            Ip = string.Empty;
            Serial = string.Empty;
            HostName = string.Empty;
            CurrentVersion = string.Empty;
            CurrentFullVersion = string.Empty;
            OptionFirmwareVersion = string.Empty;
            NewVersion = string.Empty;
            NewFullVersion = string.Empty;
            DeviceStatus = string.Empty;
            LoadStatus = string.Empty;

            New = string.Empty;
            FwCertificateForUse = string.Empty;

            FWType = FirmwareTypeFlag.Standard;
            FWFileId = string.Empty;
            FWPath = string.Empty;
            EncRcxHeaderBody = string.Empty;
            FileExt = ViewModel.FWFileExtention.RCX;

            // Runs after FWType is assigned, because its setter may have set the dirty flag; the
            // starting type is then captured as the baseline.
            m_IsDirtyFwType = false;
            m_initFwType = FWType;
            m_IsFwRegistered = false;
            SectionB1 = 0;
            SectionB3 = 0;
            SectionB4 = 0;
            CertificateKind = 0;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="src">This is source data</param>
        public FWUpdateDeviceData(FWUpdateDeviceData src)
        {
            // Copies most fields from src; UpdateSiteFWVersion, ConnectionMethod, RCXPath, LAPath,
            // LAZipPackcage, NWTYPE_RCXPath and NWTYPELoadStatus are not copied and keep their
            // defaults.
            DeviceId = src.DeviceId;
            Model = src.Model;
            Mac = src.Mac;
            Ip = src.Ip;
            Serial = src.Serial;
            HostName = src.HostName;
            CurrentVersion = src.CurrentVersion;
            CurrentFullVersion = src.CurrentFullVersion;
            OptionFirmwareVersion = src.OptionFirmwareVersion;
            NewVersion = src.NewVersion;
            NewFullVersion = src.NewFullVersion;
            DeviceStatus = src.DeviceStatus;
            LoadStatus = src.LoadStatus;

            New = src.New;
            FwCertificateForUse = src.FwCertificateForUse;

            FWType = src.FWType;
            FWFileId = src.FWFileId;
            FWPath = src.FWPath;
            EncRcxHeaderBody = src.EncRcxHeaderBody;
            FileExt = src.FileExt;
            ClauseDataId = src.ClauseDataId;

            // The dirty state of src is not carried over; the copied type becomes this row's
            // baseline.
            m_IsDirtyFwType = false;
            m_initFwType = FWType;
            // A row carrying both a file ID and a new version counts as registered, and its
            // LoadStatus is then replaced by the loaded resource text.
            m_IsFwRegistered = !string.IsNullOrEmpty(FWFileId) && !string.IsNullOrEmpty(NewVersion);
            if (m_IsFwRegistered)
            {
                LoadStatus = Properties.Resources.Index2197; // Loaded
            }


            SectionB1 = src.SectionB1;
            SectionB3 = src.SectionB3;
            SectionB4 = src.SectionB4;
            CertificateKind = src.CertificateKind;
        }

        #endregion Constructor

        /// <summary>
        /// Makes the current FWType count as unchanged while the baseline stays fixed; a registered
        /// row copied as Standard, switched to Url and reset shows the resource text even though
        /// FWType is Url.
        /// </summary>
        public void ResetDirty()
        {
            m_IsDirtyFwType = false;
        }

        #region INotifyPropertyChanged member

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        protected virtual void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        #endregion

    }
}
