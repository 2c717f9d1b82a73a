using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IAP_APP_9C
{
    public partial class FormNewSizeChip
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormNewSizeChip));
            this.tbSizeChip = new TextBox();
            this.label7 = new Label();
            this.btnNew = new Button();
            this.SuspendLayout();
            // 
            // tbSizeChip
            // 
            this.tbSizeChip.Location = new Point(155, 12);
            this.tbSizeChip.Name = "tbSizeChip";
            this.tbSizeChip.Size = new Size(64, 22);
            this.tbSizeChip.TabIndex = 109;
            this.tbSizeChip.TextAlign = HorizontalAlignment.Center;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(16, 16);
            this.label7.Name = "label7";
            this.label7.Size = new Size(133, 14);
            this.label7.TabIndex = 108;
            this.label7.Text = "芯片大小(（KBytes）：";
            // 
            // btnNew
            // 
            this.btnNew.Location = new Point(236, 12);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new Size(73, 22);
            this.btnNew.TabIndex = 111;
            this.btnNew.Text = "更改";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // FormNewSizeChip
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(325, 46);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.tbSizeChip);
            this.Controls.Add(this.label7);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new Size(341, 85);
            this.MinimumSize = new Size(341, 85);
            this.Name = "FormNewSizeChip";
            this.Text = "设置芯片的大小：";
            this.Load += new System.EventHandler(this.FormNewSizeChip_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private TextBox tbSizeChip;
        private Label label7;
        private Button btnNew;

        #endregion
    }
}
