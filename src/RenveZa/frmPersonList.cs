using System.Windows.Forms;

namespace RenveZa
{
    /// <summary>
    /// Lists the persons whose customer code or ID number contains a code, all of them without
    /// one.
    /// </summary>
    public partial class frmPersonList : Form
    {
        public frmPersonList() : this("")
        {
        }

        public frmPersonList(string code)
        {
            InitializeComponent();
            dgvPersons.DataSource = new PersonData().GetPersonContains(code);
        }
    }
}
