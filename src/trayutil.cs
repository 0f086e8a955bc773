/*
 * A settings window that edits an Items object in place and writes it to an XML file on demand.
 * Items keeps each entry as the same index across three parallel lists (names, path, arguments).
 * Every handler that changes those lists calls swap or edits all three together, then updateView
 * rebuilds the list box from names and syncs the check boxes from the flags. Any edit sets the
 * modified flag, which Exit_Click checks before closing, and save() writes the file through
 * XmlManager behind a temporary backup copy.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace TrayUtil
{
	public class Edit : Form
	{
		
		private System.ComponentModel.IContainer components;
		
		private ListBox currentItems;
		private Button exitButton;
		private TextBox name;
		private TextBox path;
		private TextBox argument;
		private Button addButton;
		private Button removeButton;
		private Button saveButton;
		private Button moveUPButton;
		private Button moveDOWNButton;
		private Button selectPathButton;
		private Button modifyButton;
		private Label nameLabel;
		private Label pathLabel;
		private Label argumentsLabel;
		private Label viewLabel;
		private Button addSeparatorButton;
		private CheckBox portableModeCheck;
		private Label portableModeHelp;
		private CheckBox activateScreenshot;
		private CheckBox activateCalculator;
		private CheckBox activateTaskManager;
		private Label builtInFeatures;
		
		private Items items;
		private bool modified;
		/// <summary>
		/// Entries whose name equals this marker are separators, with empty path and arguments;
		/// updateView draws them as a dashed line.
		/// </summary>
		private string separatorID = "@separator";
		/// <summary>
		/// File name without extension from the last file picked in selectPath_Click; addItem_Click
		/// uses it when the Name box is empty.
		/// </summary>
		private string nameProgram = "";
		/// <summary>
		/// Target of save(): it is overwritten, and file + ".bak" is used as a temporary backup
		/// beside it.
		/// </summary>
		private string file;
		private Label separatorLine;
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private void InitializeComponent()
		{
			 System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Edit));
			this.currentItems = new System.Windows.Forms.ListBox();
			this.exitButton = new System.Windows.Forms.Button();
			this.name = new System.Windows.Forms.TextBox();
			this.path = new System.Windows.Forms.TextBox();
			this.argument = new System.Windows.Forms.TextBox();
			this.addButton = new System.Windows.Forms.Button();
			this.removeButton = new System.Windows.Forms.Button();
			this.saveButton = new System.Windows.Forms.Button();
			this.moveUPButton = new System.Windows.Forms.Button();
			this.moveDOWNButton = new System.Windows.Forms.Button();
			this.nameLabel = new System.Windows.Forms.Label();
			this.pathLabel = new System.Windows.Forms.Label();
			this.argumentsLabel = new System.Windows.Forms.Label();
			this.selectPathButton = new System.Windows.Forms.Button();
			this.modifyButton = new System.Windows.Forms.Button();
			this.viewLabel = new System.Windows.Forms.Label();
			this.addSeparatorButton = new System.Windows.Forms.Button();
			this.portableModeCheck = new System.Windows.Forms.CheckBox();
			this.portableModeHelp = new System.Windows.Forms.Label();
			this.activateScreenshot = new System.Windows.Forms.CheckBox();
			this.activateCalculator = new System.Windows.Forms.CheckBox();
			this.activateTaskManager = new System.Windows.Forms.CheckBox();
			this.builtInFeatures = new System.Windows.Forms.Label();
			this.separatorLine = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// currentItems
			// 
			this.currentItems.FormattingEnabled = true;
			this.currentItems.Location = new System.Drawing.Point(12, 25);
			this.currentItems.Name = "currentItems";
			this.currentItems.Size = new System.Drawing.Size(212, 381);
			this.currentItems.TabIndex = 0;
			this.currentItems.SelectedIndexChanged += new System.EventHandler(this.currentItems_SelectedIndexChanged);
			this.currentItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.currentItems_KeyDown);
			// 
			// exitButton
			// 
			this.exitButton.Location = new System.Drawing.Point(597, 386);
			this.exitButton.Name = "exitButton";
			this.exitButton.Size = new System.Drawing.Size(75, 20);
			this.exitButton.TabIndex = 3;
			this.exitButton.Text = "Exit";
			this.exitButton.UseVisualStyleBackColor = true;
			this.exitButton.Click += new System.EventHandler(this.Exit_Click);
			// 
			// name
			// 
			this.name.Location = new System.Drawing.Point(294, 16);
			this.name.Name = "name";
			this.name.Size = new System.Drawing.Size(378, 20);
			this.name.TabIndex = 4;
			// 
			// path
			// 
			this.path.Location = new System.Drawing.Point(294, 42);
			this.path.Name = "path";
			this.path.ReadOnly = true;
			this.path.Size = new System.Drawing.Size(281, 20);
			this.path.TabIndex = 5;
			// 
			// argument
			// 
			this.argument.Location = new System.Drawing.Point(294, 68);
			this.argument.Name = "argument";
			this.argument.Size = new System.Drawing.Size(378, 20);
			this.argument.TabIndex = 6;
			// 
			// addButton
			// 
			this.addButton.Location = new System.Drawing.Point(435, 94);
			this.addButton.Name = "addButton";
			this.addButton.Size = new System.Drawing.Size(75, 20);
			this.addButton.TabIndex = 7;
			this.addButton.Text = "Add";
			this.addButton.UseVisualStyleBackColor = true;
			this.addButton.Click += new System.EventHandler(this.addItem_Click);
			// 
			// removeButton
			// 
			this.removeButton.Location = new System.Drawing.Point(516, 94);
			this.removeButton.Name = "removeButton";
			this.removeButton.Size = new System.Drawing.Size(75, 20);
			this.removeButton.TabIndex = 8;
			this.removeButton.Text = "Remove";
			this.removeButton.UseVisualStyleBackColor = true;
			this.removeButton.Click += new System.EventHandler(this.removeItem_Click);
			// 
			// saveButton
			// 
			this.saveButton.Location = new System.Drawing.Point(516, 386);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(75, 20);
			this.saveButton.TabIndex = 9;
			this.saveButton.Text = "Save";
			this.saveButton.UseVisualStyleBackColor = true;
			this.saveButton.Click += new System.EventHandler(this.save_Click);
			// 
			// moveUPButton
			// 
			this.moveUPButton.Image = ((System.Drawing.Image)(resources.GetObject("moveUPButton.Image")));
			this.moveUPButton.Location = new System.Drawing.Point(230, 123);
			this.moveUPButton.Name = "moveUPButton";
			this.moveUPButton.Size = new System.Drawing.Size(36, 23);
			this.moveUPButton.TabIndex = 10;
			this.moveUPButton.UseVisualStyleBackColor = true;
			this.moveUPButton.Click += new System.EventHandler(this.moveUpItem_Click);
			// 
			// moveDOWNButton
			// 
			this.moveDOWNButton.Image = ((System.Drawing.Image)(resources.GetObject("moveDOWNButton.Image")));
			this.moveDOWNButton.Location = new System.Drawing.Point(230, 152);
			this.moveDOWNButton.Name = "moveDOWNButton";
			this.moveDOWNButton.Size = new System.Drawing.Size(36, 23);
			this.moveDOWNButton.TabIndex = 11;
			this.moveDOWNButton.UseVisualStyleBackColor = true;
			this.moveDOWNButton.Click += new System.EventHandler(this.moveDownItem_Click);
			// 
			// nameLabel
			// 
			this.nameLabel.AutoSize = true;
			this.nameLabel.Location = new System.Drawing.Point(227, 19);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Size = new System.Drawing.Size(38, 13);
			this.nameLabel.TabIndex = 12;
			this.nameLabel.Text = "Name:";
			// 
			// pathLabel
			// 
			this.pathLabel.AutoSize = true;
			this.pathLabel.Location = new System.Drawing.Point(227, 46);
			this.pathLabel.Name = "pathLabel";
			this.pathLabel.Size = new System.Drawing.Size(32, 13);
			this.pathLabel.TabIndex = 13;
			this.pathLabel.Text = "Path:";
			// 
			// argumentsLabel
			// 
			this.argumentsLabel.AutoSize = true;
			this.argumentsLabel.Location = new System.Drawing.Point(227, 71);
			this.argumentsLabel.Name = "argumentsLabel";
			this.argumentsLabel.Size = new System.Drawing.Size(60, 13);
			this.argumentsLabel.TabIndex = 14;
			this.argumentsLabel.Text = "Arguments:";
			// 
			// selectPathButton
			// 
			this.selectPathButton.Location = new System.Drawing.Point(581, 42);
			this.selectPathButton.Name = "selectPathButton";
			this.selectPathButton.Size = new System.Drawing.Size(91, 20);
			this.selectPathButton.TabIndex = 15;
			this.selectPathButton.Text = "Select path...";
			this.selectPathButton.UseVisualStyleBackColor = true;
			this.selectPathButton.Click += new System.EventHandler(this.selectPath_Click);
			// 
			// modifyButton
			// 
			this.modifyButton.Location = new System.Drawing.Point(597, 94);
			this.modifyButton.Name = "modifyButton";
			this.modifyButton.Size = new System.Drawing.Size(75, 20);
			this.modifyButton.TabIndex = 16;
			this.modifyButton.Text = "Modify";
			this.modifyButton.UseVisualStyleBackColor = true;
			this.modifyButton.Click += new System.EventHandler(this.modifyItem_Click);
			// 
			// viewLabel
			// 
			this.viewLabel.AutoSize = true;
			this.viewLabel.Location = new System.Drawing.Point(12, 9);
			this.viewLabel.Name = "viewLabel";
			this.viewLabel.Size = new System.Drawing.Size(90, 13);
			this.viewLabel.TabIndex = 17;
			this.viewLabel.Text = "Current Elements:\r\n";
			// 
			// addSeparatorButton
			// 
			this.addSeparatorButton.Location = new System.Drawing.Point(294, 94);
			this.addSeparatorButton.Name = "addSeparatorButton";
			this.addSeparatorButton.Size = new System.Drawing.Size(135, 20);
			this.addSeparatorButton.TabIndex = 18;
			this.addSeparatorButton.Text = "Add Separator";
			this.addSeparatorButton.UseVisualStyleBackColor = true;
			this.addSeparatorButton.Click += new System.EventHandler(this.addSeparator_Click);
			// 
			// portableModeCheck
			// 
			this.portableModeCheck.AutoSize = true;
			this.portableModeCheck.Location = new System.Drawing.Point(294, 183);
			this.portableModeCheck.Name = "portableModeCheck";
			this.portableModeCheck.Size = new System.Drawing.Size(95, 17);
			this.portableModeCheck.TabIndex = 19;
			this.portableModeCheck.Text = "Portable Mode";
			this.portableModeCheck.UseVisualStyleBackColor = true;
			this.portableModeCheck.CheckedChanged += new System.EventHandler(this.portableModeCheck_CheckedChanged);
			// 
			// portableModeHelp
			// 
			this.portableModeHelp.Location = new System.Drawing.Point(387, 184);
			this.portableModeHelp.Name = "portableModeHelp";
			this.portableModeHelp.Size = new System.Drawing.Size(293, 96);
			this.portableModeHelp.TabIndex = 20;
			this.portableModeHelp.Text = resources.GetString("portableModeHelp.Text");
			// 
			// activateScreenshot
			// 
			this.activateScreenshot.AutoSize = true;
			this.activateScreenshot.Location = new System.Drawing.Point(294, 304);
			this.activateScreenshot.Name = "activateScreenshot";
			this.activateScreenshot.Size = new System.Drawing.Size(80, 17);
			this.activateScreenshot.TabIndex = 21;
			this.activateScreenshot.Text = "Screenshot";
			this.activateScreenshot.UseVisualStyleBackColor = true;
			this.activateScreenshot.CheckedChanged += new System.EventHandler(this.activateBuiltInFeatures_CheckedChanged);
			// 
			// activateCalculator
			// 
			this.activateCalculator.AutoSize = true;
			this.activateCalculator.Location = new System.Drawing.Point(294, 327);
			this.activateCalculator.Name = "activateCalculator";
			this.activateCalculator.Size = new System.Drawing.Size(73, 17);
			this.activateCalculator.TabIndex = 22;
			this.activateCalculator.Text = "Calculator";
			this.activateCalculator.UseVisualStyleBackColor = true;
			this.activateCalculator.CheckedChanged += new System.EventHandler(this.activateBuiltInFeatures_CheckedChanged);
			// 
			// activateTaskManager
			// 
			this.activateTaskManager.AutoSize = true;
			this.activateTaskManager.Location = new System.Drawing.Point(294, 350);
			this.activateTaskManager.Name = "activateTaskManager";
			this.activateTaskManager.Size = new System.Drawing.Size(92, 17);
			this.activateTaskManager.TabIndex = 23;
			this.activateTaskManager.Text = "TaskManager";
			this.activateTaskManager.UseVisualStyleBackColor = true;
			this.activateTaskManager.CheckedChanged += new System.EventHandler(this.activateBuiltInFeatures_CheckedChanged);
			// 
			// builtInFeatures
			// 
			this.builtInFeatures.AutoSize = true;
			this.builtInFeatures.Location = new System.Drawing.Point(230, 288);
			this.builtInFeatures.Name = "builtInFeatures";
			this.builtInFeatures.Size = new System.Drawing.Size(123, 13);
			this.builtInFeatures.TabIndex = 24;
			this.builtInFeatures.Text = "Enabled built-in features:";
			// 
			// separatorLine
			// 
			this.separatorLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.separatorLine.Cursor = System.Windows.Forms.Cursors.Default;
			this.separatorLine.Location = new System.Drawing.Point(230, 178);
			this.separatorLine.MaximumSize = new System.Drawing.Size(450, 2);
			this.separatorLine.MinimumSize = new System.Drawing.Size(0, 2);
			this.separatorLine.Name = "separatorLine";
			this.separatorLine.Size = new System.Drawing.Size(450, 2);
			this.separatorLine.TabIndex = 25;
			// 
			// Edit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(684, 412);
			this.Controls.Add(this.separatorLine);
			this.Controls.Add(this.builtInFeatures);
			this.Controls.Add(this.activateTaskManager);
			this.Controls.Add(this.activateCalculator);
			this.Controls.Add(this.activateScreenshot);
			this.Controls.Add(this.portableModeHelp);
			this.Controls.Add(this.portableModeCheck);
			this.Controls.Add(this.addSeparatorButton);
			this.Controls.Add(this.viewLabel);
			this.Controls.Add(this.modifyButton);
			this.Controls.Add(this.selectPathButton);
			this.Controls.Add(this.argumentsLabel);
			this.Controls.Add(this.pathLabel);
			this.Controls.Add(this.nameLabel);
			this.Controls.Add(this.moveDOWNButton);
			this.Controls.Add(this.moveUPButton);
			this.Controls.Add(this.saveButton);
			this.Controls.Add(this.removeButton);
			this.Controls.Add(this.addButton);
			this.Controls.Add(this.argument);
			this.Controls.Add(this.path);
			this.Controls.Add(this.name);
			this.Controls.Add(this.exitButton);
			this.Controls.Add(this.currentItems);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximumSize = new System.Drawing.Size(700, 450);
			this.MinimumSize = new System.Drawing.Size(700, 450);
			this.Name = "Edit";
			this.Text = "Settings";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		public Edit( Items items, string file )
		{
			InitializeComponent();
			this.items = items;
			this.file = file;
			// updateView sets the check boxes, and any state change raises their CheckedChanged
			// handlers, which set modified; resetting it afterwards stops a freshly opened window
			// from counting as changed.
			updateView();
			modified = false;
		}
		
		private void currentItems_SelectedIndexChanged( object sender, EventArgs e )
		{
			// List box rows map one-to-one to the Items indexes, separators included, so the
			// selected index can be used directly on the three lists.
			int sel = currentItems.SelectedIndex;
			if( sel != -1 )
			{
				name.Text = items.names[ sel ].ToString();
				path.Text = items.path[ sel ].ToString();
				argument.Text = items.arguments[ sel ].ToString();
			}
		}
		
		private void Exit_Click( object sender, EventArgs e )
		{
			if( modified )
			{
				// Yes saves and then closes; save() shows its own error message, so the window
				// closes in either case, and Cancel leaves it open.
				DialogResult mbresult = MessageBox.Show( "There are some pending changes. \nDo you want to save them?", "Warning!", MessageBoxButtons.YesNoCancel );
				switch( mbresult )
				{
					case DialogResult.Yes:
						save();
						this.Close();
						break;
					case DialogResult.No:
						this.Close();
						break;
					case DialogResult.Cancel:
						break;
				}
			} else {
				this.Close();
			}
		}
		
		private void addItem_Click( object sender, EventArgs e )
		{
			// The Path box is read-only, so the only way to fill it is selectPath_Click.
			if( String.IsNullOrEmpty( path.Text ) )
			{
				MessageBox.Show( "Please select a path", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				return;
			}
			modified = true;

			if( String.IsNullOrEmpty( name.Text ) )
			{
				name.Text = nameProgram;
			}
			items.names.Add( name.Text );
			items.path.Add( path.Text );
			items.arguments.Add( argument.Text );
			updateView();
		}
		
		private void removeItem_Click( object sender, EventArgs e )
		{
			if( currentItems.SelectedIndex >= 0 )
			{
				modified = true;
				int sel = currentItems.SelectedIndex;
				items.names.RemoveAt( sel );
				items.path.RemoveAt( sel );
				items.arguments.RemoveAt( sel );
				updateView();
				// Setting SelectedIndex raises SelectedIndexChanged, which refills the text boxes
				// from the new selection; with nothing above the removed entry the boxes are
				// cleared by hand instead.
				if( sel > 0 )
				{
					currentItems.SelectedIndex = sel -1;
				} else {
					name.Text = "";
					path.Text = "";
					argument.Text = "";
				}
			}
		}
		
		private void save_Click( object sender, EventArgs e )
		{
			save();
		}
		
		private void moveDownItem_Click( object sender, EventArgs e )
		{
			moveDownItemHandler();
		}
		
		private void moveUpItem_Click( object sender, EventArgs e )
		{
			moveUpItemHandler();
		}
		
		private void moveDownItemHandler()
		{
			int sel = currentItems.SelectedIndex;
			// Example with 3 entries: only indexes 0 and 1 can move down, and index 2 is left in
			// place.
			if( sel < items.names.Count - 1 && sel != -1 )
			{
				modified = true;
				int newPos = sel +1;
				swap( sel, newPos );
				updateView();
				currentItems.SelectedIndex = newPos;
			}
		}
		
		private void moveUpItemHandler()
		{
			int sel = currentItems.SelectedIndex;
			if( sel > 0 && sel != -1 )
			{
				modified = true;
				int newPos = sel -1;
				swap( sel, newPos );
				updateView();
				currentItems.SelectedIndex = newPos;
			}
		}
		
		private void selectPath_Click( object sender, EventArgs e )
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.ShowDialog();
			string p = ofd.FileName;
			string currentPath = path.Text;
			nameProgram = Path.GetFileNameWithoutExtension( ofd.FileName );
			string localdir = Application.StartupPath;
			// A cancelled dialog leaves FileName empty, so this check skips the update.
			if( p.Length > 2 && !String.IsNullOrEmpty( p ) )
			{
				modified = true;
				// In portable mode a path on the same drive as the program loses its drive prefix,
				// e.g. C:\Tools\a.exe becomes @drive_letter\Tools\a.exe.
				if( localdir.Substring( 0, 1 ) == p.Substring( 0, 1 ) && items.portableMode == true )
				{
					p = "@drive_letter" + p.Substring( 2, p.Length - 2 );
				}
				// Picking a different file clears the name and arguments of the previous one; the
				// first pick, with the box empty, keeps them.
				if( currentPath != p && !String.IsNullOrEmpty( currentPath ) )
				{
					name.Text = "";
					argument.Text = "";
				}
				path.Text = p;
			}
		}
		
		private void modifyItem_Click( object sender, EventArgs e )
		{
			int sel = currentItems.SelectedIndex;
			if( sel != -1 )
			{
				modified = true;
				items.names[ sel ] = name.Text;
				items.path[ sel ] = path.Text;
				items.arguments[ sel ] = argument.Text;
				updateView();
				currentItems.SelectedIndex = sel;
			}
		}
		
		private void currentItems_KeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			// Every key press is suppressed, so the arrow keys reorder entries instead of moving
			// the selection.
			e.SuppressKeyPress = true;
			switch( e.KeyCode )
			{
				case Keys.Up:
					this.moveUpItem_Click( sender, e );
					break;
				case Keys.Down:
					this.moveDownItem_Click( sender, e );
					break;
			}
		}
		
		private void addSeparator_Click( object sender, EventArgs e )
		{
			modified = true;
			int pos;
			if( currentItems.SelectedIndex != -1 )
			{
				pos = currentItems.SelectedIndex;
			} else {
				pos = 0;
			}
			items.names.Add( separatorID );
			items.path.Add( "" );
			items.arguments.Add( "" );
			// The separator is appended and then bubbled back to pos. Example: 3 entries with
			// index 1 selected; it is added at 3, then swap(3,2) and swap(2,1) leave it at 1,
			// pushing the selected entry down one row. With nothing selected it ends at index 0.
			for( int i = items.names.Count -1; i > pos; i-- )
			{
				swap( i, (i-1) );
			}
			updateView();
		}
		
		private void portableModeCheck_CheckedChanged( object sender, EventArgs e )
		{
			modified = true;
			if( portableModeCheck.CheckState == CheckState.Checked )
			{
				items.portableMode = true;
			} else {
				items.portableMode = false;
			}
		}
		
		private void activateBuiltInFeatures_CheckedChanged( object sender, EventArgs e )
		{
			modified = true;
			// Dispatch relies on the control Name strings set in InitializeComponent; renaming a
			// check box there stops its flag from updating.
			switch( ((CheckBox)sender).Name )
			{
				case "activateScreenshot":
					if( activateScreenshot.CheckState == CheckState.Checked )
					{
						items.activateScreenshot = true;
					} else {
						items.activateScreenshot = false;
					}
					break;
				case "activateTaskManager":
					if( activateTaskManager.CheckState == CheckState.Checked )
					{
						items.activateTaskManager = true;
					} else {
						items.activateTaskManager = false;
					}
					break;
				case "activateCalculator":
					if( activateCalculator.CheckState == CheckState.Checked )
					{
						items.activateCalculator = true;
					} else {
						items.activateCalculator = false;
					}
					break;
				default:
					break;
			}
		}
		
		private void save()
		{
			// The flag is cleared before writing, so it stays false even when the write throws.
			modified = false;
			try
			{
				// The existing file is copied over any older backup before the write and the
				// backup is deleted only after success, so a failed write leaves the .bak copy
				// behind.
				File.Copy( file, ( file + ".bak" ), true );
				XmlManager.saveToXml( items, file );
				File.Delete( ( file + ".bak" ) );
			}
			catch( Exception exc )
			{
				MessageBox.Show( exc.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}
		
		private void updateView()
		{
			// Rebuilt from scratch each time, which drops the selection; callers that need it set
			// SelectedIndex again afterwards.
			currentItems.Items.Clear();
			for( int i = 0; i < items.names.Count; i++ )
			{
				if( String.Equals( items.names[ i ].ToString(), separatorID ) )
				{
					currentItems.Items.Add( "----------------------------------------" );
				} else {
					currentItems.Items.Add( items.names[ i ].ToString() );
				}
			}
			if( items.portableMode )
			{
				portableModeCheck.CheckState = CheckState.Checked;
			} else {
				portableModeCheck.CheckState = CheckState.Unchecked;
			}
			if( items.activateScreenshot )
			{
				activateScreenshot.CheckState = CheckState.Checked;
			} else {
				activateScreenshot.CheckState = CheckState.Unchecked;
			}
			if( items.activateCalculator )
			{
				activateCalculator.CheckState = CheckState.Checked;
			} else {
				activateCalculator.CheckState = CheckState.Unchecked;
			}
			if( items.activateTaskManager )
			{
				activateTaskManager.CheckState = CheckState.Checked;
			} else {
				activateTaskManager.CheckState = CheckState.Unchecked;
			}
		}
		
		/// <summary>
		/// Exchanges both positions in all three lists so an entry's name, path and arguments stay
		/// at the same index.
		/// </summary>
		private void swap( int curPos, int nextPos )
		{
			string aux;
			aux = items.names[ curPos ].ToString();
			items.names[ curPos ] = items.names[ nextPos ];
			items.names[ nextPos ] = aux;
			aux = items.path[ curPos ].ToString();
			items.path[ curPos ] = items.path[ nextPos ];
			items.path[ nextPos ] = aux;
			aux = items.arguments[ curPos ].ToString();
			items.arguments[ curPos ] = items.arguments[ nextPos ];
			items.arguments[ nextPos ] = aux;
		}
	}

	/// <summary>
	/// Data shared with the editor; names, path and arguments must always have equal lengths, as
	/// every edit in Edit touches all three.
	/// </summary>
	public class Items
	{
		public Items()
		{
		}

		public ArrayList names = new ArrayList();
		public ArrayList path = new ArrayList();
		public ArrayList arguments = new ArrayList();
		public bool portableMode = false;
		public bool activateScreenshot = false;
		public bool activateCalculator = false;
		public bool activateTaskManager = false;
	}
}
