using System;
using System.IO;

namespace AuditaNETCoreFenreVik.Properties
{
    /// <summary>
    /// Scripts SQL embebidos (Resources/*.sql) que CLS_Reports_BAL guarda como definiciones de reporte.
    /// Cada uno es el cuerpo del procedimiento usp_RPT_ que crea CLS_ReportBAL.Save.
    /// </summary>
    internal static class Resources
    {
        /// <summary>Busqueda avanzada de comprobantes importados del SAT (gMaestraSAT).</summary>
        internal static string scr_AuditaNET_BusquedaAvanzada => GetScript("scr_AuditaNET_BusquedaAvanzada.sql");

        /// <summary>Busqueda avanzada de comprobantes importados de Guardata (gMaestra).</summary>
        internal static string scr_Guardata_BusquedaAvanzada => GetScript("scr_Guardata_BusquedaAvanzada.sql");

        /// <summary>Reporte de auditoria FenreVik, con los nombres de tabla por reemplazar.</summary>
        internal static string scr_Auditar_FenreVik => GetScript("scr_Auditar_FenreVik.sql");

        private static string GetScript(string fileName)
        {
            string resourceName = "AuditaNETCoreFenreVik.Resources." + fileName;
            using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                    throw new InvalidOperationException(string.Format("No se encontro el recurso {0}.", resourceName));
                using (StreamReader reader = new StreamReader(stream))
                    return reader.ReadToEnd();
            }
        }
    }
}
