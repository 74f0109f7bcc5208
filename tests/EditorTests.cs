/*
 * Tests the editor for one BarcodeSwitch ini file. Tests cover importing the file into the section
 * tree and editing a section or a product's code list in the text box. They also cover
 * regenerating the preview with renumbered SwitchSettings sections, exporting as UTF-16 with
 * backups, and checking for duplicate codes. Every test starts from BarcodeIni through Import,
 * which answers the confirmation and the open file dialog.
 */
using System.Linq;
using System.Text;

public class EditorTests : FormTest
{
    [Fact]
    public void ImportFillsSectionsCodesAndPreview()
    {
        Import(Write("barcode.ini", BarcodeIni));

        // The first dialog, with an empty caption, asks whether to import; the second is the open
        // file dialog.
        Assert.Equal(new[] { "", "Open" }, captions);
        Assert.Equal(new[] { "Alpha", "Product 2" }, Names(Tree.Nodes[3].Nodes));
        Tree.SelectedNode = Tree.Nodes[3].Nodes[1];
        // SwitchSettings2 and SwitchSettings3 both have Output=2, so product 2's list collects 222
        // and 333, each followed by CRLF.
        Assert.Equal("222\r\n333\r\n", Get<TextBox>("tbCodeList").Text);
        Assert.Contains("[SwitchSettings3]\nBarcode=333\nOutput=2", Get<TextBox>("tbIniFile").Text);
    }

    [Fact]
    public void ImportAnsweredNoKeepsTheData()
    {
        Import(Write("barcode.ini", BarcodeIni));
        // Answering No to the question leaves the tree as it was, and no file dialog follows.
        answers.Enqueue(DialogResult.No);
        Menu("Import Ini File").PerformClick();

        Assert.Equal(new[] { "", "Open", "" }, captions);
        Assert.Equal(new[] { "Alpha", "Product 2" }, Names(Tree.Nodes[3].Nodes));
    }

    [Fact]
    public void ImportReportsBadEntries()
    {
        // An Output that is not a number is reported as an error and that entry is dropped, so
        // product 2 keeps only 333.
        Import(Write("barcode.ini", BarcodeIni.Replace("Barcode=222\nOutput=2", "Barcode=222\nOutput=x")));
        Assert.Equal("Error", captions.Last());
        Tree.SelectedNode = Tree.Nodes[3].Nodes[1];
        Assert.Equal("333\r\n", Get<TextBox>("tbCodeList").Text);

        captions.Clear();
        Get<TextBox>("tbIniFile").Text = "";
        // Without NextProductID the import ends in an error and the preview stays empty.
        Import(Write("nokey.ini", BarcodeIni.Replace("NextProductID=3", "")));
        Assert.Equal(new[] { "", "Open", "Error" }, captions);
        Assert.Equal("", Get<TextBox>("tbIniFile").Text);
    }

    [Fact]
    public void SelectingSectionsShowsThemAndLeavingStoresEdits()
    {
        Import(Write("barcode.ini", BarcodeIni));
        var text = Get<TextBox>("tbCodeList");

        Tree.SelectedNode = Tree.Nodes[1];
        Assert.Contains("Output=0", text.Text);
        // Leaving the box stores the text for the selected section, so the same text comes back
        // when that section is selected again.
        Type("tbCodeList", "[UnknownBarcode]\nOutput=2\n");
        Tree.SelectedNode = Tree.Nodes[0];
        Assert.Equal("BarcodeSwitch", Get<Label>("lblTreeCurrentContent").Text);
        Assert.Contains("Enabled=1", text.Text);
        Tree.SelectedNode = Tree.Nodes[1];
        Assert.Contains("Output=2", text.Text);

        Tree.SelectedNode = Tree.Nodes[3].Nodes[0];
        Assert.Equal("Codes [Alpha]", Get<Label>("lblTreeCurrentContent").Text);
        // Blank lines are ignored, so 111 followed by an empty line leaves the codes unchanged and
        // the lock off. Adding 444 is a change, which turns the lock on and disables the lane
        // picker.
        Type("tbCodeList", "111\n\n");
        Assert.False(Get<CheckBox>("cbTVLocked").Checked);
        Type("tbCodeList", "111\n\n444");
        Assert.True(Get<CheckBox>("cbTVLocked").Checked);
        Assert.False(Get<ComboBox>("cbLanes").Enabled);
        Tree.SelectedNode = Tree.Nodes[3].Nodes[1];
        Tree.SelectedNode = Tree.Nodes[3].Nodes[0];
        // A stored list comes back with one code per line, CRLF endings and the blank line
        // removed.
        Assert.Equal("111\r\n444\r\n", text.Text);

        Tree.SelectedNode = Tree.Nodes[2];
        // A Product3 line added to the Product section becomes a third product node, named Alpha
        // because it also points at prod1.ini.
        Type("tbCodeList", text.Text + "Product3=prod1.ini\n");
        Assert.Equal(new[] { "Alpha", "Product 2", "Alpha" }, Names(Tree.Nodes[3].Nodes));
    }

