// Stand-in for the maker's AuditaNET satellite business layer (LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer):
// the same classes as Guardata's over gMaestraSAT and the 'AUDITANET' settings/log rows.
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer
{
    public class CLS_gMaestraSAT_BAL : CLS_gMaestraBAL
    {
        protected override string MaestraTable => "gMaestraSAT";
    }

    public class CLS_gComproanteSAT_BAL : CLS_gComprobanteBAL
    {
        protected override string MaestraTable => "gMaestraSAT";
    }

    public class CLS_ReciboSAT_BAL : CLS_ReciboBAL
    {
        protected override string MaestraTable => "gMaestraSAT";
    }

    public class CLS_GruposComprobantesSAT_BAL : CLS_GruposComprobantesBAL
    {
        protected override string MaestraTable => "gMaestraSAT";
    }

    public class CLS_GruposNombresSAT_BAL : CLS_GruposNombresBAL
    {
        protected override string MaestraTable => "gMaestraSAT";
    }

    /// <summary>Groupings: both satellites share gAgrupaciones.</summary>
    public class CLS_AgrupacionesSAT_BAL : CLS_AgrupacionesBAL
    {
        protected override string MaestraTable => "gMaestraSAT";
    }

    public class CLS_GeneralConfig_BAL
    {
        /// <summary>AuditaNET's settings (row 'AUDITANET' of cfgConfiguracionGeneral); defaults when the row is missing.</summary>
        public CLS_GeneralConfig_Info GetGeneralConfigInfo()
        {
            var r = CLS_GeneralConfigBAL.ReadSettings(null, "AUDITANET");
            var info = new CLS_GeneralConfig_Info();
            if (r == null) return info;
            info.IDProyEspirit = Db.Str(r["IDProyEspirit"]);
            info.FormatOutputName = Db.Str(r["ExportNameFormat"]);
            info.ImportarEspirit = Db.Bool(r["ImportarEspirit"]);
            info.MostrarImpuestos = Db.Bool(r["MostrarImpuestos"]);
            info.MostrarImpuestosDet = Db.Bool(r["MostrarImpuestosDet"]);
            info.MostrarImpuestosSum = Db.Bool(r["MostrarImpuestosSum"]);
            info.TipoMigracion = Db.Int(r["TipoMigracion"]);
            info.TipoFecha = Db.Str(r["TipoFecha"]);
            return info;
        }
    }

    /// <summary>The log ("bitácora") of AuditaNET.</summary>
    public class CLS_Bitacora_BAL
    {
        /// <summary>Adds a log row (table sysBitacora, Satelite 'AUDITANET', user GLOBAL.gUsuario).</summary>
        public static void pushBitacoraSAT(string proceso, string archivo, string referencia, int registros,
            string mensaje, string origen, string observaciones)
        {
            CLS_BitacoraBAL.Push("AUDITANET", proceso, archivo, referencia, registros, mensaje, origen, observaciones);
        }
    }
}
