/*
 * Tests the customers folder part of the main dialog. That part reads a chain of ini files: a list
 * of lanes, lanes that name setups, and setups that name a BarcodeSwitch file. The tests then pick
 * a lane and a setup, write edits back into the file that setup names, and use the lock checkbox.
 * Most tests build the folder through ReadCustomersFolder and then check the controls and the
 * captions of any dialogs the form showed.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;

public class CustomersFolderTests : FormTest
{
    TreeView Setups => Get<TreeView>("tvProducts");
    ComboBox Lanes => Get<ComboBox>("cbLanes");

    /// <summary>
    /// Lane A and Lane B both list setup1.ini and Lane C lists only setup2.ini, so the setups of
    /// different lanes can be told apart; setup2.ini names no BarcodeSwitch file, which gives the
    /// empty case.
    /// </summary>
    void ReadCustomersFolder()
    {
        Write("simultask.ini", "[Lane]\nLane1=lane1.ini\nLane2=lane2.ini\nLane3=lane3.ini\n");
        Write("lane1.ini", "[Lane]\nName=Lane A\n[Setup]\nSetup1=setup1.ini\nSetup2=setup2.ini\n");
        Write("lane2.ini", "[Lane]\nName=Lane B\n[Setup]\nSetup1=setup1.ini\n");
        Write("lane3.ini", "[Lane]\nName=Lane C\n[Setup]\nSetup1=setup2.ini\n");
        Write("setup1.ini", "[Setup]\nName=Setup One\n[BarcodeSwitch]\nBarcodeSwitch0=barcode.ini\n");
        Write("setup2.ini", "[Setup]\nName=Setup Two\n");
        Write("barcode.ini", BarcodeIni);
        Type("tbCustomersFolder", dir);
        Click("btnReadCustomersFolder");
    }

    [Fact]
    public void ReadListsLanesAndTheFirstLanesSetups()
    {
        ReadCustomersFolder();

        Assert.Equal(new[] { "Lane A", "Lane B", "Lane C" }, Lanes.Items.Cast<string>());
        Assert.Equal(new[] { "Setup One", "Setup Two" }, Names(Setups.Nodes));
        // Setup One names a BarcodeSwitch file and is drawn in the highlight colour; Setup Two
        // names none and is drawn gray.
        Assert.Equal(SystemColors.Highlight, Setups.Nodes[0].ForeColor);
        Assert.Equal(SystemColors.GrayText, Setups.Nodes[1].ForeColor);
        Assert.Empty(captions);
    }

    [Fact]
    public void ReadStopsAfterReportingMissingFiles()
    {
        Type("tbCustomersFolder", dir);
        Click("btnReadCustomersFolder");
        // With no simultask.ini in the folder, one error is shown. Once a lane points at a file
        // that does not exist, two more errors follow and nothing is listed.
        Assert.Equal(new[] { "Error" }, captions);

        Write("simultask.ini", "[Lane]\nLane1=missing.ini\n");
        Click("btnReadCustomersFolder");
        Assert.Equal(new[] { "Error", "Error", "Error" }, captions);
        Assert.Empty(Lanes.Items);
        Assert.Empty(Setups.Nodes);
    }

    [Fact]
    public void ChoosingALaneListsItsSetups()
    {
        ReadCustomersFolder();
        Lanes.SelectedIndex = 2;
        // Setting SelectedIndex from code does not raise SelectionChangeCommitted, so the
        // protected raiser is invoked by reflection, as a user's pick would raise it.
        typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Lanes, new object[] { EventArgs.Empty });

        Assert.Equal(new[] { "Setup Two" }, Names(Setups.Nodes));
    }

    [Fact]
    public void PickingASetupLoadsItsBarcodeSwitch()
    {
        ReadCustomersFolder();
        Setups.SelectedNode = Setups.Nodes[0];
        // Tree.Nodes[3] holds barcode.ini's products: product 1 takes the name Alpha from
        // prod1.ini, and prod2.ini is not in the folder, so the other product shows as Product 2.
        Assert.Equal(new[] { "Alpha", "Product 2" }, Names(Tree.Nodes[3].Nodes));

        Setups.SelectedNode = Setups.Nodes[1];
        Assert.Equal(new[] { "No BarcodeSwitch found" }, Names(Tree.Nodes));
        Assert.False(Get<Button>("btnGenerateIni").Enabled);
    }

    [Fact]
    public void ApplyChangesRewritesTheSetupsFileInPlace()
    {
        ReadCustomersFolder();
        Setups.SelectedNode = Setups.Nodes[0];
        var apply = Get<Button>("btnExportIniFile");
        Assert.False(apply.Enabled);

        Tree.SelectedNode = Tree.Nodes[3].Nodes[0];
        Type("tbCodeList", "111\n444");
        Assert.Equal("Apply changes...", apply.Text);
        Click("btnExportIniFile");

        string barcode = Path.Combine(dir, "barcode.ini");
        // Before the setup's BarcodeSwitch file is overwritten as UTF-16, its old text is kept in
        // barcode.ini.back0.
        Assert.Equal(BarcodeIni, File.ReadAllText(barcode + ".back0"));
        Assert.Contains("[SwitchSettings2]\nBarcode=444\nOutput=1", File.ReadAllText(barcode, Encoding.Unicode));
        Assert.False(apply.Enabled);
        Assert.Empty(captions);
    }

    [Fact]
    public void LockTogglesThePickersAndTheRead()
    {
        ReadCustomersFolder();
        Click("cbTVLocked");
        // Locking disables both pickers and the read button, so the loaded setup cannot be swapped
        // while edits are pending.
        Assert.False(Setups.Enabled || Lanes.Enabled || Get<Button>("btnReadCustomersFolder").Enabled);
        Click("cbTVLocked");
        Assert.True(Setups.Enabled && Lanes.Enabled && Get<Button>("btnReadCustomersFolder").Enabled);
    }
}
