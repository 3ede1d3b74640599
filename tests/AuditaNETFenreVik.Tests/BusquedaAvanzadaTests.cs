// Tests of xANC110612 "Busqueda Avanzada Comprobantes Importados" and the rules its buttons rest on, driven as the
// launcher opens the screen: buttons clicked, dialogs answered, data inserted by each test.
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AuditaNETFenreVik.Forms;
using ClosedXML.Excel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using LORVAVEX.MINETRA.WinForms.eBook;
using Xunit;
using static AuditaNETFenreVik.Forms.xANC110012.SatelliteType;

namespace AuditaNETFenreVik.Tests
{
    /// <summary>The screen as the launcher opens it, with the few steps the tests repeat.</summary>
    sealed class Busqueda : IDisposable
    {
        /// <summary>
        /// The form as built on the UI thread. Read its controls only through Host.Get or Host.Do.
        /// </summary>
        public readonly xANC110612 Screen;

        public Busqueda(xANC110012.SatelliteType satellite, int sesion = 0, string sinf = null)
        {
            // The satellite, session and connection are set in the initializer, before Show, so
            // they are in place when the form first opens. The title and button visibility tests
            // depend on that.
            Screen = Host.Get(() => { var f = new xANC110612 { CurrentSatellite = satellite, SesionId = sesion, stringConexionSINF = sinf }; f.Show(); return f; });
        }

        /// <summary>
        /// Reads the private field by reflection without marshalling to the UI thread. Callers use
        /// it only inside Do, Get or Until.
        /// </summary>
        public GridView View => Host.Field<GridView>(Screen, "ImportGrid1View");

        /// <summary>
        /// The list text box holds one value per line, read and written on the UI thread.
        /// </summary>
        public string List
        {
            get => Host.Get(() => Host.Field<TextBox>(Screen, "textBoxListaValores").Text);
            set => Host.Do(() => Host.Field<TextBox>(Screen, "textBoxListaValores").Text = value);
        }

        /// <summary>Types the values one per line, presses Buscar and answers the closing message.</summary>
        public string Search(params string[] values)
        {
            // Joined with "\n". With no values the list is empty, which the date-range search
            // relies on.
            List = string.Join("\n", values);
            // Posted, not invoked, because the handler ends in a modal message box. Invoke would
            // block until that box is answered, and only this thread can answer it.
            Host.Post(() => Host.Field<SimpleButton>(Screen, "SearchSimpleButton").PerformClick());
            return Host.Answer();
        }

        /// <summary>
        /// Null until the first search binds a table, as the UUID-check test asserts.
        /// </summary>
        public DataTable Rows => Host.Get(() => (DataTable)Host.Field<GridControl>(Screen, "ImportGrid2Control1").DataSource);

        /// <summary>
        /// Single throws if the UUID is missing from the grid or appears more than once.
        /// </summary>
        public DataRow Row(string uuid) => Rows.Select(string.Format("UUID='{0}'", uuid)).Single();

        /// <summary>Checks the rows of these UUIDs once the previous button's handler has ended.</summary>
        public void Select(params string[] uuids)
        {
            // Buttons are pressed by Post, so the previous handler may still be running. The tests
            // treat bEnableEvents turning true again as the end of a handler, so rows are selected
            // only on the grid that step left behind.
            Host.Until(() => Screen.bEnableEvents, "el fin del botón anterior");
            Host.Do(() =>
            {
                // Goes through row handles 0 to RowCount-1 of the view. UUIDs not shown in the
                // grid are passed over without error.
                for (int h = 0; h < View.RowCount; h++)
                    if (uuids.Contains(Convert.ToString(View.GetRowCellValue(h, "UUID"))))
                        View.SelectRow(h);
            });
        }

        public void Click(string button) => Host.Click(Screen, button);

        public BarItem Button(string name) => Host.Field<BarItem>(Screen, name);

        /// <summary>
        /// The IsDisposed check is needed because Seleccionar closes the screen itself before the
        /// using block ends.
        /// </summary>
        public void Dispose() => Host.Do(() => { if (!Screen.IsDisposed) Screen.Close(); });
    }

