// Stand-in for the maker's eBook report definitions: CLS_MAESTRA (logical -> header table names),
// CLS_ReportBAL / CLS_ReportInfo / CLS_ReportQuestionInfo (tables rptReportes and rptPreguntas; saving a
// definition re-creates its procedure usp_RPT_<NAME UPPER>, whose body is the report's SQLStatement).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer
{
    public class CLS_MAESTRA
    {
        private string _cs;

        /// <summary>Defaults to GLOBAL.CONFIG.SystemConnectionString.</summary>
        public string ConnectionString
        {
            get => string.IsNullOrEmpty(_cs) ? PROCNASA.GLOBAL.CONFIG?.SystemConnectionString : _cs;
            set => _cs = value;
        }

        /// <summary>The header table registered for <paramref name="name"/> in gTablasCabecera, else the name itself.</summary>
        public string GetHeaderTableName(string name)
        {
            string header = Db.Str(Db.Scalar(ConnectionString,
                "SELECT TablaCabecera FROM gTablasCabecera WHERE Nombre = @n", "@n", name));
            return string.IsNullOrWhiteSpace(header) ? name : header.Trim();
        }
    }
}

namespace LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects
{
    public class CLS_ReportInfo
    {
        public enum eReportType { Detalle = 0, Resumen = 1, Formato = 2 }

        public int Id { get; set; }
        public string Name { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public eReportType ReportType { get; set; } = eReportType.Detalle;
        public string SQLStatement { get; set; } = string.Empty;
        /// <summary>Whether the definition may be rewritten by its creator; true for a new definition.</summary>
        public bool ActualizarPorChk { get; set; } = true;
        /// <summary>Crystal file name of the report (under the RPT folder).</summary>
        public string RPTFile { get; set; } = string.Empty;
    }

    public class CLS_ReportQuestionInfo
    {
        public int Id { get; set; }
        public int ReportId { get; set; }
        public string FilterName { get; set; } = string.Empty;
        public string FilterPrompt { get; set; } = string.Empty;
        public string FieldType { get; set; } = string.Empty;
        public string CompareOperator { get; set; } = "=";
        public bool Obligatorio { get; set; }
    }
}

namespace LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer
{
    public class CLS_ReportBAL
    {
        private string _cs;

        public string ConnectionString
        {
            get => string.IsNullOrEmpty(_cs) ? PROCNASA.GLOBAL.CONFIG?.SystemConnectionString : _cs;
            set => _cs = value;
        }

        /// <summary>Name of the procedure a definition becomes.</summary>
        internal static string GetProcedureName(string reportName) => "usp_RPT_" + (reportName ?? string.Empty).ToUpperInvariant();

        /// <summary>The stored definition named <paramref name="name"/>, or null.</summary>
        public CLS_ReportInfo GetReport(string name)
        {
            DataTable t = Db.Query(ConnectionString,
                "SELECT Id, Name, Description, ReportType, SQLStatement, ActualizarPorChk, RPTFile FROM rptReportes WHERE Name = @n",
                "@n", name);
            return t.Rows.Count == 0 ? null : ToInfo(t.Rows[0]);
        }

        /// <summary>The stored definition with this id, or null.</summary>
        internal CLS_ReportInfo GetReport(int id)
        {
            DataTable t = Db.Query(ConnectionString,
                "SELECT Id, Name, Description, ReportType, SQLStatement, ActualizarPorChk, RPTFile FROM rptReportes WHERE Id = @id",
                "@id", id);
            return t.Rows.Count == 0 ? null : ToInfo(t.Rows[0]);
        }

