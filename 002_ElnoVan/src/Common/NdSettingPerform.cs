/*
 * Runs one request over a named pipe, with the XML file in NdCommunicationParameter carrying the
 * data. Call performs four steps in a fixed order: write the agent settings, write the execute
 * parameters and wait for the file, exchange two bytes over the pipe, then check the reply and
 * merge the results back. Each step returns 0 on success or 2 on failure, and the first failure
 * stops the sequence. Subclasses supply the function number, the two request bytes and the reply
 * check.
 */
namespace ElnoVan.Common
{
    using Microsoft.Win32.SafeHandles;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;

    public abstract class NdSettingPerform
    {
        private const int INVALID_HANDLE_VALUE = -1;
        public const int SUCCESS_PERFORM = 0;
        public const int FAILED_UNKNOWN = 2;
        public const int LinkFunctionSetting = 0;
        public const int LinkFunctionBatchSetting = 1;
        public const int LinkFunctionSettingTemplate = 2;
        public const int LinkFunctionEditDeviceUser = 3;
        public const int LinkFunctionEditDeviceUserForScanAuth = 4;
        public const int LinkTemplateModeCreateFromBase = 0;
        public const int LinkTemplateModeCreateNew =1;
        public const int LinkTemplateModeEdit =2;
        public const int LinkTemplateModeApply =3;
        public const string USB_PREFIX_KEY = "USB-";
        /// <summary>
        /// Prepare sends the values in insertion order, and PostProcess finds each result by
        /// GetUniqueInputItemDictKey. Entries stored under any other key never receive results.
        /// </summary>
        private OrderedDictionary m_NdSettingItemDict;
        /// <summary>
        /// Filled with the two reply bytes by PipeCommunication and then inspected by
        /// CheckCommandSetResponse.
        /// </summary>
        protected byte[] m_ReadBuffer = new byte[2];
		private InputTemplateInfo m_templateInfo = new InputTemplateInfo();

        protected NdSettingPerform()
        {
		}

        public int Call()
        {
            int num = this.PrepareAgentInfo();
            if (num != 0)
            {
                return num;
            }
            num = this.Prepare();
            if (num != 0)
            {
                return num;
            }
            num = this.PipeCommunication();
            if (num != 0)
            {
                return num;
            }
            num = this.PostProcess();
            if (num != 0)
            {
                return num;
            }
            return 0;
		}

        protected abstract bool CheckCommandSetResponse();
        /// <summary>
        /// Network items use MacAddr as it is. USB items, those with bit 2 of AddedDevInfo set, get
        /// "USB-" before MacAddr, or before SerialNum when MacAddr is empty. For example,
        /// AddedDevInfo 6 with SerialNum "ABC" and no MAC gives "USB-ABC". A USB item with neither
        /// keeps its empty MacAddr.
        /// </summary>
        public string GetUniqueInputItemDictKey(NdSettingItem item)
        {
            bool flag = (item.AddedDevInfo & 2) != 0;
            string mac = item.MacAddr;
            if (flag)
            {
                if (!string.IsNullOrEmpty(item.MacAddr))
                {
                    mac = USB_PREFIX_KEY + item.MacAddr;
                }
                else if (!string.IsNullOrEmpty(item.SerialNum))
                {
                    mac = USB_PREFIX_KEY + item.SerialNum;
                }
            }
            return mac;
        }

        private int PipeCommunication()
        {
            IntPtr invalid = new IntPtr(INVALID_HANDLE_VALUE);
            try
            {
                // Opens the existing pipe for reading and writing with no sharing; a handle of -1
                // means it could not be opened and gives 2.
                invalid = NativeMethods.CreateFile(@"\\.\pipe\Neodymium", 0xc0000000, 0, IntPtr.Zero, 3, 0, IntPtr.Zero);
				if (invalid.ToInt32() == -1)
				{
					return 2;
				}
				uint bytesWritten = 0;
				// Exactly two bytes are sent and two are expected back; any shorter count fails
				// with 2.
				NativeMethods.WriteFile(invalid, this.WriteBuffer, 2, out bytesWritten, IntPtr.Zero);
				if (2 != bytesWritten)
				{
					return 2;
				}
				uint bytesRead = 0;
				NativeMethods.ReadFile(invalid, this.m_ReadBuffer, 2, out bytesRead, IntPtr.Zero);
				if (2 != bytesRead)
				{
					return 2;
				}

				return 0;
			}
			catch (Exception)
			{
				return 2;
			}
			finally
			{
				if (invalid.ToInt32() != -1)
				{
					NativeMethods.CloseHandle(invalid);
				}
			}
		}

