/*
 * A dialog that sends a file of MARC records to a TCP host one record at a time. The constructor
 * loads host, port, timeout and a receipt flag from the winsock settings. The user picks a file,
 * and cmdTCPSend_Click validates the inputs, reads the file in 4096-character chunks, cuts it at
 * each 0x1D record terminator and sends each record through Sockets, closing and reopening the
 * connection after every record. A failed send is retried once on a new connection before the
 * export stops. With the receipt flag set to 1, the text each send returns is logged to a temp
 * file that is shown in a results window at the end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Net.Sockets;
using System.IO;
using System.Windows.Forms;
using MarcEdit;

	public class TCPExport : Form
	{
		//Variables
        private int lTimeout = 30000;
        /// <summary>
        /// A value of 1 selects the send overload that returns text for the log and shows that log
        /// at the end; any other value sends without logging.
        /// </summary>
        private int lReceipt;

		//Control Definitions...
		internal TabPage tbExport;
		
		internal TextBox txtHost;
		
		internal TextBox txtPort;
		
		internal TextBox txtFile;
    	internal PictureBox cmdOpen;
		
		internal Button cmdCancel;
	
		internal PictureBox cmdEHelp;
		private OpenFileDialog dOpenFile;
		internal Button cmdTCPSend;
		internal Label lb_TCP_File;
		internal Label lb_TCP_Port;
		internal Label lb_TCP_Host;
		internal TabControl Tab;

		private System.ComponentModel.Container components;
		/// <summary>
		/// Controls are built first so the saved settings can be copied into the text boxes;
		/// sreturn is reused for every read, each GetSettings call filling it with the stored value
		/// or the given default.
		/// </summary>
		public TCPExport()
		{
			InitializeComponent();
			LoadForm();

            string sreturn = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "winsock", "host", "", ref sreturn);
            txtHost.Text = sreturn;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "winsock", "port", "0", ref sreturn);
            txtPort.Text = sreturn;
            
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "winsock", "timeout", "30", ref sreturn);
            // lTimeout becomes the timeout setting plus 10000, so the default "30" gives 10030,
            // and it is passed to every Socket_Open call. Convert.ToInt32 throws a FormatException
            // when the stored value is not a whole number, and the dialog is then not created.
            lTimeout = Convert.ToInt32(sreturn) + 10000;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "winsock", "receipt", "0", ref sreturn);
            lReceipt = Convert.ToInt32(sreturn);
            
       	}

		internal void LoadForm()
		{
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Builds the single TCP/IP tab with host, port and file fields, the Send and Close buttons
		/// and two image buttons, and wires Send, Close, the file picker image and the form's Load
		/// event to their handlers.
		/// </summary>
		private void InitializeComponent ()
		{
            // Supplies the images of the help and open-file picture boxes from the form's
            // resources.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TCPExport));
            this.Tab = new TabControl();
            this.tbExport = new TabPage();
            this.cmdEHelp = new PictureBox();
            this.cmdCancel = new Button();
            this.cmdTCPSend = new Button();
            this.cmdOpen = new PictureBox();
            this.txtFile = new TextBox();
            this.lb_TCP_File = new Label();
            this.txtPort = new TextBox();
            this.lb_TCP_Port = new Label();
            this.txtHost = new TextBox();
            this.lb_TCP_Host = new Label();
            this.dOpenFile = new OpenFileDialog();
            // Layout is suspended while the controls are set up and resumed at the end, so the
            // form lays out once.
            this.Tab.SuspendLayout();
            this.tbExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmdEHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpen)).BeginInit();
            this.SuspendLayout();
            // 
            // Tab
            // 
            this.Tab.Controls.Add(this.tbExport);
            this.Tab.Location = new System.Drawing.Point(0, 0);
            this.Tab.Margin = new Padding(4);
            this.Tab.Name = "Tab";
            this.Tab.SelectedIndex = 0;
            this.Tab.Size = new System.Drawing.Size(380, 260);
            this.Tab.TabIndex = 0;
            // 
            // tbExport
            // 
            this.tbExport.Controls.Add(this.cmdEHelp);
            this.tbExport.Controls.Add(this.cmdCancel);
            this.tbExport.Controls.Add(this.cmdTCPSend);
            this.tbExport.Controls.Add(this.cmdOpen);
            this.tbExport.Controls.Add(this.txtFile);
            this.tbExport.Controls.Add(this.lb_TCP_File);
            this.tbExport.Controls.Add(this.txtPort);
            this.tbExport.Controls.Add(this.lb_TCP_Port);
            this.tbExport.Controls.Add(this.txtHost);
            this.tbExport.Controls.Add(this.lb_TCP_Host);
            this.tbExport.Location = new System.Drawing.Point(4, 27);
            this.tbExport.Margin = new Padding(4);
            this.tbExport.Name = "tbExport";
            this.tbExport.Size = new System.Drawing.Size(372, 229);
            this.tbExport.TabIndex = 0;
            this.tbExport.Text = "TCP/IP";
            this.tbExport.Click += new System.EventHandler(this.tbExport_Click);
            // 
            // cmdEHelp
            // 
            this.cmdEHelp.Image = ((System.Drawing.Image)(resources.GetObject("cmdEHelp.Image")));
            this.cmdEHelp.Location = new System.Drawing.Point(340, 190);
            this.cmdEHelp.Margin = new Padding(4);
            this.cmdEHelp.Name = "cmdEHelp";
            this.cmdEHelp.Size = new System.Drawing.Size(20, 20);
            this.cmdEHelp.SizeMode = PictureBoxSizeMode.Zoom;
            this.cmdEHelp.TabIndex = 9;
            this.cmdEHelp.TabStop = false;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(198, 160);
            this.cmdCancel.Margin = new Padding(4);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(92, 30);
            this.cmdCancel.TabIndex = 8;
            this.cmdCancel.Text = "&Close";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click_1);
            // 
            // cmdTCPSend
            // 
            this.cmdTCPSend.Location = new System.Drawing.Point(80, 160);
            this.cmdTCPSend.Margin = new Padding(4);
            this.cmdTCPSend.Name = "cmdTCPSend";
            this.cmdTCPSend.Size = new System.Drawing.Size(90, 30);
            this.cmdTCPSend.TabIndex = 7;
            this.cmdTCPSend.Text = "&Send";
            this.cmdTCPSend.Click += new System.EventHandler(this.cmdTCPSend_Click);
            // 
            // cmdOpen
            // 
            this.cmdOpen.Image = ((System.Drawing.Image)(resources.GetObject("cmdOpen.Image")));
            this.cmdOpen.Location = new System.Drawing.Point(340, 120);
            this.cmdOpen.Margin = new Padding(4);
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.Size = new System.Drawing.Size(16, 16);
            this.cmdOpen.SizeMode = PictureBoxSizeMode.AutoSize;
            this.cmdOpen.TabIndex = 6;
            this.cmdOpen.TabStop = false;
            this.cmdOpen.Click += new System.EventHandler(this.cmdOpen_Click_1);
            // 
            // txtFile
            // 
            this.txtFile.BorderStyle = BorderStyle.FixedSingle;
            this.txtFile.Location = new System.Drawing.Point(140, 110);
            this.txtFile.Margin = new Padding(4);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(190, 24);
            this.txtFile.TabIndex = 5;
            // 
            // lb_TCP_File
            // 
            this.lb_TCP_File.AutoSize = true;
            this.lb_TCP_File.Location = new System.Drawing.Point(20, 110);
            this.lb_TCP_File.Margin = new Padding(4, 0, 4, 0);
            this.lb_TCP_File.Name = "lb_TCP_File";
            this.lb_TCP_File.Size = new System.Drawing.Size(94, 18);
            this.lb_TCP_File.TabIndex = 4;
            this.lb_TCP_File.Text = "Transfer File:";
            // 
            // txtPort
            // 
            this.txtPort.BorderStyle = BorderStyle.FixedSingle;
            this.txtPort.Location = new System.Drawing.Point(140, 70);
            this.txtPort.Margin = new Padding(4);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(190, 24);
            this.txtPort.TabIndex = 3;
            // 
            // lb_TCP_Port
            // 
            this.lb_TCP_Port.AutoSize = true;
            this.lb_TCP_Port.Location = new System.Drawing.Point(20, 70);
            this.lb_TCP_Port.Margin = new Padding(4, 0, 4, 0);
            this.lb_TCP_Port.Name = "lb_TCP_Port";
            this.lb_TCP_Port.Size = new System.Drawing.Size(40, 18);
            this.lb_TCP_Port.TabIndex = 2;
            this.lb_TCP_Port.Text = "Port:";
            // 
            // txtHost
            // 
            this.txtHost.BorderStyle = BorderStyle.FixedSingle;
            this.txtHost.Location = new System.Drawing.Point(140, 30);
            this.txtHost.Margin = new Padding(4);
            this.txtHost.Name = "txtHost";
            this.txtHost.Size = new System.Drawing.Size(190, 24);
            this.txtHost.TabIndex = 1;
            // 
            // lb_TCP_Host
            // 
            this.lb_TCP_Host.AutoSize = true;
            this.lb_TCP_Host.Location = new System.Drawing.Point(20, 30);
            this.lb_TCP_Host.Margin = new Padding(4, 0, 4, 0);
            this.lb_TCP_Host.Name = "lb_TCP_Host";
            this.lb_TCP_Host.Size = new System.Drawing.Size(102, 18);
            this.lb_TCP_Host.TabIndex = 0;
            this.lb_TCP_Host.Text = "Host Address:";
            // 
            // TCPExport
            // 
            this.AutoScaleDimensions = new SizeF(120F, 120F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.ClientSize = new System.Drawing.Size(382, 260);
            this.Controls.Add(this.Tab);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.KeyPreview = true;
            this.Margin = new Padding(4);
            this.Name = "TCPExport";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Export Records";
            this.Load += new System.EventHandler(this.TCPExport_Load);
            this.Tab.ResumeLayout(false);
            this.tbExport.ResumeLayout(false);
            this.tbExport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmdEHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpen)).EndInit();
            this.ResumeLayout(false);

        }

		private void cmdCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void cmdCCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Only replaces txtFile when the path returned by OpenFile is not blank.
		/// </summary>
		private void cmdOpen_Click(object sender, EventArgs e)
		{
			string sFile;
			sFile = cglobal.mglobal.OpenFile(Application.ExecutablePath, ".mrc", "*.mrc", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "TCPExport/export_file_message", "Select File to Transfer:"), false);
			if (sFile.Trim().Length != 0)
			{
				txtFile.Text = sFile;
			}
		}

		private void TCPExport_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char) 27) //Escape
			{
				Close();
			}
		}

		/// <summary>
		/// Close button handler; nothing is open before Send is clicked, so closing here leaves no
		/// connection or file behind.
		/// </summary>
		private void cmdCancel_Click_1(object sender, EventArgs e)
		{
			Close();
		}

		private void cmdCCancel_Click_1(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// File picker wired to cmdOpen: starts in the folder saved under settings/open, defaulting
		/// to the user data path, and remembers the chosen file's folder for next time.
		/// </summary>
		private void cmdOpen_Click_1(object sender, EventArgs e)
		{
			string sFile;
			string sFilter;
			string sExtension;
			string sPath = "";
			string sTitle;

			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref sPath);
			sFilter = "MARC Files (*.mrc)|*.mrc";
			sExtension = ".mrc";
			sTitle = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "TCPExport/export_file_message", "Select File to Transfer:");
			sFile = cglobal.mglobal.OpenFile(sPath, sFilter, sExtension, sTitle);
            // Whatever OpenFile returns, an empty string included, replaces the text box.
            txtFile.Text = sFile;

			if (txtFile.Text.Length > 0)
			{
				// Saves the text before the last mglobal.gslash, so "C:\data\recs.mrc" with a
				// backslash separator stores "C:\data"; the path must contain that separator.
				cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open", txtFile.Text.Substring(0, txtFile.Text.LastIndexOf(mglobal.gslash)));
			}

		}

		private void tbExport_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Checks run in the order host present, port present, port numeric, file exists; the first
		/// failure shows its localized message and returns before any connection is made.
		/// </summary>
		private void cmdTCPSend_Click(object sender, EventArgs e)
		{
			// The host is read once here and the port once below, and every reopen during the
			// export uses these copies, so edits to the boxes while DoEvents runs do not change
			// the target.
			string sHost = txtHost.Text;
			string sError = "";
			int lPort = 0;
			int pos = 0;

			if (txtHost.Text.Length == 0)
			{
				cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/TCPExport", "host_undefined", "Host address cannot be left undefined."));
				return;
			}

			if (txtPort.Text.Length == 0)
			{
				cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/TCPExport", "port_undefined", "Port cannot be left undefined."));
				return;
			}
            
            // IsNumeric guards Convert.ToInt32, which would otherwise throw on text such as "80a".
            if (cglobal.mglobal.IsNumeric(txtPort.Text, ""))
            {
                lPort = Convert.ToInt32(txtPort.Text);
            }
                else
            {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/TCPExport", "port_numeric", "Port must be a numeric value."));
                return;
            }

            if (File.Exists(txtFile.Text) == false)
            {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/TCPExport", "file_undefined", "Defined file does not appear to exist.  Please verify the file path."));
                return;
            }


			bool bSuccess = false;

			TcpClient clientSocket = null;
			Sockets so = new Sockets();
			// Socket_Open returns null when it cannot connect, which ends the export with the host
			// name put into the message's {host_address} placeholder.
			clientSocket = so.Socket_Open(sHost, lPort, lTimeout);
			if (clientSocket == null)
			{
				sError = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/TCPExport", "unable_to_connect", "MarcEdit was unable to connect to host:{host_address}.  Please make sure that this address is valid.");
				cglobal.mglobal.RaiseMessage(sError.Replace("{host_address}", sHost));
				return;

			}
			
			string sTempFile = "";
			// This caption comes from the record-selection form's messages; {record_number} is
			// replaced for each record sent.
			string sCaption = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/frmSelectMARCRecords", "status_bar", "Processing Record {record_number}");
			
			System.IO.StreamWriter sw;
			// The status window is kept on top and DoEvents lets it paint, since the sending loop
			// runs on the UI thread and blocks normal message handling.
			frmStatus fs = new frmStatus();
			fs.lbCaption.Text = "";
			fs.TopMost = true;
			fs.Show();
			Application.DoEvents();

			// The temp log is created in either mode, but only receipt mode writes to it and reads
			// it back.
			sTempFile = cglobal.mglobal.GenerateTempFile("");
			// Written in code page 1252, the same encoding used to read the source file and to
			// read the log back.
			sw = new System.IO.StreamWriter(new System.IO.FileStream(sTempFile, System.IO.FileMode.Create, System.IO.FileAccess.Write), System.Text.Encoding.GetEncoding(1252));
			string sBuffer = "";
			// res holds text read but not yet sent; it can end in a partial record that the next
			// chunk completes.
			System.Text.StringBuilder res = new System.Text.StringBuilder();
			char[] r;
			r = new char[4096];
			int i = 0;
			int RecordNumber = 1;
			
			FileStream file;
			StreamReader sr;

			file = new FileStream(txtFile.Text, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			// Code page 1252 is single-byte, so each byte reads as one character and the 0x1D
			// terminator comes through as U+001D.
			sr = new StreamReader(file, System.Text.Encoding.GetEncoding(1252));
			try
			{
			// Peek returns -1 at the end of the stream, ending the loop.
			while (sr.Peek() > -1)
			{
				i = sr.Read(r,0,r.Length);
				// Only the i characters actually read are appended; the last chunk is usually
				// shorter than 4096.
				res.Append(r, 0, i);
				// Example: if res holds "AAA" plus 0x1D plus "BB", pos is 3, so "AAA" and its
				// terminator are sent and "BB" waits for more text. Text after the file's last
				// terminator is never sent.
				pos = res.ToString().IndexOf('\u001D');
				while (pos > -1)
				{
					sBuffer = res.ToString().Substring(0, pos+1);
					if (lReceipt == 1)
					{
						try
						{
							// In receipt mode this Socket_Send overload also fills sError, which
							// is written to the log below.
							bSuccess = so.Socket_Send(clientSocket, sBuffer, true, out sError);
						}
							catch
						{
							// An exception while sending ends the export at once; the finally
							// block still closes the files, status window and socket, but the log
							// is not shown and no count is reported.
							cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/TCPExport", "connection_lost", "Connection was unexpectably lost.  Unable to finish data export."));
							return;
						}
						// A false result gets one retry: the connection is closed and reopened and
						// the same record sent again; a failed reopen or a second failure ends the
						// export.
						if (bSuccess == false)
						{
							so.Socket_Close(clientSocket);
							clientSocket = so.Socket_Open(sHost, lPort, lTimeout);
							if (clientSocket == null)
							{
								cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/TCPExport", "connection_lost", "Connection was unexpectably lost.  Unable to finish data export."));
								return;
							}
							try
							{
								bSuccess = so.Socket_Send(clientSocket, sBuffer, true, out sError);
							}
								catch
							{
								cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/TCPExport", "connection_lost", "Connection was unexpectably lost.  Unable to finish data export."));
								return;
							}
							if (bSuccess == false)
							{
								cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/TCPExport", "connection_lost", "Connection was unexpectably lost.  Unable to finish data export."));
								return;
							}
						}

						// Every record goes over its own connection: after a send the socket is
						// closed and a new one opened for the next record, so the one opened after
						// the last record is closed in the finally block.
						so.Socket_Close(clientSocket);
						
						clientSocket = so.Socket_Open(sHost, lPort, lTimeout);
						
						// Each log entry is "Record Number: N", a line feed and the text from
						// sError, and WriteLine ends it with a line break.
						sError = "Record Number: " + Convert.ToString(RecordNumber) + "\n" + sError;
						sw.WriteLine(sError);
						
						sError = "";
						
						// Shows the number of the record just sent; DoEvents repaints the caption.
						fs.lbCaption.Text = sCaption.Replace("{record_number}", Convert.ToString(RecordNumber));
						Application.DoEvents();

						RecordNumber = RecordNumber + 1;
						
					
					}
						else
					{
						try
						{
							// Without receipt the plain overload is used and nothing is written to
							// the log.
							bSuccess = so.Socket_Send(clientSocket, sBuffer);
						}
							catch
						{
							cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/TCPExport", "connection_lost", "Connection was unexpectably lost.  Unable to finish data export."));
							return;
						}
						// Same single retry on a new connection as in receipt mode.
						if (bSuccess == false)
						{
							so.Socket_Close(clientSocket);
							clientSocket = so.Socket_Open(sHost, lPort, lTimeout);
							if (clientSocket == null)
							{
								cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/TCPExport", "connection_lost", "Connection was unexpectably lost.  Unable to finish data export."));
								return;
							}
							try
							{
								bSuccess = so.Socket_Send(clientSocket, sBuffer);
							}
								catch
							{
								cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/TCPExport", "connection_lost", "Connection was unexpectably lost.  Unable to finish data export."));
								return;
							}
							if (bSuccess == false)
							{
								cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/TCPExport", "connection_lost", "Connection was unexpectably lost.  Unable to finish data export."));
								return;
							}
						}

						so.Socket_Close(clientSocket);
						clientSocket = so.Socket_Open(sHost, lPort, lTimeout);

						fs.lbCaption.Text = sCaption.Replace("{record_number}", Convert.ToString(RecordNumber));
						Application.DoEvents();
						RecordNumber = RecordNumber + 1;
					}
					// sBuffer.Length is pos + 1, so this drops the record and its terminator from
					// the front of res before the next search.
					res.Remove(0, sBuffer.Length);
					pos = res.ToString().IndexOf('\u001D');
				}
			}
			}
			finally
			{
			// Runs on normal completion and on every return inside the loop.
			sr.Close();
			file.Close();
			fs.Close();
			
			so.Socket_Close(clientSocket);
			sw.Close();
			file.Close();
			}

			// Reached only when the whole file was processed, since each failure returns earlier;
			// the log is shown in a results window and the temp file is then deleted.
			if (lReceipt == 1)
			{
                if (File.Exists(sTempFile))
                {
                    sr = new StreamReader(sTempFile, System.Text.Encoding.GetEncoding(1252));
                    frmResults f = new frmResults();
                    f.rEdit.Text = sr.ReadToEnd();
                    f.Show();
                    sr.Close();
                    File.Delete(sTempFile);
                }
			}

			// RecordNumber starts at 1 and rises after each record, so 3 records leave it at 4 and
			// the message reports 3.
			RecordNumber = RecordNumber -1;
            MessageBox.Show(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "global/items_processed", "{record_number} items were processed.").Replace("{record_number}", Convert.ToString(RecordNumber)));
		}

		private void TCPExport_Load(object sender, EventArgs e)
		{
			cglobal.mglobal.SizeLabels(this, false);

		}
	}