        /// <summary>
        /// Inserts or updates the definition (by Id, else by Name) and replaces its questions, then re-creates
        /// the procedure usp_RPT_&lt;NAME&gt;. Returns the definition's id (also set on <paramref name="info"/>).
        /// </summary>
        public long Save(CLS_ReportInfo info, List<CLS_ReportQuestionInfo> questions)
        {
            if (info == null) throw new ArgumentNullException(nameof(info));
            string proc = Db.CheckIdentifier(GetProcedureName(info.Name));
            long id;
            using (var cn = Db.Open(ConnectionString))
            {
                using (var tx = cn.BeginTransaction())
                {
                    object existing = null;
                    if (info.Id > 0)
                        existing = Db.Command(cn, "SELECT Id FROM rptReportes WHERE Id = @id", new object[] { "@id", info.Id }, tx).ExecuteScalar();
                    if (existing == null)
                        existing = Db.Command(cn, "SELECT Id FROM rptReportes WHERE Name = @n", new object[] { "@n", info.Name }, tx).ExecuteScalar();

                    object[] values =
                    {
                        "@n", info.Name, "@d", info.Description, "@t", (int)info.ReportType, "@s", info.SQLStatement,
                        "@a", info.ActualizarPorChk, "@f", info.RPTFile ?? string.Empty
                    };
                    if (existing != null)
                    {
                        id = Convert.ToInt64(existing);
                        var all = new List<object>(values) { "@id", id };
                        Db.Command(cn, "UPDATE rptReportes SET Name=@n, Description=@d, ReportType=@t, SQLStatement=@s, " +
                                       "ActualizarPorChk=@a, RPTFile=@f WHERE Id=@id", all.ToArray(), tx).ExecuteNonQuery();
                    }
                    else
                    {
                        var cmd = Db.Command(cn, "INSERT INTO rptReportes (Name, Description, ReportType, SQLStatement, ActualizarPorChk, RPTFile) " +
                                                 "VALUES (@n, @d, @t, @s, @a, @f)", values, tx);
                        cmd.ExecuteNonQuery();
                        id = cmd.LastInsertedId;
                    }

                    Db.Command(cn, "DELETE FROM rptPreguntas WHERE ReportId = @id", new object[] { "@id", id }, tx).ExecuteNonQuery();
                    int order = 0;
                    foreach (var q in questions ?? new List<CLS_ReportQuestionInfo>())
                    {
                        Db.Command(cn, "INSERT INTO rptPreguntas (ReportId, Orden, FilterName, FilterPrompt, FieldType, CompareOperator, Obligatorio) " +
                                       "VALUES (@id, @o, @fn, @fp, @ft, @co, @ob)",
                            new object[] { "@id", id, "@o", order++, "@fn", q.FilterName, "@fp", q.FilterPrompt, "@ft", q.FieldType,
                                           "@co", q.CompareOperator, "@ob", q.Obligatorio }, tx).ExecuteNonQuery();
                        q.ReportId = (int)id;
                    }
                    tx.Commit();
                }

                // DDL commits by itself, so the procedure is re-created after the definition is stored.
                Db.Command(cn, "DROP PROCEDURE IF EXISTS `" + proc + "`", null).ExecuteNonQuery();
                Db.Command(cn, "CREATE PROCEDURE `" + proc + "`()\nBEGIN\n" + (info.SQLStatement ?? string.Empty) + "\nEND", null).ExecuteNonQuery();
            }
            info.Id = (int)id;
            return id;
        }

        /// <summary>Path of the report's Crystal file in <paramref name="folder"/> (its RPTFile, else Name + ".rpt").</summary>
        public string GetRPTFilePath(string folder, int reportId)
        {
            CLS_ReportInfo info = GetReport(reportId);
            if (info == null)
                throw new Exception(string.Format("No se ha encontrado el reporte {0}.", reportId));
            string file = string.IsNullOrWhiteSpace(info.RPTFile) ? info.Name + ".rpt" : info.RPTFile.Trim();
            return Path.Combine(folder ?? string.Empty, file);
        }

        private static CLS_ReportInfo ToInfo(DataRow r) => new CLS_ReportInfo
        {
            Id = Db.Int(r["Id"]),
            Name = Db.Str(r["Name"]),
            Description = Db.Str(r["Description"]),
            ReportType = (CLS_ReportInfo.eReportType)Db.Int(r["ReportType"]),
            SQLStatement = Db.Str(r["SQLStatement"]),
            ActualizarPorChk = Db.Bool(r["ActualizarPorChk"]),
            RPTFile = Db.Str(r["RPTFile"])
        };
    }
}
