// Test helpers: the screens run on one UI thread, as under the host platform; the tests drive them from the
// test thread, answer their modal dialogs (Mono's message box and common dialogs) and fill the MariaDB
// database that GLOBAL.CONFIG names (env AUDITANET_CONNECTION, set by test.sh).
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.BusinessLayer;
using LORVAVEX.PROCNASA.Security.EntityObjects;
using MySqlConnector;

namespace AuditaNETFenreVik.Tests
{
    public static class Host
    {
        /// <summary>
        /// A hidden form whose thread runs the message loop. Every Get, Do and Post goes through
        /// its Invoke or BeginInvoke.
        /// </summary>
        static readonly Form ui;

        static Host()
        {
            // The working directory is set to the startup path, so relative paths used by the
            // screens resolve there.
            Directory.SetCurrentDirectory(Application.StartupPath);
            GLOBAL.CONFIG = new CLS_Config99 { SystemConnectionString = Environment.GetEnvironmentVariable("AUDITANET_CONNECTION") };
            // The initials ADM match the @USR value the report test passes to the search
            // procedure.
            GLOBAL.gUsuario = new CLS_UsuarioInfo { Iniciales = "ADM" };
            var ready = new ManualResetEventSlim();
            Form host = null;
            // Reading Handle forces the window to be created before ready is set, so Invoke works
            // at once. IsBackground lets the test process exit while Application.Run is still
            // looping.
            var thread = new Thread(() => { host = new Form(); IntPtr handle = host.Handle; ready.Set(); Application.Run(); }) { IsBackground = true };
            // WinForms needs an STA thread for its common dialogs and clipboard.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            ui = host;
        }

        /// <summary>
        /// Get and Do block until the UI thread has run the delegate. Post returns at once; it is
        /// used when the handler will open a modal dialog the test must answer.
        /// </summary>
        public static T Get<T>(Func<T> f) => (T)ui.Invoke(f);
        public static void Do(Action a) => ui.Invoke(a);
        public static void Post(Action a) => ui.BeginInvoke(a);

        /// <summary>
        /// The condition is evaluated on the UI thread every 50 ms. After the given seconds, 30 by
        /// default, a TimeoutException names what was awaited.
        /// </summary>
        public static void Until(Func<bool> condition, string what, int seconds = 30)
        {
            var watch = Stopwatch.StartNew();
            while (!Get(condition))
            {
                if (watch.Elapsed.TotalSeconds > seconds)
                    throw new TimeoutException("Esperando: " + what);
                Thread.Sleep(50);
            }
        }

        /// <summary>The newest visible open form whose type is named so (MessageBoxForm, DialogForm, xANV100010...).</summary>
        public static Form Dialog(string typeName)
        {
            Form found = null;
            // OpenForms lists forms in the order they opened, so LastOrDefault picks the newest.
            // Requiring Visible stops a box that is already closing from being found again.
            Until(() => (found = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == typeName && f.Visible)) != null, typeName);
            return found;
        }

        /// <summary>Waits for a message box, answers it and returns its text.</summary>
        public static string Answer(DialogResult result = DialogResult.OK)
        {
            Form box = Dialog("MessageBoxForm");
            // The message text is read from the box's private field.
            string text = Get(() => (string)Field(box, "msgbox_text"));
            // Setting DialogResult closes a modal form. Waiting until it is hidden keeps the next
            // Answer from finding this same box.
            Do(() => box.DialogResult = result);
            Until(() => !box.Visible, "cerrar el mensaje");
            return text;
        }

        /// <summary>Answers the open folder or file dialog with a path, as if chosen and accepted.</summary>
        public static void Choose(string path)
        {
            Form form = Dialog("DialogForm");
            Do(() =>
            {
                // The dialog form keeps the common dialog in its owner field. A folder browser is
                // accepted by setting its path and result; a file dialog gets the path typed in
                // and its open or save button pressed.
                object dialog = Field(form, "owner");
                if (dialog is FolderBrowserDialog folder)
                {
                    folder.SelectedPath = path;
                    form.DialogResult = DialogResult.OK;
                    return;
                }
                Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Field<Button>(dialog, "openSaveButton").PerformClick();
            });
        }

        public static void Click(Form screen, string button) => Post(() => Field<BarItem>(screen, button).PerformClick());

