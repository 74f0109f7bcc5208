/*
 * Checks the window's start state and that the customers folder and both checkboxes survive a
 * restart through the user settings. The folder picker, the About box and the Exit confirmation
 * are also covered.
 */
using BarcodeSwitch_Ini_Generator.Properties;

public class WindowTests : FormTest
{
    [Fact]
    public void StartShowsTheSavedSettings()
    {
        BCSSettings.Default.AutoValidate = false;
        BCSSettings.Default.MakeBackup = true;
        BCSSettings.Default.CustomersDirectory = dir;
        BCSSettings.Default.Save();
        // Restart reloads the store just saved, so the new window has to show these values.
        Restart();

        Assert.Equal("BarcodeSwitch Ini Generator", form.Text);
        Assert.False(Get<CheckBox>("cbAutoValidate").Checked);
        Assert.True(Get<CheckBox>("cbMakeIniBackup").Checked);
        Assert.Equal(dir, Get<TextBox>("tbCustomersFolder").Text);
    }

    [Fact]
    public void ChangedSettingsAreBackAtTheNextStart()
    {
        Type("tbCustomersFolder", dir);
        bool autoValidate = Get<CheckBox>("cbAutoValidate").Checked, makeBackup = Get<CheckBox>("cbMakeIniBackup").Checked;
        // Each click toggles a box. The restarted window shows the toggled state only if the form
        // saved the change itself.
        Click("cbAutoValidate");
        Click("cbMakeIniBackup");
        Restart();

        Assert.Equal(dir, Get<TextBox>("tbCustomersFolder").Text);
        Assert.Equal(!autoValidate, Get<CheckBox>("cbAutoValidate").Checked);
        Assert.Equal(!makeBackup, Get<CheckBox>("cbMakeIniBackup").Checked);
    }

    [Fact]
    public void FolderPickerFillsTheBox()
    {
        // Personal is the text of a node under the folder dialog's root; its path is the folder
        // Environment reports for SpecialFolder.Personal.
        answers.Enqueue("Personal");
        Click("btnFindCustomersFolder");
        Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Get<TextBox>("tbCustomersFolder").Text);
    }

    [Fact]
    public void AboutOpensAndItsButtonClosesIt()
    {
        Menu("About").PerformClick();
        // The queue is empty, so the About box is answered with OK, its only button, which closes
        // it.
        Assert.Equal(new[] { "About" }, captions);
    }

    [Fact]
    public void ExitClosesOnlyOnYes()
    {
        // Answering No keeps the window open; Yes disposes it.
        answers.Enqueue(DialogResult.No);
        Menu("Exit").PerformClick();
        Assert.False(form.IsDisposed);

        answers.Enqueue(DialogResult.Yes);
        Menu("Exit").PerformClick();
        Assert.True(form.IsDisposed);
    }
}
