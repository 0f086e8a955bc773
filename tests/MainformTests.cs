/*
 * Checks Mainform's tray side: writing a default config on first start, building the menu from
 * config, the about window, starting listed programs and built-in tools, the web link, and the
 * screenshot. Programs are stood in for by shell scripts that write their arguments to a .out file
 * next to them, and Output polls for that file. Script needs /bin/sh and chmod to run. Calculator
 * and Task Manager are tested by putting scripts named calc.exe and taskmgr.exe first on PATH.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TrayUtil;
using Xunit;

public class MainformTests
{
    [Fact]
    public void FirstStartWritesDefaultConfigAndBuildsMenu()
    {
        using (Mainform form = Tray.Start(null))
        {
            Items items = XmlManager.loadFromXml(Tray.Config);
            Assert.False(items.portableMode);
            Assert.True(items.activateScreenshot && items.activateCalculator && items.activateTaskManager);
            Assert.Empty(items.names);
            // With every feature on, the order is Screenshot, Calculator, Task Manager, then a
            // separator, Settings and Exit.
            Assert.Equal(new[] { "Screenshot", "Calculator", "Task Manager", "-", "Settings", "Exit" }, Tray.MenuTexts(form));
        }
    }

    [Fact]
    public void MenuListsProgramsInOrderBeforeEnabledFeatures()
    {
        // Settings(false, true, true, false) turns only the calculator off. The @separator entry
        // shows as "-" between the two programs.
        string xml = Tray.Settings(false, true, true, false)
            + "<exe name=\"Editor\" path=\"/bin/ed\" arguments=\"\" />"
            + "<exe name=\"@separator\" path=\"\" arguments=\"\" />"
            + "<exe name=\"Shell\" path=\"/bin/sh\" arguments=\"-i\" /></Root>";
        using (Mainform form = Tray.Start(xml))
        {
            Assert.Equal(new[] { "Editor", "-", "Shell", "-", "Screenshot", "Task Manager", "-", "Settings", "Exit" }, Tray.MenuTexts(form));
        }
        // With no programs and no features, no separator comes before Settings.
        using (Mainform form = Tray.Start(Tray.Settings(false, false, false, false) + "</Root>"))
        {
            Assert.Equal(new[] { "Settings", "Exit" }, Tray.MenuTexts(form));
        }
    }

    [Fact]
    public void DoubleClickShowsAboutAndOkHidesIt()
    {
        using (Mainform form = Tray.Start(null))
        {
            NotifyIcon icon = Tray.Get<NotifyIcon>(form, "programIcon");
            // OnDoubleClick is protected, so it is called by reflection to simulate a double click
            // on the tray icon.
            typeof(NotifyIcon).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(icon, new object[] { System.EventArgs.Empty });
            Assert.True(form.Visible);
            Assert.Equal(FormWindowState.Normal, form.WindowState);
            Assert.Equal("TrayUtil Version 1.5", form.Text);

            // Press returns true only if a button with that text was found. Ok hides the form
            // rather than closing it.
            Assert.True(Tray.Press(form, "Ok"));
            Assert.False(form.Visible);
        }
    }

    // A program that writes the arguments it got to a file named after itself.
    static string Script(string path)
    {
        // "$0.out" expands to the script's own path plus .out, and "$@" writes the arguments
        // separated by spaces.
        File.WriteAllText(path, "#!/bin/sh\necho \"$@\" > \"$0.out\"\n");
        Process.Start("chmod", "+x " + path).WaitForExit();
        // Deleting any old output keeps Output from reading a file left by an earlier run.
        File.Delete(path + ".out");
        return path;
    }

    static string Output(string script)
    {
        // Polls up to 50 times at 100 ms, about five seconds. If the file is still missing,
        // ReadAllText throws and the test fails. Trim drops the newline echo adds.
        for (int i = 0; i < 50 && !File.Exists(script + ".out"); i++)
        {
            Thread.Sleep(100);
        }
        return File.ReadAllText(script + ".out").Trim();
    }

    [Fact]
    public void ListedProgramStartsWithItsArgumentsOrWarns()
    {
        string plain = Script(Path.Combine(Path.GetTempPath(), "trayutil-plain.sh"));
        // The portable script's config path swaps its first two characters for @drive_letter. It
        // only runs if Mainform turns the marker back into those characters.
        string portable = Script(Application.StartupPath + "/trayutil-portable.sh");
        string xml = Tray.Settings(true, false, false, false)
            + "<exe name=\"Plain\" path=\"" + plain + "\" arguments=\"one two\" />"
            + "<exe name=\"Portable\" path=\"@drive_letter" + portable.Substring(2) + "\" arguments=\"three\" />"
            + "<exe name=\"Missing\" path=\"/nonexistent/program\" arguments=\"\" /></Root>";
        using (Mainform form = Tray.Start(xml))
        {
            // Both programs are started before either output is awaited.
            Tray.Click(form, "Plain");
            Tray.Click(form, "Portable");
            Assert.Equal("one two", Output(plain));
            Assert.Equal("three", Output(portable));

            string caption = null;
            Tray.Answer(box =>
            {
                caption = box.Text;
                return Tray.Press(box, "OK");
            });
            // A path that does not exist gives a message box captioned "Warning".
            Tray.Click(form, "Missing");
            Assert.Equal("Warning", caption);
        }
        // The portable script sits in the startup folder rather than temp, so it and its output
        // are deleted here.
        File.Delete(portable);
        File.Delete(portable + ".out");
    }

    [Fact]
    public void CalculatorAndTaskManagerStartWhatPathNames()
    {
        string folder = Path.Combine(Path.GetTempPath(), "trayutil-path");
        Directory.CreateDirectory(folder);
        string calc = Script(Path.Combine(folder, "calc.exe"));
        string taskmgr = Script(Path.Combine(folder, "taskmgr.exe"));
        string path = Environment.GetEnvironmentVariable("PATH");
        Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
        try
        {
            using (Mainform form = Tray.Start(null))
            {
                Tray.Click(form, "Calculator");
                Tray.Click(form, "Task Manager");
                // Both were started with no arguments, so each wrote an empty line.
                Assert.Equal("", Output(calc));
                Assert.Equal("", Output(taskmgr));
            }
        }
        finally
        {
            // PATH is restored in finally so a failed assert does not leave the script folder on
            // it for other tests.
            Environment.SetEnvironmentVariable("PATH", path);
        }
    }

    [Fact]
    public void WebLinkCoversTheAddress()
    {
        using (Mainform form = Tray.Start(null))
        {
            // The form is shown so the label has a real size; PointInLink is then asked about its
            // centre.
            form.Show();
            LinkLabel webSite = Tray.Get<LinkLabel>(form, "programWebSite");
            MethodInfo pointInLink = typeof(LinkLabel).GetMethod("PointInLink", BindingFlags.Instance | BindingFlags.NonPublic);
            LinkLabel.Link link = (LinkLabel.Link)pointInLink.Invoke(webSite, new object[] { webSite.Width / 2, webSite.Height / 2 });
            Assert.NotNull(link);
            Assert.Equal("www.trayutil-author.example", link.LinkData);
            // The link spans the label's full text, so any part of the address is clickable.
            Assert.Equal(webSite.Text.Length, link.Length);
        }
    }

    [Fact]
    public void ScreenshotWritesPngOfTheScreen()
    {
        string shot = Path.Combine(Path.GetTempPath(), "trayutil-shot.png");
        File.Delete(shot);
        using (Mainform form = Tray.Start(null))
        {
            // The save dialog is answered with this path before the click opens it.
            Tray.PickFile(shot, "Save");
            Tray.Click(form, "Screenshot");
        }
        // The image is opened only after the form is disposed, and must match the primary screen's
        // size and be in PNG format.
        using (Image image = Image.FromFile(shot))
        {
            Assert.Equal(Screen.PrimaryScreen.Bounds.Size, image.Size);
            Assert.Equal(System.Drawing.Imaging.ImageFormat.Png, image.RawFormat);
        }
    }
}
