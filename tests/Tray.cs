using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using TrayUtil;

// What the tests share: the config.xml that Mainform keeps beside the running exe
// (under dotnet test that is the test host's folder), the tray menu, and answers to modal windows.
static class Tray
{
    public static readonly string Config = Application.StartupPath + "/config.xml";

    public static Mainform Start(string configXml)
    {
        // Deleted first, so a config left by an earlier test never reaches this one.
        File.Delete(Config);
        if (configXml != null)
        {
            File.WriteAllText(Config, configXml);
        }
        Mainform form = new Mainform();
        // Closes the modal windows still open after ten seconds: one that nobody answers fails its test instead of hanging it.
        Timer watchdog = new Timer();
        watchdog.Interval = 10000;
        watchdog.Tick += delegate
        {
            foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
            {
                open.Close();
            }
        };
        watchdog.Start();
        // Disposed with the form, so it cannot close modal windows in later tests.
        form.Disposed += delegate { watchdog.Dispose(); };
        return form;
    }

    public static string Settings(bool portable, bool screenshot, bool taskManager, bool calculator)
    {
        // bool.ToString gives "True"/"False", which are lowered for the XML. For example,
        // Settings(false, true, true, false) writes portableMode="false" and
        // activateCalculator="false".
        return string.Format("<Root><settings portableMode=\"{0}\" activateScreenshot=\"{1}\" activateTaskManager=\"{2}\" activateCalculator=\"{3}\" />",
            portable.ToString().ToLower(), screenshot.ToString().ToLower(), taskManager.ToString().ToLower(), calculator.ToString().ToLower());
    }

    public static T Get<T>(object owner, string field)
    {
        return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
    }

    public static ToolStripItemCollection Menu(Mainform form)
    {
        return Get<ContextMenuStrip>(form, "trayMenu").Items;
    }

    public static string[] MenuTexts(Mainform form)
    {
        return Menu(form).Cast<ToolStripItem>().Select(i => i is ToolStripSeparator ? "-" : i.Text).ToArray();
    }

    public static void Click(Mainform form, string text)
    {
        Menu(form).Cast<ToolStripItem>().First(i => i.Text == text).PerformClick();
    }

    // Runs answer on each open form from inside the next modal loop, until it returns true.
    public static void Answer(Func<Form, bool> answer)
    {
        Timer timer = new Timer();
        timer.Interval = 200;
        timer.Tick += delegate
        {
            // Stopped while answer runs, because answer may open its own modal loop where a
            // further tick would re-enter. It restarts only if no form matched.
            timer.Stop();
            foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
            {
                // Hidden forms are skipped, such as the Mainform while its About window is not
                // shown.
                if (open.Visible && answer(open))
                {
                    timer.Dispose();
                    return;
                }
            }
            timer.Start();
        };
        timer.Start();
    }

    // Opens Settings from the tray menu and runs act on the Edit window inside its modal loop.
    public static void InSettings(Mainform form, Action<Form> act)
    {
        Exception failure = null;
        Answer(window =>
        {
            if (!(window is Edit))
            {
                return false;
            }
            try
            {
                act(window);
            }
            catch (Exception e)
            {
                failure = e;
            }
            // Closes the window even when act throws, so the modal loop ends and Click below
            // returns.
            window.Close();
            return true;
        });
        Click(form, "Settings");
        if (failure != null)
        {
            // Rethrows on the test's thread and keeps the original stack trace.
            ExceptionDispatchInfo.Capture(failure).Throw();
        }
    }

    // Answers the next file dialog with file, through its file name box and its Open or Save button.
    public static void PickFile(string file, string button)
    {
        Answer(dialog =>
        {
            // The editable file name box is the DropDown combo box. Until one exists, the dialog
            // is not up yet.
            ComboBox fileName = dialog.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
            if (fileName == null)
            {
                return false;
            }
            fileName.Text = file;
            return Press(dialog, button);
        });
    }

    public static bool Press(Control window, string button)
    {
        // Matches on Name as well as Text, so buttons such as moveUPButton can be pressed by name.
        Button found = window.Controls.OfType<Button>().FirstOrDefault(b => b.Text == button || b.Name == button);
        if (found == null)
        {
            return false;
        }
        found.PerformClick();
        return true;
    }
}
