namespace RenveZa
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.showListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnSave = new System.Windows.Forms.Button();
            this.exportFileDataWorker = new System.ComponentModel.BackgroundWorker();
            this.btnReport = new System.Windows.Forms.Button();
            this.fillDataWorker = new System.ComponentModel.BackgroundWorker();
            this.lblTpnCode = new System.Windows.Forms.Label();
            this.txtTpnCode = new System.Windows.Forms.TextBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.btnClose = new System.Windows.Forms.Button();
            this.cboDataSets = new System.Windows.Forms.ComboBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.exportProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.lblDataset = new System.Windows.Forms.Label();
            this.dataSetLoadWorker = new System.ComponentModel.BackgroundWorker();
            this.btnEmtyReport = new System.Windows.Forms.Button();
            this.btnExportMail = new System.Windows.Forms.Button();
            this.chkSendEmail = new System.Windows.Forms.CheckBox();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showListToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1182, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // showListToolStripMenuItem
            // 
            this.showListToolStripMenuItem.Name = "showListToolStripMenuItem";
            this.showListToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.showListToolStripMenuItem.Text = "show list";
            this.showListToolStripMenuItem.Click += new System.EventHandler(this.showListToolStripMenuItem_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(3, 2);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(76, 31);
            this.dataGridView1.TabIndex = 2;
            this.dataGridView1.Visible = false;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSave.Location = new System.Drawing.Point(32, 82);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(106, 31);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save Export";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // exportFileDataWorker
            // 
            this.exportFileDataWorker.WorkerReportsProgress = true;
            this.exportFileDataWorker.WorkerSupportsCancellation = true;
            this.exportFileDataWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.exportFileDataWorker_DoWork);
            this.exportFileDataWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.exportFileDataWorker_RunWorkerCompleted);
            // 
            // btnReport
            // 
            this.btnReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReport.Location = new System.Drawing.Point(144, 119);
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new System.Drawing.Size(106, 31);
            this.btnReport.TabIndex = 5;
            this.btnReport.Text = "Invalid ID Report";
            this.btnReport.UseVisualStyleBackColor = true;
            this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
            // 
            // fillDataWorker
            // 
            this.fillDataWorker.WorkerReportsProgress = true;
            this.fillDataWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.fillDataWorker_DoWork);
            // 
            // lblTpnCode
            // 
            this.lblTpnCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTpnCode.AutoSize = true;
            this.lblTpnCode.Location = new System.Drawing.Point(26, 20);
            this.lblTpnCode.Name = "lblTpnCode";
            this.lblTpnCode.Size = new System.Drawing.Size(96, 13);
            this.lblTpnCode.TabIndex = 0;
            this.lblTpnCode.Text = "TPN Agency Code";
            // 
            // txtTpnCode
            // 
            this.txtTpnCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtTpnCode.Location = new System.Drawing.Point(133, 17);
            this.txtTpnCode.Name = "txtTpnCode";
            this.txtTpnCode.Size = new System.Drawing.Size(114, 20);
            this.txtTpnCode.TabIndex = 1;
            this.txtTpnCode.Validating += new System.ComponentModel.CancelEventHandler(this.txtTpnCode_Validating);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "(*.csv)|*.csv|(*.txt)|*.txt|All files (*.*)|*.*";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(178, 159);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(69, 33);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // cboDataSets
            // 
            this.cboDataSets.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cboDataSets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDataSets.FormattingEnabled = true;
            this.cboDataSets.Items.AddRange(new object[] {
            "Default"});
            this.cboDataSets.Location = new System.Drawing.Point(133, 49);
            this.cboDataSets.Name = "cboDataSets";
            this.cboDataSets.Size = new System.Drawing.Size(114, 21);
            this.cboDataSets.TabIndex = 3;
            this.cboDataSets.SelectedIndexChanged += new System.EventHandler(this.cboDataSets_SelectedIndexChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportProgress});
            this.statusStrip1.Location = new System.Drawing.Point(0, 195);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(279, 22);
            this.statusStrip1.TabIndex = 14;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // exportProgress
            // 
            this.exportProgress.ForeColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.exportProgress.Name = "exportProgress";
            this.exportProgress.Size = new System.Drawing.Size(150, 16);
            this.exportProgress.Step = 1;
            this.exportProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.exportProgress.Visible = false;
            // 
            // lblDataset
            // 
            this.lblDataset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDataset.AutoSize = true;
            this.lblDataset.Location = new System.Drawing.Point(27, 52);
            this.lblDataset.Name = "lblDataset";
            this.lblDataset.Size = new System.Drawing.Size(49, 13);
            this.lblDataset.TabIndex = 2;
            this.lblDataset.Text = "Data Set";
            // 
            // dataSetLoadWorker
            // 
            this.dataSetLoadWorker.WorkerReportsProgress = true;
            this.dataSetLoadWorker.WorkerSupportsCancellation = true;
            this.dataSetLoadWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.dataSetLoadWorker_DoWork);
            this.dataSetLoadWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.dataSetLoadWorker_RunWorkerCompleted);
            // 
            // btnEmtyReport
            // 
            this.btnEmtyReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEmtyReport.Location = new System.Drawing.Point(32, 119);
            this.btnEmtyReport.Name = "btnEmtyReport";
            this.btnEmtyReport.Size = new System.Drawing.Size(106, 31);
            this.btnEmtyReport.TabIndex = 6;
            this.btnEmtyReport.Text = "Mandatory Report";
            this.btnEmtyReport.UseVisualStyleBackColor = true;
            this.btnEmtyReport.Click += new System.EventHandler(this.btnEmtyReport_Click);
            // 
            // btnExportMail
            // 
            this.btnExportMail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExportMail.Location = new System.Drawing.Point(144, 82);
            this.btnExportMail.Name = "btnExportMail";
            this.btnExportMail.Size = new System.Drawing.Size(106, 31);
            this.btnExportMail.TabIndex = 15;
            this.btnExportMail.Text = "Export And Mail";
            this.btnExportMail.UseVisualStyleBackColor = true;
            this.btnExportMail.Click += new System.EventHandler(this.btnExportMail_Click);
            // 
            // chkSendEmail
            // 
            this.chkSendEmail.AutoSize = true;
            this.chkSendEmail.Location = new System.Drawing.Point(32, 174);
            this.chkSendEmail.Name = "chkSendEmail";
            this.chkSendEmail.Size = new System.Drawing.Size(114, 17);
            this.chkSendEmail.TabIndex = 16;
            this.chkSendEmail.Text = "Send email directly";
            this.chkSendEmail.UseVisualStyleBackColor = true;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(279, 217);
            this.Controls.Add(this.chkSendEmail);
            this.Controls.Add(this.btnExportMail);
            this.Controls.Add(this.btnEmtyReport);
            this.Controls.Add(this.lblDataset);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.cboDataSets);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.txtTpnCode);
            this.Controls.Add(this.lblTpnCode);
            this.Controls.Add(this.btnReport);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export TPN";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.SizeChanged += new System.EventHandler(this.Form1_SizeChanged);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem showListToolStripMenuItem;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnSave;
        private System.ComponentModel.BackgroundWorker exportFileDataWorker;
        private System.Windows.Forms.Button btnReport;
        private System.ComponentModel.BackgroundWorker fillDataWorker;
        private System.Windows.Forms.Label lblTpnCode;
        private System.Windows.Forms.TextBox txtTpnCode;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ComboBox cboDataSets;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar exportProgress;
        private System.Windows.Forms.Label lblDataset;
        private System.ComponentModel.BackgroundWorker dataSetLoadWorker;
        private System.Windows.Forms.Button btnEmtyReport;
        private System.Windows.Forms.Button btnExportMail;
        private System.Windows.Forms.CheckBox chkSendEmail;
    }
}
