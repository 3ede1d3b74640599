using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using LORVAVEX.MINETRA.WinForms;

namespace AuditaNETFenreVik.Forms
{
    /// <summary>
    /// Carga de catálogo de nombres de recibos
    /// </summary>
    public partial class xANC110012 : eBookGeneralRibbonForm
    {
        #region Nested Types

        /// <summary>
        /// Estructura de la plantilla usada
        /// </summary>
        public struct GeneralSettings
        {
            /// <summary>
            /// Formato ad de exportacion
            /// </summary>
            public string OutputNameFormat;

            /// <summary>
            /// Nombre de reporte de comprobante
            /// </summary>
            public string ReportNamegComprobante;

            /// <summary>
            /// Nombre de reporte de comprobantes
            /// </summary>
            public string ReportNamegRecibos;

            /// <summary>
            /// Nombre del satelite
            /// </summary>
            public string SatelliteName;

            /// <summary>
            /// Identifier for the Espirit integration, kept as text. Because GeneralSettings is a
            /// struct, this field is null until it is set, including when the settings come from
            /// default or new GeneralSettings(). Code that reads it should handle null.
            /// </summary>
            public string IdEspirit;

            /// <summary>
            /// Migration type, stored as a plain int. It holds 0 until assigned, so 0 cannot tell a
            /// deliberate choice apart from settings that were never filled in. No range is checked
            /// here, so any int value can be stored.
            /// </summary>
            public int TipoMigracion;

            /// <summary>
            /// Indica si se creo un nuevo query para la integracion
            /// con espirit
            /// </summary>
            public bool ImportEspirit;

            /// <summary>
            /// Indica si se mostraran los impuestos del comprobante.
            /// </summary>
            public bool ShowTaxes;

            /// <summary>
            /// Indica si se mostraran los detalles de los impuestos
            /// del comprobante
            /// </summary>
            public bool ShowTaxesDetail;

            /// <summary>
            /// Indica si se mostraran la suma de los impuestos
            /// del comprobante
            /// </summary>
            public bool ShowTaxesSum;

            /// <summary>
            /// Objeto de negocio de CLS_GruposComprobantesBAL
            /// </summary>
            public CLS_GruposComprobantesBAL GruposBAL;

            /// <summary>
            /// Objeto de negocio de CLS_GruposNombresBAL
            /// </summary>
            public CLS_GruposNombresBAL GruposNombresBAL;

            /// <summary>
            /// Objeto de negocio de CLS_gMaestraBAL
            /// </summary>
         public CLS_gMaestraBAL m_gMaestraBAL;

         /// <summary>
         /// Objeto de negocio de AuditaNETCoreFenreVik CLS_gMaestraBAL
         /// </summary>
         public AuditaNETCoreFenreVik.BusinessLayer.CLS_gMaestraBAL m_gMaestraFenreVikBAL;

            /// <summary>
            /// Objeto de negocio de CLS_AgrupacionesBAL
            /// </summary>
            public CLS_AgrupacionesBAL AgrupacionesBAL;

            /// <summary>
            /// Objeto de negocio de CLS_gComprobanteBAL
            /// </summary>
            public CLS_gComprobanteBAL ComprobanteBAL;

            /// <summary>
            /// Objeto de negocio de CLS_ReciboBAL
            /// </summary>
            public CLS_ReciboBAL ReciboBAL;

            /// <summary>
            /// Constantes de campos para la maestra
            /// </summary>
            public CLS_gMaestraInfo.FieldNames FieldsMaestra;
        }

        /// <summary>
        /// Enumera los tipos de satelites soportados
        /// </summary>
        public enum SatelliteType : int
        {
           /// <summary>
           /// Satelite Guardata    
           /// </summary>
           Guardata = 0,

           /// <summary>
           /// Satelite AuditaNET
           /// </summary>
           AuditaNET = 1
        }

        /// <summary>
        /// Struct para nombre del origen y si ya se consulto, para no volver a hacer la consulta
        /// </summary>
        public struct OrigenStruct
        {
            /// <summary>
            /// Nombre
            /// </summary>
            public string Nombre;

            /// <summary>
            /// Indica si ya se consulto
            /// </summary>
            public bool Consultado;
        }
        #endregion Nested Types
    }
}
