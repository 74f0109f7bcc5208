/*
 * Edits the barcode-to-product switch table stored in a BarcodeSwitch ini file, working in one of
 * two modes: a single ini opened from disk, or one reached through a customers folder by way of
 * simultask.ini, the lane files and the product setup files. Importing splits the file into three
 * editable section texts (BarcodeSwitch, UnknownBarcode, Product) and a Codes array holding one
 * barcode list per product. The section tree and the text box show and edit these. updateIniFull
 * rebuilds the whole ini from this shared state, adding product and switch-setting counters and
 * one SwitchSettingsN section per code, and export writes the result as UTF-16, first renaming any
 * existing file to a numbered backup. productCount, codeCount and nextProduct are recomputed from
 * the Product text by updateNumberOfProductsTree, which generation calls before it loops over
 * products or codes.
 */
using IniParser;

using IniParser.Model;
using IniParser.Parser;
using System.Diagnostics;
using System.Text;
using BarcodeSwitch_Ini_Generator.Properties;

namespace BarcodeSwitch_Ini_Generator
{
    public partial class MainDialog : Form
    {
        
        /// <summary>
        /// Folder of the loaded BarcodeSwitch ini. File names listed in the Product section are
        /// resolved against it when the Codes branch is built.
        /// </summary>
        private static string iniFileDirectory = "";
        private static string bcsiniFile= "";
        /// <summary>
        /// Text of the [BarcodeSwitch], [UnknownBarcode] and [Product] sections, each with its
        /// header line, as shown in tbCodeList and parsed back when the ini is generated.
        /// </summary>
        private static string barcodeSwitch = "";
        private static string unknownBarcode = "";
        private static string productList = "";
        /// <summary>
        /// True after a customers folder is read. Export then rewrites the selected product's
        /// BarcodeSwitch file in place instead of asking for a file name.
        /// </summary>
        private bool FolderMode = false;
        private bool treeViewLocked = false;
        /// <summary>
        /// Set only when a product's code list actually changes. Folder-mode export writes only
        /// while it is set, and clears it afterwards.
        /// </summary>
        private bool changesMade = false;
        /// <summary>
        /// Import first sets this to NextProductID. updateNumberOfProductsTree then replaces it
        /// with the count of non-empty lines in the Product text, header line included.
        /// </summary>
        private int productCount = 0;
        /// <summary>
        /// Count of non-empty code lines in Codes slots 0 through productCount-1. It sets how many
        /// SwitchSettingsN sections are generated.
        /// </summary>
        private int codeCount = 0;
        private IniData iniFull = new IniData();
        /// <summary>
        /// Indexed by product number, taken from each switch section's Output value. Each slot
        /// holds that product's codes, one per line, each ending in CRLF. Only Output values 0 to
        /// 99 fit.
        /// </summary>
        private string[] Codes = new string[100];

        string CustomersDirectory = "";
        /// <summary>
        /// Full paths of the lane ini files, kept index-aligned with the items in cbLanes.
        /// </summary>
        string[] laneIniFiles = new string[2];
        /// <summary>
        /// BarcodeSwitch ini of the product picked in folder mode. Folder-mode export backs up and
        /// overwrites this file.
        /// </summary>
        string currentBarcodeSwitchIniFile = "";
        /// <summary>
        /// Written out as NextProductID: one more than the number after "Product" in the last
        /// Product key, or 1 when that number can't be parsed.
        /// </summary>
        int nextProduct = 1;

        public MainDialog()
        {
            // readSettings writes into controls, so it must run after they are created.
            InitializeComponent();
            readSettings();
            currentProductTree.ExpandAll();
        }

        private void processCustomersDirectory(object sender, EventArgs e)
        {
            // Switching to folder mode first clears the product list and sets export to in-place
            // apply, before any lane is read.
            setModeDirectory();
            if (!updateLanesFromFile())
                return;
            // Lane 0 is loaded here directly, because setting SelectedIndex from code does not
            // raise SelectionChangeCommitted.
            updateProductsFromLaneFile(laneIniFiles[0]);
            // The section tree stays grayed until a product that has a BarcodeSwitch section is
            // selected.
            currentProductTreeRestore(false);
            btnGenerateIni.Enabled = false;
            cbTVLocked.Enabled = true;
        }

