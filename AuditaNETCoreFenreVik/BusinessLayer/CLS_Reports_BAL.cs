/*
 * Registers three detail reports in the report catalog, each under a fixed name, and returns each
 * report's catalog id. Every method looks its report up with CLS_ReportBAL.GetReport and falls
 * back to a new CLS_ReportInfo when the lookup returns nothing with a positive Id. It then
 * overwrites the name, description, type and SQL text from the project resources and builds a
 * fresh list of mandatory filter questions. The record is written through Save only when the
 * object's ActualizarPorChk flag is set. The class keeps no state of its own, so the methods can
 * be called in any order.
 */
using System;
using System.Collections.Generic;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;

namespace AuditaNETCoreFenreVik.BusinessLayer
{
    public class CLS_Reports_BAL
    {
        /// <summary>
        /// These names double as the lookup keys passed to GetReport; if a renamed key makes
        /// GetReport return nothing with a positive Id, a new CLS_ReportInfo is filled in instead
        /// of the existing record.
        /// </summary>
        public const string BusquedaAvanzadaComprobantesImportadosSAT = "BusquedaAvanzadaComprobantesImportadosSAT"; //Busqueda Avanzada de comprobantes importados SAT
        public const string BusquedaAvanzadaComprobantesImportados = "BusquedaAvanzadaComprobantesImportados"; //Busqueda Avanzada de comprobantes importados