        private int PostProcess()
        {
            if (!this.CheckCommandSetResponse())
            {
                return 2;
            }
            // With no ItemsDict the results are not read, and the call succeeds once the reply
            // check passes.
            if(Argument.IsNotNull(this.m_NdSettingItemDict))
            {
                NdCommunicationParameter parameter = new NdCommunicationParameter();
                int function = 0;
                List<NdSettingItem> itemList = new List<NdSettingItem>();
                if(!parameter.LoadResult(ref function, ref itemList, ref m_templateInfo))
                {
                    return 2;
                }
                // Results tagged with a different function fail with 2. On a match, only IPAddr
                // and Result are copied onto the stored items, and returned items whose key is not
                // in the dictionary are ignored.
                if(function == this.LinkFunction)
				{
					foreach (NdSettingItem item in itemList)
					{
						string str = this.GetUniqueInputItemDictKey(item);
						if (this.m_NdSettingItemDict.Contains(str))
						{
							(this.m_NdSettingItemDict[str] as NdSettingItem).IPAddr = item.IPAddr;
							(this.m_NdSettingItemDict[str] as NdSettingItem).Result = item.Result;
						}
					}
				}
				else
				{
					return 2;
				}
            }
            return 0;
        }

        private int Prepare()
        {
            bool flag = false;
            NdCommunicationParameter parameter = new NdCommunicationParameter();
            if (Argument.IsNotNull(this.m_NdSettingItemDict))
            {
                List<NdSettingItem> itemList = new List<NdSettingItem>();
                foreach (NdSettingItem item in this.m_NdSettingItemDict.Values)
                {
                    itemList.Add(item);
                }
                flag = parameter.saveExecute(this.LinkFunction, itemList, m_templateInfo);
            }
            else
            {
                // With no items, the target list in the file is emptied and the SettingTemplate
                // element is left unchanged.
                flag = parameter.saveExecute(this.LinkFunction, null, null);
            }
            if (!flag)
            {
                return 2;
            }
            // waitSaveFinish reports nothing, so this step returns 0 even if the file never became
            // writable.
            parameter.waitSaveFinish();
            return 0;
		}

		private int PrepareAgentInfo()
		{
			NdCommunicationParameter parameter = new NdCommunicationParameter();

			//Agent Paramを上書き
			if (!parameter.saveAgent())
			{
				return 2;
			}

			return 0;
		}


		/// <summary>
		/// 実行機能
		/// </summary>
		protected abstract int LinkFunction { get; }

        /// <summary>
        /// EDAComNETエージェントにEDAComNET.dllを呼び出させるための機能
        /// </summary>
        public OrderedDictionary ItemsDict
        {
            get // Getter
            {
                return this.m_NdSettingItemDict;
            } // get

			set // Setter
			{
				m_NdSettingItemDict = value;
			} // set
        }

		public InputTemplateInfo SettingTemplateInfo

		{
			get
			{
				return m_templateInfo;
			}
			set
			{
				m_templateInfo = value;
			}
		}

		/// <summary>
		/// PipeCommunication sends the first two bytes of this array.
		/// </summary>
		protected abstract byte[] WriteBuffer { get; }

		/// <summary>
		/// テンプレートの操作結果
		/// </summary>
		[Flags]
		public enum NdSettingTemplateResult
		{
			Error = -2,
			Cancel = -1,
			Complete = 0
		}

		public class InputTemplateInfo
		{
			public int Mode {get; set;}
			public string TemplateId {get; set;}
			public string LogId { get; set; }
			public NdSettingTemplateResult Result {get; set;}
		}
	}
}
