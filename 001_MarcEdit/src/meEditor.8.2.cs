/*
 * Editor menu handlers that pass the current records through external converters: export to
 * OpenRefine JSON or TSV, import an OpenRefine TSV, and convert coordinate subfields to decimal
 * degrees. Each handler saves or produces a temporary file, runs the converter on it, and, for
 * import and conversion, loads the result back into the editor. Export and import share the
 * pObjStatus window and the export_count counter, which objF_UpdateStatus advances on each
 * converter event. After loading, the previous gModFile is deleted and the new temp file takes its
 * place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Threading;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Text;
using System.Diagnostics;

using MarcEdit;
using meGlobals = cglobal;

namespace MarcEdit {
	public partial class meEditor: Form, Interfaces.IHost{


		#region "OpenRefine"
		private void openRefineExport_Click(object sender, EventArgs e) {
			string sFolder = String.Empty;
			string sValue = String.Empty;
			string sFilter = "JSON File (*.json)|*.json|Tabbed Delimited File (*.tsv)|*.tsv|All Files (*.*)|*.*";

			meGlobals.cxmlini.GetSettings(meGlobals.mglobal.XMLPath(), "settings", "save", meGlobals.mglobal.UserDataPath(), ref sFolder);
			sValue = meGlobals.mglobal.SaveFile(sFolder, sFilter, "*.json", meGlobals.cxmlini.LoadDictionary(meGlobals.objDoc,"global","tooltip/save","Export OpenRefine Formatted JSON File"));

			if (sValue.Trim().Length == 0)
				return;

			string temp_file = meGlobals.mglobal.GenerateTempFile();
			// The converter reads from disk, so the editor's current contents are first written to
			// a temp file. Resetting export_count makes the progress caption start from zero.
			this.SaveFile(temp_file, false, false);
			export_count = 0;

			// Any exception only closes the status window, with no message. An error reported
			// through pError is shown in place of the completion message.
			try {
				FormatHandler.OpenRefine objConvert = new FormatHandler.OpenRefine();
				objConvert.UpdateStatus += new FormatHandler.OpenRefine.ProcessedRecord(objF_UpdateStatus);
				Exception pError = null;

				pObjStatus = new frmStatus();
				pObjStatus.Text = "Exporting Data...";
				pObjStatus.lbCaption.Text = "Prepping for Export";
				pObjStatus.Show();

				Application.DoEvents();

				// JSON is the default. Only a chosen path ending in lowercase ".tsv" switches to
				// TSV, so "out.TSV" would still be written as JSON.
				FormatHandler.OpenRefine.ExportFormats pFormat = FormatHandler.OpenRefine.ExportFormats.JSON;


				//format special options
				if (sValue.EndsWith(".tsv"))
					pFormat = FormatHandler.OpenRefine.ExportFormats.TSV;

				// UTF-8 without a byte order mark.
				objConvert.FileEncoding = new UTF8Encoding(false);
				objConvert.ExportData(temp_file, sValue, ref pError, pFormat);
				pObjStatus.Close();
				if (pError != null) {
					meGlobals.mglobal.RaiseError(pError);
					return;
				}


				MessageBox.Show("Export has completed.", "OpenRefine Export Has Completed");


			} catch {
				if (pObjStatus != null)
					pObjStatus.Close();
			}


		}

		void objF_UpdateStatus(object sender, EventArgs e) {
			// The caption shows the count before it is incremented, so the first event displays 0
			// and leaves export_count at 1. Import uses this same handler, so its caption also
			// reads "Exported".
			pObjStatus.lbCaption.Text = "Record Exported: " + export_count.ToString();
			Application.DoEvents();
			export_count++;
		}

		private void openRefineImport_Click(object sender, EventArgs e) {
			string sFolder = String.Empty;
			string sFilter = "Tabbed Delimited File (*.tsv)|*.tsv|Text File (*.txt)|*.txt|All Files (*.*)|*.*";
			string sValue = "";

			meGlobals.cxmlini.GetSettings(meGlobals.mglobal.XMLPath(), "settings", "open", meGlobals.mglobal.UserDataPath(), ref sFolder);
			sValue = meGlobals.mglobal.OpenFile(sFolder, sFilter, "*.tsv", meGlobals.cxmlini.LoadDictionary(meGlobals.objDoc,"global","tooltip/open","Import OpenRefine Formatted JSON File"));


			if (sValue.Trim().Length == 0)
				return;
			string temp_file = meGlobals.mglobal.GenerateTempFile();
			export_count = 0;

			// As with export, any exception only closes the status window, with no message.
			// Converter errors come back through pError and stop the import before anything is
			// loaded.
			try {
				FormatHandler.OpenRefine objConvert = new FormatHandler.OpenRefine();
				objConvert.UpdateStatus += new FormatHandler.OpenRefine.ProcessedRecord(objF_UpdateStatus);
				Exception pError = null;

				pObjStatus = new frmStatus();
				pObjStatus.Text = "Importing Data...";
				pObjStatus.lbCaption.Text = "Prepping for Import";
				pObjStatus.Show();

				Application.DoEvents();
				objConvert.ImportData(sValue, temp_file, ref pError);
				pObjStatus.Close();
				if (pError != null) {
					meGlobals.mglobal.RaiseError(pError);
					return;
				}

				MessageBox.Show("Records have been Imported.", "OpenRefine Import Has Completed");
				// The converted temp file becomes the editor content, while gTempSpecial keeps the
				// path of the imported source file.
				LoadFile(temp_file, false, false, true);
				this.gTempSpecial = sValue;

				this.SetMenus(false);
				// In either branch the old gModFile, if it exists, is deleted and replaced by the
				// new temp file.
				if (!this.IsPreview || this.LoadOverride) {
					//delete the old temp file
					if (this.gModFile != "" && System.IO.File.Exists(this.gModFile)) {
						File.Delete(this.gModFile);
					}
					this.gModFile = temp_file;
				} else {
					//delete the old temp file
					if (this.gModFile != "" && System.IO.File.Exists(this.gModFile)) {
						File.Delete(this.gModFile);
					}
					this.gModFile = temp_file;
				}

			} catch {
				if (pObjStatus != null)
					pObjStatus.Close();
			}
		}
		#endregion

		#region "Convert decimal degrees"
		internal void convertToDecimalDegreesToolStripMenuItem_Click(object sender, EventArgs e) {
			string p_Field = "034:d:e:f:g";

			if (InputBox.ShowInputBox(
				"Format: field number:east long:west long:north lat:south lat: e.g. 034:d:e:f:g",
				"Degrees/Minutes/Seconds to Degree Conversion",
				out p_Field,
				"034:d:e:f:g") == DialogResult.Cancel) {
				// Cancelling while a task is being recorded clears the pending task entry.
				if (this.bTask)
					this.pTEditor.SetTask = "";
				return;
			}

			if (!this.bTask)
			{
				this.ProcessConvertToDecimalDegrees(p_Field, false, false);
			} else {
				// While a task is being recorded, the input is stored as a tab-separated command
				// instead of being run.
				string var = "CONVERTTODECIMAL" + "\t" + p_Field;
				this.pTEditor.SetTask = var;
			}
		}

		internal bool ProcessConvertToDecimalDegrees(string sValue, bool IsTask = false, bool bSilent = false) {
			if (!string.IsNullOrEmpty(sValue)) {
				string[] arrCoords = new string[4];
				// For the default "034:d:e:f:g" the split yields five parts: field 034 and
				// coordinates d, e, f, g. Four or fewer parts fail, and extra parts are accepted.
				string[] arrCoordinates = sValue.Split((":").ToCharArray());

				if (arrCoordinates.Length > 4) {
					string field = arrCoordinates[0];
					arrCoords[0] = arrCoordinates[1];
					arrCoords[1] = arrCoordinates[2];
					arrCoords[2] = arrCoordinates[3];
					arrCoords[3] = arrCoordinates[4];
				} else {
					if (!bSilent)
						meGlobals.mglobal.RaiseMessage("Function requires the definition of a field and four coordinates.");
					return false;
				}


				int record_number = 0;

				string temp_file = meGlobals.mglobal.GenerateTempFile();
				this.SaveFile(temp_file);

				meedit60.meedit60 meMARC = new meedit60.meedit60();
				meMARC.FileEncoding = this.pEncoding;

				// The whole input string, not the split parts, is handed to the converter. The
				// converter sets record_number and returns the path of its output file.
				string temp_out = meMARC.ConvertToDecimalDegrees(temp_file, sValue, ref record_number, true);


				// With zero records the editor is left unchanged, yet the method still shows the
				// count and returns true.
				if (record_number > 0) {
					this.LoadFile(temp_out, false, false, true);
					this.gTempSpecial = temp_file;
					this.SetMenus(false);

					if (!this.IsPreview || this.LoadOverride) {
						//delete the old temp file
						if (this.gModFile != "" && System.IO.File.Exists(this.gModFile)) {
							File.Delete(this.gModFile);
						}
						// gModFile becomes the saved pre-conversion copy, not the loaded temp_out.
						this.gModFile = temp_file;
					} else {
						//delete the old temp file
						if (this.gModFile != "" && System.IO.File.Exists(this.gModFile)) {
							File.Delete(this.gModFile);
						}
						this.gModFile = temp_file;
					}
				}
				if (!bSilent)
					meGlobals.mglobal.RaiseMessage(record_number.ToString() + " records have been processed.");
				return true;
			} else {
				return false;
			}
		}
		#endregion
	}
}
