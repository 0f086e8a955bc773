using System.IO;
using System.Reflection;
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
            Assert.Equal(new[] { "Screenshot", "Calculator", "Task Manager", "-", "Settings", "Exit" }, Tray.MenuTexts(form));
        }
    }

    [Fact]
    public void MenuListsProgramsInOrderBeforeEnabledFeatures()
    {
        string xml = Tray.Settings(false, true, true, false)
            + "<exe name=\"Editor\" path=\"/bin/ed\" arguments=\"\" />"
            + "<exe name=\"@separator\" path=\"\" arguments=\"\" />"
            + "<exe name=\"Shell\" path=\"/bin/sh\" arguments=\"-i\" /></Root>";
        using (Mainform form = Tray.Start(xml))
        {
            Assert.Equal(new[] { "Editor", "-", "Shell", "-", "Screenshot", "Task Manager", "-", "Settings", "Exit" }, Tray.MenuTexts(form));
        }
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
            typeof(NotifyIcon).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(icon, new object[] { System.EventArgs.Empty });
            Assert.True(form.Visible);
            Assert.Equal(FormWindowState.Normal, form.WindowState);
            Assert.Equal("TrayUtil Version 1.5", form.Text);

            Assert.True(Tray.Press(form, "Ok"));
            Assert.False(form.Visible);
        }
    }
}
