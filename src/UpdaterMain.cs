/*
 * Shows a small centered window that, once visible, extracts the package at Constant.ZipFile into
 * Constant.DirPath and then replaces its message with a success or failure text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LiveUpdater
{
    /// <summary>
    /// 更新窗口
    /// </summary>
    public class UpdaterMain : Form
    {
        private Label lblMessage = new Label();

        public UpdaterMain()
        {
            Text = MessageManager.GetMessage("Title");
            ClientSize = new Size(360, 80);
            StartPosition = FormStartPosition.CenterScreen;
            lblMessage.Dock = DockStyle.Fill;
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            lblMessage.Text = MessageManager.GetMessage("Updating");
            Controls.Add(lblMessage);
        }

        /// <summary>
        /// 窗口显示后解压更新包, 并显示结果
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Paints the Updating text now, because the extraction below runs on the UI thread and
            // would block painting until it returns.
            Refresh();
            bool result = Zip.Uncompress(Constant.ZipFile, Constant.DirPath);
            lblMessage.Text = MessageManager.GetMessage(result ? "UpdateSucceeded" : "UpdateFailed");
        }
    }
}
