// Stand-in for the host's services used by the screens: QR codes of vouchers (CLS_QRCodeBAL), user
// permissions (CLS_PermissionBAL), installed add-ons (CLS_AppExtAssemblyBookConfig), file attachments
// (CLS_FileAttach), SINF session variables (CLS_SESS_VARS), projects and the licence server (which always
// refuses) and the Espirit export checks. Each reads or writes its table in MariaDB (see stubs/db/schema.sql).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.BusinessLayer;
using LORVAVEX.PROCNASA.Core.EntityObjects;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer
{
    public class CLS_QRCodeBAL
    {
        /// <summary>
        /// Stores the voucher's SAT verification text under (bookId, id), replacing an earlier one:
        /// CFDI 3.3/4.0: "https://verificacfdi.facturaelectronica.sat.gob.mx/default.aspx?id=UUID&amp;re=RFC&amp;rr=RFC&amp;tt=TOTAL&amp;fe=LAST8",
        /// CFDI 3.2: "?re=RFC&amp;rr=RFC&amp;tt=0000000000.000000&amp;id=UUID". TOTAL is the stored voucher's Total
        /// (book 98 = gMaestra, 99 = gMaestraSAT) when found, else the absolute value of <paramref name="total"/>
        /// (the screens pass an amount already converted to MXN and signed); LAST8 = last 8 characters of the seal.
        /// </summary>
        public void BuildAndInsertQRCode(int bookId, int id, double total, double tipoCambio, string version, string sello,
            string rfcEmisor, string rfcReceptor, string uuid, int qrType)
        {
            double amount = Math.Abs(total);
            string table = bookId == 98 ? "gMaestra" : bookId == 99 ? "gMaestraSAT" : null;
            if (table != null)
            {
                table = Db.CheckIdentifier(new eBOOK.DataLayer.CLS_MAESTRA().GetHeaderTableName(table));
                object stored = Db.Scalar(null, $"SELECT Total FROM `{table}` WHERE ID = @id", "@id", id);
                if (stored != null) amount = Convert.ToDouble(stored, CultureInfo.InvariantCulture);
            }
            string seal = sello ?? string.Empty;
            string last8 = seal.Length > 8 ? seal.Substring(seal.Length - 8) : seal;
            string text = (version ?? string.Empty).Trim().StartsWith("3.2")
                ? string.Format(CultureInfo.InvariantCulture, "?re={0}&rr={1}&tt={2:0000000000.000000}&id={3}", rfcEmisor, rfcReceptor, amount, uuid)
                : string.Format(CultureInfo.InvariantCulture,
                    "https://verificacfdi.facturaelectronica.sat.gob.mx/default.aspx?id={0}&re={1}&rr={2}&tt={3:0.######}&fe={4}",
                    uuid, rfcEmisor, rfcReceptor, amount, last8);
            DeleteQRCode(bookId, id);
            Db.Execute(null, "INSERT INTO eBookQRCode (BookId, IdSec, QRText) VALUES (@b, @i, @t)", "@b", bookId, "@i", id, "@t", text);
        }

        /// <summary>Removes the QR code stored under (bookId, id).</summary>
        public void DeleteQRCode(int bookId, int id)
        {
            Db.Execute(null, "DELETE FROM eBookQRCode WHERE BookId = @b AND IdSec = @i", "@b", bookId, "@i", id);
        }

        /// <summary>Removes the QR codes stored under bookId for each id of a comma-separated list ("12,15,40").</summary>
        public void DeleteQRCode(int bookId, string idList)
        {
            foreach (string part in (idList ?? string.Empty).Split(','))
                if (int.TryParse(part.Trim(), out int id))
                    DeleteQRCode(bookId, id);
        }
    }

    /// <summary>Permissions of GLOBAL.gUsuario (table segPermisosUsuario).</summary>
    public class CLS_PermissionBAL
    {
        /// <summary>[0] access, [1] validate against the SAT, [2] Clientes, [3] Proveedores, [4] Recibos de Nómina.</summary>
        public bool[] GetUserPermissionsOverGuardata() => Read("GUARDATA", 5);

        /// <summary>[0] Clientes, [1] Proveedores, [2] Recibos de Nómina.</summary>
        public bool[] GetUserPermissionsOverAuditaNet() => Read("AUDITANET", 3);

        private static bool[] Read(string satellite, int count)
        {
            var result = new bool[count];
            foreach (DataRow r in Db.Query(null,
                "SELECT Permiso, Permitido FROM segPermisosUsuario WHERE Iniciales = @u AND Satelite = @s",
                "@u", GLOBAL.gUsuario?.Iniciales ?? string.Empty, "@s", satellite).Rows)
            {
                int i = Db.Int(r["Permiso"]);
                if (i >= 0 && i < count) result[i] = Db.Bool(r["Permitido"]);
            }
            return result;
        }
    }

    /// <summary>The host's installed add-ons (table cfgAddOnsInstalados).</summary>
    public static class CLS_AppExtAssemblyBookConfig
    {
        public static List<string> GetInstalledAssemblies(CLS_Config99 config)
        {
            var list = new List<string>();
            foreach (DataRow r in Db.Query(config?.SystemConnectionString, "SELECT Nombre FROM cfgAddOnsInstalados ORDER BY Nombre").Rows)
                list.Add(Db.Str(r["Nombre"]));
            return list;
        }
    }
}

