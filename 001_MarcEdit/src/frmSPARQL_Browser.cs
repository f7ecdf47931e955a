/*
 * Runs a SPARQL query typed by the user against an endpoint address and shows the returned text.
 * Clicking Query checks the inputs and appends the URI-escaped query to the endpoint text. ReadUri
 * fetches the response and, when the output type is "xml", the text goes through a temporary file
 * before it reaches the results box. The save icon appears only while that box has text and writes
 * its contents to a file the user picks. ReadUri first calls LeaveDotsAndSlashesEscaped, which
 * uses reflection to change the framework's http and https URI parsers for the whole process.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Net;
using System.Text;

namespace MarcEdit
	{
	/// <summary>
	/// Summary description for frmSPARQL_Browser.
	/// </summary>
	public class frmSPARQL_Browser : System.Windows.Forms.Form
		{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lbsparql;
		private System.Windows.Forms.TextBox txturl;
		private System.Windows.Forms.Button cmdQuery;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.Label lbQuery;
		private System.Windows.Forms.TextBox txtQuery;
		private System.Windows.Forms.Label lbresults;
		private System.Windows.Forms.TextBox txtResults;
		private System.Windows.Forms.CheckBox cklocal;
		private System.Windows.Forms.PictureBox cmdOpen;
		private System.Windows.Forms.Label lbOutput;
		private System.Windows.Forms.ComboBox cmbOutput;
		private System.Windows.Forms.PictureBox pictSave;

		public frmSPARQL_Browser()
		{
			InitializeComponent();
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
			{
			this.Close();
			}

		private void cmdQuery_Click(object sender, System.EventArgs e)
			{
			// The three checks run in order and each stops the query with a message, so nothing is
			// sent with an empty endpoint, an empty query, or a missing local file when the local
			// box is ticked.
			if (this.txturl.Text.Trim().Length == 0)
				{
				cglobal.mglobal.RaiseMessage("You must define a valid SPARQL Endpoint.  Quitting.");
				return;
				}
			if (this.txtQuery.Text.Trim().Length == 0)
				{
				cglobal.mglobal.RaiseMessage("You must define a valid SPARQL Query. Quitting.");
				return;
				}
			if ((this.cklocal.Checked == true) && (File.Exists(this.txturl.Text) == false))
				{
				cglobal.mglobal.RaiseMessage("The Local file doesn't appear to exist.  If a local file is specified, the file must exist.  Quitting.");
				return;
				}
			// An address that is not a URI is not refused here; the request then finds nothing.
			Uri.TryCreate(this.txturl.Text, UriKind.Absolute, out Uri Query);
			// The escaped query is glued straight onto the endpoint text, so the endpoint must
			// already end with its query parameter (for example "...?query="); a space becomes
			// "%20" and "?s" becomes "%3Fs".
			string strQuery = Uri.EscapeDataString (this.txtQuery.Text); 
			this.txtResults.Clear();
			string strResult = string.Empty;
			strResult = ReadUri(this.txturl.Text + strQuery);

			// ReadUri returns an empty string for any failure as well as for an empty reply, so
			// both show the same message.
			if (strResult.Trim().Length == 0)
				{
				MessageBox.Show("No results returned.");
				return;
				}

			
			
			string strOutFile = cglobal.mglobal.GenerateTempFile();
			string strType = this.cmbOutput.Text.ToLower();
			
			
			// Only the "xml" choice writes the response to the temporary path; for any other
			// choice the box gets only what that path already holds, if it exists.
			if (strType == "xml")
				{
				StreamWriter sw = new StreamWriter(strOutFile, false, new UTF8Encoding(false));
				sw.Write(strResult);
				sw.Close();
				}
			if (File.Exists(strOutFile) == true)
				{
				StreamReader Reader = new StreamReader(strOutFile);
				this.txtResults.AppendText(Reader.ReadToEnd());
				Reader.Close();
				}
			// A failed delete is ignored so it cannot hide results already shown.
			try
				{File.Delete(strOutFile);}
			catch 
				{}
			// Keeps the save icon in step with whether there is anything to save.
			if(this.txtResults.Text.Length > 0)
				this.pictSave.Visible = true;
			else
				this.pictSave.Visible = false;
			}

		private void cklocal_CheckedChanged(object sender, System.EventArgs e)
			{
			if (this.cklocal.Checked == true)
				this.cmdOpen.Visible = true;
			else
				this.cmdOpen.Visible = false;
			}

		private void pictSave_Click(object sender, System.EventArgs e)
			{
			string strOut = "";
			string strResult = "";
			// The stored "save" setting is passed to SaveFile with the filter; an empty returned
			// path ends the method without writing.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", "", ref strResult);
			strOut = cglobal.mglobal.SaveFile(strResult, "XML File (*.xml)|*.xml|All Files (*.*)|*.*", "*.xml*", "Save Results");
			if (strOut.Trim().Length > 0)
				{
				try
					{
					StreamWriter SW = new StreamWriter(strOut, false);
					SW.Write(this.txtResults.Text);
					SW.Close();
					}
				catch (Exception ex)
					{
					cglobal.mglobal.RaiseError(ex);
					}
				}
			}
		private void LeaveDotsAndSlashesEscaped()
			{
			// Returns at once when the non-public GetSyntax method is not found, so the later
			// Invoke calls never run on a null method.
			MethodInfo getSyntaxMethod = typeof(UriParser).GetMethod("GetSyntax", BindingFlags.Static | BindingFlags.NonPublic);
			if (getSyntaxMethod == null)
				return;
			MethodInfo getSyntaxMethodInstance = typeof(UriParser).GetMethod("GetSyntax", BindingFlags.Static | BindingFlags.NonPublic);
			FieldInfo uriParserFlagsField = typeof(UriParser).GetField("m_Flags", BindingFlags.Instance | BindingFlags.NonPublic);
			if (getSyntaxMethodInstance != null
				&& uriParserFlagsField != null)
				{
					// For each of the http and https parsers, clears the bit tested below in the
					// parser's private flags field, leaving other bits unchanged.
					foreach (string scheme in new[] { "http", "https" })
					{
						UriParser parser = (UriParser)getSyntaxMethodInstance.Invoke(null, new object[] { scheme });
						if (parser != null)
						{
							int flagValue = (int)uriParserFlagsField.GetValue(parser);
							if ((flagValue & 0x1000000) != 0) // Check UnEscapeDotsAndSlashes flag
							uriParserFlagsField.SetValue(parser, flagValue & ~0x1000000);
						}
					}
				}
			// Then asks the http parser for a non-public SetUpdatableFlags method and, if present,
			// calls it with 0.
			object uriParser = getSyntaxMethod.Invoke(null, new object[] { "http" });
			MethodInfo setUpdatableFlagsMethod = uriParser.GetType().GetMethod("SetUpdatableFlags", BindingFlags.Instance | BindingFlags.NonPublic);
			if (setUpdatableFlagsMethod == null)
				return;
			setUpdatableFlagsMethod.Invoke(uriParser, new object[] { 0 });
			}

		private string ReadUri(string uri)
			{
			try
				{
				LeaveDotsAndSlashesEscaped();
				// Both the default proxy and this request's proxy are set to null, so the request
				// goes directly to the host.
				WebRequest.DefaultWebProxy = null;
				HttpWebRequest req = (HttpWebRequest) WebRequest.Create(uri);
				req.Proxy = null;
				req.UserAgent = "MarcEdit 6.2 Headings Retrieval (caching)";
				req.Proxy = null;
				req.Accept = "*/*";
				// Timeout is in milliseconds: 30 seconds.
				req.Timeout = 30000;
				WebResponse res = req.GetResponse();
				// SPARQL results are UTF-8.
				StreamReader sr = new StreamReader(res.GetResponseStream(),System.Text.Encoding.UTF8);
				string data = sr.ReadToEnd().Trim();
				sr.Close();
				res.Close(); 
				return data; 
				}
			catch
				{
				// Any exception, including a timeout or an HTTP error status, becomes an empty
				// string for the caller.
				return string.Empty;
				}

			}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
			{
			this.lbsparql = new System.Windows.Forms.Label();
			this.txturl = new System.Windows.Forms.TextBox();
			this.cmdQuery = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.lbQuery = new System.Windows.Forms.Label();
			this.txtQuery = new System.Windows.Forms.TextBox();
			this.lbresults = new System.Windows.Forms.Label();
			this.txtResults = new System.Windows.Forms.TextBox();
			this.cklocal = new System.Windows.Forms.CheckBox();
			this.cmdOpen = new System.Windows.Forms.PictureBox();
			this.lbOutput = new System.Windows.Forms.Label();
			this.cmbOutput = new System.Windows.Forms.ComboBox();
			this.pictSave = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.cmdOpen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictSave)).BeginInit();
			this.SuspendLayout();
			// 
			// lbsparql
			// 
			this.lbsparql.AutoSize = true;
			this.lbsparql.Location = new System.Drawing.Point(22, 22);
			this.lbsparql.Name = "lbsparql";
			this.lbsparql.Size = new System.Drawing.Size(151, 23);
			this.lbsparql.TabIndex = 0;
			this.lbsparql.Text = "SPARQL Endpoint:";
			// 
			// txturl
			// 
			this.txturl.Location = new System.Drawing.Point(26, 45);
			this.txturl.Name = "txturl";
			this.txturl.Size = new System.Drawing.Size(403, 30);
			this.txturl.TabIndex = 1;
			// 
			// cmdQuery
			// 
			this.cmdQuery.Location = new System.Drawing.Point(568, 31);
			this.cmdQuery.Name = "cmdQuery";
			this.cmdQuery.Size = new System.Drawing.Size(142, 35);
			this.cmdQuery.TabIndex = 2;
			this.cmdQuery.Text = "Query";
			this.cmdQuery.UseVisualStyleBackColor = true;
			this.cmdQuery.Click += new System.EventHandler(this.cmdQuery_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.Location = new System.Drawing.Point(568, 84);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(142, 35);
			this.cmdClose.TabIndex = 3;
			this.cmdClose.Text = "Close";
			this.cmdClose.UseVisualStyleBackColor = true;
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// lbQuery
			// 
			this.lbQuery.AutoSize = true;
			this.lbQuery.Location = new System.Drawing.Point(22, 115);
			this.lbQuery.Name = "lbQuery";
			this.lbQuery.Size = new System.Drawing.Size(133, 23);
			this.lbQuery.TabIndex = 4;
			this.lbQuery.Text = "SPARQL Query:";
			// 
			// txtQuery
			// 
			this.txtQuery.Location = new System.Drawing.Point(26, 141);
			this.txtQuery.Multiline = true;
			this.txtQuery.Name = "txtQuery";
			this.txtQuery.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtQuery.Size = new System.Drawing.Size(483, 107);
			this.txtQuery.TabIndex = 5;
			// 
			// lbresults
			// 
			this.lbresults.AutoSize = true;
			this.lbresults.Location = new System.Drawing.Point(19, 308);
			this.lbresults.Name = "lbresults";
			this.lbresults.Size = new System.Drawing.Size(71, 23);
			this.lbresults.TabIndex = 6;
			this.lbresults.Text = "Results:";
			// 
			// txtResults
			// 
			this.txtResults.Location = new System.Drawing.Point(26, 334);
			this.txtResults.Multiline = true;
			this.txtResults.Name = "txtResults";
			this.txtResults.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtResults.Size = new System.Drawing.Size(479, 128);
			this.txtResults.TabIndex = 7;
			// 
			// cklocal
			// 
			this.cklocal.AutoSize = true;
			this.cklocal.Location = new System.Drawing.Point(28, 76);
			this.cklocal.Name = "cklocal";
			this.cklocal.Size = new System.Drawing.Size(142, 27);
			this.cklocal.TabIndex = 8;
			this.cklocal.Text = "Load Local File";
			this.cklocal.UseVisualStyleBackColor = true;
			this.cklocal.Visible = false;
			this.cklocal.CheckedChanged += new System.EventHandler(this.cklocal_CheckedChanged);
			// 
			// cmdOpen
			// 
			this.cmdOpen.Image = global::MarcEdit.Properties.Resources.open;
			this.cmdOpen.Location = new System.Drawing.Point(439, 47);
			this.cmdOpen.Name = "cmdOpen";
			this.cmdOpen.Size = new System.Drawing.Size(26, 26);
			this.cmdOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.cmdOpen.TabIndex = 9;
			this.cmdOpen.TabStop = false;
			this.cmdOpen.Visible = false;
			// 
			// lbOutput
			// 
			this.lbOutput.AutoSize = true;
			this.lbOutput.Location = new System.Drawing.Point(22, 261);
			this.lbOutput.Name = "lbOutput";
			this.lbOutput.Size = new System.Drawing.Size(65, 23);
			this.lbOutput.TabIndex = 10;
			this.lbOutput.Text = "Output:";
			// 
			// cmbOutput
			// 
			this.cmbOutput.FormattingEnabled = true;
			this.cmbOutput.Items.AddRange(new object[] {"XML"});
			this.cmbOutput.Location = new System.Drawing.Point(108, 257);
			this.cmbOutput.Name = "cmbOutput";
			this.cmbOutput.Size = new System.Drawing.Size(121, 31);
			this.cmbOutput.TabIndex = 11;
			this.cmbOutput.Text = "XML";
			// 
			// pictSave
			// 
			this.pictSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictSave.Image = global::MarcEdit.Properties.Resources.save;
			this.pictSave.Location = new System.Drawing.Point(520, 436);
			this.pictSave.Name = "pictSave";
			this.pictSave.Size = new System.Drawing.Size(26, 26);
			this.pictSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictSave.TabIndex = 12;
			this.pictSave.TabStop = false;
			this.pictSave.Visible = false;
			this.pictSave.Click += new System.EventHandler(this.pictSave_Click);
			// 
			// frmSPARQL_Browser
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 23F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(722, 481);
			this.Controls.Add(this.pictSave);
			this.Controls.Add(this.cmbOutput);
			this.Controls.Add(this.lbOutput);
			this.Controls.Add(this.cmdOpen);
			this.Controls.Add(this.cklocal);
			this.Controls.Add(this.txtResults);
			this.Controls.Add(this.lbresults);
			this.Controls.Add(this.txtQuery);
			this.Controls.Add(this.lbQuery);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.cmdQuery);
			this.Controls.Add(this.txturl);
			this.Controls.Add(this.lbsparql);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.Name = "frmSPARQL_Browser";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SPARQL Browser";
			((System.ComponentModel.ISupportInitialize)(this.cmdOpen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictSave)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

			}
		#endregion
		}
	}
