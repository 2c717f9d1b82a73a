using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IAP_APP_9C
{
    public partial class FormNewNameChip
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormNewNameChip));
            this.tbNameChip = new TextBox();
            this.label10 = new Label();
            this.btnNew = new Button();
            this.SuspendLayout();
            // 
            // tbNameChip
            // 
            this.tbNameChip.Location = new Point(68, 12);
            this.tbNameChip.Name = "tbNameChip";
            this.tbNameChip.Size = new Size(362, 22);
            this.tbNameChip.TabIndex = 100;
            this.tbNameChip.TextAlign = HorizontalAlignment.Center;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(19, 16);
            this.label10.Name = "label10";
            this.label10.Size = new Size(43, 14);
            this.label10.TabIndex = 101;
            this.label10.Text = "芯片：";
            // 
            // btnNew
            // 
            this.btnNew.Location = new Point(447, 12);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new Size(73, 22);
            this.btnNew.TabIndex = 102;
            this.btnNew.Text = "更改";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // FormNewNameChip
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(534, 47);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.tbNameChip);
            this.Controls.Add(this.label10);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new Size(550, 86);
            this.MinimumSize = new Size(550, 86);
            this.Name = "FormNewNameChip";
            this.Text = "设置芯片的名称：";
            this.Load += new System.EventHandler(this.FormNewNameChip_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private TextBox tbNameChip;
        private Label label10;
        private Button btnNew;

        #endregion
    }
}