        public static object Field(object target, string name)
        {
            // The class hierarchy is walked because GetField does not return private fields
            // declared in base classes. If no type has the field, MissingFieldException is thrown.
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return f.GetValue(target);
            }
            throw new MissingFieldException(name);
        }

        public static T Field<T>(object target, string name) => (T)Field(target, name);

        public static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);

        public static string TempFolder()
        {
            // A new GUID-named folder is made on each call, so tests never see one another's
            // files.
            string folder = Path.Combine(Path.GetTempPath(), "auditanet-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        // Database.

        public static DataTable Query(string sql, params object[] values)
        {
            using (var cn = new MySqlConnection(GLOBAL.CONFIG.SystemConnectionString))
            using (var cmd = Command(cn, sql, values))
            {
                var table = new DataTable();
                // Load reads every row before the connection is disposed. The table stays usable
                // after the method returns.
                table.Load(cmd.ExecuteReader());
                return table;
            }
        }

        public static object Scalar(string sql, params object[] values)
        {
            using (var cn = new MySqlConnection(GLOBAL.CONFIG.SystemConnectionString))
            using (var cmd = Command(cn, sql, values))
                return cmd.ExecuteScalar();
        }

        static MySqlCommand Command(MySqlConnection cn, string sql, object[] values)
        {
            // The connection is opened here, so callers only need to dispose it.
            cn.Open();
            var cmd = new MySqlCommand(sql, cn);
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            return cmd;
        }

        /// <summary>Empties what the tests write and restores the default settings and permissions.</summary>
        public static void Reset()
        {
            foreach (string table in new[] { "gMaestra", "gMaestraSAT", "gMaestraObservaciones", "Aud_ComprobanteOmitido", "gAgrupaciones", "eBookQRCode", "sysFileAttach", "sysSessionVars", "cfgAddOnsInstalados", "sysBitacora" })
                Scalar("TRUNCATE TABLE " + table);
            Scalar("DELETE FROM rptPreguntas WHERE ReportId IN (SELECT Id FROM rptReportes WHERE Name LIKE 'Busqueda%' OR Name LIKE 'AuditaNet%')");
            Scalar("DELETE FROM rptReportes WHERE Name LIKE 'Busqueda%' OR Name LIKE 'AuditaNet%'");
            Scalar("UPDATE cfgConfiguracionGeneral SET ExportNameFormat = '', TipoFecha = 'Fecha de Timbrado'");
            Scalar("UPDATE segPermisosUsuario SET Permitido = 1");
        }

        /// <summary>Inserts a voucher into gMaestra or gMaestraSAT and returns its ID.</summary>
        public static int Voucher(string table, string uuid, string origen = "Clientes", string tipo = "ingreso", decimal total = 100m,
            string moneda = "MXN", decimal tipoCambio = 1m, bool cancelado = false, string rfcEmisor = "EMI010101AAA", string rfcReceptor = "REC010101BBB",
            string fecha = "2024-03-15", string acuse = null, int idPdf = 0)
        {
            // The total, the first four characters of the UUID and the issuer RFC are placed into
            // a minimal voucher XML. The seal text, the file names and the XML checks in the tests
            // come from this.
            string xml = string.Format("<cfdi:Comprobante xmlns:cfdi=\"http://www.sat.gob.mx/cfd/4\" Version=\"4.0\" Total=\"{0}\" Sello=\"SELLO{1}ABCDEFGH\"><cfdi:Emisor Rfc=\"{2}\"/></cfdi:Comprobante>",
                total, uuid.Substring(0, 4), rfcEmisor);
            // FechaFacturacion and FechaTimbrado both take @p2, and Total and Subtotal both take
            // @p6. Serie is always A and Folio is the UUID's first four characters.
            Scalar("INSERT INTO " + table + " (Origen, Serie, Folio, FechaFacturacion, FechaTimbrado, RFCEmisor, RazonSocialEmisor, RFCReceptor, RazonSocialReceptor, UUID, Total, Subtotal, Iva, Moneda, TipoCambio, Version, TipoComprobante, Cancelado, XML, AcuseCancelado, IdPDF) " +
                "VALUES (@p0, 'A', @p1, @p2, @p2, @p3, 'Emisor SA', @p4, 'Receptor SA', @p5, @p6, @p6, 0, @p7, @p8, '4.0', @p9, @p10, @p11, @p12, @p13)",
                origen, uuid.Substring(0, 4), fecha, rfcEmisor, rfcReceptor, uuid, total, moneda, tipoCambio, tipo, cancelado, xml, acuse, idPdf);
            // Each voucher is inserted on its own just before this query, so MAX(ID) is the row
            // just written.
            return Convert.ToInt32(Scalar("SELECT MAX(ID) FROM " + table));
        }
    }
}
