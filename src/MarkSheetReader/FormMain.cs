/*
 * A main menu form for the reader: on load it shows the file version, and its buttons open the
 * settings dialog, open the scoring dialog in one of two reading modes, or close the form. Two
 * labels act as links, opening a web page through the shell, with the hand cursor shown while the
 * mouse hovers over either of them.
 */
using System;
using System.Windows.Forms;
namespace MarkSheetReader
{
    public partial class FormMain : JaldaLor.ZalratoFormBase
    {
        public FormMain()
        {
            this.InitializeComponent();
            this.SetEventHandler(this);
        }
        private void FormMain_Load(object sender, EventArgs e)
        {
            this.dispVersion();
        }
        private void dispVersion()
        {
            // The version comes from JaldaLor.ZalratoFileManager.GetFileVersion, with "Ver" put in
            // front of it.
            this.lblVersion.Text = "Ver" + JaldaLor.ZalratoFileManager.GetFileVersion();
        }
        private void btnSetting_Click(object sender, EventArgs e)
        {
            using (FormSetting formSetting = new FormSetting())
            {
                formSetting.ShowDialog();
            }
        }
        private void btnReading_Click(object sender, EventArgs e)
        {
            // Both reading buttons share this handler, so the flag passed to FormScoring is true
            // only for the two-sided button (btnReading2) and false for the one-sided one.
            using (FormScoring formScoring = new FormScoring(sender == this.btnReading2))
            {
                formScoring.ShowDialog();
            }
        }
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void lblLink_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://product.example/");
        }
        private void lblLink_MouseHover(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }
        private void lblLink_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }
        private void lblLinkQualaren_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://studio.example/works/");
        }
        private void toolTip1_Popup(object sender, PopupEventArgs e)
        {
        }
    }
}
