using System.Collections.Generic;
using System.Windows.Forms;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;

namespace AuditaNETFenreVik.Forms.Grupos
{
    /// <summary>
    /// Creacion de un grupo con los comprobantes seleccionados. La abre CrearGrupoBarButtonItem, boton
    /// que la pantalla nunca muestra: solo lleva lo que la pantalla le asigna.
    /// </summary>
    public class xANC300010 : Form
    {
        public xANC110012.SatelliteType CurrentSatellite { get; set; }

        public xANC110012.GeneralSettings CurrentSettings { get; set; }

        public List<CLS_gMaestraInfo> gMaestraList { get; set; }
    }
}
