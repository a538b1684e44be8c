/*
 * Shown by LicenseFile.IsValid when no licence is found: shows this machine's unique ID, so the
 * user can ask for a licence, and imports the licence file the user browses for by copying it
 * beside the exe, where IsValid looks next.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace StarProLite
{
    public class ImportLicenseDlg : Form
    {
        private Label lblMachineID;
        private TextBox txtMachineID;
        private Label lblLicenseFile;
        private TextBox txtLicenseFile;
        private Button btnBrowse;
        private Button btnOK;
        private Button btnCancel;

        public ImportLicenseDlg(string strUniqueID)
        {
            this.lblMachineID = new Label();
            this.txtMachineID = new TextBox();
            this.lblLicenseFile = new Label();
            this.txtLicenseFile = new TextBox();
            this.btnBrowse = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();

            this.lblMachineID.AutoSize = true;
            this.lblMachineID.Location = new Point(12, 15);
            this.lblMachineID.Text = "Machine ID";

            this.txtMachineID.Location = new Point(90, 12);
            this.txtMachineID.ReadOnly = true;
            this.txtMachineID.Size = new Size(290, 20);
            this.txtMachineID.Text = strUniqueID;

            this.lblLicenseFile.AutoSize = true;
            this.lblLicenseFile.Location = new Point(12, 44);
            this.lblLicenseFile.Text = "License File";

            this.txtLicenseFile.Location = new Point(90, 41);
            this.txtLicenseFile.Size = new Size(258, 20);

            this.btnBrowse.Location = new Point(352, 40);
            this.btnBrowse.Size = new Size(28, 21);
            this.btnBrowse.Text = "...";
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);

            this.btnOK.Location = new Point(224, 75);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(305, 75);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(392, 110);
            this.Controls.AddRange(new Control[] { this.lblMachineID, this.txtMachineID, this.lblLicenseFile, this.txtLicenseFile, this.btnBrowse, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = string.Format("{0} - Import License", Application.ProductName);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlgOpenFile = new OpenFileDialog();
            dlgOpenFile.Filter = "License Files (*.msp)|*.msp|All Files (*.*)|*.*";
            if (dlgOpenFile.ShowDialog() == DialogResult.OK)
            {
                this.txtLicenseFile.Text = dlgOpenFile.FileName;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string strFile = this.txtLicenseFile.Text.Trim();
            if (strFile == "" || !File.Exists(strFile))
            {
                MessageBox.Show("Please browse for a valid license file.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string strTarget = string.Format("{0}\\{1}.msp", Application.StartupPath, Application.ProductName.ToLower());
            File.Copy(strFile, strTarget, true);

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
