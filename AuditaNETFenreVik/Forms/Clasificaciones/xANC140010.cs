using System.Collections.Generic;
using System.Windows.Forms;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;

namespace AuditaNETFenreVik.Forms.Clasificaciones
{
    /// <summary>
    /// Clasificacion de los comprobantes seleccionados. La abre AgrupacionBarButtonItem, boton que la
    /// pantalla nunca muestra: solo lleva lo que la pantalla le asigna.
    /// </summary>
    public class xANC140010 : Form
    {
        public List<CLS_gMaestraInfo> gMaestraInfoList { get; set; }

        public xANC110012.GeneralSettings CurrentSettings { get; set; }
    }
}
