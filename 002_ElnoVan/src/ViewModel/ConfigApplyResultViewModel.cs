/*
 * Counts the outcome of a finished apply run for the result summary and writes the totals to the
 * log. The constructor reads CallApplyTemplateViewModel's per-device results once and sorts each
 * into success, failure or other. Target devices that have no result entry are then added to
 * other. The three display properties only format these counts, fixed at construction, with a
 * resource unit text.
 */
using ElnoVan.Common;
using ElnoVan.Data;
using ElnoVan.Properties;
using ElnoVan.View;
using System.Reflection;
using Xceed.Wpf.DataGrid;
using log4net;

namespace ElnoVan.ViewModel
{
    public class ConfigApplyResultViewModel : ElnoVan.Common.ViewModelBase
    {
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private BindDataManager m_BindDataManager;
        private CallApplyTemplateViewModel m_callApplyViewModel;

        private int m_applySuccess;
        private int m_applyFail;
        private int m_applyNonTarget;

        public ConfigDataManager DataManager
        {
            get { return ConfigDataManager.Instance; }
        }

        public ConfigApplyResultViewModel(CallApplyTemplateViewModel vm)
        {
            //----------------------
            m_BindDataManager = BindDataManager.Instance;

            //----------------------
            m_callApplyViewModel = vm;

            this.getApplyResultSummary();
        }

        #region  非公開

        #region  publicプロパティ
        public string AppliedSuccess
        {
            // Shows the count, a space and a resource unit text. For example, 5 successes display
            // as "5 " followed by that text.
            get { return m_applySuccess.ToString() + " " + ElnoVan.Properties.Resources.Index1; }
        }

        public string AppliedFail
        {
            get { return m_applyFail.ToString() + " " + ElnoVan.Properties.Resources.Index1; }
        }

        public string AppliedNotTarget
        {
            get { return m_applyNonTarget.ToString() + " " + ElnoVan.Properties.Resources.Index1; }
        }

        #endregion

        #region  「設定集計結果」の更新・作成

        /// <summary>
        /// [設定集計結果]プロパティのリストを作成する。
        /// </summary>
        /// <remarks>
        /// 設定終了後に呼ばれる。
        /// </remarks>
        private void getApplyResultSummary()
        {
            // Counters are reset first. The summary is computed only here, so the properties
            // always show the counts from construction time.
            m_applyNonTarget = 0;
            m_applySuccess = 0;
            m_applyFail = 0;

            //IPアドレス設定成功、再起動リセット完了
            foreach (NdSettingItem item in m_callApplyViewModel.ApplyDeviceResult)
            {
                // Send completions, confirm completions and Reset count as success. Cancel,
                // communication error, send failure and both setting failures count as failure.
                // Any other status counts as other.
                switch (item.Result)
                {
                    case NdSettingItem.NdSettingResult.CompleteSendIpAuto:
                    case NdSettingItem.NdSettingResult.CompleteSendIpManual:
                    case NdSettingItem.NdSettingResult.Reset:
                    case NdSettingItem.NdSettingResult.CompleteConfirmIpAuto:
                    case NdSettingItem.NdSettingResult.CompleteConfirmIpManual:
                        m_applySuccess++;
                        break;
                    case NdSettingItem.NdSettingResult.Cancel:
                    case NdSettingItem.NdSettingResult.CommunicationError:
                    case NdSettingItem.NdSettingResult.SendFailure:
                    case NdSettingItem.NdSettingResult.SettingFailureIpAuto:
                    case NdSettingItem.NdSettingResult.SettingFailureIpManual:
                        m_applyFail++;
                        break;
                    default:
                        m_applyNonTarget++;
                        break;
                }
            }

            // IDB[Unknown]の端末は、ApplyDeviceResult.Countでカウントされないので、ここでカウントする
            int CountDBUnknown = m_callApplyViewModel.TargetDeviceTotalCount - (m_applySuccess + m_applyFail + m_applyNonTarget);
            if (CountDBUnknown > 0)
            {
                m_applyNonTarget += CountDBUnknown;
            }

            logger.InfoFormat("[Config] Apply Configuration Template: Succeeded {0} / Failed {1} / Other {2}", m_applySuccess, m_applyFail, m_applyNonTarget);
        }
        #endregion

        #endregion
    }
}