        /// <summary>
        /// Builds the SAT advanced search report from scr_AuditaNET_BusquedaAvanzada with eight
        /// mandatory filters. It returns the stored id, or 0 when the object has no positive Id and
        /// Save is skipped.
        /// </summary>
        public int GetOrCreateBusquedaAvanzada()
        {
            int iID = 0;

            CLS_MAESTRA vObj_MAESTRA = new CLS_MAESTRA();

            // The script text is stored unchanged; unlike the audit report below, no table-name
            // placeholders are substituted.
            string sQuery = Properties.Resources.scr_AuditaNET_BusquedaAvanzada;

            CLS_ReportBAL obj_CLS_ReportBAL = new CLS_ReportBAL();

            string sReportName = BusquedaAvanzadaComprobantesImportadosSAT;
            CLS_ReportInfo oCLS = obj_CLS_ReportBAL.GetReport(sReportName);

            // A null result and a result with an Id of zero or less are both treated as missing,
            // so the properties below go onto a new object with whatever Id CLS_ReportInfo starts
            // with.
            if (oCLS == null || oCLS.Id <= 0)
                oCLS = new CLS_ReportInfo();

            // These fields are overwritten even on a record that already exists, so the resource
            // SQL and this description replace the stored ones, but only once Save runs.
            oCLS.Name = sReportName;
            oCLS.Description = "Busqueda Avanzada de Comprobantes Importados SAT.";
            oCLS.ReportType = CLS_ReportInfo.eReportType.Detalle;
            oCLS.SQLStatement = sQuery;


            // The question list is rebuilt on every call and handed whole to Save. Each entry uses
            // "=" and Obligatorio true, and the two date filters are typed TEXTO here, whereas the
            // audit report types its dates as FECHA.
            List<CLS_ReportQuestionInfo> Items = new List<CLS_ReportQuestionInfo>();
            CLS_ReportQuestionInfo oCLS_ReportQuestionInfo = null;


            oCLS_ReportQuestionInfo = new CLS_ReportQuestionInfo();
            oCLS_ReportQuestionInfo.FilterName = "@FINI";
            oCLS_ReportQuestionInfo.FilterPrompt = "Fecha Inicial";
            oCLS_ReportQuestionInfo.FieldType = "TEXTO";
            oCLS_ReportQuestionInfo.CompareOperator = "=";
            oCLS_ReportQuestionInfo.Obligatorio = true;
            Items.Add(oCLS_ReportQuestionInfo);

            oCLS_ReportQuestionInfo = new CLS_ReportQuestionInfo();
            oCLS_ReportQuestionInfo.FilterName = "@FFINAL";
            oCLS_ReportQuestionInfo.FilterPrompt = "Fecha Final";
            oCLS_ReportQuestionInfo.FieldType = "TEXTO";
            oCLS_ReportQuestionInfo.CompareOperator = "=";
            oCLS_ReportQuestionInfo.Obligatorio = true;
            Items.Add(oCLS_ReportQuestionInfo);

            oCLS_ReportQuestionInfo = new CLS_ReportQuestionInfo();
            oCLS_ReportQuestionInfo.FilterName = "@Valores";
            oCLS_ReportQuestionInfo.FilterPrompt = "Valores";
            oCLS_ReportQuestionInfo.FieldType = "TEXTO";
            oCLS_ReportQuestionInfo.CompareOperator = "=";
            oCLS_ReportQuestionInfo.Obligatorio = true;
            Items.Add(oCLS_ReportQuestionInfo);

            oCLS_ReportQuestionInfo = new CLS_ReportQuestionInfo();
            oCLS_ReportQuestionInfo.FilterName = "@Origen";
            oCLS_ReportQuestionInfo.FilterPrompt = "Origen";
            oCLS_ReportQuestionInfo.FieldType = "TEXTO";
            oCLS_ReportQuestionInfo.CompareOperator = "=";
            oCLS_ReportQuestionInfo.Obligatorio = true;
            Items.Add(oCLS_ReportQuestionInfo);

            oCLS_ReportQuestionInfo = new CLS_ReportQuestionInfo();
            // @ChkRangoFecha is the only entry in this list typed NUMERO; every other filter here
            // is TEXTO.
            oCLS_ReportQuestionInfo.FilterName = "@ChkRangoFecha";
            oCLS_ReportQuestionInfo.FilterPrompt = "Rango de Fecha RFC";
            oCLS_ReportQuestionInfo.FieldType = "NUMERO";
            oCLS_ReportQuestionInfo.CompareOperator = "=";
            oCLS_ReportQuestionInfo.Obligatorio = true;
            Items.Add(oCLS_ReportQuestionInfo);

            oCLS_ReportQuestionInfo = new CLS_ReportQuestionInfo();
            oCLS_ReportQuestionInfo.FilterName = "@BusquedaPor";
            oCLS_ReportQuestionInfo.FilterPrompt = "Buscar por";
            oCLS_ReportQuestionInfo.FieldType = "TEXTO";
            oCLS_ReportQuestionInfo.CompareOperator = "=";
            oCLS_ReportQuestionInfo.Obligatorio = true;
            Items.Add(oCLS_ReportQuestionInfo);

            oCLS_ReportQuestionInfo = new CLS_ReportQuestionInfo();
            oCLS_ReportQuestionInfo.FilterName = "@USR";
            oCLS_ReportQuestionInfo.FilterPrompt = "USR";
            oCLS_ReportQuestionInfo.FieldType = "TEXTO";
            oCLS_ReportQuestionInfo.CompareOperator = "=";
            oCLS_ReportQuestionInfo.Obligatorio = true;
            Items.Add(oCLS_ReportQuestionInfo);

            oCLS_ReportQuestionInfo = new CLS_ReportQuestionInfo();
            oCLS_ReportQuestionInfo.FilterName = "@CampoFecha";
            oCLS_ReportQuestionInfo.FilterPrompt = "CampoFecha";
            oCLS_ReportQuestionInfo.FieldType = "TEXTO";
            oCLS_ReportQuestionInfo.CompareOperator = "=";
            oCLS_ReportQuestionInfo.Obligatorio = true;
            Items.Add(oCLS_ReportQuestionInfo);


            // Save runs only when ActualizarPorChk is set on the loaded or new object, and its
            // result is cast to int. When the flag is clear, nothing is written and the question
            // list is discarded.
            if (oCLS.ActualizarPorChk)
                iID = (int)obj_CLS_ReportBAL.Save(oCLS, Items);

            // A positive Id on the object overrides Save's return value. For example, an existing
            // report with Id 42 returns 42 whether or not Save ran. A new object whose Id stays at
            // 0 returns Save's value, or 0 if Save was skipped.
            if (oCLS.Id > 0)
                iID = oCLS.Id;

            return iID;
        }

