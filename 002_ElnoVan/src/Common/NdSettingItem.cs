namespace ElnoVan.Common
{
    using System;

    /// <summary>
    /// One target device: sent to the agent by saveExecute and updated with address and outcome by
    /// PostProcess.
    /// </summary>
    public class NdSettingItem
    {
        [Flags]
        public enum NdSettingResult : int
        {
			/// <summary>
			/// These values are one higher than the agent's codes; GetResult converts between them,
			/// so file values are not these numbers.
			/// </summary>
			Cancel = 0,
            CompleteSendIpAuto = 1,
            CompleteSendIpManual= 2,
            Reset = 3,
            CommunicationError = 4,
            SendFailure = 5,
            CompleteConfirmIpAuto = 6,
            CompleteConfirmIpManual = 7,
            SettingFailureIpAuto = 8,
            SettingFailureIpManual = 9,
            // Not one of the agent's codes (GetResult never gives it): an item the helper took in
            // without an outcome yet, which CallSettingModel passes over.
            Accept = 10,
        }

        #region variable
        private string m_IPAddr;
        private string m_MacAddr;
        private string m_ModelName;
        private string m_SerialNum;
        private string m_Unicast;
        private int m_AddedDevInfo;
        private NdSettingResult m_Result;
        #endregion

        #region function
        public NdSettingItem()
        {

        }
        #endregion

        #region プロパティ
		public string IPAddr
		{
			get // Getter
			{
				return this.m_IPAddr;
			} // get

			set // Setter
			{
				this.m_IPAddr = value;
			} // set
		} // プロパティ

		public string MacAddr
		{
			get // Getter
			{
				return this.m_MacAddr;
			} // get

			set // Setter
			{
				this.m_MacAddr = value;
			} // set
		} // プロパティ

		public string ModelName
		{
			get // Getter
			{
				return this.m_ModelName;
			} // get

			set // Setter
			{
				this.m_ModelName = value;
			} // set
		} // プロパティ

		public string SerialNum
		{
			get // Getter
			{
				return this.m_SerialNum;
			} // get
			set // Setter
			{
				this.m_SerialNum = value;
			} // set
        } // プロパティ
		public string Unicast
		{
			get // Getter
			{
				return this.m_Unicast;
			} // get

			set // Setter
			{
				this.m_Unicast = value;
			} // set
		} // プロパティ

		/// <summary>
		/// Bit 2 marks a USB device and changes the dictionary key, the serial number sent and the
		/// connect type.
		/// </summary>
		public int AddedDevInfo
		{
			get // Getter
			{
				return this.m_AddedDevInfo;
			} // get

			set // Setter
			{
				this.m_AddedDevInfo = value;
			} // set
        } // プロパティ
        public NdSettingResult Result
        {
            get // Getter
            {
                return this.m_Result;
            } // get

            set // Setter
            {
                this.m_Result = value;
            } // set
        } // プロパティ
        #endregion
    }
}
