/*
 * Shows a fixed-size options dialog where the user picks an input and an output directory. Values
 * are loaded from a per-product text settings file beside the executable, or default to DataIn and
 * DataOut folders there. The constructor builds the controls first and then fills the two boxes.
 * On OK, each path loses its trailing backslashes and is created if it is missing; only when both
 * directories exist are they written back through SettingsFile and the form closed with
 * DialogResult.OK. Both browse buttons share one folder dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace StarProLite
{
	public class AppSettings : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnOutputPath;
		private System.Windows.Forms.TextBox txtOutputPath;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnInputPath;
		private System.Windows.Forms.TextBox txtInputPath;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.FolderBrowserDialog dlgDirBrowser;

		/// <summary>
		/// Created in InitializeSettings and reused by btnOK_Click for SetParam and Save, so it is
		/// set before any button can be clicked.
		/// </summary>
		private SettingsFile m_fSettings;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppSettings));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnOutputPath = new System.Windows.Forms.Button();
			this.txtOutputPath = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btnInputPath = new System.Windows.Forms.Button();
			this.txtInputPath = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.dlgDirBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnOutputPath);
			this.groupBox1.Controls.Add(this.txtOutputPath);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.btnInputPath);
			this.groupBox1.Controls.Add(this.txtInputPath);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(403, 87);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "File Path";
			// 
			// btnOutputPath
			// 
			this.btnOutputPath.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOutputPath.BackgroundImage")));
			this.btnOutputPath.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOutputPath.Location = new System.Drawing.Point(364, 49);
			this.btnOutputPath.Name = "btnOutputPath";
			this.btnOutputPath.Size = new System.Drawing.Size(28, 21);
			this.btnOutputPath.TabIndex = 5;
			this.btnOutputPath.Text = "...";
			this.btnOutputPath.UseVisualStyleBackColor = true;
			this.btnOutputPath.Click += new System.EventHandler(this.btnOutputPath_Click);
			// 
			// txtOutputPath
			// 
			this.txtOutputPath.Location = new System.Drawing.Point(76, 49);
			this.txtOutputPath.Name = "txtOutputPath";
			this.txtOutputPath.Size = new System.Drawing.Size(290, 20);
			this.txtOutputPath.TabIndex = 4;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 54);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Output Path";
			// 
			// btnInputPath
			// 
			this.btnInputPath.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnInputPath.BackgroundImage")));
			this.btnInputPath.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnInputPath.Location = new System.Drawing.Point(364, 21);
			this.btnInputPath.Name = "btnInputPath";
			this.btnInputPath.Size = new System.Drawing.Size(28, 21);
			this.btnInputPath.TabIndex = 2;
			this.btnInputPath.Text = "...";
			this.btnInputPath.UseVisualStyleBackColor = true;
			this.btnInputPath.Click += new System.EventHandler(this.btnInputPath_Click);
			// 
			// txtInputPath
			// 
			this.txtInputPath.Location = new System.Drawing.Point(76, 21);
			this.txtInputPath.Name = "txtInputPath";
			this.txtInputPath.Size = new System.Drawing.Size(290, 20);
			this.txtInputPath.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Input Path";
			// 
			// btnOK
			// 
			this.btnOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BackgroundImage")));
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOK.Location = new System.Drawing.Point(248, 107);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.Location = new System.Drawing.Point(329, 107);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// AppSettings
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(427, 142);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "AppSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}

		public AppSettings()
		{
			// The controls must exist before InitializeSettings writes into the text boxes.
			InitializeComponent();
			InitializeSettings();
		}

		private void InitializeSettings()
		{
			// With a StartupPath of C:\App and a product name of StarProLite this gives
			// C:\App\starprolite_settings.txt.
			string strFile = string.Format("{0}\\{1}_settings.txt", System.Windows.Forms.Application.StartupPath, System.Windows.Forms.Application.ProductName.ToLower());
			m_fSettings = new SettingsFile(strFile);
            // The SettingsFile object is built even when the file is missing, so btnOK_Click
            // always has an object to save into; only reading is skipped.
            if (File.Exists(strFile))
            {
                this.txtInputPath.Text = m_fSettings.GetParam("input_path");
				this.txtOutputPath.Text = m_fSettings.GetParam("output_path");
		    }
			else
			{
				this.txtInputPath.Text = string.Format("{0}\\DataIn", System.Windows.Forms.Application.StartupPath);
				this.txtOutputPath.Text = string.Format("{0}\\DataOut", System.Windows.Forms.Application.StartupPath);
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// A path typed as C:\Data\\ is stored as C:\Data, and the trimmed text is written back
			// into the box.
			this.txtInputPath.Text = this.txtInputPath.Text.TrimEnd("\\".ToCharArray());
			if (!Directory.Exists(this.txtInputPath.Text))
			{
				// Creation errors are swallowed; the Directory.Exists check below decides what
				// happens next.
				try
				{
					Directory.CreateDirectory(this.txtInputPath.Text);
				}
				catch
				{
				}
			}
			if (!Directory.Exists(this.txtInputPath.Text))
			{
				MessageBox.Show("Please browse for input file directory.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// Opens the browser for the input path and returns without saving, so the form
				// stays open until OK is pressed again.
				btnInputPath_Click(this.btnInputPath, e);
				return;
			}

			this.txtOutputPath.Text = this.txtOutputPath.Text.TrimEnd("\\".ToCharArray());
			if (!Directory.Exists(this.txtOutputPath.Text))
			{
				try
				{
					Directory.CreateDirectory(this.txtOutputPath.Text);
				}
				catch
				{
				}
			}
			if (!Directory.Exists(this.txtOutputPath.Text))
			{
				MessageBox.Show("Please browse for output file directory.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				btnOutputPath_Click(this.btnOutputPath, e);
				return;
			}

			// Reached only when both directories exist.
			m_fSettings.SetParam("input_path", this.txtInputPath.Text);
			m_fSettings.SetParam("output_path", this.txtOutputPath.Text);
			m_fSettings.Save();

            // Setting DialogResult makes the caller's ShowDialog return OK.
            this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// btnCancel has DialogResult.Cancel and is the form's CancelButton, so the form closes
		/// with Cancel without code here.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{

		}

		private void btnInputPath_Click(object sender, EventArgs e)
		{
			BrowserFolder(sender);
		}

		private void btnOutputPath_Click(object sender, EventArgs e)
		{
			BrowserFolder(sender);
		}

		/// <summary>
		/// The sender is compared by reference to pick the box. Because dlgDirBrowser is shared,
		/// when the box's path does not exist the dialog opens at whatever was last selected for
		/// either box.
		/// </summary>
		private void BrowserFolder(object sender)
		{
			Button btn = (Button)sender;
			if (btn == this.btnInputPath && Directory.Exists(this.txtInputPath.Text))
			{
				this.dlgDirBrowser.SelectedPath = this.txtInputPath.Text;
			}
			if (btn == this.btnOutputPath && Directory.Exists(this.txtOutputPath.Text))
			{
				this.dlgDirBrowser.SelectedPath = this.txtOutputPath.Text;
			}
			// An empty selection or a cancelled dialog leaves the box unchanged.
			if (this.dlgDirBrowser.ShowDialog() == DialogResult.OK && this.dlgDirBrowser.SelectedPath.Length > 0)
			{
				if (btn == this.btnInputPath)
				{
					this.txtInputPath.Text = this.dlgDirBrowser.SelectedPath;
				}
				if (btn == this.btnOutputPath)
				{
					this.txtOutputPath.Text = this.dlgDirBrowser.SelectedPath;
				}
			}
		}
	}
}