        /// <summary>
        /// Follows the same flow as GetOrCreateBusquedaAvanzada, with the same eight filters in the
        /// same order, but uses the non-SAT report name and description. The two filter lists are
        /// separate copies, so editing one does not change the other.
        /// </summary>
        public int GetOrCreateBusquedaAvanzadaGuardata()
        {
            int iID = 0;

            CLS_MAESTRA vObj_MAESTRA = new CLS_MAESTRA();

            // This method stores the scr_Guardata_BusquedaAvanzada script instead of the AuditaNET
            // one, again without any placeholder replacement.
            string sQuery = Properties.Resources.scr_Guardata_BusquedaAvanzada;

            CLS_ReportBAL obj_CLS_ReportBAL = new CLS_ReportBAL();

            // The lookup key is the non-SAT constant, so this report and the SAT one are separate
            // catalog records.
            string sReportName = BusquedaAvanzadaComprobantesImportados;
            CLS_ReportInfo oCLS = obj_CLS_ReportBAL.GetReport(sReportName);

            if (oCLS == null || oCLS.Id <= 0)
                oCLS = new CLS_ReportInfo();

            oCLS.Name = sReportName;
            oCLS.Description = "Busqueda Avanzada de Comprobantes Importados.";
            oCLS.ReportType = CLS_ReportInfo.eReportType.Detalle;
            oCLS.SQLStatement = sQuery;


            List<CLS_ReportQuestionInfo> Items = new List<CLS_ReportQuestionInfo>();
            CLS_ReportQuestionInfo oCLS_ReportQuestionInfo = null;


            oCLS_ReportQuestionInfo = new CLS_ReportQuestionInfo();
            oCLS_ReportQuestionInfo.FilterName = "@FINI";
            oCLS_ReportQuestionInfo.FilterPrompt = "Fecha Inicial";
            oCLS_ReportQuestionInfo.FieldType = "TEXTO";
            oCLS_ReportQuestionInfo.CompareOperator = "=";
            oCLS_ReportQuestionInfo.Obligatorio = true;
            Items.Add(oCLS_ReportQuestionInfo);

            oCLS_ReportQuestionInfo = new CLS_ReportQuestionInfo();
            oCLS_ReportQuestionInfo.FilterName = "@FFINAL";
            oCLS_ReportQuestionInfo.FilterPrompt = "Fecha Final";
            oCLS_ReportQuestionInfo.FieldType = "TEXTO";
            oCLS_ReportQuestionInfo.CompareOperator = "=";
            oCLS_ReportQuestionInfo.Obligatorio = true;
            Items.Add(oCLS_ReportQuestionInfo);

            oCLS_ReportQuestionInfo = new CLS_ReportQuestionInfo();
            oCLS_ReportQuestionInfo.FilterName = "@Valores";
            oCLS_ReportQuestionInfo.FilterPrompt = "Valores";
            oCLS_ReportQuestionInfo.FieldType = "TEXTO";
            oCLS_ReportQuestionInfo.CompareOperator = "=";
            oCLS_ReportQuestionInfo.Obligatorio = true;
            Items.Add(oCLS_ReportQuestionInfo);

            oCLS_ReportQuestionInfo = new CLS_ReportQuestionInfo();
            oCLS_ReportQuestionInfo.FilterName = "@Origen";
            oCLS_ReportQuestionInfo.FilterPrompt = "Origen";
            oCLS_ReportQuestionInfo.FieldType = "TEXTO";
            oCLS_ReportQuestionInfo.CompareOperator = "=";
            oCLS_ReportQuestionInfo.Obligatorio = true;
            Items.Add(oCLS_ReportQuestionInfo);

            oCLS_ReportQuestionInfo = new CLS_ReportQuestionInfo();
            oCLS_ReportQuestionInfo.FilterName = "@ChkRangoFecha";
            oCLS_ReportQuestionInfo.FilterPrompt = "Rango de Fecha RFC";
            oCLS_ReportQuestionInfo.FieldType = "NUMERO";
            oCLS_ReportQuestionInfo.CompareOperator = "=";
            oCLS_ReportQuestionInfo.Obligatorio = true;
            Items.Add(oCLS_ReportQuestionInfo);

            oCLS_ReportQuestionInfo = new CLS_ReportQuestionInfo();
            oCLS_ReportQuestionInfo.FilterName = "@BusquedaPor";
            oCLS_ReportQuestionInfo.FilterPrompt = "Buscar por";
            oCLS_ReportQuestionInfo.FieldType = "TEXTO";
            oCLS_ReportQuestionInfo.CompareOperator = "=";
            oCLS_ReportQuestionInfo.Obligatorio = true;
            Items.Add(oCLS_ReportQuestionInfo);

            oCLS_ReportQuestionInfo = new CLS_ReportQuestionInfo();
            oCLS_ReportQuestionInfo.FilterName = "@USR";
            oCLS_ReportQuestionInfo.FilterPrompt = "USR";
            oCLS_ReportQuestionInfo.FieldType = "TEXTO";
            oCLS_ReportQuestionInfo.CompareOperator = "=";
            oCLS_ReportQuestionInfo.Obligatorio = true;
            Items.Add(oCLS_ReportQuestionInfo);

            oCLS_ReportQuestionInfo = new CLS_ReportQuestionInfo();
            oCLS_ReportQuestionInfo.FilterName = "@CampoFecha";
            oCLS_ReportQuestionInfo.FilterPrompt = "CampoFecha";
            oCLS_ReportQuestionInfo.FieldType = "TEXTO";
            oCLS_ReportQuestionInfo.CompareOperator = "=";
            oCLS_ReportQuestionInfo.Obligatorio = true;
            Items.Add(oCLS_ReportQuestionInfo);


            // The same rule applies here: Save runs only on ActualizarPorChk, and a positive Id on
            // the object takes precedence over Save's result.
            if (oCLS.ActualizarPorChk)
                iID = (int)obj_CLS_ReportBAL.Save(oCLS, Items);

            if (oCLS.Id > 0)
                iID = oCLS.Id;

            return iID;
        }

