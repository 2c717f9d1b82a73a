/*
 * Edits one address record passed in through the shared Communication setting as JSON. Loading
 * reads and clears that setting, deserializes a TypeText and fills the title, label, address and
 * comment boxes; clicking the button writes the edited record back as JSON. Because the setting is
 * emptied on load, it holds a value after the dialog only if the button was clicked.
 */
using Newtonsoft.Json;
using System;
using System.Windows.Forms;

namespace IAP_APP_9C
{
    public partial class FormNewAddr : Form
    {
        public FormNewAddr()
        {
            InitializeComponent();
        }

        private void FormNewAddr_Load(object sender, EventArgs e)
        {
            string strJson = Properties.Settings.Default.Communication;
            Properties.Settings.Default.Communication = string.Empty;
            try
            {
                // Malformed JSON throws here, and a null result makes the Type access throw; both
                // end in the catch, which shows the raw text and disables the button.
                typeText = JsonConvert.DeserializeObject<TypeText>(strJson);
                switch (typeText.Type)
                {
                    case TypeTextEnum.Iap:
                        this.Text = string.Format("设置{0}", setType[0]);
                        tbType.Text = setType[0];
                        break;
                    case TypeTextEnum.App:
                        this.Text = string.Format("设置{0}", setType[1]);
                        tbType.Text = setType[1];
                        break;
                    case TypeTextEnum.ParNormal:
                        this.Text = string.Format("设置{0}", setType[2]);
                        tbType.Text = setType[2];
                        break;
                    case TypeTextEnum.ParImportant:
                        this.Text = string.Format("设置{0}", setType[3]);
                        tbType.Text = setType[3];
                        break;
                    case TypeTextEnum.OtaFlg:
                        this.Text = string.Format("设置{0}", setType[4]);
                        tbType.Text = setType[4];
                        break;
                    // Any other type, such as UnKnown, leaves the address and comment boxes empty.
                    default:
                        return;
                }
                tbAddr.Text = typeText.Addr0x;
                tbComment.Text = typeText.Comment;
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("转换josn异常：\r\n\t {0}\r\n\t {1}", ex.Message, strJson));
                btnNew.Enabled = false;
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // Only the address is trimmed; the comment keeps its spaces and line breaks.
            typeText.Addr0x = tbAddr.Text.Trim();
            typeText.Comment = tbComment.Text;
            Properties.Settings.Default.Communication = JsonConvert.SerializeObject(typeText);
        }

        /// <summary>
        /// Indexed by the load switch: 0 Iap, 1 App, 2 ParNormal, 3 ParImportant, 4 OtaFlg.
        /// </summary>
        private static readonly string[] setType = new string[5] { "IAP地址：", "APP地址：", "普通参数：", "重要参数：", "升级标志：" };
        private TypeText typeText = null;
    }

    public class TypeText
    {
        public TypeTextEnum Type { get; set; } = TypeTextEnum.UnKnown;
        public string Addr0x { get; set; } = string.Empty;
        public string Comment { get; set; } = string.Empty;
    }
}
