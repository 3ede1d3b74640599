using System.Windows.Forms;

namespace AuditaNETFenreVik.Forms
{
    /// <summary>
    /// Reportes del satelite. La abre ReportesBarButtonItem, boton que la pantalla nunca muestra:
    /// solo lleva lo que la pantalla le asigna.
    /// </summary>
    public class xANC320010 : Form
    {
        public bool ShowConfigurationButtons { get; set; }

        public string _ProgramName { get; set; }
    }
}
