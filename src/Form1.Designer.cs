using System.Drawing;
using System.Windows.Forms;

namespace IAP_APP_9C
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        private TextBox tbChipSize;
        private TextBox tbAddrIap;
        private Button btnOpenCfgPath;
        private Label label7;
        private Label label6;
        private Button btnOpenOutPath;
        private TextBox tbTimeFileApp;
        private TextBox tbTimeFileIap;
        private TextBox tbCntFilesApp;
        private TextBox tbCntFilesIap;
        private Button btnMerge;
        private Label label1;
        private Label label2;
        private ComboBox cboFilesIap;
        private ComboBox cboFilesApp;
        private Label label8;
        private Label label9;
        private TextBox tbNameChip;
        private Button btnOpenIapPath;
        private Button btnOpenAppPath;
        private Label label4;
        private Label label5;
        private TextBox tbAddrApp;
        private TextBox tbAddrOther2;
        private Label label10;
        private Button btnClrLog;
        private CheckBox chkCompareHexFile;
        private RichTextBox rtbLog;
        private TextBox tbAddrOther1;
        private Label label14;
        private TextBox tbAddrOther0;
        private Label label13;
        private GroupBox groupBox3;
        private Button btnIapAppH;
        private Button btnSetAddrOther2;
        private Button btnSetAddrOther1;
        private Button btnSetAddrIap;
        private Button btnSetAddrOther0;
        private Button btnSetAddrApp;
        private Button btnSetSizeChip;
        private Button btnSetNameChip;
        private Button btnSetPathOut;
        private Button btnSetPathApp;
        private Button btnSetPathIap;
        private GroupBox groupBox5;
        private Button btnRefreshFileShow;
        private TextBox tbPathOut;
        private TextBox tbPathApp;
        private TextBox tbPathIap;
        private Button bntEditCfg;
        private TextBox tbFileCfg;
        private Label label3;
        private Button btnOpenFileCfg;
        private Button btnRefreshCfg;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.tbChipSize = new TextBox();
            this.tbAddrIap = new TextBox();
            this.btnOpenCfgPath = new Button();
            this.label7 = new Label();
            this.label6 = new Label();
            this.btnOpenOutPath = new Button();
            this.tbTimeFileApp = new TextBox();
            this.tbTimeFileIap = new TextBox();
            this.tbCntFilesApp = new TextBox();
            this.tbCntFilesIap = new TextBox();
            this.btnMerge = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.cboFilesIap = new ComboBox();
            this.cboFilesApp = new ComboBox();
            this.label8 = new Label();
            this.label9 = new Label();
            this.tbNameChip = new TextBox();
            this.btnOpenIapPath = new Button();
            this.btnOpenAppPath = new Button();
            this.label4 = new Label();
            this.label5 = new Label();
            this.tbAddrApp = new TextBox();
            this.tbAddrOther2 = new TextBox();
            this.label10 = new Label();
            this.btnClrLog = new Button();
            this.chkCompareHexFile = new CheckBox();
            this.rtbLog = new RichTextBox();
            this.tbAddrOther1 = new TextBox();
            this.label14 = new Label();
            this.tbAddrOther0 = new TextBox();
            this.label13 = new Label();
            this.groupBox3 = new GroupBox();
            this.btnOpenFileCfg = new Button();
            this.btnRefreshFileShow = new Button();
            this.btnIapAppH = new Button();
            this.btnSetPathIap = new Button();
            this.btnSetPathApp = new Button();
            this.btnSetPathOut = new Button();
            this.btnSetNameChip = new Button();
            this.btnSetSizeChip = new Button();
            this.btnSetAddrApp = new Button();
            this.btnSetAddrOther0 = new Button();
            this.btnSetAddrIap = new Button();
            this.btnSetAddrOther1 = new Button();
            this.btnSetAddrOther2 = new Button();
            this.groupBox5 = new GroupBox();
            this.btnRefreshCfg = new Button();
            this.tbFileCfg = new TextBox();
            this.label3 = new Label();
            this.bntEditCfg = new Button();
            this.tbPathOut = new TextBox();
            this.tbPathApp = new TextBox();
            this.tbPathIap = new TextBox();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbChipSize
            // 
            this.tbChipSize.Location = new Point(628, 139);
            this.tbChipSize.Name = "tbChipSize";
            this.tbChipSize.ReadOnly = true;
            this.tbChipSize.Size = new Size(64, 22);
            this.tbChipSize.TabIndex = 81;
            this.tbChipSize.TextAlign = HorizontalAlignment.Center;
            // 
            // tbAddrIap
            // 
            this.tbAddrIap.Location = new Point(107, 167);
            this.tbAddrIap.Name = "tbAddrIap";
            this.tbAddrIap.ReadOnly = true;
            this.tbAddrIap.Size = new Size(122, 22);
            this.tbAddrIap.TabIndex = 80;
            this.tbAddrIap.TextAlign = HorizontalAlignment.Center;
            // 
            // btnOpenCfgPath
            // 
            this.btnOpenCfgPath.Font = new Font("楷体", 14.25F, FontStyle.Bold);
            this.btnOpenCfgPath.ForeColor = Color.Red;
            this.btnOpenCfgPath.Location = new Point(802, 53);
            this.btnOpenCfgPath.Name = "btnOpenCfgPath";
            this.btnOpenCfgPath.Size = new Size(161, 32);
            this.btnOpenCfgPath.TabIndex = 79;
            this.btnOpenCfgPath.Text = "打开配置路径";
            this.btnOpenCfgPath.UseVisualStyleBackColor = true;
            this.btnOpenCfgPath.Click += new System.EventHandler(this.btnOpenCfgPath_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(489, 143);
            this.label7.Name = "label7";
            this.label7.Size = new Size(133, 14);
            this.label7.TabIndex = 78;
            this.label7.Text = "芯片大小(（KBytes）：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(22, 171);
            this.label6.Name = "label6";
            this.label6.Size = new Size(62, 14);
            this.label6.TabIndex = 77;
            this.label6.Text = "IAP地址：";
            // 
            // btnOpenOutPath
            // 
            this.btnOpenOutPath.Font = new Font("Tahoma", 9F);
            this.btnOpenOutPath.Location = new Point(6, 106);
            this.btnOpenOutPath.Name = "btnOpenOutPath";
            this.btnOpenOutPath.Size = new Size(95, 22);
            this.btnOpenOutPath.TabIndex = 69;
            this.btnOpenOutPath.Text = "打开OUT路径";
            this.btnOpenOutPath.UseVisualStyleBackColor = true;
            this.btnOpenOutPath.Click += new System.EventHandler(this.btnOpenOutPath_Click);
            // 
            // tbTimeFileApp
            // 
            this.tbTimeFileApp.Location = new Point(536, 59);
            this.tbTimeFileApp.Name = "tbTimeFileApp";
            this.tbTimeFileApp.ReadOnly = true;
            this.tbTimeFileApp.Size = new Size(128, 22);
            this.tbTimeFileApp.TabIndex = 76;
            this.tbTimeFileApp.TextAlign = HorizontalAlignment.Center;
            // 
            // tbTimeFileIap
            // 
            this.tbTimeFileIap.Location = new Point(536, 21);
            this.tbTimeFileIap.Name = "tbTimeFileIap";
            this.tbTimeFileIap.ReadOnly = true;
            this.tbTimeFileIap.Size = new Size(128, 22);
            this.tbTimeFileIap.TabIndex = 75;
            this.tbTimeFileIap.TextAlign = HorizontalAlignment.Center;
            // 
            // tbCntFilesApp
            // 
            this.tbCntFilesApp.Location = new Point(670, 59);
            this.tbCntFilesApp.Name = "tbCntFilesApp";
            this.tbCntFilesApp.ReadOnly = true;
            this.tbCntFilesApp.Size = new Size(69, 22);
            this.tbCntFilesApp.TabIndex = 74;
            this.tbCntFilesApp.TextAlign = HorizontalAlignment.Center;
            // 
            // tbCntFilesIap
            // 
            this.tbCntFilesIap.Location = new Point(670, 21);
            this.tbCntFilesIap.Name = "tbCntFilesIap";
            this.tbCntFilesIap.ReadOnly = true;
            this.tbCntFilesIap.Size = new Size(69, 22);
            this.tbCntFilesIap.TabIndex = 73;
            this.tbCntFilesIap.TextAlign = HorizontalAlignment.Center;
            // 
            // btnMerge
            // 
            this.btnMerge.Font = new Font("楷体", 14.25F, FontStyle.Bold);
            this.btnMerge.ForeColor = Color.Red;
            this.btnMerge.Location = new Point(277, 91);
            this.btnMerge.Name = "btnMerge";
            this.btnMerge.Size = new Size(76, 32);
            this.btnMerge.TabIndex = 68;
            this.btnMerge.Text = "合并";
            this.btnMerge.UseVisualStyleBackColor = true;
            this.btnMerge.Click += new System.EventHandler(this.btnMerge_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(15, 25);
            this.label1.Name = "label1";
            this.label1.Size = new Size(62, 14);
            this.label1.TabIndex = 61;
            this.label1.Text = "IAP文件：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(14, 63);
            this.label2.Name = "label2";
            this.label2.Size = new Size(65, 14);
            this.label2.TabIndex = 62;
            this.label2.Text = "APP文件：";
            // 
            // cboFilesIap
            // 
            this.cboFilesIap.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboFilesIap.FormattingEnabled = true;
            this.cboFilesIap.Location = new Point(85, 21);
            this.cboFilesIap.Name = "cboFilesIap";
            this.cboFilesIap.Size = new Size(372, 22);
            this.cboFilesIap.TabIndex = 60;
            this.cboFilesIap.SelectedIndexChanged += new System.EventHandler(this.cboFilesIap_SelectedIndexChanged);
            // 
            // cboFilesApp
            // 
            this.cboFilesApp.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboFilesApp.FormattingEnabled = true;
            this.cboFilesApp.Location = new Point(85, 59);
            this.cboFilesApp.Name = "cboFilesApp";
            this.cboFilesApp.Size = new Size(372, 22);
            this.cboFilesApp.TabIndex = 59;
            this.cboFilesApp.SelectedIndexChanged += new System.EventHandler(this.cboFilesApp_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(463, 25);
            this.label8.Name = "label8";
            this.label8.Size = new Size(67, 14);
            this.label8.TabIndex = 83;
            this.label8.Text = "创建时间：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(463, 63);
            this.label9.Name = "label9";
            this.label9.Size = new Size(67, 14);
            this.label9.TabIndex = 84;
            this.label9.Text = "创建时间：";
            // 
            // tbNameChip
            // 
            this.tbNameChip.Location = new Point(107, 139);
            this.tbNameChip.Name = "tbNameChip";
            this.tbNameChip.ReadOnly = true;
            this.tbNameChip.Size = new Size(314, 22);
            this.tbNameChip.TabIndex = 89;
            this.tbNameChip.TextAlign = HorizontalAlignment.Center;
            // 
            // btnOpenIapPath
            // 
            this.btnOpenIapPath.Font = new Font("Tahoma", 9F);
            this.btnOpenIapPath.Location = new Point(6, 50);
            this.btnOpenIapPath.Name = "btnOpenIapPath";
            this.btnOpenIapPath.Size = new Size(95, 22);
            this.btnOpenIapPath.TabIndex = 91;
            this.btnOpenIapPath.Text = "打开IAP路径";
            this.btnOpenIapPath.UseVisualStyleBackColor = true;
            this.btnOpenIapPath.Click += new System.EventHandler(this.btnOpenIapPath_Click);
            // 
            // btnOpenAppPath
            // 
            this.btnOpenAppPath.Font = new Font("Tahoma", 9F);
            this.btnOpenAppPath.Location = new Point(6, 78);
            this.btnOpenAppPath.Name = "btnOpenAppPath";
            this.btnOpenAppPath.Size = new Size(95, 22);
            this.btnOpenAppPath.TabIndex = 92;
            this.btnOpenAppPath.Text = "打开APP路径";
            this.btnOpenAppPath.UseVisualStyleBackColor = true;
            this.btnOpenAppPath.Click += new System.EventHandler(this.btnOpenAppPath_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(21, 199);
            this.label4.Name = "label4";
            this.label4.Size = new Size(65, 14);
            this.label4.TabIndex = 94;
            this.label4.Text = "APP地址：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(20, 227);
            this.label5.Name = "label5";
            this.label5.Size = new Size(67, 14);
            this.label5.TabIndex = 95;
            this.label5.Text = "普通参数：";
            // 
            // tbAddrApp
            // 
            this.tbAddrApp.Location = new Point(107, 195);
            this.tbAddrApp.Name = "tbAddrApp";
            this.tbAddrApp.ReadOnly = true;
            this.tbAddrApp.Size = new Size(122, 22);
            this.tbAddrApp.TabIndex = 96;
            this.tbAddrApp.TextAlign = HorizontalAlignment.Center;
            // 
            // tbAddrOther2
            // 
            this.tbAddrOther2.Location = new Point(107, 279);
            this.tbAddrOther2.Name = "tbAddrOther2";
            this.tbAddrOther2.ReadOnly = true;
            this.tbAddrOther2.Size = new Size(122, 22);
            this.tbAddrOther2.TabIndex = 97;
            this.tbAddrOther2.TextAlign = HorizontalAlignment.Center;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(32, 143);
            this.label10.Name = "label10";
            this.label10.Size = new Size(43, 14);
            this.label10.TabIndex = 99;
            this.label10.Text = "芯片：";
            // 
            // btnClrLog
            // 
            this.btnClrLog.Font = new Font("楷体", 14.25F, FontStyle.Bold);
            this.btnClrLog.Location = new Point(536, 91);
            this.btnClrLog.Name = "btnClrLog";
            this.btnClrLog.Size = new Size(203, 32);
            this.btnClrLog.TabIndex = 100;
            this.btnClrLog.Text = "清空日志";
            this.btnClrLog.UseVisualStyleBackColor = true;
            this.btnClrLog.Click += new System.EventHandler(this.btnClrLog_Click);
            // 
            // chkCompareHexFile
            // 
            this.chkCompareHexFile.AutoSize = true;
            this.chkCompareHexFile.Font = new Font("楷体", 14.25F, FontStyle.Bold);
            this.chkCompareHexFile.ForeColor = Color.Red;
            this.chkCompareHexFile.Location = new Point(1109, 141);
            this.chkCompareHexFile.Name = "chkCompareHexFile";
            this.chkCompareHexFile.Size = new Size(103, 23);
            this.chkCompareHexFile.TabIndex = 101;
            this.chkCompareHexFile.Text = "比对HEX";
            this.chkCompareHexFile.UseVisualStyleBackColor = true;
            this.chkCompareHexFile.CheckedChanged += new System.EventHandler(this.chkCompareHexFile_CheckedChanged);
            // 
            // rtbLog
            // 
            this.rtbLog.Font = new Font("黑体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.rtbLog.Location = new Point(12, 329);
            this.rtbLog.Name = "rtbLog";
            this.rtbLog.ScrollBars = RichTextBoxScrollBars.Vertical;
            this.rtbLog.Size = new Size(1260, 533);
            this.rtbLog.TabIndex = 102;
            this.rtbLog.Text = "";
            // 
            // tbAddrOther1
            // 
            this.tbAddrOther1.Location = new Point(107, 251);
            this.tbAddrOther1.Name = "tbAddrOther1";
            this.tbAddrOther1.ReadOnly = true;
            this.tbAddrOther1.Size = new Size(122, 22);
            this.tbAddrOther1.TabIndex = 103;
            this.tbAddrOther1.TextAlign = HorizontalAlignment.Center;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(20, 255);
            this.label14.Name = "label14";
            this.label14.Size = new Size(67, 14);
            this.label14.TabIndex = 102;
            this.label14.Text = "重要参数：";
            // 
            // tbAddrOther0
            // 
            this.tbAddrOther0.Location = new Point(107, 223);
            this.tbAddrOther0.Name = "tbAddrOther0";
            this.tbAddrOther0.ReadOnly = true;
            this.tbAddrOther0.Size = new Size(122, 22);
            this.tbAddrOther0.TabIndex = 101;
            this.tbAddrOther0.TextAlign = HorizontalAlignment.Center;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(20, 283);
            this.label13.Name = "label13";
            this.label13.Size = new Size(67, 14);
            this.label13.TabIndex = 100;
            this.label13.Text = "升级标志：";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnOpenFileCfg);
            this.groupBox3.Controls.Add(this.btnRefreshFileShow);
            this.groupBox3.Controls.Add(this.cboFilesIap);
            this.groupBox3.Controls.Add(this.cboFilesApp);
            this.groupBox3.Controls.Add(this.btnIapAppH);
            this.groupBox3.Controls.Add(this.btnOpenCfgPath);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.btnMerge);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.btnClrLog);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.tbTimeFileIap);
            this.groupBox3.Controls.Add(this.tbCntFilesIap);
            this.groupBox3.Controls.Add(this.tbCntFilesApp);
            this.groupBox3.Controls.Add(this.tbTimeFileApp);
            this.groupBox3.Location = new Point(284, 167);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(970, 133);
            this.groupBox3.TabIndex = 104;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "操作：";
            // 
            // btnOpenFileCfg
            // 
            this.btnOpenFileCfg.Font = new Font("楷体", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnOpenFileCfg.ForeColor = Color.Red;
            this.btnOpenFileCfg.Location = new Point(802, 15);
            this.btnOpenFileCfg.Name = "btnOpenFileCfg";
            this.btnOpenFileCfg.Size = new Size(161, 32);
            this.btnOpenFileCfg.TabIndex = 117;
            this.btnOpenFileCfg.Text = "打开配置文件";
            this.btnOpenFileCfg.UseVisualStyleBackColor = true;
            this.btnOpenFileCfg.Click += new System.EventHandler(this.btnOpenFileCfg_Click);
            // 
            // btnRefreshFileShow
            // 
            this.btnRefreshFileShow.Font = new Font("楷体", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnRefreshFileShow.ForeColor = Color.Red;
            this.btnRefreshFileShow.Location = new Point(85, 91);
            this.btnRefreshFileShow.Name = "btnRefreshFileShow";
            this.btnRefreshFileShow.Size = new Size(161, 32);
            this.btnRefreshFileShow.TabIndex = 116;
            this.btnRefreshFileShow.Text = "刷新文件显示";
            this.btnRefreshFileShow.UseVisualStyleBackColor = true;
            this.btnRefreshFileShow.Click += new System.EventHandler(this.btnRefreshFileShow_Click);
            // 
            // btnIapAppH
            // 
            this.btnIapAppH.Font = new Font("Tahoma", 9F);
            this.btnIapAppH.Location = new Point(801, 91);
            this.btnIapAppH.Name = "btnIapAppH";
            this.btnIapAppH.Size = new Size(162, 32);
            this.btnIapAppH.TabIndex = 93;
            this.btnIapAppH.Text = "IAP APP 头文件定义";
            this.btnIapAppH.UseVisualStyleBackColor = true;
            this.btnIapAppH.Click += new System.EventHandler(this.btnIapAppH_Click);
            // 
            // btnSetPathIap
            // 
            this.btnSetPathIap.Font = new Font("Tahoma", 9F);
            this.btnSetPathIap.Location = new Point(1211, 50);
            this.btnSetPathIap.Name = "btnSetPathIap";
            this.btnSetPathIap.Size = new Size(43, 22);
            this.btnSetPathIap.TabIndex = 93;
            this.btnSetPathIap.Text = "...";
            this.btnSetPathIap.UseVisualStyleBackColor = true;
            this.btnSetPathIap.Click += new System.EventHandler(this.btnSetPathIap_Click);
            // 
            // btnSetPathApp
            // 
            this.btnSetPathApp.Font = new Font("Tahoma", 9F);
            this.btnSetPathApp.Location = new Point(1211, 78);
            this.btnSetPathApp.Name = "btnSetPathApp";
            this.btnSetPathApp.Size = new Size(43, 22);
            this.btnSetPathApp.TabIndex = 94;
            this.btnSetPathApp.Text = "...";
            this.btnSetPathApp.UseVisualStyleBackColor = true;
            this.btnSetPathApp.Click += new System.EventHandler(this.btnSetPathApp_Click);
            // 
            // btnSetPathOut
            // 
            this.btnSetPathOut.Font = new Font("Tahoma", 9F);
            this.btnSetPathOut.Location = new Point(1211, 106);
            this.btnSetPathOut.Name = "btnSetPathOut";
            this.btnSetPathOut.Size = new Size(43, 22);
            this.btnSetPathOut.TabIndex = 95;
            this.btnSetPathOut.Text = "...";
            this.btnSetPathOut.UseVisualStyleBackColor = true;
            this.btnSetPathOut.Click += new System.EventHandler(this.btnSetPathOut_Click);
            // 
            // btnSetNameChip
            // 
            this.btnSetNameChip.Location = new Point(427, 139);
            this.btnSetNameChip.Name = "btnSetNameChip";
            this.btnSetNameChip.Size = new Size(43, 22);
            this.btnSetNameChip.TabIndex = 106;
            this.btnSetNameChip.Text = "...";
            this.btnSetNameChip.UseVisualStyleBackColor = true;
            this.btnSetNameChip.Click += new System.EventHandler(this.btnSetNameChip_Click);
            // 
            // btnSetSizeChip
            // 
            this.btnSetSizeChip.Location = new Point(698, 139);
            this.btnSetSizeChip.Name = "btnSetSizeChip";
            this.btnSetSizeChip.Size = new Size(43, 22);
            this.btnSetSizeChip.TabIndex = 107;
            this.btnSetSizeChip.Text = "...";
            this.btnSetSizeChip.UseVisualStyleBackColor = true;
            this.btnSetSizeChip.Click += new System.EventHandler(this.btnSetSizeChip_Click);
            // 
            // btnSetAddrApp
            // 
            this.btnSetAddrApp.Location = new Point(235, 195);
            this.btnSetAddrApp.Name = "btnSetAddrApp";
            this.btnSetAddrApp.Size = new Size(43, 22);
            this.btnSetAddrApp.TabIndex = 108;
            this.btnSetAddrApp.Text = "...";
            this.btnSetAddrApp.UseVisualStyleBackColor = true;
            this.btnSetAddrApp.Click += new System.EventHandler(this.btnSetAddrApp_Click);
            // 
            // btnSetAddrOther0
            // 
            this.btnSetAddrOther0.Location = new Point(235, 223);
            this.btnSetAddrOther0.Name = "btnSetAddrOther0";
            this.btnSetAddrOther0.Size = new Size(43, 22);
            this.btnSetAddrOther0.TabIndex = 109;
            this.btnSetAddrOther0.Text = "...";
            this.btnSetAddrOther0.UseVisualStyleBackColor = true;
            this.btnSetAddrOther0.Click += new System.EventHandler(this.btnSetAddrOther0_Click);
            // 
            // btnSetAddrIap
            // 
            this.btnSetAddrIap.Location = new Point(235, 167);
            this.btnSetAddrIap.Name = "btnSetAddrIap";
            this.btnSetAddrIap.Size = new Size(43, 22);
            this.btnSetAddrIap.TabIndex = 110;
            this.btnSetAddrIap.Text = "...";
            this.btnSetAddrIap.UseVisualStyleBackColor = true;
            this.btnSetAddrIap.Click += new System.EventHandler(this.btnSetAddrIap_Click);
            // 
            // btnSetAddrOther1
            // 
            this.btnSetAddrOther1.Location = new Point(235, 251);
            this.btnSetAddrOther1.Name = "btnSetAddrOther1";
            this.btnSetAddrOther1.Size = new Size(43, 22);
            this.btnSetAddrOther1.TabIndex = 111;
            this.btnSetAddrOther1.Text = "...";
            this.btnSetAddrOther1.UseVisualStyleBackColor = true;
            this.btnSetAddrOther1.Click += new System.EventHandler(this.btnSetAddrOther1_Click);
            // 
            // btnSetAddrOther2
            // 
            this.btnSetAddrOther2.Location = new Point(235, 279);
            this.btnSetAddrOther2.Name = "btnSetAddrOther2";
            this.btnSetAddrOther2.Size = new Size(43, 22);
            this.btnSetAddrOther2.TabIndex = 112;
            this.btnSetAddrOther2.Text = "...";
            this.btnSetAddrOther2.UseVisualStyleBackColor = true;
            this.btnSetAddrOther2.Click += new System.EventHandler(this.btnSetAddrOther2_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.btnRefreshCfg);
            this.groupBox5.Controls.Add(this.tbFileCfg);
            this.groupBox5.Controls.Add(this.label3);
            this.groupBox5.Controls.Add(this.bntEditCfg);
            this.groupBox5.Controls.Add(this.btnSetAddrOther2);
            this.groupBox5.Controls.Add(this.groupBox3);
            this.groupBox5.Controls.Add(this.btnSetPathOut);
            this.groupBox5.Controls.Add(this.chkCompareHexFile);
            this.groupBox5.Controls.Add(this.btnSetAddrOther1);
            this.groupBox5.Controls.Add(this.tbPathOut);
            this.groupBox5.Controls.Add(this.btnSetAddrIap);
            this.groupBox5.Controls.Add(this.btnSetPathApp);
            this.groupBox5.Controls.Add(this.btnSetAddrOther0);
            this.groupBox5.Controls.Add(this.tbPathApp);
            this.groupBox5.Controls.Add(this.btnSetAddrApp);
            this.groupBox5.Controls.Add(this.btnSetPathIap);
            this.groupBox5.Controls.Add(this.tbAddrOther1);
            this.groupBox5.Controls.Add(this.btnSetSizeChip);
            this.groupBox5.Controls.Add(this.label14);
            this.groupBox5.Controls.Add(this.tbPathIap);
            this.groupBox5.Controls.Add(this.tbAddrOther0);
            this.groupBox5.Controls.Add(this.btnSetNameChip);
            this.groupBox5.Controls.Add(this.tbAddrOther2);
            this.groupBox5.Controls.Add(this.btnOpenIapPath);
            this.groupBox5.Controls.Add(this.label13);
            this.groupBox5.Controls.Add(this.btnOpenOutPath);
            this.groupBox5.Controls.Add(this.tbAddrApp);
            this.groupBox5.Controls.Add(this.btnOpenAppPath);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.tbNameChip);
            this.groupBox5.Controls.Add(this.tbAddrIap);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.tbChipSize);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Controls.Add(this.label7);
            this.groupBox5.Location = new Point(12, 12);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(1260, 311);
            this.groupBox5.TabIndex = 106;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "配置信息：";
            // 
            // btnRefreshCfg
            // 
            this.btnRefreshCfg.Font = new Font("楷体", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnRefreshCfg.ForeColor = Color.Red;
            this.btnRefreshCfg.Location = new Point(820, 134);
            this.btnRefreshCfg.Name = "btnRefreshCfg";
            this.btnRefreshCfg.Size = new Size(203, 32);
            this.btnRefreshCfg.TabIndex = 118;
            this.btnRefreshCfg.Text = "刷新配置显示";
            this.btnRefreshCfg.UseVisualStyleBackColor = true;
            this.btnRefreshCfg.Click += new System.EventHandler(this.btnRefreshCfg_Click);
            // 
            // tbFileCfg
            // 
            this.tbFileCfg.Location = new Point(107, 21);
            this.tbFileCfg.Name = "tbFileCfg";
            this.tbFileCfg.ReadOnly = true;
            this.tbFileCfg.Size = new Size(1098, 22);
            this.tbFileCfg.TabIndex = 119;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(20, 25);
            this.label3.Name = "label3";
            this.label3.Size = new Size(67, 14);
            this.label3.TabIndex = 118;
            this.label3.Text = "配置文件：";
            // 
            // bntEditCfg
            // 
            this.bntEditCfg.Font = new Font("Tahoma", 9F);
            this.bntEditCfg.ForeColor = SystemColors.ControlText;
            this.bntEditCfg.Location = new Point(1211, 21);
            this.bntEditCfg.Name = "bntEditCfg";
            this.bntEditCfg.Size = new Size(43, 22);
            this.bntEditCfg.TabIndex = 117;
            this.bntEditCfg.Text = "EDIT";
            this.bntEditCfg.UseVisualStyleBackColor = true;
            this.bntEditCfg.Click += new System.EventHandler(this.bntEditCfg_Click);
            // 
            // tbPathOut
            // 
            this.tbPathOut.Location = new Point(107, 106);
            this.tbPathOut.Name = "tbPathOut";
            this.tbPathOut.ReadOnly = true;
            this.tbPathOut.Size = new Size(1098, 22);
            this.tbPathOut.TabIndex = 115;
            // 
            // tbPathApp
            // 
            this.tbPathApp.Location = new Point(107, 78);
            this.tbPathApp.Name = "tbPathApp";
            this.tbPathApp.ReadOnly = true;
            this.tbPathApp.Size = new Size(1098, 22);
            this.tbPathApp.TabIndex = 114;
            // 
            // tbPathIap
            // 
            this.tbPathIap.Location = new Point(107, 50);
            this.tbPathIap.Name = "tbPathIap";
            this.tbPathIap.ReadOnly = true;
            this.tbPathIap.Size = new Size(1098, 22);
            this.tbPathIap.TabIndex = 113;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1284, 874);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.rtbLog);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new Size(1300, 1913);
            this.MinimumSize = new Size(1300, 913);
            this.Name = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