    public class BusquedaAvanzadaTests
    {
        /// <summary>
        /// Host.Voucher uses the first four characters of a UUID as the Folio and inside the seal.
        /// U1 therefore gets Folio 1111 and seal SELLO1111ABCDEFGH.
        /// </summary>
        const string U1 = "11111111-AAAA-4000-8000-000000000001", U2 = "22222222-AAAA-4000-8000-000000000002", U3 = "33333333-AAAA-4000-8000-000000000003";

        public BusquedaAvanzadaTests() => Host.Reset();

        [Fact]
        public void OpenAuditaNetTitlesSatAndListsPermittedOrigins()
        {
            // Turning off permission 1 for AUDITANET removes one origin. The label then lists only
            // the two that remain.
            Host.Scalar("UPDATE segPermisosUsuario SET Permitido = 0 WHERE Satelite = 'AUDITANET' AND Permiso = 1");
            using (var b = new Busqueda(xANC110012.SatelliteType.AuditaNET))
            {
                Assert.Equal("Busqueda Avanzada Comprobantes Importados SAT", Host.Get(() => b.Screen.Text));
                Assert.Equal("'Clientes','Recibos de Nómina'", Host.Get(() => Host.Field<LabelControl>(b.Screen, "OrigenlabelControl").Text));
                Assert.Equal(BarItemVisibility.Never, b.Button("VerACBarButtonItem").Visibility);
            }
        }

        [Fact]
        public void OpenGuardataShowsAcuseButtonsOnlyWithFacturak()
        {
            using (var b = new Busqueda(Guardata))
            {
                Assert.Equal("Busqueda Avanzada Comprobantes Importados", Host.Get(() => b.Screen.Text));
                Assert.Equal(BarItemVisibility.Never, b.Button("DescargarACBarButtonItem").Visibility);
            }
            // Button visibility is decided when a screen opens, so a new screen is needed after
            // the add-on row is inserted.
            Host.Scalar("INSERT INTO cfgAddOnsInstalados (Nombre) VALUES ('Facturak')");
            using (var b = new Busqueda(Guardata))
            {
                Assert.Equal(BarItemVisibility.Always, b.Button("VerACBarButtonItem").Visibility);
                Assert.Equal(BarItemVisibility.Always, b.Button("DescargarACBarButtonItem").Visibility);
            }
        }

        [Fact]
        public void UuidSearchShowsFoundAndMissingWithConvertedAmounts()
        {
            Host.Voucher("gMaestra", U1);
            // U2 is 10 USD at an exchange rate of 20, so its TOTAL is shown as 10 × 20 = 200. U1
            // is in MXN and keeps 100.
            Host.Voucher("gMaestra", U2, total: 10m, moneda: "USD", tipoCambio: 20m);
            using (var b = new Busqueda(Guardata))
            {
                // The message counts vouchers found against values typed: two found out of three.
                // U3 is not in the database but still gets a row, with the not-found text in
                // RAZONSOCIALEMISOR.
                Assert.Equal("Se encontraron 2 comprobantes de 3", b.Search(U1, U2, U3));
                Assert.Equal(3, b.Rows.Rows.Count);
                Assert.Equal(200m, Convert.ToDecimal(b.Row(U2)["TOTAL"]));
                Assert.Equal(100m, Convert.ToDecimal(b.Row(U1)["TOTAL"]));
                Assert.Equal("No se encontro el UUID", b.Row(U3)["RAZONSOCIALEMISOR"]);
            }
        }

        [Fact]
        public void AuditaNetSearchesTheSatVouchers()
        {
            // Under AuditaNET only gMaestraSAT is searched. U2 exists only in gMaestra, so just
            // one of the two values is found.
            Host.Voucher("gMaestraSAT", U1, origen: "Proveedores", tipo: "egreso");
            Host.Voucher("gMaestra", U2);
            using (var b = new Busqueda(xANC110012.SatelliteType.AuditaNET))
            {
                Assert.Equal("Se encontraron 1 comprobantes de 2", b.Search(U1, U2));
                Assert.Equal("Proveedores", b.Row(U1)["ORIGEN"]);
            }
        }