namespace LORVAVEX.PROCNASA.Core.EntityObjects
{
    /// <summary>A file attached to a record (table sysFileAttach).</summary>
    public class CLS_FileAttachInfo
    {
        public int Id { get; set; }
        public int IdSec { get; set; }
        public string ProgramSec { get; set; }
        public string FileName { get; set; }
        public byte[] FileData { get; set; }
        public string ContentType { get; set; }
        public DateTime AttachDate { get; set; }
    }
}

namespace LORVAVEX.PROCNASA.BusinessLayer
{
    /// <summary>File attachments (table sysFileAttach).</summary>
    public class CLS_FileAttach
    {
        private string _cs;

        /// <summary>Defaults to GLOBAL.CONFIG.SystemConnectionString.</summary>
        public string ConnectionString
        {
            get => string.IsNullOrEmpty(_cs) ? GLOBAL.CONFIG?.SystemConnectionString : _cs;
            set => _cs = value;
        }

        /// <summary>The attachment with this id (with its bytes when <paramref name="withData"/>), or null.</summary>
        public CLS_FileAttachInfo GetFileAttach(int id, bool withData)
        {
            DataTable t = Db.Query(ConnectionString,
                "SELECT Id, IdSec, ProgramSec, FileName, " + (withData ? "FileData" : "NULL AS FileData") +
                ", ContentType, AttachDate FROM sysFileAttach WHERE Id = @id", "@id", id);
            if (t.Rows.Count == 0) return null;
            DataRow r = t.Rows[0];
            return new CLS_FileAttachInfo
            {
                Id = Db.Int(r["Id"]), IdSec = Db.Int(r["IdSec"]), ProgramSec = Db.Str(r["ProgramSec"]),
                FileName = Db.Str(r["FileName"]), FileData = r["FileData"] as byte[], ContentType = Db.Str(r["ContentType"]),
                AttachDate = r["AttachDate"] is DateTime d ? d : DateTime.MinValue
            };
        }

        /// <summary>Inserts (Id &lt;= 0) or updates the attachment; returns its id (also set on the info).</summary>
        public int Save(CLS_FileAttachInfo info)
        {
            if (info == null) throw new ArgumentNullException(nameof(info));
            object[] values =
            {
                "@s", info.IdSec, "@p", info.ProgramSec, "@n", info.FileName, "@d", info.FileData, "@c", info.ContentType,
                "@a", Db.DbDate(info.AttachDate), "@id", info.Id
            };
            if (info.Id > 0 && Db.Execute(ConnectionString,
                    "UPDATE sysFileAttach SET IdSec=@s, ProgramSec=@p, FileName=@n, FileData=@d, ContentType=@c, AttachDate=@a WHERE Id=@id",
                    values) > 0)
                return info.Id;
            using (var cn = Db.Open(ConnectionString))
            using (var cmd = Db.Command(cn,
                "INSERT INTO sysFileAttach (IdSec, ProgramSec, FileName, FileData, ContentType, AttachDate) VALUES (@s, @p, @n, @d, @c, @a)", values))
            {
                cmd.ExecuteNonQuery();
                info.Id = (int)cmd.LastInsertedId;
            }
            return info.Id;
        }
    }