    [Fact]
    public void RefreshRenumbersTheSwitchSettings()
    {
        Import(Write("barcode.ini", BarcodeIni));
        Tree.SelectedNode = Tree.Nodes[3].Nodes[0];
        Type("tbCodeList", "111\n444");
        Click("btnGenerateIni");
        Type("tbCodeList", "");
        Click("btnGenerateIni");

        // After the two refreshes there are four sections: 444 sits in SwitchSettings2 with Output
        // 1, 333 in SwitchSettings4 with Output 2, and the next free id is 5. No fifth section is
        // written.
        string preview = Get<TextBox>("tbIniFile").Text;
        Assert.Contains("NextProductID=3", preview);
        Assert.Contains("SwitchSettings4=SwitchSettings", preview);
        Assert.Contains("[SwitchSettings2]\nBarcode=444\nOutput=1", preview);
        Assert.Contains("[SwitchSettings4]\nBarcode=333\nOutput=2", preview);
        Assert.Contains("NextSwitchSettingsID=5", preview);
        Assert.DoesNotContain("[SwitchSettings5]", preview);
    }

    [Fact]
    public void NextProductIdFollowsTheLastProductLine()
    {
        Import(Write("barcode.ini", BarcodeIni));
        Tree.SelectedNode = Tree.Nodes[2];
        // NextProductID is one past the number in the last ProductN line, so Product7 gives 8 even
        // though no Product2 line is left.
        Type("tbCodeList", "[Product]\nProduct1=prod1.ini\nProduct7=x.ini");
        Click("btnGenerateIni");
        Assert.Contains("NextProductID=8", Get<TextBox>("tbIniFile").Text);
        Assert.Equal(new[] { "Alpha", "Product 2" }, Names(Tree.Nodes[3].Nodes));

        Tree.SelectedNode = Tree.Nodes[2];
        // When the last line is not a ProductN key, NextProductID falls back to 1.
        Type("tbCodeList", "[Product]\nProduct1=prod1.ini\nLast=x.ini\n");
        Click("btnGenerateIni");
        Assert.Contains("NextProductID=1", Get<TextBox>("tbIniFile").Text);
    }

    [Fact]
    public void ExportWritesUtf16AndKeepsBackups()
    {
        Import(Write("barcode.ini", BarcodeIni));
        // With backups on, each write first copies the existing target aside: the menu export
        // keeps old as back0, and the second write to the same path adds back1.
        Get<CheckBox>("cbMakeIniBackup").Checked = true;
        string target = Write("out.ini", "old");

        answers.Enqueue(target);
        Menu("Export to Ini File").PerformClick();
        answers.Enqueue(target);
        Click("btnExportIniFile");

        Assert.Equal("old", File.ReadAllText(target + ".back0"));
        Assert.True(File.Exists(target + ".back1"));
        byte[] written = File.ReadAllBytes(target);
        // 0xFF 0xFE is the little-endian UTF-16 byte order mark that Encoding.Unicode writes.
        Assert.Equal(new byte[] { 0xFF, 0xFE }, written.Take(2));
        Assert.Contains("[SwitchSettings3]\nBarcode=333\nOutput=2", Encoding.Unicode.GetString(written));
    }

    [Fact]
    public void ValidationReportsDuplicatesUntilCancelled()
    {
        Import(Write("barcode.ini", BarcodeIni));
        Click("btnManualVal");
        // An imported file without duplicate codes produces only the completion message.
        Assert.Equal(new[] { "", "Open", "Check completed" }, captions);

        // With auto-validate off, leaving the box raises no warnings, so only the manual check
        // below reports them.
        Get<CheckBox>("cbAutoValidate").Checked = false;
        Tree.SelectedNode = Tree.Nodes[3].Nodes[1];
        // The list repeats 333 and also holds 111, which Alpha already has, so the check shows two
        // warnings before it completes.
        Type("tbCodeList", "222\n333\n333\n111");
        captions.Clear();
        Click("btnManualVal");
        Assert.Equal(new[] { "Warning!", "Warning!", "Check completed" }, captions);

        captions.Clear();
        // Cancel at the first warning skips the remaining warnings, and the completion message
        // still shows.
        answers.Enqueue(DialogResult.Cancel);
        Click("btnManualVal");
        Assert.Equal(new[] { "Warning!", "Check completed" }, captions);
    }

    [Fact]
    public void RefreshValidatesOnlyWithAutoValidate()
    {
        Import(Write("barcode.ini", BarcodeIni));
        Tree.SelectedNode = Tree.Nodes[3].Nodes[1];
        // 111 is already Alpha's code, so a check would warn; with auto-validate off, the refresh
        // shows no dialog at all.
        Type("tbCodeList", "111");
        Get<CheckBox>("cbAutoValidate").Checked = false;
        captions.Clear();
        Click("btnGenerateIni");
        Assert.Empty(captions);

        Get<CheckBox>("cbAutoValidate").Checked = true;
        Click("btnGenerateIni");
        Assert.Equal(new[] { "Warning!" }, captions);
    }
}
