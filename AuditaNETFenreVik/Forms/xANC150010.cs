using System.Collections.Generic;
using System.Windows.Forms;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;

namespace AuditaNETFenreVik.Forms
{
    /// <summary>
    /// Cambio de ejercicio de los comprobantes seleccionados. La abre CambiarañoBarButtonItem, boton
    /// que la pantalla nunca muestra: solo lleva lo que la pantalla le asigna.
    /// </summary>
    public class xANC150010 : Form
    {
        public List<CLS_gMaestraInfo> gMaestraInfoList { get; set; }

        public CLS_gMaestraBAL gMaestraBal { get; set; }

        public xANC110012.SatelliteType CurrentSatellite { get; set; }
    }
}
