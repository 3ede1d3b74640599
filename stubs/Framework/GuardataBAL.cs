// Stand-in for the maker's Guardata satellite business layer (LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer):
// vouchers of gMaestra (the AuditaNET ..._SAT_BAL classes derive from these and read gMaestraSAT), their
// settings, groupings, the log, the SAT status answers and the addenda of a CFDI.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer
{
    /// <summary>Base of the satellites' business classes: a connection string and the voucher table.</summary>
    public abstract class CLS_SatelliteBALBase
    {
        private string _cs;

        /// <summary>Defaults to GLOBAL.CONFIG.SystemConnectionString.</summary>
        public string ConnectionString
        {
            get => string.IsNullOrEmpty(_cs) ? GLOBAL.CONFIG?.SystemConnectionString : _cs;
            set => _cs = value;
        }

        /// <summary>Logical name of the voucher table: gMaestra (Guardata) or gMaestraSAT (AuditaNET).</summary>
        protected virtual string MaestraTable => "gMaestra";

        /// <summary>The physical table of a logical name (gTablasCabecera), checked to be a plain identifier.</summary>
        protected string Table(string logicalName) =>
            Db.CheckIdentifier(new CLS_MAESTRA { ConnectionString = ConnectionString }.GetHeaderTableName(logicalName));
    }

    public class CLS_gMaestraBAL : CLS_SatelliteBALBase
    {
        /// <summary>The stored XML of the voucher with this UUID ("" when none).</summary>
        public string GetGenericXML(string uuid) =>
            Db.Str(Db.Scalar(ConnectionString, $"SELECT XML FROM `{Table(MaestraTable)}` WHERE UUID = @u ORDER BY ID LIMIT 1", "@u", uuid));

        /// <summary>The stored XML of the voucher with this ID ("" when none).</summary>
        public string GetXML(int id) =>
            Db.Str(Db.Scalar(ConnectionString, $"SELECT XML FROM `{Table(MaestraTable)}` WHERE ID = @id", "@id", id));

        /// <summary>The stored cancellation receipt of the voucher ("" when none).</summary>
        public string GetAcuseCancelado(int id) =>
            Db.Str(Db.Scalar(ConnectionString, $"SELECT AcuseCancelado FROM `{Table(MaestraTable)}` WHERE ID = @id", "@id", id));

        /// <summary>The stored voucher with this ID (null when absent); XML and AcuseCancelado stay null, so Save keeps them.</summary>
        public CLS_gMaestraInfo GetEntityObject(int id)
        {
            DataTable t = Db.Query(ConnectionString, $"SELECT * FROM `{Table(MaestraTable)}` WHERE ID = @id", "@id", id);
            if (t.Rows.Count == 0) return null;
            DataRow r = t.Rows[0];
            string S(string c) => r[c] as string;
            double D(string c) => r[c] == DBNull.Value ? 0 : Convert.ToDouble(r[c]);
            DateTime F(string c) => r[c] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(r[c]);
            return new CLS_gMaestraInfo
            {
                ID = id, Origen = S("Origen"), Serie = S("Serie"), Folio = S("Folio"), FechaFacturacion = F("FechaFacturacion"),
                FechaGeneracionPoliza = F("FechaGeneracionPoliza"), FechaTimbrado = F("FechaTimbrado"), FechaPago = F("FechaPago"),
                RFCEmisor = S("RFCEmisor"), RazonSocialEmisor = S("RazonSocialEmisor"), RFCReceptor = S("RFCReceptor"),
                RazonSocialReceptor = S("RazonSocialReceptor"), uuid = S("UUID"), MontoPago = D("MontoPago"), Descuento = D("Descuento"),
                Total = D("Total"), Subtotal = D("Subtotal"), Iva = D("Iva"), Moneda = S("Moneda"), TipoDeCambio = D("TipoCambio"),
                VersionCFDI = S("Version"), FormaDePago = S("FormaDePago"), MetodoDePago = S("MetodoDePago"), AgrupacionId = Db.Int(r["AgrupacionId"]),
                TipoComprobante = S("TipoComprobante"), Cancelado = Db.Bool(r["Cancelado"]), Informacion = S("Informacion"), IsValid = Db.Bool(r["IsValid"]),
                Año = Db.Int(r["Anio"]), Mes = Db.Int(r["Mes"]), CanceladoContabilizado = Db.Bool(r["CanceladoContabilizado"]), ClaveNomina = S("ClaveNomina"),
                IdPDF = Db.Int(r["IdPDF"]), PeriodicidadPago = S("PeriodicidadPago"), PolizaGenerada = Db.Bool(r["PolizaGenerada"]),
                TipoNomina = S("TipoNomina"), ISHPorcentaje = D("ISHPorcentaje"), ISHImporte = D("ISHImporte"), Observaciones1 = S("Observaciones1"),
                Observaciones2 = S("Observaciones2"), Observaciones3 = S("Observaciones3"), Observaciones4 = S("Observaciones4"),
                Observaciones5 = S("Observaciones5"), FechaCambioEstatus = F("FechaCambioEstatus")
            };
        }

        /// <summary>
        /// File name (without extension) for an exported voucher. <paramref name="format"/> holds {Field} or
        /// {Field:format} tokens naming columns of the voucher table (case-insensitive, e.g.
        /// "{RFCEmisor}_{Serie}{Folio}" or "{FechaTimbrado:yyyyMM}_{UUID}"), filled from the stored voucher
        /// (found by ID, else by UUID), else from the info's property of that name. Unknown tokens become empty;
        /// characters not allowed in file names become '_'. An empty format, or an empty result, gives the UUID.
        /// </summary>
        public string GetMaestraOutputFileName(CLS_gMaestraInfo info, string format)
        {
            if (info == null) throw new ArgumentNullException(nameof(info));
            string uuid = info.uuid ?? string.Empty;
            if (string.IsNullOrWhiteSpace(format))
                return CleanFileName(uuid);

            DataTable t = info.ID > 0
                ? Db.Query(ConnectionString, $"SELECT * FROM `{Table(MaestraTable)}` WHERE ID = @id", "@id", info.ID)
                : Db.Query(ConnectionString, $"SELECT * FROM `{Table(MaestraTable)}` WHERE UUID = @u ORDER BY ID LIMIT 1", "@u", uuid);
            DataRow row = t.Rows.Count > 0 ? t.Rows[0] : null;

            string name = Regex.Replace(format, @"\{([^{}:]+)(?::([^{}]*))?\}", m =>
            {
                string field = m.Groups[1].Value.Trim();
                string fmt = m.Groups[2].Success ? m.Groups[2].Value : null;
                object value = null;
                if (row != null && row.Table.Columns.Contains(field))
                    value = row[field];
                else
                {
                    PropertyInfo p = typeof(CLS_gMaestraInfo).GetProperty(field,
                        BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    if (p != null) value = p.GetValue(info);
                }
                return FormatValue(value, fmt);
            });
            name = CleanFileName(name.Trim());
            return string.IsNullOrWhiteSpace(name) ? CleanFileName(uuid) : name;
        }

        /// <summary>Stores the voucher's cancelled flag, information and status-change date. True when a row changed.</summary>
        public bool CancelOnSatellite(CLS_gMaestraInfo info, CLS_gMaestraInfo.FieldNames fields)
        {
            if (info == null) return false;
            return Db.Execute(ConnectionString,
                $"UPDATE `{Table(MaestraTable)}` SET Cancelado = @c, Informacion = @i, FechaCambioEstatus = @f " +
                (info.ID > 0 ? "WHERE ID = @id" : "WHERE UUID = @u"),
                "@c", info.Cancelado, "@i", info.Informacion, "@f",
                Db.DbDate(info.FechaCambioEstatus == DateTime.MinValue ? DateTime.Now : info.FechaCambioEstatus),
                "@id", info.ID, "@u", info.uuid) > 0;
        }

        /// <summary>Clears the accounting-entry mark (PolizaGenerada, FechaGeneracionPoliza) of the vouchers with these IDs.</summary>
        public bool DesmarcarPoliza(List<string> ids)
        {
            int changed = 0;
            foreach (string s in ids ?? new List<string>())
                if (int.TryParse(s, out int id))
                    changed += Db.Execute(ConnectionString,
                        $"UPDATE `{Table(MaestraTable)}` SET PolizaGenerada = 0, FechaGeneracionPoliza = NULL WHERE ID = @id", "@id", id);
            return changed > 0;
        }

        /// <summary>
        /// Updates the voucher (ID &gt; 0) or inserts it (ID &lt;= 0, the new ID is set on the info); returns its ID.
        /// XML and AcuseCancelado are kept when the info's are null. The connection/transaction may be null.
        /// </summary>
        public int Save(CLS_gMaestraInfo info, IDbConnection connection, IDbTransaction transaction)
        {
            if (info == null) throw new ArgumentNullException(nameof(info));
            var values = new List<KeyValuePair<string, object>>
            {
                V("Origen", info.Origen ?? string.Empty), V("Serie", info.Serie), V("Folio", info.Folio),
                V("FechaFacturacion", Db.DbDate(info.FechaFacturacion)), V("FechaGeneracionPoliza", Db.DbDate(info.FechaGeneracionPoliza)),
                V("FechaTimbrado", Db.DbDate(info.FechaTimbrado)), V("FechaPago", Db.DbDate(info.FechaPago)),
                V("RFCEmisor", info.RFCEmisor), V("RazonSocialEmisor", info.RazonSocialEmisor), V("RFCReceptor", info.RFCReceptor),
                V("RazonSocialReceptor", info.RazonSocialReceptor), V("UUID", info.uuid), V("MontoPago", info.MontoPago),
                V("Descuento", info.Descuento), V("Total", info.Total), V("Subtotal", info.Subtotal), V("Iva", info.Iva),
                V("Moneda", info.Moneda), V("TipoCambio", info.TipoDeCambio), V("Version", info.VersionCFDI),
                V("FormaDePago", info.FormaDePago), V("MetodoDePago", info.MetodoDePago), V("AgrupacionId", info.AgrupacionId),
                V("TipoComprobante", info.TipoComprobante), V("Cancelado", info.Cancelado), V("Informacion", info.Informacion),
                V("IsValid", info.IsValid), V("Anio", info.Año), V("Mes", info.Mes), V("CanceladoContabilizado", info.CanceladoContabilizado),
                V("ClaveNomina", info.ClaveNomina), V("IdPDF", info.IdPDF), V("PeriodicidadPago", info.PeriodicidadPago),
                V("PolizaGenerada", info.PolizaGenerada), V("TipoNomina", info.TipoNomina), V("ISHPorcentaje", info.ISHPorcentaje),
                V("ISHImporte", info.ISHImporte), V("Observaciones1", info.Observaciones1), V("Observaciones2", info.Observaciones2),
                V("Observaciones3", info.Observaciones3), V("Observaciones4", info.Observaciones4), V("Observaciones5", info.Observaciones5),
                V("FechaCambioEstatus", Db.DbDate(info.FechaCambioEstatus)), V("XML", info.XML), V("AcuseCancelado", info.AcuseCancelado)
            };
            var pairs = new List<object>();
            foreach (var kv in values) { pairs.Add("@" + kv.Key); pairs.Add(kv.Value); }
            string table = Table(MaestraTable);

            if (info.ID > 0)
            {
                var sets = new List<string>();
                foreach (var kv in values)
                    sets.Add(kv.Key == "XML" || kv.Key == "AcuseCancelado"
                        ? $"{kv.Key} = COALESCE(@{kv.Key}, {kv.Key})" : $"{kv.Key} = @{kv.Key}");
                pairs.Add("@ID"); pairs.Add(info.ID);
                Db.Execute(ConnectionString, $"UPDATE `{table}` SET {string.Join(", ", sets)} WHERE ID = @ID", pairs.ToArray());
                return info.ID;
            }

            var cols = new List<string>();
            var pars = new List<string>();
            foreach (var kv in values) { cols.Add(kv.Key); pars.Add("@" + kv.Key); }
            using (var cn = Db.Open(ConnectionString))
            using (var cmd = Db.Command(cn, $"INSERT INTO `{table}` ({string.Join(", ", cols)}) VALUES ({string.Join(", ", pars)})", pairs.ToArray()))
            {
                cmd.ExecuteNonQuery();
                info.ID = (int)cmd.LastInsertedId;
            }
            return info.ID;
        }

        private static KeyValuePair<string, object> V(string column, object value) => new KeyValuePair<string, object>(column, value);

        private static string FormatValue(object value, string fmt)
        {
            if (value == null || value == DBNull.Value) return string.Empty;
            if (value is DateTime d) return d == DateTime.MinValue ? string.Empty : d.ToString(fmt ?? "yyyy-MM-dd", CultureInfo.InvariantCulture);
            if (value is bool b) return b ? "1" : "0";
            if (value is IFormattable f) return f.ToString(fmt, CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static string CleanFileName(string name)
        {
            foreach (char c in Path.GetInvalidFileNameChars()) name = name.Replace(c, '_');
            return name.Replace('\\', '_').Replace('/', '_').Replace(':', '_');
        }
    }

    public class CLS_gComprobanteBAL : CLS_SatelliteBALBase
    {
        /// <summary>The voucher with this ID (null when absent); SelloCFD comes from its XML's Comprobante/@Sello, else column SelloCFD.</summary>
        public CLS_gComprobanteInfo GetEntityObject(int id)
        {
            DataTable t = Db.Query(ConnectionString,
                $"SELECT ID, UUID, Version, Total, XML, SelloCFD FROM `{Table(MaestraTable)}` WHERE ID = @id", "@id", id);
            if (t.Rows.Count == 0) return null;
            DataRow r = t.Rows[0];
            var info = new CLS_gComprobanteInfo
            {
                ID = Db.Int(r["ID"]), UUID = Db.Str(r["UUID"]), Version = Db.Str(r["Version"]),
                Total = r["Total"] == DBNull.Value ? 0 : Convert.ToDouble(r["Total"]), XML = Db.Str(r["XML"])
            };
            info.SelloCFD = SealFromXml(info.XML);
            if (string.IsNullOrEmpty(info.SelloCFD)) info.SelloCFD = Db.Str(r["SelloCFD"]);
            return info;
        }

        private static string SealFromXml(string xml)
        {
            if (string.IsNullOrWhiteSpace(xml)) return string.Empty;
            try
            {
                var doc = new XmlDocument { XmlResolver = null };
                doc.LoadXml(xml);
                XmlElement root = doc.DocumentElement;
                if (root == null || root.LocalName != "Comprobante") return string.Empty;
                string seal = root.GetAttribute("Sello");
                return string.IsNullOrEmpty(seal) ? root.GetAttribute("sello") : seal;
            }
            catch (XmlException)
            {
                return string.Empty;
            }
        }
    }

    /// <summary>Payroll receipts of Guardata (no member is called by the screens).</summary>
    public class CLS_ReciboBAL : CLS_SatelliteBALBase
    {
    }

    /// <summary>Voucher groups of Guardata (no member is called by the screens).</summary>
    public class CLS_GruposComprobantesBAL : CLS_SatelliteBALBase
    {
    }

    /// <summary>Names of voucher groups of Guardata (no member is called by the screens).</summary>
    public class CLS_GruposNombresBAL : CLS_SatelliteBALBase
    {
    }

    public class CLS_AgrupacionesBAL : CLS_SatelliteBALBase
    {
        /// <summary>The groupings (table gAgrupaciones, shared by both satellites), by ID.</summary>
        public List<CLS_AgrupacionesInfo> GetEntityObjects()
        {
            var list = new List<CLS_AgrupacionesInfo>();
            foreach (DataRow r in Db.Query(ConnectionString, $"SELECT ID, Nombre FROM `{Table("gAgrupaciones")}` ORDER BY ID").Rows)
                list.Add(new CLS_AgrupacionesInfo { ID = Db.Int(r["ID"]), Nombre = Db.Str(r["Nombre"]) });
            return list;
        }
    }

    public class CLS_GeneralConfigBAL : CLS_SatelliteBALBase
    {
        /// <summary>Guardata's settings (row 'GUARDATA' of cfgConfiguracionGeneral); defaults when the row is missing.</summary>
        public CLS_GeneralConfigInfo GetGeneralConfig()
        {
            DataRow r = ReadSettings(ConnectionString, "GUARDATA");
            var info = new CLS_GeneralConfigInfo();
            if (r == null) return info;
            info.IDProyEspirit = Db.Str(r["IDProyEspirit"]);
            info.ExportNameFormat = Db.Str(r["ExportNameFormat"]);
            info.ImportarEspirit = Db.Bool(r["ImportarEspirit"]);
            info.MostrarImpuestos = Db.Bool(r["MostrarImpuestos"]);
            info.MostrarImpuestosDet = Db.Bool(r["MostrarImpuestosDet"]);
            info.MostrarImpuestosSum = Db.Bool(r["MostrarImpuestosSum"]);
            info.TipoMigracion = Db.Int(r["TipoMigracion"]);
            info.TipoFecha = Db.Str(r["TipoFecha"]);
            return info;
        }

        internal static DataRow ReadSettings(string connectionString, string satellite)
        {
            DataTable t = Db.Query(connectionString,
                "SELECT IDProyEspirit, ExportNameFormat, ImportarEspirit, MostrarImpuestos, MostrarImpuestosDet, " +
                "MostrarImpuestosSum, TipoMigracion, TipoFecha FROM cfgConfiguracionGeneral WHERE Satelite = @s", "@s", satellite);
            return t.Rows.Count > 0 ? t.Rows[0] : null;
        }
    }

    /// <summary>The log ("bitácora") of Guardata.</summary>
    public class CLS_BitacoraBAL
    {
        /// <summary>Adds a log row (table sysBitacora, Satelite 'GUARDATA', user GLOBAL.gUsuario).</summary>
        public static void PushBitacora(string proceso, string archivo, string referencia, int registros,
            string mensaje, string origen, string observaciones)
        {
            Push("GUARDATA", proceso, archivo, referencia, registros, mensaje, origen, observaciones);
        }

        internal static void Push(string satellite, string proceso, string archivo, string referencia, int registros,
            string mensaje, string origen, string observaciones)
        {
            Db.Execute(null,
                "INSERT INTO sysBitacora (Satelite, Usuario, Proceso, Archivo, Referencia, Registros, Mensaje, Origen, Observaciones) " +
                "VALUES (@s, @u, @p, @a, @r, @n, @m, @o, @x)",
                "@s", satellite, "@u", GLOBAL.gUsuario?.Iniciales, "@p", proceso, "@a", archivo, "@r", referencia,
                "@n", registros, "@m", mensaje, "@o", origen, "@x", observaciones);
        }
    }

    /// <summary>Stand-in for the SAT's CFDI status service: answers from table satEstatusCFDI.</summary>
    public class CLS_ComprobanteBAL
    {
        /// <summary>"VIGENTE" or "CANCELADO" as stored for the UUID (and, when stored, the same RFCs); else "No Encontrado".</summary>
        public string EstatusAnteSAT(string rfcEmisor, string rfcReceptor, double total, string uuid)
        {
            string estado = Db.Str(Db.Scalar(null,
                "SELECT Estado FROM satEstatusCFDI WHERE UUID = @u " +
                "AND (COALESCE(RFCEmisor, '') = '' OR RFCEmisor = @e) AND (COALESCE(RFCReceptor, '') = '' OR RFCReceptor = @r)",
                "@u", uuid, "@e", rfcEmisor, "@r", rfcReceptor)).Trim().ToUpperInvariant();
            return estado.Length == 0 ? "No Encontrado" : estado;
        }
    }

    /// <summary>Reads CFDI XML.</summary>
    public class CLS_IoXMLBAL
    {
        /// <summary>The Addenda element of the CFDI (any namespace), or null.</summary>
        public XmlNode GetAddendaNode(string xml)
        {
            if (string.IsNullOrWhiteSpace(xml)) return null;
            var doc = new XmlDocument { XmlResolver = null };
            doc.LoadXml(xml);
            foreach (XmlNode n in doc.DocumentElement.ChildNodes)
                if (n.NodeType == XmlNodeType.Element && n.LocalName == "Addenda")
                    return n;
            return null;
        }
    }
}