        [Fact]
        public void LimpiarClearsTheList()
        {
            using (var b = new Busqueda(Guardata))
            {
                b.List = U1 + "\n" + U2;
                // Do suffices here because Limpiar opens no dialog.
                Host.Do(() => Host.Field<SimpleButton>(b.Screen, "btnLimpiar").PerformClick());
                Assert.Equal("", b.List);
            }
        }

        [Fact]
        public void ShowCancelledTogglesAndSearchesAgain()
        {
            Host.Voucher("gMaestra", U1);
            Host.Voucher("gMaestra", U2, cancelado: true);
            using (var b = new Busqueda(Guardata))
            {
                // Cancelled vouchers are hidden by default. Only U1 is counted, although both
                // UUIDs are in the list.
                Assert.Equal("Se encontraron 1 comprobantes de 2", b.Search(U1, U2));
                // Toggling repeats the search with the same list. It shows a new count and
                // switches the caption; a second press hides the cancelled voucher again.
                b.Click("ShowCancelledbarButtonItem");
                Assert.Equal("Se encontraron 2 comprobantes de 2", Host.Answer());
                Assert.Equal("Ocultar canceladas", b.Button("ShowCancelledbarButtonItem").Caption);
                Assert.Equal(1, Convert.ToInt32(b.Row(U2)["CANCELADO"]));
                b.Click("ShowCancelledbarButtonItem");
                Assert.Equal("Se encontraron 1 comprobantes de 2", Host.Answer());
                Assert.Equal(U1, b.Rows.Rows.Cast<DataRow>().Single()["UUID"]);
            }
        }

        [Fact]
        public void VerXmlShowsTheStoredXml()
        {
            Host.Voucher("gMaestra", U1);
            using (var b = new Busqueda(Guardata))
            {
                b.Search(U1);
                b.Select(U1);
                // The viewer's text boxes and title are joined. The check then finds both the
                // stored seal and the UUID in them.
                b.Click("VerXMLbarButtonItem");
                Form viewer = Host.Dialog("xANV100010");
                string shown = Host.Get(() => string.Join("", viewer.Controls.OfType<TextBox>().Select(t => t.Text)) + viewer.Text);
                Host.Do(() => viewer.Close());
                Assert.Contains("SELLO1111ABCDEFGH", shown);
                Assert.Contains(U1, shown);
            }
        }

        [Fact]
        public void VerFormatoPreviewsTheQrCodesAndRemovesThemAfter()
        {
            int id1 = Host.Voucher("gMaestra", U1);
            Host.Voucher("gMaestra", U2);
            using (var b = new Busqueda(Guardata))
            {
                b.Search(U1, U2, U3);
                b.Select(U1, U2, U3);
                // Three rows are selected, but U3 has no voucher, so one file cannot be shown. The
                // other two get QR rows under BookId 98 while the preview stays open.
                b.Click("VerPrintFormatBarButtonItem");
                Assert.Equal(" No se puede visualizar 1 archivo.", Host.Answer());
                var preview = (CLS_ReportPreviewForm)Host.Dialog("CLS_ReportPreviewForm");
                Assert.Equal(2L, Convert.ToInt64(Host.Scalar("SELECT COUNT(*) FROM eBookQRCode WHERE BookId = 98")));
                string text = Host.Get(() => preview.ReportText);
                Host.Do(() => preview.Close());
                Assert.Contains("GetComprobantes", text);
                Assert.Contains(U1, text);
                Assert.Contains("ABCDEFGH", text);
                // The QR rows are deleted only after the preview closes, so the test polls for
                // that instead of checking once.
                Host.Until(() => Convert.ToInt64(Host.Scalar("SELECT COUNT(*) FROM eBookQRCode")) == 0, "borrar los QR");

                // U2 stays in the grid but its voucher is deleted. Selecting it alone again
                // reports one file that cannot be shown.
                Host.Scalar("DELETE FROM gMaestra WHERE UUID = @p0", U2);
                b.Select(U2);
                b.Click("VerPrintFormatBarButtonItem");
                Assert.Equal(" No se puede visualizar 1 archivo.", Host.Answer());
            }
        }

