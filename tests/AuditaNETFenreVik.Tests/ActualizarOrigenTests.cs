// Tests of xANC720010 "Actualizar Origen de Comprobantes": importing an Excel list of RFCs and applying the
// chosen origin to their SAT vouchers; and the CLS_Reports_BAL definitions.
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using AuditaNET.Forms.FenreVik;
using AuditaNETCoreFenreVik.BusinessLayer;
using ClosedXML.Excel;
using DevExpress.XtraGrid;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.DataAccess;
using Xunit;

namespace AuditaNETFenreVik.Tests
{
    public class ActualizarOrigenTests
    {
        /// <summary>
        /// xUnit builds a new instance of the test class for each fact, so calling Host.Reset here
        /// gives every test the emptied tables and default settings and permissions.
        /// </summary>
        public ActualizarOrigenTests() => Host.Reset();

        /// <summary>
        /// The form is built and shown inside Host.Get, so it is created on Host's single UI
        /// thread. Every later Invoke, Click and Dialog lookup then reaches the thread that owns
        /// the form.
        /// </summary>
        static xANC720010 Open() => Host.Get(() => { var f = new xANC720010(); f.Show(); return f; });

        /// <summary>
        /// Writes a one-column workbook with a header in row 1 and one RFC per row from row 2 down.
        /// It then drives the load button and the file dialog. The result is the grid's bound
        /// DataTable, read through Host.Get because that table belongs to a control on the UI
        /// thread.
        /// </summary>
        static DataTable Import(xANC720010 screen, params string[] rfcs)
        {
            string file = Path.Combine(Host.TempFolder(), "rfcs.xlsx");
            using (var book = new XLWorkbook())
            {
                var sheet = book.Worksheets.Add("RFCs");
                sheet.Cell(1, 1).Value = "Rfc del proveedor";
                for (int i = 0; i < rfcs.Length; i++)
                    sheet.Cell(i + 2, 1).Value = rfcs[i];
                // The workbook is saved and disposed before the button is pressed, so the screen
                // opens a complete file.
                book.SaveAs(file);
            }
            // Click posts the press instead of waiting for it. This leaves the test thread free to
            // answer the modal file dialog the handler opens, which Choose waits for.
            Host.Click(screen, "LoadExcelbarButtonItem");
            Host.Choose(file);
            // Answer both checks the success text and closes the box, so the grid read below holds
            // the finished import.
            Assert.Equal("Archivo Cargado Correctamente", Host.Answer());
            return Host.Get(() => (DataTable)Host.Field<GridControl>(screen, "ImportgridControl").DataSource);
        }

        [Fact]
        public void ImportarExcelListsTheRfcs()
        {
            xANC720010 screen = Open();
            try
            {
                DataTable rows = Import(screen, "AAA010101AAA", "BBB010101BBB");
                // The rows keep the sheet's order. The header cell is not imported as an RFC.
                Assert.Equal(new[] { "AAA010101AAA", "BBB010101BBB" }, rows.Rows.Cast<DataRow>().Select(r => (string)r["RFC"]));
                // Status and Message must already exist after the import, because Apply writes one
                // result into them for each row.
                Assert.True(rows.Columns.Contains("Status") && rows.Columns.Contains("Message"));
            }
            finally { Host.Do(() => screen.Close()); }
        }

