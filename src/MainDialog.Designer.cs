namespace BarcodeSwitch_Ini_Generator
{
    partial class MainDialog
    {
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("BarcodeSwitch");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("UnknownBarcode");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Products");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Product 0");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Product 1");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Codes", new System.Windows.Forms.TreeNode[] { treeNode4, treeNode5 });
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainDialog));
            currentProductTree = new System.Windows.Forms.TreeView();
            tbCodeList = new System.Windows.Forms.TextBox();
            btnImportIniFile = new System.Windows.Forms.Button();
            tbIniFile = new System.Windows.Forms.TextBox();
            btnExportIniFile = new System.Windows.Forms.Button();
            btnGenerateIni = new System.Windows.Forms.Button();
            lblTreeCurrentContent = new System.Windows.Forms.Label();
            menuStrip1 = new System.Windows.Forms.MenuStrip();
            fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            importIniFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            exportToIniFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            label1 = new System.Windows.Forms.Label();
            lblIniFilePath = new System.Windows.Forms.Label();
            cbAutoValidate = new System.Windows.Forms.CheckBox();
            btnManualVal = new System.Windows.Forms.Button();
            cbMakeIniBackup = new System.Windows.Forms.CheckBox();
            tvProducts = new System.Windows.Forms.TreeView();
            cbLanes = new System.Windows.Forms.ComboBox();
            btnReadCustomersFolder = new System.Windows.Forms.Button();
            tbCustomersFolder = new System.Windows.Forms.TextBox();
            btnFindCustomersFolder = new System.Windows.Forms.Button();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            cbTVLocked = new System.Windows.Forms.CheckBox();
            menuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // currentProductTree
            // 
            currentProductTree.Enabled = false;
            currentProductTree.FullRowSelect = true;
            currentProductTree.HideSelection = false;
            currentProductTree.Location = new System.Drawing.Point(247, 85);
            currentProductTree.Name = "currentProductTree";
            treeNode1.Name = "Common";
            treeNode1.Text = "BarcodeSwitch";
            treeNode2.Name = "unknownBarcode";
            treeNode2.Text = "UnknownBarcode";
            treeNode3.Name = "Products";
            treeNode3.Text = "Products";
            treeNode4.Name = "0";
            treeNode4.Text = "Product 0";
            treeNode5.Name = "1";
            treeNode5.Text = "Product 1";
            treeNode6.Name = "Codes";
            treeNode6.Text = "Codes";
            currentProductTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] { treeNode1, treeNode2, treeNode3, treeNode6 });
            currentProductTree.Size = new System.Drawing.Size(200, 309);
            currentProductTree.TabIndex = 0;
            currentProductTree.AfterSelect += currentProductTree_AfterSelect;
            // 
            // tbCodeList
            // 
            tbCodeList.AllowDrop = true;
            tbCodeList.Enabled = false;
            tbCodeList.Location = new System.Drawing.Point(453, 85);
            tbCodeList.Multiline = true;
            tbCodeList.Name = "tbCodeList";
            tbCodeList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            tbCodeList.Size = new System.Drawing.Size(201, 309);
            tbCodeList.TabIndex = 4;
            tbCodeList.Leave += saveTBChanges;
            // 
            // btnImportIniFile
            // 
            btnImportIniFile.Location = new System.Drawing.Point(499, 446);
            btnImportIniFile.Name = "btnImportIniFile";
            btnImportIniFile.Size = new System.Drawing.Size(149, 34);
            btnImportIniFile.TabIndex = 5;
            btnImportIniFile.Text = "Import Ini Data";
            btnImportIniFile.UseVisualStyleBackColor = true;
            btnImportIniFile.Click += btnImportIniFileClick;
            // 
            // tbIniFile
            // 
            tbIniFile.Location = new System.Drawing.Point(660, 52);
            tbIniFile.Multiline = true;
            tbIniFile.Name = "tbIniFile";
            tbIniFile.ReadOnly = true;
            tbIniFile.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            tbIniFile.Size = new System.Drawing.Size(293, 469);
            tbIniFile.TabIndex = 6;
            // 
            // btnExportIniFile
            // 
            btnExportIniFile.Enabled = false;
            btnExportIniFile.Location = new System.Drawing.Point(499, 486);
            btnExportIniFile.Name = "btnExportIniFile";
            btnExportIniFile.Size = new System.Drawing.Size(149, 34);
            btnExportIniFile.TabIndex = 7;
            btnExportIniFile.Text = "Export to Ini File";
            btnExportIniFile.UseVisualStyleBackColor = true;
            btnExportIniFile.Click += exportToIniFile;
            // 
            // btnGenerateIni
            // 
            btnGenerateIni.Enabled = false;
            btnGenerateIni.Location = new System.Drawing.Point(499, 406);
            btnGenerateIni.Name = "btnGenerateIni";
            btnGenerateIni.Size = new System.Drawing.Size(149, 34);
            btnGenerateIni.TabIndex = 8;
            btnGenerateIni.Text = "Refresh ----->";
            btnGenerateIni.UseVisualStyleBackColor = true;
            btnGenerateIni.Click += updateIniFull;
            // 
            // lblTreeCurrentContent
            // 
            lblTreeCurrentContent.AutoSize = true;
            lblTreeCurrentContent.Location = new System.Drawing.Point(453, 66);
            lblTreeCurrentContent.Name = "lblTreeCurrentContent";
            lblTreeCurrentContent.Size = new System.Drawing.Size(85, 15);
            lblTreeCurrentContent.TabIndex = 9;
            lblTreeCurrentContent.Text = "BarcodeSwitch";
            // 
            // menuStrip1
            // 
            menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { fileToolStripMenuItem, aboutToolStripMenuItem });
            menuStrip1.Location = new System.Drawing.Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new System.Drawing.Size(965, 24);
            menuStrip1.TabIndex = 10;
            menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { importIniFileToolStripMenuItem, exportToIniFileToolStripMenuItem, toolStripSeparator1, exitToolStripMenuItem });
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            fileToolStripMenuItem.Text = "File";
            // 
            // importIniFileToolStripMenuItem
            // 
            importIniFileToolStripMenuItem.Name = "importIniFileToolStripMenuItem";
            importIniFileToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            importIniFileToolStripMenuItem.Text = "Import Ini File";
            importIniFileToolStripMenuItem.Click += btnImportIniFileClick;
            // 
            // exportToIniFileToolStripMenuItem
            // 
            exportToIniFileToolStripMenuItem.Name = "exportToIniFileToolStripMenuItem";
            exportToIniFileToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            exportToIniFileToolStripMenuItem.Text = "Export to Ini File";
            exportToIniFileToolStripMenuItem.Click += exportToIniFile;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(155, 6);
            // 
            // exitToolStripMenuItem
            // 
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            exitToolStripMenuItem.Text = "Exit";
            exitToolStripMenuItem.Click += exitToolStripMenuItem_Click;
            // 
            // aboutToolStripMenuItem
            // 
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            aboutToolStripMenuItem.Text = "About";
            aboutToolStripMenuItem.Click += aboutToolStripMenuItem_Click;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(660, 34);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(105, 15);
            label1.TabIndex = 11;
            label1.Text = "Generated Ini View";
            // 
            // lblIniFilePath
            // 
            lblIniFilePath.AutoSize = true;
            lblIniFilePath.Location = new System.Drawing.Point(247, 531);
            lblIniFilePath.Name = "lblIniFilePath";
            lblIniFilePath.Size = new System.Drawing.Size(62, 15);
            lblIniFilePath.TabIndex = 12;
            lblIniFilePath.Text = "IniFilePath";
            lblIniFilePath.Visible = false;
            // 
            // cbAutoValidate
            // 
            cbAutoValidate.AutoSize = true;
            cbAutoValidate.Checked = true;
            cbAutoValidate.CheckState = System.Windows.Forms.CheckState.Checked;
            cbAutoValidate.Location = new System.Drawing.Point(247, 415);
            cbAutoValidate.Name = "cbAutoValidate";
            cbAutoValidate.Size = new System.Drawing.Size(134, 19);
            cbAutoValidate.TabIndex = 13;
            cbAutoValidate.Text = "Auto-Validate Codes";
            cbAutoValidate.UseVisualStyleBackColor = true;
            cbAutoValidate.Click += cbAutoValidate_Click;
            // 
            // btnManualVal
            // 
            btnManualVal.Enabled = false;
            btnManualVal.Location = new System.Drawing.Point(247, 465);
            btnManualVal.Name = "btnManualVal";
            btnManualVal.Size = new System.Drawing.Size(134, 23);
            btnManualVal.TabIndex = 14;
            btnManualVal.Text = "Manual Code Val.";
            btnManualVal.UseVisualStyleBackColor = true;
            btnManualVal.Click += btnValidateCodes;
            // 
            // cbMakeIniBackup
            // 
            cbMakeIniBackup.AutoSize = true;
            cbMakeIniBackup.Checked = true;
            cbMakeIniBackup.CheckState = System.Windows.Forms.CheckState.Checked;
            cbMakeIniBackup.Location = new System.Drawing.Point(247, 440);
            cbMakeIniBackup.Name = "cbMakeIniBackup";
            cbMakeIniBackup.Size = new System.Drawing.Size(182, 19);
            cbMakeIniBackup.TabIndex = 15;
            cbMakeIniBackup.Text = "Make backup when exporting";
            cbMakeIniBackup.UseVisualStyleBackColor = true;
            cbMakeIniBackup.Click += cbMakeIniBackup_Click;
            // 
            // tvProducts
            // 
            tvProducts.Enabled = false;
            tvProducts.Location = new System.Drawing.Point(12, 99);
            tvProducts.Name = "tvProducts";
            tvProducts.Size = new System.Drawing.Size(220, 295);
            tvProducts.TabIndex = 16;
            tvProducts.AfterSelect += tvProducts_AfterSelect;
            // 
            // cbLanes
            // 
            cbLanes.Enabled = false;
            cbLanes.FormattingEnabled = true;
            cbLanes.Location = new System.Drawing.Point(56, 34);
            cbLanes.Name = "cbLanes";
            cbLanes.Size = new System.Drawing.Size(176, 23);
            cbLanes.TabIndex = 17;
            cbLanes.SelectionChangeCommitted += cbLanes_SelectionChangeCommitted;
            // 
            // btnReadCustomersFolder
            // 
            btnReadCustomersFolder.Location = new System.Drawing.Point(12, 415);
            btnReadCustomersFolder.Name = "btnReadCustomersFolder";
            btnReadCustomersFolder.Size = new System.Drawing.Size(149, 34);
            btnReadCustomersFolder.TabIndex = 20;
            btnReadCustomersFolder.Text = "Read Customers Folder";
            btnReadCustomersFolder.UseVisualStyleBackColor = true;
            btnReadCustomersFolder.Click += processCustomersDirectory;
            // 
            // tbCustomersFolder
            // 
            tbCustomersFolder.Location = new System.Drawing.Point(12, 571);
            tbCustomersFolder.Name = "tbCustomersFolder";
            tbCustomersFolder.Size = new System.Drawing.Size(868, 23);
            tbCustomersFolder.TabIndex = 21;
            tbCustomersFolder.Leave += tbCustomersFolder_Leave;
            // 
            // btnFindCustomersFolder
            // 
            btnFindCustomersFolder.Location = new System.Drawing.Point(886, 571);
            btnFindCustomersFolder.Name = "btnFindCustomersFolder";
            btnFindCustomersFolder.Size = new System.Drawing.Size(27, 23);
            btnFindCustomersFolder.TabIndex = 22;
            btnFindCustomersFolder.Text = "...";
            btnFindCustomersFolder.UseVisualStyleBackColor = true;
            btnFindCustomersFolder.Click += btnFindCustomersFolder_Click;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(247, 66);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(46, 15);
            label2.TabIndex = 23;
            label2.Text = "Section";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(453, 50);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(53, 15);
            label3.TabIndex = 24;
            label3.Text = "Content:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(12, 34);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(32, 15);
            label4.TabIndex = 25;
            label4.Text = "Lane";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(9, 75);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(70, 15);
            label5.TabIndex = 26;
            label5.Text = "Lane Setups";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(12, 553);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(101, 15);
            label6.TabIndex = 27;
            label6.Text = "Customers folder:";
            // 
            // cbTVLocked
            // 
            cbTVLocked.Appearance = System.Windows.Forms.Appearance.Button;
            cbTVLocked.AutoSize = true;
            cbTVLocked.Enabled = false;
            cbTVLocked.Location = new System.Drawing.Point(190, 70);
            cbTVLocked.Name = "cbTVLocked";
            cbTVLocked.Size = new System.Drawing.Size(42, 25);
            cbTVLocked.TabIndex = 28;
            cbTVLocked.Text = "Lock";
            cbTVLocked.UseVisualStyleBackColor = true;
            cbTVLocked.Click += cbTVLocked_Click;
            // 
            // MainDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(965, 621);
            Controls.Add(cbTVLocked);
            Controls.Add(label6);
            Controls.Add(label5);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(btnFindCustomersFolder);
            Controls.Add(tbCustomersFolder);
            Controls.Add(btnReadCustomersFolder);
            Controls.Add(cbLanes);
            Controls.Add(tvProducts);
            Controls.Add(cbMakeIniBackup);
            Controls.Add(btnManualVal);
            Controls.Add(cbAutoValidate);
            Controls.Add(lblIniFilePath);
            Controls.Add(label1);
            Controls.Add(lblTreeCurrentContent);
            Controls.Add(btnGenerateIni);
            Controls.Add(btnExportIniFile);
            Controls.Add(tbIniFile);
            Controls.Add(btnImportIniFile);
            Controls.Add(tbCodeList);
            Controls.Add(currentProductTree);
            Controls.Add(menuStrip1);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MainMenuStrip = menuStrip1;
            Name = "MainDialog";
            Text = "BarcodeSwitch Ini Generator";
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.TreeView currentProductTree;
        private System.Windows.Forms.TextBox tbCodeList;
        private System.Windows.Forms.Button btnImportIniFile;
        private System.Windows.Forms.TextBox tbIniFile;
        private System.Windows.Forms.Button btnExportIniFile;
        private System.Windows.Forms.Button btnGenerateIni;
        private System.Windows.Forms.Label lblTreeCurrentContent;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importIniFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToIniFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblIniFilePath;
        private System.Windows.Forms.CheckBox cbAutoValidate;
        private System.Windows.Forms.Button btnManualVal;
        private System.Windows.Forms.CheckBox cbMakeIniBackup;
        private System.Windows.Forms.TreeView tvProducts;
        private System.Windows.Forms.ComboBox cbLanes;
        private System.Windows.Forms.Button btnReadCustomersFolder;
        private System.Windows.Forms.TextBox tbCustomersFolder;
        private System.Windows.Forms.Button btnFindCustomersFolder;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox cbTVLocked;
    }
}