        /// <summary>
        /// Builds the main audit report, whose SQL is the scr_Auditar_FenreVik script with its
        /// table placeholders resolved through CLS_MAESTRA.GetHeaderTableName. It has four
        /// mandatory filters.
        /// </summary>
        public int GetOrCreateReporteAuditoriaFenreVik()
        {
            int iID = 0;

            CLS_MAESTRA vObj_MAESTRA= new CLS_MAESTRA();

            // Each logical table key is resolved to a table name by GetHeaderTableName before the
            // script is assembled, so the stored SQL names concrete tables rather than
            // placeholders.
            string sTablaCabeceraMaestraSAT = vObj_MAESTRA.GetHeaderTableName("gMaestraSAT");
            string sTablaCabeceraMaestra = vObj_MAESTRA.GetHeaderTableName("gMaestra");
            string sTablaObservaciones_gMaestra = vObj_MAESTRA.GetHeaderTableName("gMaestraObservaciones");
            // This value is a literal and does not go through GetHeaderTableName, so the @Observ
            // placeholder always becomes exactly gMaestraObservaciones.
            string sTablaObservaciones = "gMaestraObservaciones";
            string sTablaComprobanteOmitidos = vObj_MAESTRA.GetHeaderTableName("Aud_ComprobanteOmitido");//Comprobantes Omitidos
            string sTablaAgrupaciones = vObj_MAESTRA.GetHeaderTableName("gAgrupaciones");


            // The Replace calls are ordinal and run in sequence, so order matters. "@Observ" is a
            // prefix of "@Observ_gMaestra", so "@Observ_gMaestra" must be replaced first. If the
            // order were swapped, "@Observ_gMaestra" would become "gMaestraObservaciones_gMaestra"
            // and the resolved observations table name would never be inserted.
            string sQuery = Properties.Resources.scr_Auditar_FenreVik.Replace("@gMaestraSAT@", sTablaCabeceraMaestraSAT)
                                                                              .Replace("@gMaestra@", sTablaCabeceraMaestra)
                                                                              .Replace("@Observ_gMaestra",sTablaObservaciones_gMaestra)
                                                                              .Replace("@Observ",sTablaObservaciones)
                                                                              .Replace("@COMPROBANTESOMITIDOS@",sTablaComprobanteOmitidos)
                                                                              .Replace("@AGRUPACIONES@", sTablaAgrupaciones);
                                                                             

            CLS_ReportBAL obj_CLS_ReportBAL = new CLS_ReportBAL();

            string sReportName = "AuditaNet_Auditoria_FenreVik";
            // The key is a string literal rather than a class constant; it must stay as it is for
            // GetReport to keep finding the stored record.
            CLS_ReportInfo oCLS = obj_CLS_ReportBAL.GetReport(sReportName);

            if (oCLS == null || oCLS.Id <= 0)
                oCLS = new CLS_ReportInfo();

            oCLS.Name = sReportName;
            oCLS.Description = "Reporte principal de auditoria de comprobantes fenreVik.";
            oCLS.ReportType = CLS_ReportInfo.eReportType.Detalle;
            oCLS.SQLStatement = sQuery;


            List<CLS_ReportQuestionInfo> Items = new List<CLS_ReportQuestionInfo>();
            CLS_ReportQuestionInfo oCLS_ReportQuestionInfo = null;


            // Unlike the two search reports, the date bounds here are typed FECHA, and the filter
            // names are @FHINICIO and @FHFIN rather than @FINI and @FFINAL.
            oCLS_ReportQuestionInfo = new CLS_ReportQuestionInfo();
            oCLS_ReportQuestionInfo.FilterName = "@FHINICIO";
            oCLS_ReportQuestionInfo.FilterPrompt = "Fecha Inicio";
            oCLS_ReportQuestionInfo.FieldType = "FECHA";
            oCLS_ReportQuestionInfo.CompareOperator = "=";
            oCLS_ReportQuestionInfo.Obligatorio = true;
            Items.Add(oCLS_ReportQuestionInfo);

            oCLS_ReportQuestionInfo = new CLS_ReportQuestionInfo();
            oCLS_ReportQuestionInfo.FilterName = "@FHFIN";
            oCLS_ReportQuestionInfo.FilterPrompt = "Fecha Final";
            oCLS_ReportQuestionInfo.FieldType = "FECHA";
            oCLS_ReportQuestionInfo.CompareOperator = "=";
            oCLS_ReportQuestionInfo.Obligatorio = true;
            Items.Add(oCLS_ReportQuestionInfo);

            oCLS_ReportQuestionInfo = new CLS_ReportQuestionInfo();
            // @PORFECHATIMBRADO is the only NUMERO question in this report; the last filter,
            // @ORIGEN, is TEXTO.
            oCLS_ReportQuestionInfo.FilterName = "@PORFECHATIMBRADO";
            oCLS_ReportQuestionInfo.FilterPrompt = "Por Fecha de Timbrado";
            oCLS_ReportQuestionInfo.FieldType = "NUMERO";
            oCLS_ReportQuestionInfo.CompareOperator = "=";
            oCLS_ReportQuestionInfo.Obligatorio = true;
            Items.Add(oCLS_ReportQuestionInfo);

            oCLS_ReportQuestionInfo = new CLS_ReportQuestionInfo();
            oCLS_ReportQuestionInfo.FilterName = "@ORIGEN";
            oCLS_ReportQuestionInfo.FilterPrompt = "Origen";
            oCLS_ReportQuestionInfo.FieldType = "TEXTO";
            oCLS_ReportQuestionInfo.CompareOperator = "=";
            oCLS_ReportQuestionInfo.Obligatorio = true;
            Items.Add(oCLS_ReportQuestionInfo);


            // Nothing is written unless ActualizarPorChk is set, so the rebuilt SQL with the
            // freshly resolved table names reaches the catalog only on a save.
            if (oCLS.ActualizarPorChk)
                iID = (int)obj_CLS_ReportBAL.Save(oCLS, Items);

            // A report already stored with a positive Id returns that Id even when Save ran. A new
            // object without a positive Id returns Save's result, or 0 if Save was skipped.
            if (oCLS.Id > 0)
                iID = oCLS.Id;

            return iID;
        }
    }
}