        [Fact]
        public void DescargarXmlWritesOneFileNamedByTheExportFormat()
        {
            // Placeholders in ExportNameFormat are replaced per voucher. RFCEmisor, then the fixed
            // Serie A, then the Folio taken from the UUID gives EMI010101AAA_A1111.xml.
            Host.Scalar("UPDATE cfgConfiguracionGeneral SET ExportNameFormat = '{RFCEmisor}_{Serie}{Folio}'");
            Host.Voucher("gMaestra", U1);
            Host.Voucher("gMaestra", U2);
            string folder = Host.TempFolder();
            using (var b = new Busqueda(Guardata))
            {
                b.Search(U1, U2);
                b.Select(U1, U2);
                b.Click("DownloadXMLbarButtonItem");
                Host.Choose(folder);
                Assert.Equal("Archivos descargados correctamente.", Host.Answer());
            }
            Assert.Equal(new[] { "EMI010101AAA_A1111.xml", "EMI010101AAA_A2222.xml" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));
            // The file content is the XML stored by Host.Voucher, written as it is.
            Assert.StartsWith("<cfdi:Comprobante", File.ReadAllText(Path.Combine(folder, "EMI010101AAA_A1111.xml")));
        }

        [Fact]
        public void DescargarPdfWritesTheAttachedPdfOrTheFormat()
        {
            byte[] attached = System.Text.Encoding.ASCII.GetBytes("%PDF-1.4 adjunto");
            // The attachment row's Id becomes U1's IdPDF, so U1 has a stored PDF. U2 keeps IdPDF
            // 0.
            Host.Scalar("INSERT INTO sysFileAttach (IdSec, ProgramSec, FileName, FileData, ContentType) VALUES (1, 'GuardataPDF', 'A1111.pdf', @p0, 'PDF')", attached);
            Host.Voucher("gMaestra", U1, idPdf: Convert.ToInt32(Host.Scalar("SELECT MAX(Id) FROM sysFileAttach")));
            Host.Voucher("gMaestra", U2);
            string folder = Host.TempFolder();
            using (var b = new Busqueda(Guardata))
            {
                b.Search(U1, U2);
                b.Select(U1, U2);
                b.Click("DownLoadPDFbarButtonItem");
                Host.Choose(folder);
                Assert.Equal("Archivos descargados correctamente.", Host.Answer());
            }
            // The attached PDF is written byte for byte. The file name is the UUID plus .PDF,
            // because Reset left ExportNameFormat empty.
            Assert.Equal(attached, File.ReadAllBytes(Path.Combine(folder, U1 + ".PDF")));
            // U2 has no attachment, so the screen writes its printed format instead, which also
            // starts with the PDF header.
            Assert.StartsWith("%PDF-", File.ReadAllText(Path.Combine(folder, U2 + ".PDF")));
        }

        [Fact]
        public void BuscarShowsAndHidesTheFindPanel()
        {
            using (var b = new Busqueda(Guardata))
            {
                b.Click("SearchbarButtonItem");
                // Until is needed because the toggle is posted and takes effect only once the
                // handler runs.
                Host.Until(() => b.View.IsFindPanelVisible, "mostrar el panel de búsqueda");
                b.Click("SearchbarButtonItem");
                Host.Until(() => !b.View.IsFindPanelVisible, "ocultar el panel de búsqueda");
            }
        }