        private bool updateLanesFromFile()
        {
            var parser = new FileIniDataParser();
            // simultask.ini's [Lane] values are file names relative to the customers folder.
            string simulTaskIniFile = CustomersDirectory + "\\simultask.ini";
            if (!File.Exists(simulTaskIniFile))
            {
                MessageBox.Show(this,"Can't find Simultask.ini!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                return false;
            }
            var data = parser.ReadFile(simulTaskIniFile);

            cbLanes.Items.Clear();
            // Sized to the number of lane keys. Slots past the last readable lane stay null and
            // are never reached through cbLanes.
            laneIniFiles = new string[data["Lane"].Count];
            // An exception while reading lanes ends the scan with its message. Lanes already
            // added stay.
            try
            {
                int i = 0;
                foreach (var section in data["Lane"])
                {
                    // i advances only after a lane's name is added. A missing file's path is
                    // therefore overwritten by the next lane, which keeps laneIniFiles[n] matching
                    // cbLanes item n.
                    laneIniFiles[i] = CustomersDirectory + "\\" + section.Value;
                    if (!File.Exists(laneIniFiles[i]))
                    {
                        MessageBox.Show(this,"Can't find " + laneIniFiles[i] + "!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        continue;
                    }
                    IniData LaneData = parser.ReadFile(laneIniFiles[i]);
                    // The combo shows the Name key from each lane file's own [Lane] section.
                    cbLanes.Items.Add(LaneData["Lane"]["Name"]);
                    i++;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Error reading Lanes: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            if (cbLanes.Items.Count == 0)
            {
                MessageBox.Show(this,"Can't find any Lanes!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                return false;
            }
            // Setting the index from code shows lane 0 without raising SelectionChangeCommitted.
            cbLanes.SelectedIndex= 0;
            return true;
        }

        private void cbLanes_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Only user choices reach this handler. The selected index picks the lane file from
            // the array kept aligned by updateLanesFromFile.
            updateProductsFromLaneFile(laneIniFiles[cbLanes.SelectedIndex]);
        }

        /// <summary>
        /// Lists each setup in the lane's [Setup] section as a node. Setups that have a
        /// BarcodeSwitch section are highlighted, the rest grayed. Missing setup files are reported
        /// and skipped.
        /// </summary>
        private void updateProductsFromLaneFile(string laneIniFile)
        {
            tvProducts.Nodes.Clear();
            var parser = new FileIniDataParser();
            var data = parser.ReadFile(laneIniFile);
            int i = 0;
            foreach (var section in data["Setup"])
            {
                // Setup file names are relative to the lane file's own folder.
                string CustDirectory = Path.GetDirectoryName(laneIniFile);
                if (!File.Exists(CustDirectory + "\\" + section.Value))
                {
                    MessageBox.Show(this,"Can't find " + CustDirectory + "\\" + section.Value + "!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    continue;
                }
                IniData productIniData = parser.ReadFile(CustDirectory + "\\" + section.Value);
                // The node key is the Setup key name, so tvProducts_AfterSelect can look the file
                // up again from the lane file.
                tvProducts.Nodes.Add(section.KeyName, productIniData["Setup"]["Name"].ToString());
                if (productIniData.Sections.ContainsSection("BarcodeSwitch"))
                {
                    tvProducts.Nodes[i].ForeColor = System.Drawing.SystemColors.Highlight;
                }
                else
                {
                    tvProducts.Nodes[i].ForeColor = System.Drawing.SystemColors.GrayText;
                }
                // As in the lane scan, i counts only added nodes, so Nodes[i] above is always the
                // node just added.
                i++;
            }
        }

        /// <summary>
        /// Rereads the lane and setup files on each selection. When the setup has a BarcodeSwitch
        /// section, the file named by its BarcodeSwitch0 key is imported for editing; otherwise the
        /// section tree is grayed out.
        /// </summary>
        private void tvProducts_AfterSelect(object sender, TreeViewEventArgs e)
        {
            var laneParser = new FileIniDataParser();
            if (!File.Exists(laneIniFiles[cbLanes.SelectedIndex]))
            {
                MessageBox.Show(this,"Can't find " + laneIniFiles[cbLanes.SelectedIndex] + "!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                return;
            }
            IniData LaneData = laneParser.ReadFile(laneIniFiles[cbLanes.SelectedIndex]);
            // The selected node's Name is the Setup key stored by updateProductsFromLaneFile.
            string productIniFile = Path.GetDirectoryName(laneIniFiles[cbLanes.SelectedIndex]) + "\\" + LaneData["Setup"][tvProducts.SelectedNode.Name];
            if (!File.Exists(productIniFile))
            {
                MessageBox.Show(this,"Can't find " + productIniFile + "!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                return;
            }
            IniData productIni = laneParser.ReadFile(productIniFile);
            if (productIni.Sections.ContainsSection("BarcodeSwitch"))
            {
                // The four-node tree is rebuilt before import, because importIniFile's tree update
                // indexes Nodes[3].
                currentProductTreeRestore(true);
                btnGenerateIni.Enabled = true;
                string barcodeSwitchIniFile = Path.GetDirectoryName(productIniFile) + "\\" + productIni["BarcodeSwitch"]["BarcodeSwitch0"];
                // Import replaces every section text and all Codes slots, so switching products
                // drops edits made since the last apply. The lock button exists to prevent this.
                importIniFile(barcodeSwitchIniFile);
                // Set after import so export rewrites the file just loaded.
                currentBarcodeSwitchIniFile = barcodeSwitchIniFile;
            }
            else
            {
                currentProductTreeRestore(false);
                btnGenerateIni.Enabled = false;

            }
        }

        /// <summary>
        /// The first three top-level nodes show the matching section text. Children of Codes show
        /// one product's code list, and the label names the section being edited.
        /// </summary>
        private void currentProductTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (currentProductTree.SelectedNode == currentProductTree.Nodes[0])
            {
                tbCodeList.Text = barcodeSwitch;
                lblTreeCurrentContent.Text = "BarcodeSwitch";
                return;
            }
            if (currentProductTree.SelectedNode == currentProductTree.Nodes[1])
            {
                tbCodeList.Text = unknownBarcode;
                lblTreeCurrentContent.Text = "UnknownBarcode";
                return;
            }
            if (currentProductTree.SelectedNode == currentProductTree.Nodes[2])
            {
                tbCodeList.Text = productList;
                lblTreeCurrentContent.Text = "Product";
                return;
            }
            if (currentProductTree.SelectedNode == currentProductTree.Nodes[3])
            {
                // Selecting the Codes parent jumps to its first product. Setting SelectedNode
                // raises AfterSelect again for that child.
                currentProductTree.SelectedNode = currentProductTree.Nodes[3].Nodes[0];
                currentProductTree.Refresh();
                return;
            }

            // Product numbers start at 1, so the product's slot in Codes is its position among the
            // Codes children plus one.
            tbCodeList.Text = Codes[currentProductTree.SelectedNode.Index + 1];
            lblTreeCurrentContent.Text = "Codes [" + currentProductTree.Nodes[3].Nodes[currentProductTree.SelectedNode.Index].Text + "]";
        }

        /// <summary>
        /// Runs when the text box loses focus and stores its text back into whichever section or
        /// product slot the selected node stands for.
        /// </summary>
        private void saveTBChanges(object sender, EventArgs e)
        {
            // Rebuilding the tree drops the selection with the old nodes and clears this box, so
            // nothing is stored until a node is selected again.
            if (currentProductTree.SelectedNode?.TreeView == null)
                return;

            if (currentProductTree.SelectedNode == currentProductTree.Nodes[0])
            {
                barcodeSwitch = tbCodeList.Text;
                return;
            }
            if (currentProductTree.SelectedNode == currentProductTree.Nodes[1])
            {
                unknownBarcode = tbCodeList.Text;
                return;
            }
            if (currentProductTree.SelectedNode == currentProductTree.Nodes[2])
            {
                productList = tbCodeList.Text;
                // An edited Product list may add or remove products, so the Codes branch is
                // rebuilt from it right away.
                updateNumberOfProductsTree(null, null);
                return;
            }
            // Both sides are compared in normalized form, e.g. "A\n\nB" becomes "A\r\nB\r\n", so
            // edits that only change blank lines or line endings don't count as a change.
            if (Codes[currentProductTree.SelectedNode.Index + 1] != FormatString(tbCodeList.Text))//Dont waist time updating code nor producing changes to export if there is none.
            {
                changesMade = true;
                Codes[currentProductTree.SelectedNode.Index + 1] = FormatString(tbCodeList.Text);
                // After a real code edit, the lane and product pickers are locked so a new
                // selection can't reimport the file and discard the edit.
                lockTreeViewAndSelection(true);
                btnExportIniFile.Enabled = true;
            }
        }

        /// <summary>
        /// Recomputes productCount, nextProduct and codeCount from the Product text and rebuilds
        /// the Codes branch. Example: "[Product]\r\nProduct1=a.ini\r\nProduct2=b.ini\r\n" splits
        /// into four parts (the last empty), giving productCount 3, nextProduct 3, and children "1"
        /// and "2".
        /// </summary>
        private void updateNumberOfProductsTree(object? sender, EventArgs? e)
        {

            // Clears the tree and tbCodeList and recreates the four top-level nodes in their fixed
            // order.
            currentProductTreeRestore(true);
            string[] tempProducts = FormatString(productList).Split('\n');
            // Splitting on '\n' leaves a trailing empty part after the last CRLF, hence the minus
            // one.
            productCount = tempProducts.Length - 1;
            try
            {
                // Empty text gives one empty part and index -1 (IndexOutOfRange). A header-only
                // list parses "[Product]" (FormatException). Both fall back to 1.
                string[] lastSplit = tempProducts[tempProducts.Length - 2].Split('=');
                nextProduct = int.Parse(lastSplit[0].Replace("Product", "")) + 1;
            }
            catch (FormatException)
            {
                nextProduct = 1;
            }
            catch (IndexOutOfRangeException)
            {
                nextProduct = 1;
            }
            // The bare Codes node is replaced so that it comes back empty, still at index 3.
            currentProductTree.Nodes[3].Remove();
            currentProductTree.Nodes.Add("Codes", "Codes");
            // Part 0 is the section header, so products start at 1. The node key equals the
            // product number used as the Codes slot.
            for (int i = 1; i < productCount; i++)
            {
                try
                {
                    var parser = new FileIniDataParser();
                    string[] pl = tempProducts[i].Split('=');
                    string productIni = iniFileDirectory + "\\" + pl[1];
                    // Splitting on '\n' keeps the CR at each line end, which would otherwise be
                    // part of the file name.
                    productIni = productIni.Replace("\r", "");
                    if (File.Exists(productIni))
                    {
                        IniData productData = parser.ReadFile(productIni);
                        // Uses the product file's [Product] Name when the file exists, otherwise
                        // "Product N". Any read failure also falls back to "Product N".
                        currentProductTree.Nodes[3].Nodes.Add(i.ToString(), productData["Product"]["Name"]);
                    }
                    else
                    {
                        currentProductTree.Nodes[3].Nodes.Add(i.ToString(), "Product " + i.ToString());
                    }
                }
                catch
                {
                    currentProductTree.Nodes[3].Nodes.Add(i.ToString(), "Product " + i.ToString());
                }
            }
            currentProductTree.ExpandAll();
            codeCount = 0;
            // Counts non-empty lines over Codes slots 0 to productCount-1; blank lines don't
            // produce a switch entry.
            for (int i = 0; i < productCount; i++)
            {
                string[] tempCodes = Codes[i].Split('\n');
                foreach (var code in tempCodes)
                {
                    if (RemoveSpecialCharacters(code).Length > 0)
                    {
                        codeCount++;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the complete ini text shown in tbIniFile and stored in iniFull, which export
        /// writes. Example: slot 1 "A\r\nB\r\n" and slot 2 "C\r\n" with productCount 3 give
        /// NextSwitchSettingsID 4 and sections SwitchSettings1..3 with Barcode A, B, C and Output
        /// 1, 1, 2.
        /// </summary>
        private void updateIniFull(object? sender, EventArgs? e)
        {
            var parser = new IniDataParser();
            // Without a spacer, keys are written as "Key=Value" with no spaces around '='.
            parser.Configuration.AssigmentSpacer = "";
            iniFull.ClearAllComments();
            // The three edited section texts include their headers, so each one parses into its
            // own section.
            iniFull = parser.Parse(barcodeSwitch);
            IniData unknownIniData = parser.Parse(unknownBarcode);
            IniData productsIniData = parser.Parse(productList);

            IniData autoIniData = new IniData(); //Generate ini entries
            autoIniData.Sections.AddSection("SubModuleIDs");
            autoIniData["SubModuleIDs"].AddKey("NextProductID", nextProduct.ToString());
            IniData repetableIniData = new IniData();

            repetableIniData.Sections.AddSection("SwitchSettings");
            // Must run before the loops below, since it sets productCount, codeCount and
            // nextProduct from the current Product text. It also rebuilds the section tree.
            updateNumberOfProductsTree(null, null);
            if (cbAutoValidate.Checked)
            {
                // Its result is not used here; it only warns. The ini is generated whether or not
                // duplicates were found.
                validateCodeUniqueness(null, null);
            }
            // The [SwitchSettings] section lists each repeatable section name as key
            // SwitchSettingsN with value "SwitchSettings".
            for (int i = 1; i <= codeCount; i++)
            {
                repetableIniData["SwitchSettings"].AddKey("SwitchSettings" + i.ToString(), "SwitchSettings");
            }
            repetableIniData.Sections.AddSection("RepeatableSectionIDs");
            repetableIniData["RepeatableSectionIDs"].AddKey("NextSwitchSettingsID", (codeCount + 1).ToString());

            (int productId, string code)[] completecodes = new (int productId, string code)[10000];
            

            int k = 0;
            // Collects codes in slot order, then line order. The Nth collected code becomes
            // section SwitchSettingsN, with its slot number as Output.
            for (int i = 0; i < productCount; i++)
            {
                // Stored lists end every line with CRLF, so splitting on CRLF leaves only a
                // trailing empty part, which the length check skips.
                string[] tempcodes = Codes[i].Split(new[] { "\r\n" }, StringSplitOptions.None);
                foreach (var code in tempcodes)
                {
                    string tempcode = RemoveSpecialCharacters(code);
                    if (tempcode.Length > 0)
                    {
                        completecodes[k] = (i, tempcode);
                        k++;
                    }
                }
            }
            // Runs to codeCount, which covers the same slots and non-empty lines as the collection
            // loop above, so entries 0..codeCount-1 are filled.
            for (int i = 1; i <= codeCount; i++)
            {
                repetableIniData.Sections.AddSection("SwitchSettings" + i.ToString());
                repetableIniData["SwitchSettings" + i.ToString()].AddKey("Barcode", completecodes[i - 1].code);
                repetableIniData["SwitchSettings" + i.ToString()].AddKey("Output", completecodes[i - 1].productId.ToString());
            }

            //(Probably not the best way) Creates a comple ini in string format and fills the middle box
            iniFull.Merge(unknownIniData);
            // Sections are merged in file order: BarcodeSwitch, UnknownBarcode, Product,
            // SubModuleIDs, then the switch settings.
            iniFull.Merge(productsIniData);
            iniFull.Merge(autoIniData);
            iniFull.Merge(repetableIniData);

            tbIniFile.Text = iniFull.ToString();
        }

        /// <summary>
        /// In folder mode with unsaved code edits, the current product's file is renamed to a
        /// backup and rewritten in place. In any other case a save dialog is shown, even in folder
        /// mode with nothing changed.
        /// </summary>
        private void exportToIniFile(object? sender, EventArgs? e)
        {
            if (FolderMode && changesMade)
            {
                // Backups take the first free name among file.back0 to file.back9999. Folder mode
                // always backs up, whatever the checkbox says.
                for (int i = 0; i < 10000; i++)
                {
                    string filebackup = currentBarcodeSwitchIniFile + ".back" + i.ToString();
                    if (!File.Exists(filebackup))
                    {
                        File.Move(currentBarcodeSwitchIniFile, filebackup);
                        break;
                    }
                }
                // The ini is regenerated from the current state before writing, so text box edits
                // made since the last refresh are included.
                updateIniFull(null, null);
                var parser = new FileIniDataParser();
                parser.WriteFile(currentBarcodeSwitchIniFile, iniFull, Encoding.Unicode);
                changesMade = false;
                btnExportIniFile.Enabled = false;
                return;
            }

            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "Barcode Ini files (*.ini)|barcode*.ini|All files (*.*)|*.*";
                saveFileDialog.FilterIndex = 1;
                // The overwrite prompt is suppressed when backups are on, because an existing
                // target is moved aside before writing.
                saveFileDialog.OverwritePrompt = !cbMakeIniBackup.Checked;
                saveFileDialog.RestoreDirectory = true;

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    if (saveFileDialog.FileName != "")
                    {
                        // The old file is backed up only when it exists and backups are enabled;
                        // otherwise WriteFile replaces it.
                        if (File.Exists(saveFileDialog.FileName) && cbMakeIniBackup.Checked)
                        {
                            for (int i = 0; i < 10000; i++)
                            {
                                string filebackup = saveFileDialog.FileName + ".back" + i.ToString();
                                if (!File.Exists(filebackup))
                                {
                                    File.Move(saveFileDialog.FileName, filebackup);
                                    break;
                                }
                            }
                        }
                        updateIniFull(null, null);
                        var parser = new FileIniDataParser();
                        parser.WriteFile(saveFileDialog.FileName, iniFull, Encoding.Unicode);
                    }
                }
            }
        }
        /// <summary>
        /// Asks for confirmation (default No), loads a chosen ini in file mode, and enables every
        /// editing and export control. Apart from the final export-button enabling, the loading
        /// steps repeat importIniFile.
        /// </summary>
        private void btnImportIniFileClick(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "File import discards current Ini Data. Are you sure you want to proceed?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "Barcode Ini files (*.ini)|barcode*.ini|All files (*.*)|*.*";
                openFileDialog.FilterIndex = 1;
                openFileDialog.RestoreDirectory = true;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    setModeIniFile();
                    // The label shows at most the last 120 characters of the path. Example: a
                    // 150-character path gives a 164-character header, so the label shows "..."
                    // plus the path from character 30 on.
                    string header = "Imported Ini->" + openFileDialog.FileName;
                    iniFileDirectory = Path.GetDirectoryName(openFileDialog.FileName);
                    bcsiniFile = openFileDialog.FileName;

                    if (header.Length > 120)
                    {
                        header = "Imported Ini->..." + openFileDialog.FileName.Substring(Math.Max(0, openFileDialog.FileName.Length - 120));
                    }
                    lblIniFilePath.Text = header;
                    lblIniFilePath.Visible = true;

                    var parser = new FileIniDataParser();
                    var data = parser.ReadFile(openFileDialog.FileName);
                    IniData importedIniData = new IniData();
                    IniData unkownBarcodeIniData = new IniData();
                    IniData productIniData = new IniData();

                    // Empty spacers keep section text as "Key=Value" when it is turned into
                    // strings below.
                    data.Configuration.AssigmentSpacer = "";
                    importedIniData.Configuration.AssigmentSpacer ="";
                    unkownBarcodeIniData.Configuration.AssigmentSpacer = "";
                    productIniData.Configuration.AssigmentSpacer = "";

                    // Any exception while copying a section or reading a counter ends the import
                    // with a message naming it. Mode, label and directory set above stay changed,
                    // but the section strings and Codes keep their old values.
                    try
                    {
                        importedIniData["BarcodeSwitch"].Merge(data["BarcodeSwitch"]);
                    }
                    catch
                    {
                        MessageBox.Show(this, "Error, missing [BarcodeSwitch] section!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    try
                    {
                        unkownBarcodeIniData["UnknownBarcode"].Merge(data["UnknownBarcode"]);
                    }
                    catch
                    {
                        MessageBox.Show(this, "Error, missing [UnknownBarcode] section!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    try
                    {
                        productIniData["Product"].Merge(data["Product"]);
                    }
                    catch
                    {
                        MessageBox.Show(this, "Error, missing [Product section]!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    try
                    {
                        productCount = int.Parse(data["SubModuleIDs"]["NextProductID"]);
                    }
                    catch
                    {
                        MessageBox.Show(this, "Error, missing [SubModuleIDs]->NextProductID key!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    try
                    {
                        // NextSwitchSettingsID is one past the last switch section, so the code
                        // count is that value minus one.
                        codeCount = int.Parse(data["RepeatableSectionIDs"]["NextSwitchSettingsID"]) - 1;
                    }
                    catch
                    {
                        MessageBox.Show(this, "Error, missing [RepeatableSectionIDs]->NextSwitchSettingsID key!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // State is replaced only after every required section and key has been read.
                    barcodeSwitch = importedIniData.ToString();
                    unknownBarcode = unkownBarcodeIniData.ToString();
                    productList = productIniData.ToString();
                    tbCodeList.Text = barcodeSwitch;
                    lblTreeCurrentContent.Text = "BarcodeSwitch";

                    //Switch code cleanup
                    for (int i = 0; i < Codes.Length; i++)
                    {
                        // All slots are emptied so codes from a previously loaded file can't
                        // remain in products the new file doesn't use.
                        Codes[i] = "";
                    }
                    // Each key of [SwitchSettings] names a section whose Output picks the slot and
                    // whose Barcode is appended as a CRLF-terminated line. A bad number, missing
                    // key or Output outside 0..99 reports that section, and the loop continues.
                    foreach (var section in data["SwitchSettings"])
                    {
                        try
                        {
                            int productNumber = int.Parse(data[section.KeyName]["Output"]);
                            string code = data[section.KeyName]["Barcode"];
                            Codes[productNumber] = Codes[productNumber] + code+ "\r\n";
                        }
                        catch
                        {
                            MessageBox.Show(this, "Error, bad or missing [" + section.KeyName + "] section!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                    }
                    // Recounts products and codes from the imported Product text, then builds the
                    // preview ini.
                    updateNumberOfProductsTree(null, null);
                    updateIniFull(null, null);
                    currentProductTree.Enabled=true;
                    tbCodeList.Enabled = true;
                    btnGenerateIni.Enabled = true;
                    btnExportIniFile.Enabled = true;
                    btnManualVal.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Folder-mode counterpart of the import handler. It loads the given file without any
        /// dialog or mode change and leaves the export button disabled; saveTBChanges enables it
        /// after the first real code edit.
        /// </summary>
        private void importIniFile(string barcodeSwitchIniFileName)
        {
            string header = "Imported Ini->" + barcodeSwitchIniFileName;
            iniFileDirectory =  Path.GetDirectoryName(barcodeSwitchIniFileName);

            if (header.Length > 120)
            {
                header = "Imported Ini->..." + barcodeSwitchIniFileName.Substring(Math.Max(0, barcodeSwitchIniFileName.Length - 120));
            }
            lblIniFilePath.Text = header;
            lblIniFilePath.Visible = true;

            var parser = new FileIniDataParser();
            var data = parser.ReadFile(barcodeSwitchIniFileName);
            IniData importedIniData = new IniData();
            IniData unkownBarcodeIniData = new IniData();
            IniData productIniData = new IniData();

            data.Configuration.AssigmentSpacer = "";
            importedIniData.Configuration.AssigmentSpacer = "";
            unkownBarcodeIniData.Configuration.AssigmentSpacer = "";
            productIniData.Configuration.AssigmentSpacer = "";

            try
            {
                importedIniData["BarcodeSwitch"].Merge(data["BarcodeSwitch"]);
            }
            catch
            {
                MessageBox.Show(this,"Error, missing [BarcodeSwitch] section!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                unkownBarcodeIniData["UnknownBarcode"].Merge(data["UnknownBarcode"]);
            }
            catch
            {
                MessageBox.Show(this, "Error, missing [UnknownBarcode] section!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                productIniData["Product"].Merge(data["Product"]);
            }
            catch
            {
                MessageBox.Show(this, "Error, missing [Product section]!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                productCount = int.Parse(data["SubModuleIDs"]["NextProductID"]);
            }
            catch
            {
                MessageBox.Show(this, "Error, missing [SubModuleIDs]->NextProductID key!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                codeCount = int.Parse(data["RepeatableSectionIDs"]["NextSwitchSettingsID"]) - 1;
            }
            catch
            {
                MessageBox.Show(this, "Error, missing [RepeatableSectionIDs]->NextSwitchSettingsID key!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            barcodeSwitch = importedIniData.ToString();
            unknownBarcode = unkownBarcodeIniData.ToString();
            productList = productIniData.ToString();
            tbCodeList.Text = barcodeSwitch;
            lblTreeCurrentContent.Text = "BarcodeSwitch";

            //Switch code cleanup
            for (int i = 0; i < Codes.Length; i++)
            {
                Codes[i] = "";
            }
            foreach (var section in data["SwitchSettings"])
            {
                try
                {
                    int productNumber = int.Parse(data[section.KeyName]["Output"]);
                    string code = data[section.KeyName]["Barcode"];
                    Codes[productNumber] = Codes[productNumber] + code + "\r\n";
                }
                catch
                {
                    MessageBox.Show(this, "Error, bad or missing [" + section.KeyName + "] section!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            updateNumberOfProductsTree(null, null);
            updateIniFull(null, null);
            currentProductTree.Enabled = true;
            tbCodeList.Enabled = true;
            btnGenerateIni.Enabled = true;
            btnManualVal.Enabled = true;
        }

        /// <summary>
        /// Strips only CR and LF, so a line made of just a line ending counts as empty.
        /// </summary>
        private static string RemoveSpecialCharacters(string input)
        {
            return input.Replace("\n", "").Replace("\r", "");
        }

        /// <summary>
        /// Normalizes multi-line text to non-empty lines, each ending in CRLF. Example: "A\n\r\nB"
        /// splits into "A", "\r", "B" and returns "A\r\nB\r\n". Empty input returns "".
        /// </summary>
        private static string FormatString(string input)
        {
            string[] tempCodes = input.Split('\n');
            string output = "";
            foreach (var code in tempCodes)
            {
                string tempcode = RemoveSpecialCharacters(code);
                if (tempcode.Length > 0)
                {
                    output = output + tempcode + "\r\n";
                }
            }
            return output;
        }

        /// <summary>
        /// Disposing the form after a Yes closes it. The default button is No.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "Are you sure you want to quit?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                this.Dispose();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (About frmAbout = new About())
            {
                frmAbout.ShowDialog();
            }
        }

        /// <summary>
        /// A true result means at least one duplicate was reported, even if the user cancelled
        /// partway through.
        /// </summary>
        private void btnValidateCodes(object sender, EventArgs e)
        {
            if (validateCodeUniqueness(null, null))
            {
                MessageBox.Show(this, "Duplicates found, BarcodeSwitch may not work as intended", "Check completed", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            MessageBox.Show(this, "No duplicates found!", "Check completed", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Compares every code in product slots 1 to productCount-1 against all codes collected
        /// before it, including earlier ones in the same product. For each match it shows both
        /// product names and asks whether to continue; Cancel returns at once.
        /// </summary>
        private bool validateCodeUniqueness(object? sender, EventArgs? e)
        {
            bool duplicatesFound = false;
            (int productId, string code)[] completecodes = new (int productId, string code)[10000];

            int k = 0;
            for (int i = 1; i < productCount; i++)
            {
                string[] tempcodes = Codes[i].Split(new[] { "\r\n" }, StringSplitOptions.None);
                foreach (var code in tempcodes)//remove special caracters from tempcode and split codes into a tuple
                {
                    string tempcode = RemoveSpecialCharacters(code);
                    if (tempcode.Length > 0)
                    {
                        // Unfilled array entries have a null code, and split parts are never null,
                        // so only collected codes can match.
                        foreach (var existingcode in completecodes)
                        {
                            if (existingcode.code == code)
                            {
                                    // Product names come from the Codes children, whose positions
                                    // are the product slots less one.
                                    String msg = "Duplicate found, Code " + code + " found at least in:\n" + currentProductTree.Nodes[3].Nodes[existingcode.productId - 1].Text + "\n" + currentProductTree.Nodes[3].Nodes[i - 1].Text + "\nContinue testing or cancel?";
                                    duplicatesFound = true;
                                    if (MessageBox.Show(this, msg, "Warning!", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.OK)
                                    {
                                        return duplicatesFound;
                                    }
                            }
                        }
                        // A code is recorded after it has been checked, so its first occurrence is
                        // never reported against itself.
                        completecodes[k] = (i, tempcode);
                        k++;
                    }

                }

            }
            return duplicatesFound;
        }

        /// <summary>
        /// true rebuilds the four top-level nodes in the order the select and save handlers index
        /// by. false shows one grayed placeholder, disables editing and clears both text boxes.
        /// </summary>
        private void currentProductTreeRestore(bool enabled)
        {
            if (enabled)
            {
                currentProductTree.Nodes.Clear();
                currentProductTree.Nodes.Add("Common", "BarcodeSwitch");
                currentProductTree.Nodes.Add("unknownBarcode", "unknownBarcode");
                currentProductTree.Nodes.Add("Products", "Products");
                currentProductTree.Nodes.Add("Codes", "Codes");

                currentProductTree.Enabled = true;
                tbCodeList.Enabled = true;
                tbCodeList.Text = "";
            }
            else
            {
                currentProductTree.Nodes.Clear();
                currentProductTree.Nodes.Add("No BarcodeSwitch found");
                currentProductTree.Nodes[0].ForeColor = System.Drawing.SystemColors.GrayText;
                currentProductTree.Enabled = false;
                tbCodeList.Enabled = false;
                tbCodeList.Text = "";
                tbIniFile.Text = "";
            }
        }

        /// <summary>
        /// Folder mode: export becomes "Apply changes..." and stays disabled until a code edit, and
        /// the lane and product pickers are enabled.
        /// </summary>
        private void setModeDirectory()
        {
            btnGenerateIni.Enabled = false;
            btnExportIniFile.Text = "Apply changes...";
            btnExportIniFile.Enabled = false;

            tvProducts.Enabled = true;
            tvProducts.Nodes.Clear();
            cbLanes.Enabled = true;
            cbLanes.SelectedText = String.Empty;
            FolderMode = true;
        }

        /// <summary>
        /// File mode: generation and the save-dialog export are used, and the folder pickers are
        /// cleared and disabled.
        /// </summary>
        private void setModeIniFile()
        {
            btnGenerateIni.Enabled = true;
            btnExportIniFile.Text = "Export to Ini File";

            tvProducts.Enabled = false;
            tvProducts.Nodes.Clear();
            cbLanes.Enabled = false;
            cbLanes.SelectedText = String.Empty;
            FolderMode = false;
        }

        /// <summary>
        /// The typed folder is used for the next read and saved to the user settings as soon as the
        /// box loses focus.
        /// </summary>
        private void tbCustomersFolder_Leave(object sender, EventArgs e)
        {
            CustomersDirectory = tbCustomersFolder.Text;
            BCSSettings.Default.CustomersDirectory = CustomersDirectory;
            BCSSettings.Default.Save();
        }

        /// <summary>
        /// Updates the folder and the text box. Saving it to the settings happens in the text box's
        /// Leave handler, not here.
        /// </summary>
        private void btnFindCustomersFolder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace(folderBrowserDialog.SelectedPath))
                {
                    CustomersDirectory = folderBrowserDialog.SelectedPath;
                    tbCustomersFolder.Text = folderBrowserDialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Restores the checkbox states and the customers folder saved by the handlers below.
        /// </summary>
        private void readSettings()
        {
            cbAutoValidate.Checked = BCSSettings.Default.AutoValidate;
            cbMakeIniBackup.Checked = BCSSettings.Default.MakeBackup;
            CustomersDirectory = BCSSettings.Default.CustomersDirectory;
            tbCustomersFolder.Text = CustomersDirectory;
        }

        private void cbTVLocked_Click(object sender, EventArgs e)
        {
            lockTreeViewAndSelection(cbTVLocked.Checked);
        }

        /// <summary>
        /// Locking disables the product tree, the lane combo and the folder read button, so no new
        /// selection can reload the BarcodeSwitch file. The lock button is kept in sync and
        /// highlighted while locked.
        /// </summary>
        private void lockTreeViewAndSelection(bool lockStatus)
        {
            treeViewLocked = lockStatus;
            cbTVLocked.Checked = lockStatus;
            tvProducts.Enabled= !lockStatus;
            if (lockStatus)
            {
                cbTVLocked.BackColor = System.Drawing.SystemColors.Highlight;
            }
            else
            {
                cbTVLocked.BackColor = System.Drawing.SystemColors.Control;
            }
            cbLanes.Enabled = !lockStatus;
            btnReadCustomersFolder.Enabled = !lockStatus;
        }

        /// <summary>
        /// Each checkbox click saves its new state to the settings right away, so readSettings
        /// restores it at the next start.
        /// </summary>
        private void cbAutoValidate_Click(object sender, EventArgs e)
        {
            BCSSettings.Default.AutoValidate = cbAutoValidate.Checked;
            BCSSettings.Default.Save();
        }

        private void cbMakeIniBackup_Click(object sender, EventArgs e)
        {
            BCSSettings.Default.MakeBackup = cbMakeIniBackup.Checked;
            BCSSettings.Default.Save();
        }
    }
}
