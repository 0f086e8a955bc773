/*
 * Drives the settings window of a running Mainform through the Tray helpers. Each test starts from
 * a known config.xml, or none, opens Settings, and works the Edit window's controls from inside
 * its modal loop. Results are read in three ways: from the live item list through reflection
 * (Names), from config.xml reloaded with XmlManager after Save, and from the tray menu texts.
 * Dialogs and message boxes are answered by Tray.PickFile and Tray.Answer. These are set up before
 * the press that opens them, so their timers are already running once the dialog's loop starts.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TrayUtil;
using Xunit;

public class EditTests
{
    /// <summary>
    /// Settings(false, true, true, true) means portable mode off and all three features on. Only A
    /// has arguments, which the Remove test reads back as "-a".
    /// </summary>
    static readonly string Programs = Tray.Settings(false, true, true, true)
        + "<exe name=\"A\" path=\"/bin/a\" arguments=\"-a\" />"
        + "<exe name=\"B\" path=\"/bin/b\" arguments=\"\" />"
        + "<exe name=\"C\" path=\"/bin/c\" arguments=\"\" /></Root>";

    /// <summary>
    /// The file dialog is answered with this path, so it must exist; the file is created empty
    /// under a shared temp folder.
    /// </summary>
    static string Program(string file)
    {
        string path = Path.Combine(Path.GetTempPath(), "trayutil-tests", file);
        // WriteAllText does not create folders, so the folder is made first.
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, "");
        return path;
    }

    static ListBox List(Form edit)
    {
        return (ListBox)edit.Controls["currentItems"];
    }

    static string[] Names(Mainform form)
    {
        // Reads the form's items field itself, so asserts made inside InSettings see edits before
        // any Save.
        return Tray.Get<Items>(form, "items").names.Cast<string>().ToArray();
    }

    [Fact]
    public void ProgramsAddedMovedAndSavedComeBackFromConfig()
    {
        string alpha = Program("alpha.sh");
        string beta = Program("beta.sh");
        // Starting with no config makes Mainform write its default one, with every feature on and
        // no programs.
        using (Mainform form = Tray.Start(null))
        {
            Tray.InSettings(form, edit =>
            {
                // alpha is added with no name typed, and the saved name "alpha" shows it was taken
                // from the file name.
                Tray.PickFile(alpha, "Open");
                Tray.Press(edit, "Select path...");
                edit.Controls["argument"].Text = "-a 1";
                Tray.Press(edit, "Add");
                Tray.PickFile(beta, "Open");
                Tray.Press(edit, "Select path...");
                edit.Controls["name"].Text = "Beta";
                Tray.Press(edit, "Add");
                // The list now holds alpha and then Beta; moving index 0 down swaps them.
                List(edit).SelectedIndex = 0;
                Tray.Press(edit, "moveDOWNButton");
                // The selection followed alpha to index 1, so the separator goes in at index 1,
                // between Beta and alpha.
                Tray.Press(edit, "Add Separator");
                ((CheckBox)edit.Controls["activateCalculator"]).Checked = false;
                Tray.Press(edit, "Save");
                Tray.Press(edit, "Exit");
            });
            Items saved = XmlManager.loadFromXml(Tray.Config);
            Assert.Equal(new object[] { "Beta", "@separator", "alpha" }, saved.names.ToArray());
            Assert.Equal(new object[] { beta, "", alpha }, saved.path.ToArray());
            // Beta's argument is empty, so the "-a 1" typed for alpha did not carry over to the
            // second Add.
            Assert.Equal(new object[] { "", "", "-a 1" }, saved.arguments.ToArray());
            Assert.False(saved.activateCalculator);
            Assert.False(File.Exists(Tray.Config + ".bak"));
            // Unchecking the calculator drops it from the menu, and a separator splits programs
            // from the features.
            Assert.Equal(new[] { "Beta", "-", "alpha", "-", "Screenshot", "Task Manager", "-", "Settings", "Exit" }, Tray.MenuTexts(form));
        }
    }

    [Fact]
    public void AddRefusesAnEmptyPath()
    {
        using (Mainform form = Tray.Start(Programs))
        {
            string caption = null;
            Tray.InSettings(form, edit =>
            {
                // Set up inside act, this answer runs in the message box's own loop that the Add
                // press opens.
                Tray.Answer(box =>
                {
                    caption = box.Text;
                    return Tray.Press(box, "OK");
                });
                edit.Controls["name"].Text = "D";
                Tray.Press(edit, "Add");
            });
            Assert.Equal("Attention", caption);
            // The refused Add leaves the list unchanged.
            Assert.Equal(new[] { "A", "B", "C" }, Names(form));
        }
    }

    [Fact]
    public void SeparatorLandsAtTheSelectionOrOnTop()
    {
        using (Mainform form = Tray.Start(Programs))
        {
            Tray.InSettings(form, edit =>
            {
                // With index 2 (C) selected, the separator is inserted at 2, above C.
                List(edit).SelectedIndex = 2;
                Tray.Press(edit, "Add Separator");
                Assert.Equal(new[] { "A", "B", "@separator", "C" }, Names(form));
                // With no selection (-1), the separator goes to the top.
                List(edit).SelectedIndex = -1;
                Tray.Press(edit, "Add Separator");
                Assert.Equal(new[] { "@separator", "A", "B", "@separator", "C" }, Names(form));
                // The list box shows a separator as a dashed line, not as its stored name.
                Assert.Equal("----------------------------------------", List(edit).Items[0]);
            });
        }
    }

    [Fact]
    public void MovingStopsAtTheEndsAndFollowsTheKeys()
    {
        using (Mainform form = Tray.Start(Programs))
        {
            Tray.InSettings(form, edit =>
            {
                ListBox list = List(edit);
                list.SelectedIndex = 0;
                // Moving up at the top and down at the bottom are both no-ops, which the next
                // assert checks.
                Tray.Press(edit, "moveUPButton");
                list.SelectedIndex = 2;
                Tray.Press(edit, "moveDOWNButton");
                Assert.Equal(new[] { "A", "B", "C" }, Names(form));

                // OnKeyDown is protected, so it is called by reflection to raise KeyDown as a key
                // press would.
                MethodInfo keyDown = typeof(ListBox).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
                list.SelectedIndex = 0;
                // Down moves A from 0 to 1, and the selection follows it to 1.
                keyDown.Invoke(list, new object[] { new KeyEventArgs(Keys.Down) });
                Assert.Equal(new[] { "B", "A", "C" }, Names(form));
                Assert.Equal(1, list.SelectedIndex);
                keyDown.Invoke(list, new object[] { new KeyEventArgs(Keys.Up) });
                Assert.Equal(new[] { "A", "B", "C" }, Names(form));
                Assert.Equal(0, list.SelectedIndex);
            });
        }
    }

    [Fact]
    public void RemoveSelectsThePreviousItemOrClearsTheFields()
    {
        using (Mainform form = Tray.Start(Programs))
        {
            Tray.InSettings(form, edit =>
            {
                ListBox list = List(edit);
                list.SelectedIndex = 1;
                // Removing B at index 1 selects the item before it, A at 0, and fills the fields
                // with A's values.
                Tray.Press(edit, "Remove");
                Assert.Equal(new[] { "A", "C" }, Names(form));
                Assert.Equal(0, list.SelectedIndex);
                Assert.Equal("A", edit.Controls["name"].Text);
                Assert.Equal("-a", edit.Controls["argument"].Text);

                // Removing A at index 0 leaves no previous item, so the selection becomes -1 and
                // the fields are cleared.
                Tray.Press(edit, "Remove");
                Assert.Equal(new[] { "C" }, Names(form));
                Assert.Equal(-1, list.SelectedIndex);
                // Joining the three texts checks in one assert that name, path and argument are
                // all empty.
                Assert.Equal("", edit.Controls["name"].Text + edit.Controls["path"].Text + edit.Controls["argument"].Text);
            });
        }
    }

    [Fact]
    public void FeatureBoxesAndPortableModeAreSaved()
    {
        string program = Program("portable.sh");
        using (Mainform form = Tray.Start(Programs))
        {
            Tray.InSettings(form, edit =>
            {
                ((CheckBox)edit.Controls["portableModeCheck"]).Checked = true;
                ((CheckBox)edit.Controls["activateScreenshot"]).Checked = false;
                ((CheckBox)edit.Controls["activateTaskManager"]).Checked = false;
                // Portable mode is on before the path is picked, so the first two characters of
                // the path come back replaced by @drive_letter.
                Tray.PickFile(program, "Open");
                Tray.Press(edit, "Select path...");
                Assert.Equal("@drive_letter" + program.Substring(2), edit.Controls["path"].Text);
                // Save is pressed without Add, so the picked path adds no item and the menu keeps
                // A, B and C.
                Tray.Press(edit, "Save");
            });
            Items saved = XmlManager.loadFromXml(Tray.Config);
            Assert.True(saved.portableMode);
            Assert.False(saved.activateScreenshot || saved.activateTaskManager);
            // The calculator is left as Programs set it, so only it stays among the features.
            Assert.True(saved.activateCalculator);
            Assert.Equal(new[] { "A", "B", "C", "-", "Calculator", "-", "Settings", "Exit" }, Tray.MenuTexts(form));
        }
    }

    [Fact]
    public void ExitAsksBeforeDroppingChanges()
    {
        using (Mainform form = Tray.Start(Programs))
        {
            Tray.InSettings(form, edit =>
            {
                List(edit).SelectedIndex = 1;
                Tray.Press(edit, "Remove");
                // Cancel keeps the window open with the removal still pending.
                Tray.Answer(box => Tray.Press(box, "Cancel"));
                Tray.Press(edit, "Exit");
                Assert.True(edit.Visible);
                // No closes the window and drops the removal, so B is back in the list below.
                Tray.Answer(box => Tray.Press(box, "No"));
                Tray.Press(edit, "Exit");
                Assert.False(edit.Visible);
            });
            Assert.Equal(new[] { "A", "B", "C" }, Names(form));

            Tray.InSettings(form, edit =>
            {
                List(edit).SelectedIndex = 1;
                Tray.Press(edit, "Remove");
                // Yes keeps the removal, leaving A and C.
                Tray.Answer(box => Tray.Press(box, "Yes"));
                Tray.Press(edit, "Exit");
            });
            Assert.Equal(new[] { "A", "C" }, Names(form));
        }
    }
}