        [Fact]
        public void ExportarAExcelWritesTheGridRows()
        {
            Host.Voucher("gMaestra", U1);
            Host.Voucher("gMaestra", U2);
            // The export goes to the shared temp folder. Taking the time one second back means
            // only files written by this test are accepted, without missing one stamped at the
            // same second.
            DateTime start = DateTime.Now.AddSeconds(-1);
            using (var b = new Busqueda(Guardata))
            {
                b.Search(U1, U2);
                b.Click("ExportExcelbarButtonItem");
                string file = null;
                Host.Until(() => (file = new DirectoryInfo(Path.GetTempPath()).GetFiles("xANC110612_*.xlsx").Where(f => f.LastWriteTime >= start).Select(f => f.FullName).FirstOrDefault()) != null, "el archivo de Excel");
                // The closing message names the exported file, so it must contain the full path
                // found on disk.
                Assert.Contains(file, Host.Answer());
                using (var book = new XLWorkbook(file))
                {
                    var cells = book.Worksheet(1).CellsUsed().Select(c => c.GetString()).ToList();
                    Assert.Contains("UUID", cells);
                    Assert.Contains(U1, cells);
                    Assert.Contains(U2, cells);
                }
            }
        }

        [Fact]
        public void AcuseIsShownAndDownloadedForCancelledVouchersWithFacturak()
        {
            Host.Scalar("INSERT INTO cfgAddOnsInstalados (Nombre) VALUES ('Facturak')");
            Host.Voucher("gMaestra", U1, cancelado: true, acuse: "<Acuse Fecha=\"2024-03-20\">\n  <Folios UUID=\"" + U1 + "\" />\n</Acuse>");
            Host.Voucher("gMaestra", U2);
            string folder = Host.TempFolder();
            using (var b = new Busqueda(Guardata))
            {
                // The list is typed without pressing Buscar. The show-cancelled toggle runs the
                // search itself, now including the cancelled U1.
                b.List = U1 + "\n" + U2;
                b.Click("ShowCancelledbarButtonItem");
                Assert.Equal("Se encontraron 2 comprobantes de 2", Host.Answer());
                b.Select(U2);
                b.Click("VerACBarButtonItem");
                // The acuse is refused for a voucher that is not cancelled.
                Assert.Equal("Este comprobante no está cancelado", Host.Answer());
                b.Select(U1);
                b.Click("VerACBarButtonItem");
                Form viewer = Host.Dialog("xANV100010");
                string shown = Host.Get(() => string.Join("", viewer.Controls.OfType<TextBox>().Select(t => t.Text)));
                Host.Do(() => viewer.Close());
                Assert.Contains("Folios", shown);
                b.Select(U1);
                b.Click("DescargarACBarButtonItem");
                Host.Choose(folder);
                Assert.Equal("Archivos descargados correctamente.", Host.Answer());
            }
            // The stored acuse has a line break and indentation. The downloaded file has them
            // removed, but keeps the attributes and order.
            Assert.Equal("<Acuse Fecha=\"2024-03-20\"><Folios UUID=\"" + U1 + "\" /></Acuse>", File.ReadAllText(Path.Combine(folder, U1 + ".xml")));
        }

        [Fact]
        public void SeleccionarWritesTheSinfSessionAndCloses()
        {
            int id = Host.Voucher("gMaestra", U1, total: 150m);
            // A session id together with a SINF connection string makes Seleccionar visible.
            using (var b = new Busqueda(Guardata, 77, LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString))
            {
                Assert.Equal(BarItemVisibility.Always, b.Button("SelectSINFBarButtonItem").Visibility);
                b.Search(U1);
                b.Select(U1);
                b.Click("SelectSINFBarButtonItem");
                Host.Until(() => b.Screen.IsDisposed, "cerrar la pantalla");
            }
            // The screen writes one variable per column, named with a _FIELD suffix, under the
            // session id stored as text. TOTAL 150m is read back as "150".
            var vars = Host.Query("SELECT VarName, VarValue FROM sysSessionVars WHERE SessionId = '77'").Rows.Cast<DataRow>().ToDictionary(r => (string)r[0], r => (string)r[1]);
            Assert.Equal(id.ToString(), vars["ID_FIELD"]);
            Assert.Equal("EMI010101AAA", vars["RFCEmisor_FIELD"]);
            Assert.Equal(U1, vars["UUID_FIELD"]);
            Assert.Equal("150", vars["TOTAL_FIELD"]);
        }