    /// <summary>A project registered in the licence server.</summary>
    public class CLS_ProjectInfo
    {
        public int IdProject { get; set; }
        public string Name { get; set; }
        public string SystemConnectionString { get; set; }
        public string DbSystem { get; set; }
    }

    /// <summary>Projects of the host.</summary>
    public class CLS_Project
    {
        /// <summary>The configuration object of a project.</summary>
        public CLS_Config99 GetConnectionStringsObject(CLS_ProjectInfo project)
        {
            if (project == null) throw new ArgumentNullException(nameof(project));
            return new CLS_Config99 { SystemConnectionString = project.SystemConnectionString ?? string.Empty, DbSystem = project.DbSystem ?? string.Empty };
        }
    }

    /// <summary>Proxy of the maker's licence server. There is no licence server here: it always refuses.</summary>
    public class CLS_LicenseServiceProxy
    {
        /// <summary>Always false: no licence server is reachable.</summary>
        public bool LicenseServiceActive() => false;

        /// <summary>Always null: the licence server grants no project.</summary>
        public CLS_ProjectInfo GetProject(int idProject) => null;
    }
}

namespace LORVAVEX.MINETRA.Core.Globales
{
    /// <summary>Variables of a caller's (SINF's) session, written to table sysSessionVars of the given database.</summary>
    public class CLS_SESS_VARS
    {
        private string _cs;
        private bool _tableChecked;

        public CLS_SESS_VARS(string sessionId)
        {
            SessionId = sessionId ?? string.Empty;
        }

        public string SessionId { get; }

        /// <summary>The session's database; defaults to GLOBAL.CONFIG.SystemConnectionString.</summary>
        public string ConnectionString
        {
            get => string.IsNullOrEmpty(_cs) ? GLOBAL.CONFIG?.SystemConnectionString : _cs;
            set => _cs = value;
        }

        /// <summary>Sets (inserts or replaces) the variable <paramref name="name"/> of this session.</summary>
        public void putVar(string name, string value)
        {
            if (!_tableChecked)
            {
                // The session database may be another one than the system's: make sure the table exists there.
                Db.Execute(ConnectionString,
                    "CREATE TABLE IF NOT EXISTS sysSessionVars (SessionId VARCHAR(50) NOT NULL, VarName VARCHAR(100) NOT NULL, " +
                    "VarValue TEXT, FechaActualizacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP, PRIMARY KEY (SessionId, VarName)) " +
                    "DEFAULT CHARSET=utf8mb4");
                _tableChecked = true;
            }
            Db.Execute(ConnectionString,
                "INSERT INTO sysSessionVars (SessionId, VarName, VarValue, FechaActualizacion) VALUES (@s, @n, @v, NOW()) " +
                "ON DUPLICATE KEY UPDATE VarValue = VALUES(VarValue), FechaActualizacion = NOW()",
                "@s", SessionId, "@n", name, "@v", value);
        }
    }
}

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.FenreVik.BusinessLayer
{
    /// <summary>Checks of an Espirit database before an export.</summary>
    public class CLS_ExportarEspirit_BAL
    {
        /// <summary>True when a connection to the Espirit database opens.</summary>
        public bool VerificaConexionEspirit(string connectionString)
        {
            if (string.IsNullOrWhiteSpace(connectionString)) return false;
            try
            {
                using (Db.Open(connectionString)) return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>True when the Espirit database has no tables.</summary>
        public bool CompruebaBaseVaciaEspirit(string connectionString) =>
            Convert.ToInt64(Db.Scalar(connectionString,
                "SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = DATABASE()")) == 0;
    }
}
