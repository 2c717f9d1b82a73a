/*
 * Edits a chip name handed over in the shared Communication setting, which the button writes back.
 */
using System;
using System.Windows.Forms;

namespace IAP_APP_9C
{
    public partial class FormNewNameChip : Form
    {
        public FormNewNameChip()
        {
            InitializeComponent();
        }

        private void FormNewNameChip_Load(object sender, EventArgs e)
        {
            // Cleared once read, so the setting stays empty unless the button is clicked.
            tbNameChip.Text = Properties.Settings.Default.Communication;
            Properties.Settings.Default.Communication = string.Empty;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.Communication = tbNameChip.Text;
        }
    }
}
