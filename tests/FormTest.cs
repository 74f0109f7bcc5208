/*
 * Each test gets a new folder and a visible MainDialog from the constructor, finds controls by
 * name, and ends in Dispose. A modal dialog blocks the calling test. A Windows Forms timer, whose
 * Tick also runs inside a modal dialog's message loop, finds such dialogs and answers them from
 * the queue. Test parallelization is off because all tests share one settings store and one list
 * of open forms.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BarcodeSwitch_Ini_Generator;
using BarcodeSwitch_Ini_Generator.Properties;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Opens MainDialog as Program does, on small ini files in a temporary folder, and answers each
/// dialog it shows from a queue: a DialogResult, a path typed into a file dialog, or a folder
/// picked by its name in a folder dialog. The captions of the dialogs are kept in order. The user
/// settings are put back afterwards.
/// </summary>
public abstract class FormTest : IDisposable
{
    /// <summary>
    /// Each SwitchSettings Output is a product number: 111 goes to product 1, and 222 and 333 go to
    /// product 2. NextSwitchSettingsID is one past the last section.
    /// </summary>
    protected const string BarcodeIni =
        "[BarcodeSwitch]\nEnabled=1\n[UnknownBarcode]\nOutput=0\n[Product]\nProduct1=prod1.ini\nProduct2=prod2.ini\n" +
        "[SubModuleIDs]\nNextProductID=3\n[SwitchSettings]\nSwitchSettings1=SwitchSettings\nSwitchSettings2=SwitchSettings\n" +
        "SwitchSettings3=SwitchSettings\n[SwitchSettings1]\nBarcode=111\nOutput=1\n[SwitchSettings2]\nBarcode=222\nOutput=2\n" +
        "[SwitchSettings3]\nBarcode=333\nOutput=2\n[RepeatableSectionIDs]\nNextSwitchSettingsID=4\n";

    /// <summary>
    /// A random name under the temp path gives each test its own folder, which Dispose deletes.
    /// </summary>
    protected readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    protected readonly List<string> captions = new List<string>();
    protected readonly Queue<object> answers = new Queue<object>();
    protected MainDialog form;
    /// <summary>
    /// The Windows Forms timer raises Tick on the UI thread, even while a modal dialog runs its own
    /// loop; open dialogs are checked every 50 ms.
    /// </summary>
    readonly Timer timer = new Timer { Interval = 50 };
    /// <summary>
    /// The settings as they were before the test; Dispose writes them back, since tests change and
    /// save them.
    /// </summary>
    readonly bool autoValidate = BCSSettings.Default.AutoValidate, makeBackup = BCSSettings.Default.MakeBackup;
    readonly string customersDirectory = BCSSettings.Default.CustomersDirectory;

    protected FormTest()
    {
        Directory.CreateDirectory(dir);
        // prod1.ini gives product 1 the name Alpha; no prod2.ini is written.
        Write("prod1.ini", "[Product]\nName=Alpha\n");
        timer.Tick += AnswerDialogs;
        timer.Start();
        form = Open();
    }

    protected MainDialog Open()
    {
        var dialog = new MainDialog();
        // Show rather than ShowDialog, so the test keeps running while the window stays open.
        dialog.Show();
        return dialog;
    }

    /// <summary>Closes the window and starts it again on the settings saved on disk.</summary>
    protected void Restart()
    {
        form.Dispose();
        // Reload drops the values held in memory, so the new window reads what was last saved.
        BCSSettings.Default.Reload();
        form = Open();
    }

    protected string Write(string name, string text)
    {
        File.WriteAllText(Path.Combine(dir, name), text);
        return Path.Combine(dir, name);
    }

    /// <summary>
    /// Searches all nested controls and takes the first match; a name that is not found throws
    /// IndexOutOfRangeException.
    /// </summary>
    protected T Get<T>(string name) where T : Control => (T)form.Controls.Find(name, true)[0];

    /// <summary>
    /// Searches the top-level items and their direct dropdown items, so a command is found by its
    /// text at most one level deep.
    /// </summary>
    protected ToolStripMenuItem Menu(string text) =>
        form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(i => i.DropDownItems.OfType<ToolStripMenuItem>().Prepend(i)).First(i => i.Text == text);

    protected void Click(string name)
    {
        var control = Get<Control>(name);
        // Only buttons have PerformClick; for other controls the protected OnClick is invoked,
        // which toggles a CheckBox as a user's click would.
        if (control is Button button)
            button.PerformClick();
        else
            control.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
    }

    /// <summary>Types text into a box and moves the focus on, as a user leaving the box.</summary>
    protected void Type(string name, string text)
    {
        var box = Get<TextBox>(name);
        // Focus enters the box first, so that moving focus to tbIniFile afterwards raises the
        // box's Leave and validation events.
        form.ActiveControl = box;
        box.Text = text;
        form.ActiveControl = Get<Control>("tbIniFile");
    }

    protected TreeView Tree => Get<TreeView>("currentProductTree");

    protected string[] Names(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();

    protected void Import(string path)
    {
        // Yes answers the question asked before importing, and the path then goes into the open
        // file dialog.
        answers.Enqueue(DialogResult.Yes);
        answers.Enqueue(path);
        Click("btnImportIniFile");
    }

    void AnswerDialogs(object sender, EventArgs e)
    {
        // ToList takes a copy first, because pressing a button closes a dialog and changes
        // Application.OpenForms.
        foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => !(f is MainDialog) && f.Visible).ToList())
        {
            captions.Add(dialog.Text);
            // When the queue is empty, a dialog is closed with OK, so an unplanned message box
            // cannot hang the test.
            object answer = answers.Count > 0 ? answers.Dequeue() : DialogResult.OK;
            var controls = All(dialog).ToList();
            // Only the folder dialog has a tree, and a string answer names a folder directly under
            // its first root node. A DialogResult answer must match a button's text exactly, such
            // as Yes, No or Cancel.
            if (answer is string path && controls.OfType<TreeView>().Any())
            {
                var tree = controls.OfType<TreeView>().Single();
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == path);
                controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            }
            else if (answer is string file)
            {
                // In the file dialog, the file name box is the editable combo box; its Open or
                // Save button then confirms the name.
                controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            }
            else
                controls.OfType<Button>().Single(b => b.Text == answer.ToString()).PerformClick();
        }
    }

    /// <summary>
    /// Lists every control nested under parent, depth first, with each control before its children.
    /// </summary>
    static IEnumerable<Control> All(Control parent) =>
        parent.Controls.Cast<Control>().SelectMany(c => All(c).Prepend(c));

    public void Dispose()
    {
        // The timer is disposed first so that it stops answering dialogs while the form is torn
        // down.
        timer.Dispose();
        form.Dispose();
        BCSSettings.Default.AutoValidate = autoValidate;
        BCSSettings.Default.MakeBackup = makeBackup;
        BCSSettings.Default.CustomersDirectory = customersDirectory;
        // Saving writes the earlier values back over whatever the test saved.
        BCSSettings.Default.Save();
        // The recursive delete removes the ini files and any backups the test wrote.
        Directory.Delete(dir, true);
    }
}