        [Fact]
        public void AplicarSetsTheOriginOfTheListedRfcsAndMarksEachRow()
        {
            // The same RFC is the issuer on this voucher but only the receiver on the next one.
            // Only the issuer match is expected to change.
            int id = Host.Voucher("gMaestraSAT", "11111111-AAAA-4000-8000-000000000001", origen: "Proveedores", rfcEmisor: "AAA010101AAA");
            int other = Host.Voucher("gMaestraSAT", "22222222-AAAA-4000-8000-000000000002", origen: "Proveedores", rfcReceptor: "AAA010101AAA");
            xANC720010 screen = Open();
            try
            {
                DataTable rows = Import(screen, "AAA010101AAA", "CCC010101CCC");
                // No origin is chosen before applying, so the value written is the one the screen
                // starts with. The assertion below expects Acreedores.
                Host.Click(screen, "ApplyBarButtonItem");
                Assert.Equal("Proceso finalizado", Host.Answer());
                Assert.Equal("Acreedores", Host.Scalar("SELECT Origen FROM gMaestraSAT WHERE ID = @p0", id));
                Assert.Equal("Proveedores", Host.Scalar("SELECT Origen FROM gMaestraSAT WHERE ID = @p0", other));
                Assert.Equal(new object[] { true, "OK" }, Host.Get(() => new[] { rows.Rows[0]["Status"], rows.Rows[0]["Message"] }));
                // The second RFC matches no voucher, yet its Status is still true. Status marks a
                // row as processed; the Message tells whether anything was updated.
                Assert.Equal(new object[] { true, "No se encontraron registros por actualizar" }, Host.Get(() => new[] { rows.Rows[1]["Status"], rows.Rows[1]["Message"] }));
            }
            finally { Host.Do(() => screen.Close()); }
        }

        [Fact]
        public void AplicarWithoutASheetStartsNothingAndCancelledImportKeepsTheScreenUsable()
        {
            xANC720010 screen = Open();
            try
            {
                // Do runs PerformClick synchronously, so the Apply handler has returned by the
                // next line. With no sheet loaded, bEnableEvents must already be back to true.
                Host.Do(() => Host.Field<DevExpress.XtraBars.BarItem>(screen, "ApplyBarButtonItem").PerformClick());
                Assert.True(Host.Get(() => screen.bEnableEvents));
                Host.Click(screen, "LoadExcelbarButtonItem");
                System.Windows.Forms.Form dialog = Host.Dialog("DialogForm");
                // Cancelling the file dialog must leave the screen usable. Until waits for the
                // handler to re-enable events before a second import is tried on the same screen.
                Host.Do(() => dialog.DialogResult = System.Windows.Forms.DialogResult.Cancel);
                Host.Until(() => screen.bEnableEvents, "reabrir la pantalla");
                Assert.Equal("AAA010101AAA", (string)Import(screen, "AAA010101AAA").Rows[0]["RFC"]);
            }
            finally { Host.Do(() => screen.Close()); }
        }

        [Fact]
        public void UpdateCfdisMatchesTheReceiverForClientes()
        {
            // The RFC appears only as the receiver. Acreedores matched by issuer in the Apply
            // test, so this call finds nothing and returns false. Clientes matches the receiver
            // and returns true.
            int id = Host.Voucher("gMaestraSAT", "11111111-AAAA-4000-8000-000000000001", origen: "Proveedores", rfcReceptor: "AAA010101AAA");
            Assert.False(new CLS_gMaestraBAL().UpdateCFDIs("AAA010101AAA", "Acreedores"));
            Assert.True(new CLS_gMaestraBAL().UpdateCFDIs("AAA010101AAA", "Clientes"));
            Assert.Equal("Clientes", Host.Scalar("SELECT Origen FROM gMaestraSAT WHERE ID = @p0", id));
        }

        [Fact]
        public void SearchDefinitionIsSavedAndItsProcedureAnswers()
        {
            Host.Voucher("gMaestra", "11111111-AAAA-4000-8000-000000000001", cancelado: true);
            // Reset deleted every report whose name starts with Busqueda, so this call has to
            // create the definition. The lookup by name proves the returned id is the saved row.
            int id = new CLS_Reports_BAL().GetOrCreateBusquedaAvanzadaGuardata();
            Assert.Equal(id, Convert.ToInt32(Host.Scalar("SELECT Id FROM rptReportes WHERE Name = 'BusquedaAvanzadaComprobantesImportados'")));
            Assert.Equal(8L, Convert.ToInt64(Host.Scalar("SELECT COUNT(*) FROM rptPreguntas WHERE ReportId = @p0", id)));
            // The eight parameters mirror the saved questions. @Valores is a comma-separated list
            // of parenthesised, quoted values. Its second entry matches nothing, so Single expects
            // exactly the one cancelled voucher back.
            var values = new Hashtable { { "@FINI", "2024-01-01" }, { "@FFINAL", "2024-12-31" }, { "@Origen", "Clientes" }, { "@ChkRangoFecha", 0 }, { "@BusquedaPor", "UUID" },
                { "@USR", "ADM" }, { "@CampoFecha", "FechaTimbrado" }, { "@Valores", "('11111111-AAAA-4000-8000-000000000001') ,('X')" } };
            DataTable rows = SqlHelper.GetTableFromStoredProcedure("usp_RPT_BUSQUEDAAVANZADACOMPROBANTESIMPORTADOS", values, GLOBAL.CONFIG.SystemConnectionString);
            Assert.Equal(1, Convert.ToInt32(rows.Rows.Cast<DataRow>().Single()["CANCELADO"]));
        }

