namespace TrayUtil
{
    partial class Mainform
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.NotifyIcon programIcon;
        private System.Windows.Forms.ContextMenuStrip trayMenu;
        private System.Windows.Forms.Button minimizeButton;
        private System.Windows.Forms.Label programName;
        private System.Windows.Forms.Label programVersion;
        private System.Windows.Forms.Label programAuthor;
        private System.Windows.Forms.LinkLabel programWebSite;
        private System.Windows.Forms.RichTextBox programDescription;
        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Codice generato da Progettazione Windows Form
        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Mainform));
            this.programIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.trayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.minimizeButton = new System.Windows.Forms.Button();
            this.programName = new System.Windows.Forms.Label();
            this.programVersion = new System.Windows.Forms.Label();
            this.programAuthor = new System.Windows.Forms.Label();
            this.programWebSite = new System.Windows.Forms.LinkLabel();
            this.programDescription = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();

            this.programIcon.ContextMenuStrip = this.trayMenu;
            this.programIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("programIcon.Icon")));
            this.programIcon.Text = "TrayUtil";
            this.programIcon.Visible = true;
            this.programIcon.DoubleClick += new System.EventHandler(this.trayIcon_DoubleClick);

            this.trayMenu.Name = "trayMenu";
            this.trayMenu.Size = new System.Drawing.Size(61, 4);

            this.minimizeButton.Location = new System.Drawing.Point(205, 73);
            this.minimizeButton.Name = "minimizeButton";
            this.minimizeButton.Size = new System.Drawing.Size(75, 23);
            this.minimizeButton.TabIndex = 1;
            this.minimizeButton.Text = "Ok";
            this.minimizeButton.UseVisualStyleBackColor = true;
            this.minimizeButton.Click += new System.EventHandler(this.minimize_Click);

            this.programName.AutoSize = true;
            this.programName.Location = new System.Drawing.Point(12, 9);
            this.programName.Name = "programName";
            this.programName.Size = new System.Drawing.Size(73, 13);
            this.programName.TabIndex = 2;
            this.programName.Text = "programName";

            this.programVersion.AutoSize = true;
            this.programVersion.Location = new System.Drawing.Point(12, 32);
            this.programVersion.Name = "programVersion";
            this.programVersion.Size = new System.Drawing.Size(80, 13);
            this.programVersion.TabIndex = 3;
            this.programVersion.Text = "programVersion";

            this.programAuthor.AutoSize = true;
            this.programAuthor.Location = new System.Drawing.Point(12, 55);
            this.programAuthor.Name = "programAuthor";
            this.programAuthor.Size = new System.Drawing.Size(76, 13);
            this.programAuthor.TabIndex = 4;
            this.programAuthor.Text = "programAuthor";

            this.programWebSite.AutoSize = true;
            this.programWebSite.Location = new System.Drawing.Point(12, 78);
            this.programWebSite.Name = "programWebSite";
            this.programWebSite.Size = new System.Drawing.Size(86, 13);
            this.programWebSite.TabIndex = 5;
            this.programWebSite.TabStop = true;
            this.programWebSite.Text = "programWebSite";
            this.programWebSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.webSite_LinkClicked);

            this.programDescription.Location = new System.Drawing.Point(11, 102);
            this.programDescription.Name = "programDescription";
            this.programDescription.Size = new System.Drawing.Size(269, 98);
            this.programDescription.TabIndex = 6;
            this.programDescription.Text = "A tiny app launcher.";

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(284, 212);
            this.Controls.Add(this.programDescription);
            this.Controls.Add(this.programWebSite);
            this.Controls.Add(this.programAuthor);
            this.Controls.Add(this.programVersion);
            this.Controls.Add(this.programName);
            this.Controls.Add(this.minimizeButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(300, 250);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 250);
            this.Name = "Mainform";
            this.ShowInTaskbar = false;
            this.Text = "programName";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;

            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