        [Fact]
        public void GridLayoutIsSavedAndRestoredPerSatellite()
        {
            string temp = Path.Combine(Application.StartupPath, "Temp");
            // Earlier layout files are removed so that no saved layout leaks into the first
            // screen.
            foreach (string f in Directory.Exists(temp) ? Directory.GetFiles(temp, "vxanc110612_*.xml") : new string[0])
                File.Delete(f);
            try
            {
                using (var b = new Busqueda(Guardata))
                    Host.Do(() => b.View.Columns["MONEDA"].Visible = false);
                using (var b = new Busqueda(Guardata))
                    Assert.False(Host.Get(() => b.View.Columns["MONEDA"].Visible));
                using (var b = new Busqueda(xANC110012.SatelliteType.AuditaNET))
                    Assert.True(Host.Get(() => b.View.Columns["MONEDA"].Visible));
            }
            finally
            {
                foreach (string f in Directory.GetFiles(temp, "vxanc110612_*.xml"))
                    File.Delete(f);
            }
        }

        // Rules the buttons rest on.

        [Theory]
        [InlineData(100, 20, "USD", "Clientes", "ingreso", 2000)]
        [InlineData(100, 20, "USD", "Proveedores", "egreso", 2000)]
        [InlineData(100, 20, "USD", "Recibos de Nómina", "egreso", -2000)]
        [InlineData(100, 20, "USD", "Proveedores", "ingreso", -2000)]
        [InlineData(-100, 20, "USD", "Clientes", "egreso", -2000)]
        [InlineData(100, 20, "USD", "Clientes", "Ingreso", -2000)]
        [InlineData(100, 0, "USD", "Clientes", "ingreso", 100)]
        [InlineData(100, 1, "USD", "Clientes", "ingreso", 100)]
        [InlineData(100, 10, "USD", "Clientes", "ingreso", 100)]
        [InlineData(100, 100, "USD", "Clientes", "ingreso", 100)]
        [InlineData(100, 1000, "USD", "Clientes", "ingreso", 100)]
        [InlineData(100, 20, " pesos ", "Clientes", "ingreso", 100)]
        [InlineData(100, 20, "MXN", "Clientes", "ingreso", 100)]
        public void ToCurrency2ConvertsAndSigns(double value, double rate, string moneda, string origen, string tipo, double expected)
        {
            // The screen is built on the UI thread but never shown. The private method is called
            // by reflection, with the arguments boxed as doubles.
            xANC110612 screen = Host.Get(() => new xANC110612());
            // With USD at rate 20, 100 becomes 2000. The sign is negative for Recibos de Nómina,
            // for Proveedores with ingreso, for a negative value, and for Ingreso with a capital
            // I. Rates 0, 1, 10, 100 and 1000, and the currencies " pesos " and MXN, all leave 100
            // unchanged.
            Assert.Equal(expected, (double)Host.Call(screen, "ToCurrency2", value, rate, moneda, origen, tipo));
        }

        [Theory]
        [InlineData("'Clientes','Proveedores'", "Clientes", "'Proveedores'")]
        [InlineData("'Clientes','Proveedores'", "Proveedores", "'Clientes'")]
        [InlineData("'Clientes'", "Clientes", "")]
        [InlineData("'Clientes'", "Proveedores", "'Clientes'")]
        public void RemoveOrigenLeavesNoStrayComma(string origenes, string origen, string expected)
        {
            xANC110612 screen = Host.Get(() => new xANC110612());
            // The quoted origin is removed together with its separating comma. Removing the only
            // origin gives an empty string, and an origin not in the list leaves the list as it
            // was.
            Assert.Equal(expected, (string)Host.Call(screen, "RemoveOrigen", origenes, origen));
        }

