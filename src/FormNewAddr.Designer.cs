using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IAP_APP_9C
{
    public partial class FormNewAddr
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormNewAddr));
            this.tbAddr = new TextBox();
            this.tbType = new TextBox();
            this.btnNew = new Button();
            this.tbComment = new TextBox();
            this.textBox2 = new TextBox();
            this.SuspendLayout();
            // 
            // tbAddr
            // 
            this.tbAddr.Location = new Point(104, 12);
            this.tbAddr.Name = "tbAddr";
            this.tbAddr.Size = new Size(122, 22);
            this.tbAddr.TabIndex = 112;
            this.tbAddr.TextAlign = HorizontalAlignment.Center;
            // 
            // tbType
            // 
            this.tbType.BorderStyle = BorderStyle.None;
            this.tbType.Location = new Point(12, 16);
            this.tbType.Name = "tbType";
            this.tbType.ReadOnly = true;
            this.tbType.Size = new Size(86, 15);
            this.tbType.TabIndex = 114;
            this.tbType.Text = "重要参数：";
            this.tbType.TextAlign = HorizontalAlignment.Center;
            // 
            // btnNew
            // 
            this.btnNew.Location = new Point(232, 12);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new Size(73, 22);
            this.btnNew.TabIndex = 115;
            this.btnNew.Text = "更改";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // tbComment
            // 
            this.tbComment.Location = new Point(104, 40);
            this.tbComment.Multiline = true;
            this.tbComment.Name = "tbComment";
            this.tbComment.ScrollBars = ScrollBars.Vertical;
            this.tbComment.Size = new Size(666, 240);
            this.tbComment.TabIndex = 116;
            // 
            // textBox2
            // 
            this.textBox2.BorderStyle = BorderStyle.None;
            this.textBox2.Location = new Point(12, 43);
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new Size(86, 15);
            this.textBox2.TabIndex = 117;
            this.textBox2.Text = "备注：";
            this.textBox2.TextAlign = HorizontalAlignment.Center;
            // 
            // FormNewAddr
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(779, 292);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.tbComment);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.tbType);
            this.Controls.Add(this.tbAddr);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new Size(795, 1136);
            this.MinimumSize = new Size(795, 136);
            this.Name = "FormNewAddr";
            this.Text = "132456";
            this.Load += new System.EventHandler(this.FormNewAddr_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private TextBox tbAddr;
        private TextBox tbType;
        private Button btnNew;
        private TextBox tbComment;
        private TextBox textBox2;

        #endregion
    }
}
