/*
 * Moves records between MARC or mnemonic files and OpenRefine through FormatHandler.OpenRefine,
 * with the radio buttons choosing direction. The handler works only on mnemonic text. Export
 * therefore first breaks a binary MARC source into a temporary mnemonic file. Import writes
 * mnemonic text, which is compiled to MARC only when the destination ends in .mrc.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// OpenRefine export and import (FormatHandler.OpenRefine): export turns a MARC or mnemonic
    /// file into OpenRefine JSON or, for a .tsv destination, tab-delimited rows; import turns an
    /// OpenRefine file back into mnemonic records, compiled to MARC for a .mrc destination.
    /// </summary>
    public class frmOpenRefine : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lbSource;
        private Label lbDest;
        internal TextBox txtSource;
        internal TextBox txtDest;
        private Button cmdSource;
        private Button cmdDest;
        internal Button cmdProcess;
        private Button cmdClose;
        internal RadioButton rdExport;
        internal RadioButton rdImport;

        public frmOpenRefine()
        {
            InitializeComponent();
            cglobal.mglobal.SizeLabels(this);
        }

        private void cmdSource_Click(object sender, EventArgs e)
        {
            string s = cglobal.mglobal.OpenFile("", "All Files (*.*)|*.*", "", "Open Source File");
            // A cancelled dialog returns an empty string and leaves the box unchanged.
            if (s.Length > 0) txtSource.Text = s;
        }

        private void cmdDest_Click(object sender, EventArgs e)
        {
            string s = cglobal.mglobal.SaveFile("", "All Files (*.*)|*.*", "", "Save File");
            if (s.Length > 0) txtDest.Text = s;
        }

        private void cmdProcess_Click(object sender, EventArgs e)
        {
            // The source must exist, while the destination only needs to be non-blank because it
            // will be created.
            if (!File.Exists(txtSource.Text) || txtDest.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage("Please select a source file and a destination file.");
                return;
            }
            try
            {
                string source = txtSource.Text;
                string dest = txtDest.Text;
                int lError;
                Exception eResult = null;
                FormatHandler.OpenRefine handler = new FormatHandler.OpenRefine();
                if (rdExport.Checked)
                {
                    // The handler reads mnemonic records, so a MARC file is broken first.
                    if (!cglobal.mglobal.IsMnemonicFile(source))
                    {
                        string tmp = cglobal.mglobal.GenerateTempFile();
                        cglobal.mglobal.CreateMARCEngine().ReadMarc(ref source, ref tmp, out lError);
                        source = tmp;
                    }
                    // The extension test ignores case: data.TSV gives tab-delimited output, while
                    // data.json or any other name gives JSON.
                    handler.ExportData(source, dest, ref eResult, dest.ToLower().EndsWith(".tsv") ? FormatHandler.OpenRefine.ExportFormats.TSV : FormatHandler.OpenRefine.ExportFormats.JSON);
                }
                else
                {
                    // For out.mrc the handler writes to a temporary file that is compiled
                    // afterwards; for out.mrk it writes straight to the destination.
                    string mnemonic = dest.ToLower().EndsWith(".mrc") ? cglobal.mglobal.GenerateTempFile() : dest;
                    handler.ImportData(source, mnemonic, ref eResult);
                    // Compiling is skipped when the handler reported an error, so a failed import
                    // never reaches the MARC destination.
                    if (eResult == null && mnemonic != dest)
                        cglobal.mglobal.CreateMARCEngine().ReadMnemonic(ref mnemonic, ref dest, out lError);
                }
                // Handler failures arrive through eResult rather than as exceptions; the catch
                // below reports anything thrown, including by the MARC engine.
                if (eResult != null)
                    cglobal.mglobal.RaiseError(eResult);
                else
                    cglobal.mglobal.RaiseMessage("Processing has completed.");
            }
            catch (Exception err)
            {
                cglobal.mglobal.RaiseError(err);
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbSource = new Label();
            this.lbDest = new Label();
            this.txtSource = new TextBox();
            this.txtDest = new TextBox();
            this.cmdSource = new Button();
            this.cmdDest = new Button();
            this.cmdProcess = new Button();
            this.cmdClose = new Button();
            this.rdExport = new RadioButton();
            this.rdImport = new RadioButton();
            this.SuspendLayout();
            this.lbSource.AutoSize = true;
            this.lbSource.Location = new System.Drawing.Point(12, 12);
            this.lbSource.Name = "lbSource";
            this.lbSource.Text = "Source file:";
            this.txtSource.Location = new System.Drawing.Point(12, 34);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(400, 22);
            this.txtSource.TabIndex = 0;
            this.cmdSource.Location = new System.Drawing.Point(418, 32);
            this.cmdSource.Name = "cmdSource";
            this.cmdSource.Size = new System.Drawing.Size(40, 26);
            this.cmdSource.TabIndex = 1;
            this.cmdSource.Text = "...";
            this.cmdSource.Click += new EventHandler(this.cmdSource_Click);
            this.lbDest.AutoSize = true;
            this.lbDest.Location = new System.Drawing.Point(12, 66);
            this.lbDest.Name = "lbDest";
            this.lbDest.Text = "Destination file:";
            this.txtDest.Location = new System.Drawing.Point(12, 88);
            this.txtDest.Name = "txtDest";
            this.txtDest.Size = new System.Drawing.Size(400, 22);
            this.txtDest.TabIndex = 2;
            this.cmdDest.Location = new System.Drawing.Point(418, 86);
            this.cmdDest.Name = "cmdDest";
            this.cmdDest.Size = new System.Drawing.Size(40, 26);
            this.cmdDest.TabIndex = 3;
            this.cmdDest.Text = "...";
            this.cmdDest.Click += new EventHandler(this.cmdDest_Click);
            this.cmdProcess.Location = new System.Drawing.Point(242, 166);
            this.cmdProcess.Name = "cmdProcess";
            this.cmdProcess.Size = new System.Drawing.Size(104, 30);
            this.cmdProcess.TabIndex = 6;
            this.cmdProcess.Text = "&Process";
            this.cmdProcess.Click += new EventHandler(this.cmdProcess_Click);
            this.cmdClose.Location = new System.Drawing.Point(354, 166);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(104, 30);
            this.cmdClose.TabIndex = 7;
            this.cmdClose.Text = "&Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.rdExport.AutoSize = true;
            this.rdExport.Checked = true;
            this.rdExport.Location = new System.Drawing.Point(12, 126);
            this.rdExport.Name = "rdExport";
            this.rdExport.TabIndex = 4;
            this.rdExport.Text = "Export to OpenRefine";
            this.rdImport.AutoSize = true;
            this.rdImport.Location = new System.Drawing.Point(220, 126);
            this.rdImport.Name = "rdImport";
            this.rdImport.TabIndex = 5;
            this.rdImport.Text = "Import from OpenRefine";
            this.Controls.Add(this.rdImport);
            this.Controls.Add(this.rdExport);
            this.ClientSize = new System.Drawing.Size(470, 208);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdProcess);
            this.Controls.Add(this.cmdDest);
            this.Controls.Add(this.txtDest);
            this.Controls.Add(this.lbDest);
            this.Controls.Add(this.cmdSource);
            this.Controls.Add(this.txtSource);
            this.Controls.Add(this.lbSource);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmOpenRefine";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "OpenRefine Data Transfer";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
