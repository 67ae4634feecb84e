namespace ElnoVan.Common {
    /// <summary>
    /// Base for client options. OptionType is read-only here and is fixed by each derived
    /// constructor, so a new option kind must assign m_OptionType itself.
    /// </summary>
    public abstract class BoronCustomClientOption {

        /// <summary>
        /// Get/Set TimeOut msec
        /// </summary>
       private uint m_TimeOut;

        /// <summary>
        /// option Type
        /// </summary>
        protected BoronCustomClient.OPTION_TYPE m_OptionType;

        /// <summary>
        /// Defaults to 2. The setter ignores zero and negatives, so this value stays until a
        /// positive count is set.
        /// </summary>
        private int m_MaxRetry = 2;

        private string m_MacAddress = string.Empty;

        /// <summary>
        /// constructer
        /// </summary>
        public BoronCustomClientOption() {

        }

        /// <summary>
        /// option type
        /// </summary>
        public BoronCustomClient.OPTION_TYPE OptionType {
            get { return m_OptionType; }
        }

        /// <summary>
        /// Get/Set TimeOut msec
        /// </summary>
        public uint TimeOut {
            get { return m_TimeOut; }
            set { m_TimeOut = value; }
        }

        /// <summary>
        /// Search retry count
        /// </summary>
        public int MaxRetry {
            get { return m_MaxRetry; }
            set {
                if (value > 0) {
                    m_MaxRetry = value;
                }
            }
        }

        /// <summary>
        /// MAC address(Format xx:xx:xx:xx:xx:xx)
        /// </summary>
        public virtual string MacAddress {
            get { return m_MacAddress; }
            set {
                if (Argument.IsNotNullOrEmpty(value) 
                    && value.LastIndexOf(":") > -1 
                    && value.Length == 17) 
                {
                    m_MacAddress = value;
                }
            }
        }
    }
}