        [Fact]
        public void StoredSearchIsNotRewrittenWhenActualizarPorChkIsOff()
        {
            // A stored definition whose ActualizarPorChk is 0 must be returned as it is. This row
            // is the newest insert, so MAX(Id) finds it.
            Host.Scalar("INSERT INTO rptReportes (Name, Description, ReportType, SQLStatement, ActualizarPorChk) VALUES ('BusquedaAvanzadaComprobantesImportadosSAT', 'propia', 1, 'SELECT 1;', 0)");
            int stored = Convert.ToInt32(Host.Scalar("SELECT MAX(Id) FROM rptReportes"));
            Assert.Equal(stored, new CLS_Reports_BAL().GetOrCreateBusquedaAvanzada());
            // The SQL text is unchanged, which shows GetOrCreateBusquedaAvanzada did not rewrite
            // the row.
            Assert.Equal("SELECT 1;", Host.Scalar("SELECT SQLStatement FROM rptReportes WHERE Id = @p0", stored));
        }

        [Fact]
        public void AuditReportListsRegisteredAndUnregisteredSatVouchers()
        {
            const string registered = "11111111-AAAA-4000-8000-000000000001", missing = "22222222-AAAA-4000-8000-000000000002";
            // The registered UUID is in both gMaestraSAT and gMaestra, while the missing one is
            // only in gMaestraSAT and has an omission row. The Clientes voucher is left out by
            // @ORIGEN, which is why two rows are expected.
            Host.Voucher("gMaestraSAT", registered, origen: "Proveedores");
            Host.Voucher("gMaestraSAT", missing, origen: "Proveedores");
            Host.Voucher("gMaestraSAT", "33333333-AAAA-4000-8000-000000000003", origen: "Clientes");
            Host.Voucher("gMaestra", registered, origen: "Proveedores");
            Host.Scalar("INSERT INTO gMaestraObservaciones (UUID, Observacion) VALUES (@p0, 'Revisado')", registered);
            Host.Scalar("INSERT INTO Aud_ComprobanteOmitido (UUID, Motivo) VALUES (@p0, 'Duplicado')", missing);
            new CLS_Reports_BAL().GetOrCreateReporteAuditoriaFenreVik();
            var values = new Hashtable { { "@FHINICIO", "2024-03-01" }, { "@FHFIN", "2024-03-31" }, { "@PORFECHATIMBRADO", 1 }, { "@ORIGEN", "Proveedores" } };
            DataTable rows = SqlHelper.GetTableFromStoredProcedure("usp_RPT_AUDITANET_AUDITORIA_FENREVIK", values, GLOBAL.CONFIG.SystemConnectionString);
            Assert.Equal(2, rows.Rows.Count);
            // DataTable.Select takes a filter expression, so the UUID is quoted inside it. Single
            // fails if either UUID is absent or repeated.
            DataRow r1 = rows.Select("UUID='" + registered + "'").Single(), r2 = rows.Select("UUID='" + missing + "'").Single();
            Assert.Equal(1, Convert.ToInt32(r1["REGISTRADO"]));
            Assert.Contains("Revisado", Convert.ToString(r1["OBSERVACIONES"]));
            Assert.Equal(0, Convert.ToInt32(r2["REGISTRADO"]));
            Assert.Equal(1, Convert.ToInt32(r2["OMITIDO"]));
        }
    }
}
