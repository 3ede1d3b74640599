/*
 * Four ribbon handlers that act on the receipts checked in TempGridCheckMarkSelection: print them
 * as one report, open or attach the PDF of a single receipt, save each receipt's XML to a folder,
 * and save a PDF of each receipt to a folder. Each handler reads its row data straight from the
 * grid's DataRowView rows into a fresh or reused CLS_gMaestraInfo. Rows that fail a check are
 * skipped and counted, and the counts are reported in one message at the end. The shared
 * bEnableEvents flag keeps a handler from starting while another is running. Where a QR code is
 * needed, it is inserted under BookId before the report is rendered and deleted afterwards.
 */
using System;
using System.Collections;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using static LORVAVEX.PROCNASA.GLOBAL;
using LORVAVEX.PROCNASA.Core.EntityObjects;
using LORVAVEX.PROCNASA.BusinessLayer;
using LORVAVEX.MINETRA.WinForms;
using LORVAVEX.MINETRA.WinForms.Common;
using LORVAVEX.MINETRA.WinForms.eBook;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.IO.Compression;
using DevExpress.XtraSplashScreen;
using System.Threading;
using AuditaNETCoreFenreVik.BusinessLayer;

namespace AuditaNETFenreVik.Forms
{
	public partial class xANC110612:eBookGeneralRibbonForm
	{
		/// <summary>
		/// Ejecucion del reporte del detalle de las facturas seleccionadas.
		/// </summary>
		private void VerPrintFormatBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			// bEnableEvents works as a re-entry guard: a click while it is false does nothing. The
			// finally block sets it back, so an exception cannot leave the buttons ignored.
			if (bEnableEvents)
			{
				bEnableEvents = false;
				Cursor = Cursors.WaitCursor;
				// QRNotFound counts rows whose RAZONSOCIALEMISOR holds one of the two not-found
				// texts. filesnotfound counts rows with no stored comprobante or no SelloCFD.
				// Their sum drives the message after the loop.
				int QRNotFound = 0;
				int filesnotfound = 0;
				try
				{
					// With nothing checked the handler ends silently, with no message.
					if(TempGridCheckMarkSelection != null && TempGridCheckMarkSelection.SelectedCount > 0)
					{
						CLS_gMaestraInfo gMaestraInfo = new CLS_gMaestraInfo();
						// Only the first selected row's ORIGEN chooses the report for the whole
						// batch. For example, if row 0 is "Recibos de Nómina", the recibos report
						// prints every selected ID, whatever the later rows' origin.
						gMaestraInfo.Origen = ((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(0)).Row["ORIGEN"].ToString();
						CLS_QRCodeBAL qrcode= new CLS_QRCodeBAL();
						CLS_gComprobanteInfo gComprobanteInfo = new CLS_gComprobanteInfo();
						CLS_ReportBAL reportBAL = new CLS_ReportBAL();
						// The comparison is exact after trimming, so case and accents must match.
						if (gMaestraInfo.Origen.Trim().Equals("Recibos de Nómina".Trim()))
							ReportInfo = reportBAL.GetReport(CurrentSettings.ReportNamegRecibos);
						else
							ReportInfo = reportBAL.GetReport(CurrentSettings.ReportNamegComprobante);
						// ReportInfo is a member of the form, not a local, so the report chosen
						// here stays assigned after the handler returns.
						if (ReportInfo == null)
							throw new Exception("No se ha encontrado el reporte.");
						// comprobantes receives at most one item: the whole comma-joined ID string
						// built in the loop.
						ArrayList comprobantes = new ArrayList();
						String textoID = string.Empty;
						// These locals are declared once and overwritten for each row. The DBNull
						// branches below reset them, so no value carries over from an earlier row.
						var ID = 0;
						var tipocambio = 0.0;
						var version = "";
						for (int i = 0; i < TempGridCheckMarkSelection.SelectedCount; i++)
						{
							// When the ID is not numeric, TryParse sets ID to 0, and the row is
							// then skipped by the ID == 0 check without being counted in any
							// total.
							if (!int.TryParse(((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["ID"].ToString(), out ID))
							{
							}
							gMaestraInfo.Origen = ((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["ORIGEN"].ToString();
							gMaestraInfo.RazonSocialEmisor = ((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["RAZONSOCIALEMISOR"].ToString();
							gMaestraInfo.ID = ID;
							gMaestraInfo.Total = Convert.ToDouble((((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["TOTAL"]).ToString());
							if ((TempGridCheckMarkSelection.GetSelectedRow(i)) != null)
							{
								if ((((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["TIPOCAMBIO"]) != DBNull.Value)
								{
									tipocambio = Convert.ToDouble((((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["TIPOCAMBIO"]).ToString());
								}
								else
								{
									tipocambio = 0;
								}
							}
							if ((TempGridCheckMarkSelection.GetSelectedRow(i)) != null)
							{
								if ((((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["VERSION"]) != DBNull.Value)
								{
									version = (((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["VERSION"]).ToString();
								}
								else
								{
									version = "";
								}
							}
							gMaestraInfo.TipoDeCambio = tipocambio;
							gMaestraInfo.VersionCFDI = version;
							gMaestraInfo.RFCEmisor = ((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["RFCEMISOR"].ToString();
							gMaestraInfo.RFCReceptor = ((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["RFCRECEPTOR"].ToString();
							gMaestraInfo.uuid = ((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["UUID"].ToString();

							// These marker texts are tested before any database lookup. Such rows
							// are counted as issues but get no QR code and no ID in the list.
							if (gMaestraInfo.RazonSocialEmisor == "No se encontro el UUID")
							{
								QRNotFound++;
								continue;//Saltar a la siguiente accion
							}
							if(gMaestraInfo.RazonSocialEmisor == "No se encontro el RFC")
							{
								QRNotFound++;
								continue;//Saltar a la siguiente accion
							}
							// Rows with ID 0 are skipped without adding to either counter, so they
							// are missing from the message's count.
							if (gMaestraInfo.ID == 0)
								continue;
							// The stored comprobante supplies the SelloCFD, which the QR code
							// needs. A receipt with no stored comprobante or no SelloCFD is counted
							// in filesnotfound and is not printed.
							gComprobanteInfo = this.CurrentSettings.ComprobanteBAL.GetEntityObject(gMaestraInfo.ID);
							// The else-if below is the exact complement of this condition, so each
							// row with a nonzero ID lands in one branch or the other.
							if (gComprobanteInfo != null && !string.IsNullOrEmpty(gComprobanteInfo.SelloCFD))
							{
								// textoID grows as a comma list. For IDs 15, 22 and 40 it becomes
								// "15", then "15,22", then "15,22,40".
								if (String.IsNullOrEmpty(textoID))
									textoID = gMaestraInfo.ID.ToString();
								else
									textoID = String.Format("{0},{1}", textoID, gMaestraInfo.ID);
								// The QR code is stored under BookId and the receipt ID, with the
								// receipt's total, exchange rate, version, seal, RFCs and UUID,
								// before PerformReport runs.
								if (gComprobanteInfo != null) 
									qrcode.BuildAndInsertQRCode(BookId,gMaestraInfo.ID, gMaestraInfo.Total, gMaestraInfo.TipoDeCambio, gMaestraInfo.VersionCFDI, gComprobanteInfo.SelloCFD, gMaestraInfo.RFCEmisor, gMaestraInfo.RFCReceptor, gMaestraInfo.uuid, 2);
							}
							else if (gComprobanteInfo == null || String.IsNullOrEmpty(gComprobanteInfo.SelloCFD))
							{
								filesnotfound++;
							}
						}
						if(!string.IsNullOrEmpty(textoID))
							comprobantes.Add(textoID);
						// Only rows skipped by a marker text or a missing seal are counted here. A
						// partly failed batch still prints the rows that passed.
						var allIssues = QRNotFound + filesnotfound;
						if (allIssues == 1)
							MessageBox.Show(" No se puede visualizar 1 archivo.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
						if (allIssues > 1)
							MessageBox.Show(" No se puede visualizar " + allIssues + " archivos.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
						if (!string.IsNullOrEmpty(textoID))
						{
							CLS_Report printreport = new CLS_Report();
							// PerformReport gets the report's Id and the one-item list holding
							// every printable ID.
							printreport.PerformReport(ReportInfo.Id, comprobantes, 0);
							// DeleteQRCode takes the same comma-separated list that was printed,
							// removing the codes inserted in the loop.
							qrcode.DeleteQRCode(BookId,textoID);
						}						
						// This line is inside the try, so after an exception the checked rows stay
						// selected.
						TempGridCheckMarkSelection.ClearSelection();
					}
				}

				catch (Exception exception)
				{
					// Every failure, including "No se ha encontrado el reporte.", is shown with
					// its stack trace in an information box.
					MessageBox.Show(exception.Message + Environment.NewLine + exception.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				finally
				{
					bEnableEvents = true;
					Cursor = Cursors.Default;
				}
			}
		}
		/// <summary>
		/// Ejecución del PDF
		/// </summary>
		private void VerPDFBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (bEnableEvents)
			{
				bEnableEvents = false;
				Cursor = Cursors.WaitCursor;
				try
				{
					// A null selection and an empty one give the same message. More than one
					// checked row is refused, since only one file is opened.
					if (TempGridCheckMarkSelection == null)
						throw new Exception("Debe seleccionar al menos un comprobante");

					if (TempGridCheckMarkSelection.SelectedCount == 0)
						throw new Exception("Debe seleccionar al menos un comprobante");

					if(TempGridCheckMarkSelection.SelectedCount != 1)
						throw new Exception("Solamente se puede seleccionar un comprobante");

					// The selected row is a DataRowView, so the stored voucher is read back by its
					// ID. A placeholder row, or a voucher no longer stored, gives null, reported as
					// "El comprobante no existe".
					CLS_gMaestraInfo gMaestraInfo = this.CurrentSettings.m_gMaestraBAL.GetEntityObject(GetSelectedMaestraInfo(0).ID);

					if(gMaestraInfo == null)
						throw new Exception("El comprobante no existe");

					// An IdPDF above zero points to a stored attachment. Zero or less leads to the
					// offer to attach a PDF.
					if (gMaestraInfo.IdPDF > 0)
					{
						CLS_FileAttach FileAttachBAL = new CLS_FileAttach();
						CLS_FileAttachInfo FileAttachInfo = FileAttachBAL.GetFileAttach(gMaestraInfo.IdPDF, true);
						if(FileAttachInfo == null)
							throw new Exception("No se puede obtener el archivo adjunto");
						
						// The Temp folder under the application's startup path is created on first
						// use.
						string TempDir = Path.Combine(Application.StartupPath, "Temp");
						if (!Directory.Exists(TempDir))
							Directory.CreateDirectory(TempDir);
						var localFile = Path.Combine(TempDir, FileAttachInfo.FileName);
						CLS_FileAccess.WriteFile(localFile, FileAttachInfo.FileData);
						System.Diagnostics.Process process = new System.Diagnostics.Process();
						process.StartInfo.FileName = localFile;
						bool started = process.Start();
						// Process.Start hands the file to the program associated with its type.
						// WaitForExit then blocks this form until that viewer process ends; a viewer
						// that was already running starts no process, so there is none to wait for.
						System.Threading.Thread.Sleep(3000);
						if (started)
							process.WaitForExit();
						// After the viewer exits, the handler waits three more seconds before
						// deleting. If the delete fails, the empty catch hides it and the copy
						// stays in Temp.
						System.Threading.Thread.Sleep(3000);
						try
						{
							File.Delete(localFile);
						}
						catch
						{
						}
					}
					else
					{
						// Answering No, or cancelling the file dialog, ends the handler with no
						// change.
						if (MessageBox.Show("Este documento no tiene un PDF adjunto, ¿desea agregar uno?", "Información", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
						{
							OpenFileDialog dlg = new OpenFileDialog();
							dlg.Filter = "Pdf files (*.pdf)|*.pdf";
							dlg.RestoreDirectory = true;
							if (dlg.ShowDialog() == DialogResult.OK)
							{
								CLS_FileAttachInfo FileAttachInfo = new CLS_FileAttachInfo();
								// This attachment object gets CONFIG.SystemConnectionString set
								// explicitly, while the one used for reading keeps its default.
								CLS_FileAttach FileAttachBAL = new CLS_FileAttach()
								{
									ConnectionString = CONFIG.SystemConnectionString
								};
								FileAttachInfo.AttachDate = DateTime.Today;
								FileAttachInfo.IdSec = gMaestraInfo.ID;
								FileAttachInfo.ProgramSec = "GuardataPDF";
								// The stored name is Serie followed directly by Folio. For
								// example, Serie "A" and Folio "123" give "A123.pdf", whatever the
								// picked file was called.
								FileAttachInfo.FileName = string.Format("{0}{1}.pdf", gMaestraInfo.Serie, gMaestraInfo.Folio);
								FileAttachInfo.FileData = System.IO.File.ReadAllBytes(dlg.FileName);
								FileAttachInfo.ContentType = "PDF";
								// Save returns the new attachment's ID. It is written into IdPDF
								// and the master record is saved, so the next click on this
								// receipt opens the file.
								int fid = FileAttachBAL.Save(FileAttachInfo);
								gMaestraInfo.IdPDF = fid;
								this.CurrentSettings.m_gMaestraBAL.Save(gMaestraInfo, null, null);
							}							
						}
					}
				}
				catch (Exception exception)
				{
					MessageBox.Show(exception.Message + Environment.NewLine + exception.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				finally
				{
					bEnableEvents = true;
					Cursor = Cursors.Default;
				}
			}
		}
		/// <summary>
		/// Writes the XML of each checked receipt, fetched by UUID, into a folder the user chooses.
		/// Failures are collected per receipt and reported together.
		/// </summary>
		private void DownloadXMLbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (bEnableEvents)
			{
				bEnableEvents = false;
				Cursor = Cursors.WaitCursor;
				try
				{
					string mensaje = "";
					if (TempGridCheckMarkSelection != null && TempGridCheckMarkSelection.SelectedCount > 0)
					{
						// The wait form is shown before the folder dialog, so it is visible while
						// the user picks a folder. The finally block closes it on every path.
						if(!splashScreenManager1.IsSplashFormVisible)
							splashScreenManager1.ShowWaitForm();
						splashScreenManager1.SetWaitFormDescription("Iniciando la exportacion...");
						string carpeta = "";
						FolderBrowserDialog objFolderDlg = new FolderBrowserDialog();
						// Only when the license serial equals this fixed value is the dialog
						// rooted at the user profile. Otherwise it keeps its default root.
						if(CONFIG.LicenseSerial == "XXXX-XXXX-XXXX-0000")
						{
							objFolderDlg.RootFolder = Environment.SpecialFolder.UserProfile;
						}
						
						// The dialog's result is not checked. A cancelled dialog leaves
						// SelectedPath empty, which skips the export and shows no message.
						objFolderDlg.ShowDialog();
						carpeta = objFolderDlg.SelectedPath;
						objFolderDlg.Dispose();
						int issuesNotFoundQR=0;
						int issuesNoExportXML = 0;
						double tipocambio=0;
						string version = "";
						int ID = 0;
						if (!String.IsNullOrEmpty(carpeta))
						{
							for (int i = 0; i < TempGridCheckMarkSelection.SelectedCount; i++)
							{
								if (!int.TryParse(((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["ID"].ToString(), out ID))
								{
								}

								// A new info object is made for each row, unlike the print
								// handler, which reuses one.
								CLS_gMaestraInfo gMaestraInfo = new CLS_gMaestraInfo();
								gMaestraInfo.Origen = ((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["ORIGEN"].ToString();
								gMaestraInfo.RazonSocialEmisor = ((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["RAZONSOCIALEMISOR"].ToString();
								gMaestraInfo.ID = ID;
								gMaestraInfo.Total = Convert.ToDouble((((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["TOTAL"]).ToString());
								if((TempGridCheckMarkSelection.GetSelectedRow(i)) != null)
								{
									if ((((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["TIPOCAMBIO"]) != DBNull.Value)
									{
										tipocambio = Convert.ToDouble((((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["TIPOCAMBIO"]).ToString());
									}
									else
									{
										tipocambio = 0;
									}
								}
								if ((TempGridCheckMarkSelection.GetSelectedRow(i)) != null)
								{
									if ((((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["VERSION"]) != DBNull.Value)
									{
										version = (((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["VERSION"]).ToString();
									}
									else
									{
										version = "";
									}
								}
								gMaestraInfo.TipoDeCambio = tipocambio;
								gMaestraInfo.VersionCFDI = version;
								gMaestraInfo.RFCEmisor = ((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["RFCEMISOR"].ToString();
								gMaestraInfo.RFCReceptor = ((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["RFCRECEPTOR"].ToString();
								gMaestraInfo.uuid = ((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["UUID"].ToString();
								if (gMaestraInfo != null)
								{
									if (gMaestraInfo.RazonSocialEmisor == "No se encontro el UUID")
									{
										issuesNotFoundQR++;
										continue; //Saltar a la siguiente accion
									}
									if (gMaestraInfo.RazonSocialEmisor == "No se encontro el RFC")
									{
										issuesNotFoundQR++;
										continue; //Saltar a la siguiente accion
									}
									if (gMaestraInfo.ID == 0)
										continue;
									try
									{
										// The counter uses the row index, so skipped rows still
										// advance it. For example, with 5 selected rows, row 3
										// shows "Exportando [3 de 5]".
										splashScreenManager1.SetWaitFormCaption(string.Format("Exportando [{0} de {1}]", i + 1, TempGridCheckMarkSelection.SelectedCount));
										splashScreenManager1.SetWaitFormDescription(string.Format("Exportando [{0}] ...", gMaestraInfo.uuid));
										string xml = CurrentSettings.m_gMaestraBAL.GetGenericXML(gMaestraInfo.uuid);
										if (!string.IsNullOrEmpty(xml))
										{
											// The pattern removes whitespace that sits only
											// between a closing and an opening tag. For example,
											// ">\n  <" becomes "><", while spaces inside text
											// content are kept.
											xml = System.Text.RegularExpressions.Regex.Replace(xml, @">\s+<", "><", RegexOptions.None);
											// The file name comes from GetMaestraOutputFileName
											// with OutputNameFormat, plus ".xml". StreamWriter
											// replaces any existing file of that name.
											using (var sw = new StreamWriter(Path.Combine(carpeta, string.Format("{0}.xml", CurrentSettings.m_gMaestraBAL.GetMaestraOutputFileName(gMaestraInfo, CurrentSettings.OutputNameFormat)))))
											{
												sw.Write(xml);
												sw.Close();
											}
										}
										else if (string.IsNullOrEmpty(xml))
										{
											// An empty XML is counted and skipped. It is not
											// treated as an error, so the loop goes on.
											issuesNoExportXML++;
											continue;
										}
									}
									catch (Exception ee)
									{
										// An exception does not stop the loop. The message of each
										// failing receipt is added to the list, which is thrown
										// after the loop, so the summary message is not shown in
										// that case.
										mensaje += string.Format("La factura con UUID [{0}] no contiene XML. Algunas veces el SAT no devuelve el XML de las facturas. Favor de revisar en el portal de contribuyente del SAT. {1} {2}{3}", gMaestraInfo.uuid, ee.Message, ee.StackTrace, Environment.NewLine);
									}
								}
							}
							// If any receipt raised an exception, the combined text replaces the
							// summary and is shown by the outer catch, with no caption.
							if (!string.IsNullOrEmpty(mensaje))
								throw new Exception(mensaje);
							if(splashScreenManager1.IsSplashFormVisible)
								splashScreenManager1.CloseWaitForm();
							// The summary counts marker rows and empty XMLs. Rows skipped for ID 0
							// are not counted, so they do not appear in the summary.
							var allIssues = issuesNotFoundQR + issuesNoExportXML;
							if (allIssues == 1)
								MessageBox.Show("Descarga completada, No se descargo 1 archivo.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
							if (allIssues > 1)
								MessageBox.Show("Descarga completada, No se descargaron " + allIssues + " archivos.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
							if (allIssues == 0)
								MessageBox.Show("Archivos descargados correctamente.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
				}
				catch (Exception exception)
				{
					MessageBox.Show(exception.Message);
				}
				finally
				{
					// Closing here covers the paths that return or throw before the wait form is
					// closed above.
					if(splashScreenManager1.IsSplashFormVisible)
						splashScreenManager1.CloseWaitForm();
					bEnableEvents = true;
					Cursor = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Saves one PDF per checked receipt into a chosen folder. It copies the stored attachment
		/// when there is one, and otherwise renders a Crystal report for that receipt.
		/// </summary>
		private void DownLoadPDFbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (bEnableEvents)
			{
				bEnableEvents = false;
				// This sets the application-wide Cursor.Current, while the finally block resets
				// the form's Cursor property.
				Cursor.Current = Cursors.WaitCursor;
				// Both report documents are declared outside the try so that finally can close
				// them when the loop throws.
				ReportDocument cr = null, cr2 = null;
				try
				{
					string mensaje = "";
					int QRNotFound = 0;
					int nopdf = 0;
					if (TempGridCheckMarkSelection != null && TempGridCheckMarkSelection.SelectedCount > 0)
					{
						string carpeta = "";
						FolderBrowserDialog objFolderDlg = new FolderBrowserDialog();
						objFolderDlg.ShowDialog();
						carpeta = objFolderDlg.SelectedPath;
						objFolderDlg.Dispose();
						if (!string.IsNullOrEmpty(carpeta))
						{
							// Unlike the XML export, the wait form here appears only after a
							// folder was chosen.
							if (!splashScreenManager1.IsSplashFormVisible)
							{
								splashScreenManager1.ShowWaitForm();
								splashScreenManager1.SetWaitFormCaption("Exportando PDF");
								splashScreenManager1.SetWaitFormDescription("...");
							}							
							CLS_ReportBAL reportBAL = new CLS_ReportBAL();
							// If either report name is not found and GetReport returns null,
							// reading its Id throws, and the export ends in the catch before any
							// file is written.
							CLS_ReportInfo reportInfoFac = reportBAL.GetReport(CurrentSettings.ReportNamegComprobante);
							CLS_ReportInfo reportInfoPagos = reportBAL.GetReport(CurrentSettings.ReportNamegRecibos);
							// Both report files are loaded once, before the loop, and reused for
							// every receipt. They are closed and disposed after the loop, or in
							// finally when the export fails.
							string rptFilePath = reportBAL.GetRPTFilePath(Path.Combine(Application.StartupPath, "RPT"), reportInfoPagos.Id);
							string rptFilePath2= reportBAL.GetRPTFilePath(Path.Combine(Application.StartupPath, "RPT"), reportInfoFac.Id);
							// cr is loaded from the recibos report (ReportNamegRecibos) and cr2
							// from the comprobante report. The choice between them is made for
							// each row further down.
							cr = CLS_Report.LoadRPT(rptFilePath, null);
							cr2 = CLS_Report.LoadRPT(rptFilePath2, null);
							int ID = 0;
							double tipocambio = 0;
							int idpdf = 0;
							string version = "";
							string serie = "";
							string folio = "";
							for (int i = 0; i < TempGridCheckMarkSelection.SelectedCount; i++)
							{
								if (!int.TryParse(((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["ID"].ToString(), out ID))
								{
								}
								splashScreenManager1.SetWaitFormDescription(string.Format("{0} de {1}",  i+1, TempGridCheckMarkSelection.SelectedCount));
								CLS_gMaestraInfo gMaestraInfo = new CLS_gMaestraInfo();
								gMaestraInfo.Origen = ((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["ORIGEN"].ToString();
								gMaestraInfo.RazonSocialEmisor = ((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["RAZONSOCIALEMISOR"].ToString();
								gMaestraInfo.ID = ID;
								gMaestraInfo.Total = Convert.ToDouble((((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["TOTAL"]).ToString());
								if ((TempGridCheckMarkSelection.GetSelectedRow(i)) != null)
								{
									if ((((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["TIPOCAMBIO"]) != DBNull.Value)
									{
										tipocambio = Convert.ToDouble((((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["TIPOCAMBIO"]).ToString());
									}
									else
									{
										tipocambio = 0;
									}
								}
								if ((TempGridCheckMarkSelection.GetSelectedRow(i)) != null)
								{
									if ((((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["VERSION"]) != DBNull.Value)
									{
										version = (((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["VERSION"]).ToString();
									}
									else
									{
										version = "";
									}
								}
								gMaestraInfo.TipoDeCambio = tipocambio;
								gMaestraInfo.VersionCFDI = version;
								gMaestraInfo.RFCEmisor = ((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["RFCEMISOR"].ToString();
								gMaestraInfo.RFCReceptor = ((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["RFCRECEPTOR"].ToString();
								gMaestraInfo.uuid = ((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["UUID"].ToString();
								if((TempGridCheckMarkSelection.GetSelectedRow(i)) != null)
								{
									if((((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["IDPDF"]) != DBNull.Value)
									{
										// An IDPDF that is not DBNull must be an integer string,
										// or Convert.ToInt32 throws and ends the batch.
										idpdf = Convert.ToInt32((((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["IDPDF"]).ToString());
									}
									else
									{
										idpdf = 0;
									}
								}
								if ((TempGridCheckMarkSelection.GetSelectedRow(i)) != null)
								{
									if ((((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["SERIE"]) != DBNull.Value)
									{
										serie = (((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["SERIE"]).ToString();
									}
									else
									{
										serie = "";
									}
								}
								if ((TempGridCheckMarkSelection.GetSelectedRow(i)) != null)
								{
									if ((((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["FOLIO"]) != DBNull.Value)
									{
										folio = (((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["FOLIO"]).ToString();
									}
									else
									{
										folio = "";
									}
								}
								gMaestraInfo.IdPDF = idpdf;
								gMaestraInfo.Serie = serie;
								gMaestraInfo.Folio = folio;
								// The extension is the upper-case ".PDF", appended to the name
								// built from OutputNameFormat. A file with the same name in the
								// folder is written over by whichever writer runs.
								string fileName = string.Format("{0}.PDF", CurrentSettings.m_gMaestraBAL.GetMaestraOutputFileName(gMaestraInfo,CurrentSettings.OutputNameFormat));
								string filePath = Path.Combine(carpeta, fileName);
								CLS_QRCodeBAL qrcode = new CLS_QRCodeBAL();
								CLS_gComprobanteInfo gComprobanteInfo = new CLS_gComprobanteInfo();
								// Marker rows are counted in nopdf. Missing comprobantes and seals
								// are counted in QRNotFound, and both are added together for the
								// message.
								if (gMaestraInfo.RazonSocialEmisor == "No se encontro el RFC")
								{
									nopdf++;
									continue;//Saltar a la siguiente accion
								}	
								if (gMaestraInfo.RazonSocialEmisor == "No se encontro el UUID")
								{
									nopdf++;
									continue;//Saltar a la siguiente accion
								}
								if (gMaestraInfo.ID == 0)
									continue;
								gComprobanteInfo = this.CurrentSettings.ComprobanteBAL.GetEntityObject(gMaestraInfo.ID);
								
								if (gComprobanteInfo != null)
								{
									if (!string.IsNullOrEmpty(gComprobanteInfo.SelloCFD))
									{
										// The QR code is inserted for each receipt that has a
										// seal, even when a stored PDF is copied instead of
										// rendered. It is deleted again after the file is written.
										if (gComprobanteInfo != null) qrcode.BuildAndInsertQRCode(BookId, gMaestraInfo.ID, gMaestraInfo.Total, gMaestraInfo.TipoDeCambio, gMaestraInfo.VersionCFDI, gComprobanteInfo.SelloCFD, gMaestraInfo.RFCEmisor, gMaestraInfo.RFCReceptor, gMaestraInfo.uuid, 2);
										// A stored attachment takes priority, and rendering
										// happens only when IdPDF is 0 or less.
										if (gMaestraInfo.IdPDF > 0)
										{
											CLS_FileAttach FileAttachBAL = new CLS_FileAttach();
											CLS_FileAttachInfo FileAttachInfo = FileAttachBAL.GetFileAttach(gMaestraInfo.IdPDF, true);
											// When the attachment cannot be read or has Id 0, no
											// file is written and the row is not counted as an
											// issue.
											if (FileAttachInfo != null && FileAttachInfo.Id > 0)
											{
												CLS_FileAccess.WriteFile(filePath, FileAttachInfo.FileData);
												// 2022-07-18 Agregar a la bitacora
												CLS_BitacoraBAL.PushBitacora("Descargas de PDF", fileName, "", 0, "Descarga OK", gMaestraInfo.TipoComprobante, "");
											}
										}
										else
										{
												ReportDocument cr3 = null;
												// Unlike printing, which decides from the first row
												// only, each row here picks its report from its own
												// ORIGEN.
												if (gMaestraInfo.Origen.Trim().Equals("Recibos de Nómina".Trim()))
													cr3 = cr;
												else
													cr3 = cr2;
												// The report is filtered to this single receipt
												// through @gMaestraIds, and the same document is
												// reused for the next row with a new value.
												cr3.SetParameterValue("@gMaestraIds", gMaestraInfo.ID.ToString());
												cr3.ExportToDisk(ExportFormatType.PortableDocFormat, filePath);
											
										}
										// The QR code is removed by this receipt's ID right after
										// its file. If an export throws, this delete is not
										// reached for that receipt.
										qrcode.DeleteQRCode(BookId, gMaestraInfo.ID);
									}
									else if (String.IsNullOrEmpty(gComprobanteInfo.SelloCFD))
									{
										QRNotFound++;
									}									
								}
								else
								{
									QRNotFound++;
								}
							}
							// Setting both documents to null after disposing keeps finally from
							// closing them a second time.
							cr.Close();
							cr.Dispose();
							cr = null;
							cr2.Close();
							cr2.Dispose();
							cr2 = null;
							if (splashScreenManager1.IsSplashFormVisible)
							{
								splashScreenManager1.CloseWaitForm();
							}
							if (!String.IsNullOrEmpty(mensaje))
							{
								throw new Exception(mensaje);
							}
							// The summary adds the missing-seal and marker counts. Rows skipped
							// for ID 0 are not included.
							var allIssues = QRNotFound + nopdf;
							if (allIssues == 1)
								MessageBox.Show("Descarga completada, No se descargo 1 archivo.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
							if (allIssues > 1)
								MessageBox.Show("Descarga completada, No se descargaron " + allIssues + " archivos.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
							if (allIssues == 0)
								MessageBox.Show("Archivos descargados correctamente.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
				}
				catch (Exception exception)
				{
					MessageBox.Show(exception.Message + "\n" + exception.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				finally
				{
					// The selection is cleared in every outcome here, on success and after an
					// error, unlike the print handler.
					if (TempGridCheckMarkSelection != null)
						TempGridCheckMarkSelection.ClearSelection();
					bEnableEvents = true;
					Cursor = Cursors.Default;
					if (splashScreenManager1.IsSplashFormVisible)
					{
						splashScreenManager1.CloseWaitForm();
					}
					if (cr != null) { cr.Close(); cr.Dispose(); }
					if (cr2 != null) { cr2.Close(); cr2.Dispose(); }
				}
			}
		}
	}
}
