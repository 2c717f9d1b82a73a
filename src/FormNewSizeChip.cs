/*
 * Edits a chip size text handed over in the shared Communication setting; the text is not parsed
 * here.
 */
using System;
using System.Windows.Forms;

namespace IAP_APP_9C
{
    public partial class FormNewSizeChip : Form
    {
        public FormNewSizeChip()
        {
            InitializeComponent();
        }

        private void FormNewSizeChip_Load(object sender, EventArgs e)
        {
            // Cleared once read, so the setting stays empty unless the button is clicked.
            tbSizeChip.Text = Properties.Settings.Default.Communication;
            Properties.Settings.Default.Communication = string.Empty;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.Communication = tbSizeChip.Text;
        }
    }
}
