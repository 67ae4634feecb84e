/*
 * Provides a borderless, zero-size, minimized window whose lifetime switches power-event
 * monitoring on and off: loading it calls PowerModeChangedInfo.Start, and closing it calls Stop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
    /// <summary>
    /// SystemEventsをフックする為のフォーム
    /// </summary>
    public class SystemEventsHookHiddenForm : Form
    {
        /// <summary>
        /// インスタンス生成
        /// </summary>
        public SystemEventsHookHiddenForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SystemEventsHookHiddenForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(0, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SystemEventsHookHiddenForm";
            this.Text = "SystemEventsHookHiddenForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.SystemEventsHookHiddenForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SystemEventsHookHiddenForm_FormClosing);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 起動時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SystemEventsHookHiddenForm_Load(object sender, EventArgs e)
        {
            // A repeated Load adds nothing, because Start subscribes only when its flag is clear.
            PowerModeChangedInfo info = PowerModeChangedInfo.Instance;

            if (info != null)
            {
                info.Start();
            }
        }

        /// <summary>
        /// フォーム破棄時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SystemEventsHookHiddenForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stop unsubscribes only if Start had subscribed, so closing a form that never loaded
            // leaves the subscription state unchanged.
            PowerModeChangedInfo info = PowerModeChangedInfo.Instance;

            if (info != null)
            {
                info.Stop();
            }
        }
    }
}
