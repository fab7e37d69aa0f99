using System.Windows.Forms;

namespace RenveZa
{
    /// <summary>
    /// Shows the Invalid ID and Mandatory reports. The window is shown as a dialog, so closing it
    /// hides it and the same instance can be shown again.
    /// </summary>
    public partial class frmReport : Form
    {
        private readonly ToolStripProgressBar _exportProgress;

        public frmReport(ToolStripProgressBar exportProgress)
        {
            InitializeComponent();
            _exportProgress = exportProgress;
        }

        public void ShowInvalidIDReport()
        {
            ShowReport("Invalid ID Report", new PersonData(_exportProgress).GetInvalidIDRptPersonData());
        }

        public void ShowMandatoryFieldReport()
        {
            ShowReport("Mandatory Report", new PersonData(_exportProgress).GetMandatoryFieldsRptPersonData());
        }

        private void ShowReport(string title, System.Data.DataTable reportData)
        {
            Text = title;
            dgvReport.DataSource = reportData;
            ShowDialog();
        }
    }
}
