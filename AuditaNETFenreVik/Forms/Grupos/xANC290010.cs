using System.Windows.Forms;

namespace AuditaNETFenreVik.Forms.Grupos
{
    /// <summary>
    /// Consulta de grupos de comprobantes. La abre VerGruposBarButtonItem, boton que la pantalla nunca
    /// muestra: solo lleva lo que la pantalla le asigna.
    /// </summary>
    public class xANC290010 : Form
    {
        public xANC110012.SatelliteType CurrentSatellite { get; set; }

        public xANC110012.GeneralSettings CurrentSettings { get; set; }
    }
}