        [Fact]
        public void UuidChecksAskBeforeSearching()
        {
            Host.Voucher("gMaestra", U1);
            using (var b = new Busqueda(Guardata))
            {
                // A list holding only a line break starts no search and opens no box, so Do
                // returns with events enabled and nothing bound.
                b.List = "\n";
                Host.Do(() => Host.Field<SimpleButton>(b.Screen, "SearchSimpleButton").PerformClick());
                Assert.True(Host.Get(() => b.Screen.bEnableEvents));
                Assert.Null(b.Rows);

                b.List = "ABC\n" + U1;
                Host.Post(() => Host.Field<SimpleButton>(b.Screen, "SearchSimpleButton").PerformClick());
                // A value not shaped like a UUID is counted and asked about. Answering No stops
                // the search.
                Assert.Equal("Existen 1 UUID´s con una estructura incorrecta. ¿Desea continuar?", Host.Answer(DialogResult.No));
                b.List = U1 + "\n" + U1;
                Host.Post(() => Host.Field<SimpleButton>(b.Screen, "SearchSimpleButton").PerformClick());
                // A repeated UUID is asked about separately. Answering No leaves the grid unbound.
                Assert.Equal("Existen UUID´s repetidos ¿Desea continuar?", Host.Answer(DialogResult.No));
                Assert.True(Host.Get(() => b.Screen.bEnableEvents));
                Assert.Null(b.Rows);

                b.List = "ABC\n" + U1;
                Host.Post(() => Host.Field<SimpleButton>(b.Screen, "SearchSimpleButton").PerformClick());
                // Answering Yes continues. The malformed value still counts toward the total, so
                // the count reads 1 of 2.
                Host.Answer(DialogResult.Yes);
                Assert.Equal("Se encontraron 1 comprobantes de 2", Host.Answer());
            }
        }

        [Fact]
        public void RfcAndDateModesFilterByTheChosenRange()
        {
            // U1 is dated late on the range's last day and is still found, so the end date covers
            // that whole day. U1 has the RFC as receiver; U2, outside the range, has it as issuer.
            Host.Voucher("gMaestra", U1, rfcReceptor: "AAA010101AAA", fecha: "2024-03-31 18:00:00");
            Host.Voucher("gMaestra", U2, rfcEmisor: "AAA010101AAA", fecha: "2024-05-02");
            Host.Voucher("gMaestra", U3, fecha: "2024-03-01");
            using (var b = new Busqueda(Guardata))
            {
                Host.Do(() =>
                {
                    Host.Field<ComboBoxEdit>(b.Screen, "BusquedaPorcomboBoxEdit").Text = "RFC";
                    Host.Field<DateEdit>(b.Screen, "FechaInicialDateEdit").DateTime = new DateTime(2024, 3, 1);
                    Host.Field<DateEdit>(b.Screen, "FechaFinalDateEdit").DateTime = new DateTime(2024, 3, 31);
                });
                Assert.Equal("Se encontraron 1 comprobantes de 1", b.Search("AAA010101AAA"));
                Assert.Equal(U1, b.Rows.Rows.Cast<DataRow>().Single()["UUID"]);

                Host.Do(() => Host.Field<CheckBox>(b.Screen, "UsarRangoFechascheckBox").Checked = false);
                // Without the date range both vouchers with the RFC are found. The second figure
                // counts values typed, not rows.
                Assert.Equal("Se encontraron 2 comprobantes de 1", b.Search("AAA010101AAA"));
                Assert.Equal("Se encontraron 0 comprobantes de 1", b.Search("ZZZ010101ZZZ"));
                // An RFC that matches nothing still produces one row, carrying the not-found text.
                Assert.Equal("No se encontro el RFC", b.Rows.Rows[0]["RAZONSOCIALEMISOR"]);

                Host.Do(() => Host.Field<ComboBoxEdit>(b.Screen, "BusquedaPorcomboBoxEdit").Text = "Por Rango de fechas");
                b.Search();
                // In date-range mode the list is ignored. Only the two vouchers dated inside the
                // range set above come back.
                Assert.Equal(new[] { U1, U3 }, b.Rows.Rows.Cast<DataRow>().Select(r => (string)r["UUID"]).OrderBy(u => u));
            }
        }
    }
}
