/*
 * Puts an icon in the notification area and builds its context menu from config.xml in the startup
 * folder. It also provides a small about window. The constructor creates that file with defaults
 * if it is missing, and loadItems then reads it through XmlManager and rebuilds the menu. The
 * Settings entry opens Edit as a modal dialog and reloads the file when it closes. Clicking a user
 * entry matches its caption against the loaded names and launches that entry's path with its
 * arguments.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace TrayUtil
{
    public partial class Mainform : Form
    {
        /// <summary>
        /// Holds the parallel lists names, path and arguments, which share one index per entry.
        /// Each loadItems call replaces the whole object.
        /// </summary>
        public Items items = new Items();
        string strfile = Application.StartupPath + "/config.xml";
        /// <summary>
        /// An entry whose name equals this text becomes a menu separator and can never be launched.
        /// </summary>
        string separatorID = "@separator";
        String[] programInfo = new String[4]
        {
            "TrayUtil", "Version 1.5", "Copyright © Jane Example 2011","www.trayutil-author.example"
        };

        public Mainform()
        {
            InitializeComponent();
            programName.Text = programInfo[0];
            programVersion.Text = programInfo[1];
            programAuthor.Text = programInfo[2];
            programWebSite.Text = programInfo[3];
            // Makes the whole label text one link whose LinkData is the site text, which
            // webSite_LinkClicked hands to the shell.
            programWebSite.Links.Add(0, programInfo[3].Length, programInfo[3]);

            // The file must exist before loadItems, otherwise loading fails and shows an error
            // box.
            if (!System.IO.File.Exists(strfile))
            {
                XmlManager.createXml(strfile);
            }

            loadItems();

            // Combined with ShowInTaskbar false from the designer, the form starts out of sight
            // and is reached through the tray icon.
            this.WindowState = FormWindowState.Minimized;
            this.Visible = false;
            this.Text = programInfo[0] + " " + programInfo[1];
        }
        #region event function
        private void exit_Click(object sender, EventArgs e)
        {
            // Disposing the icon takes it out of the notification area at once instead of leaving
            // it behind after exit.
            programIcon.Dispose();
            Application.Exit();
        }
        private void edit_Click(object sender, EventArgs e)
        {
            Form formEdit = new Edit(items,strfile);
            formEdit.ShowDialog();

            // The menu is rebuilt from the file, not from the items object passed to Edit, so only
            // what is stored on disk shows up.
            loadItems();
        }
        private void screenshot_Click(object sender, EventArgs e)
        {
            // Hiding keeps the form out of the capture; afterwards it is shown again even if it
            // was hidden before.
            this.Hide();

            ScreenShot.MakeScreenshot();

            this.Show();
        }
        private void calculator_Click(object sender, EventArgs e)
        {
            Process.Start("calc.exe");           
        }
        private void taskManager_Click(object sender, EventArgs e)
        {
            Process.Start("taskmgr.exe");
        }
        private void item_Click(object sender, EventArgs e)
        {
            // Every entry whose name equals the clicked caption is launched, so two entries with
            // the same name both start. Entries with an empty path are skipped.
            for (int i = 0; i < items.names.Count; i++)
            {
                if (sender.ToString() == items.names[i].ToString() && items.path[i].ToString() != String.Empty && items.names[i].ToString() != separatorID)
                {
                    execute(i);
                }
            }
        }
        private void trayIcon_DoubleClick(object sender, EventArgs e)
        {
            this.Show();
            this.WindowState = FormWindowState.Normal;
        }
        private void minimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
            this.Visible = false;
        }
        private void webSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // send the url to the shell to be opened
            System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
        }
        #endregion

        /// <summary>
        /// Rebuilds the menu in a fixed order: user entries, a separator if any entries exist, the
        /// enabled tools, a separator if any tool is enabled, then Settings and Exit. The menu is
        /// cleared first so repeated calls never duplicate entries.
        /// </summary>
        private void loadItems()
        {
            items = XmlManager.loadFromXml(strfile);
            trayMenu.Items.Clear();

            for (int i = 0; i < items.names.Count; ++i)
            {
                if (items.names[i].ToString() == separatorID)
                {
                    ToolStripSeparator toolSep = new ToolStripSeparator();
                    trayMenu.Items.Add(toolSep);
                }
                else
                {
                    ToolStripMenuItem toolItem = new ToolStripMenuItem(items.names[i].ToString(), null, item_Click);
                    trayMenu.Items.Add(toolItem);
                }
            }

            if (items.names.Count > 0)
            {
                ToolStripSeparator toolSep = new ToolStripSeparator();
                trayMenu.Items.Add(toolSep);
            }

            if (items.activateScreenshot)
            {
                ToolStripMenuItem toolItem = new ToolStripMenuItem("Screenshot", null, screenshot_Click);
                trayMenu.Items.Add(toolItem);
            }

            if (items.activateCalculator)
            {
                ToolStripMenuItem toolItem = new ToolStripMenuItem("Calculator", null, calculator_Click);
                trayMenu.Items.Add(toolItem);
            }

            if (items.activateTaskManager)
            {
                ToolStripMenuItem toolItem = new ToolStripMenuItem("Task Manager", null, taskManager_Click);
                trayMenu.Items.Add(toolItem);
            }

            if (items.activateCalculator || items.activateScreenshot || items.activateTaskManager)
            {
                ToolStripSeparator toolSep = new ToolStripSeparator();
                trayMenu.Items.Add(toolSep);
            }

            ToolStripMenuItem toolItemSetting = new ToolStripMenuItem("Settings", null, edit_Click);
            trayMenu.Items.Add(toolItemSetting);

            ToolStripMenuItem toolItemExit = new ToolStripMenuItem("Exit", null, exit_Click);
            trayMenu.Items.Add(toolItemExit);
        }
        private void execute(int i)
        {
            try
            {
                string path = items.path[i].ToString();
                // The length check guards the 13-character Substring below. For example, with
                // startup path E:\Apps and path @drive_letter\Tools\a.exe, the result is
                // E:\Tools\a.exe.
                if (path.Length >= 13)
                {
                    String startupPath = Application.StartupPath;
                    if (path.Substring(0, 13) == "@drive_letter")
                    {
                        path = startupPath.Substring(0, 2) + path.Substring(13);
                    }
                }
                
                ProcessStartInfo proc = new System.Diagnostics.ProcessStartInfo();
                proc.FileName = path;
                proc.Arguments = items.arguments[i].ToString();
                System.Diagnostics.Process.Start(proc);
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing file or a bad index, is reported here instead of
                // ending the program.
                MessageBox.Show(ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
