// Stand-in for the maker's Guardata satellite entity objects (LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects)
// and the AuditaNET satellite's ones (LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects): a voucher of
// gMaestra / gMaestraSAT, its column names, groupings and the general settings of each satellite.
using System;

namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects
{
    /// <summary>A voucher (a row of gMaestra, or of gMaestraSAT for AuditaNET). Dates: DateTime.MinValue = NULL.</summary>
    public class CLS_gMaestraInfo
    {
        /// <summary>The voucher table's column names (upper-cased, the search grid's field names).</summary>
        public class FieldNames
        {
            public string ID = "ID";
            public string Origen = "Origen";
            public string Serie = "Serie";
            public string Folio = "Folio";
            public string FechaFacturacion = "FechaFacturacion";
            public string FechaGeneracionPoliza = "FechaGeneracionPoliza";
            public string FechaTimbrado = "FechaTimbrado";
            public string FechaPago = "FechaPago";
            public string RFCEmisor = "RFCEmisor";
            public string RazonSocialEmisor = "RazonSocialEmisor";
            public string RFCReceptor = "RFCReceptor";
            public string RazonSocialReceptor = "RazonSocialReceptor";
            public string uuid = "UUID";
            public string MontoPago = "MontoPago";
            public string Descuento = "Descuento";
            public string Total = "Total";
            public string Subtotal = "Subtotal";
            public string Iva = "Iva";
            public string Moneda = "Moneda";
            public string TipoDeCambio = "TipoCambio";
            public string Version = "Version";
            public string FormaDePago = "FormaDePago";
            public string MetodoDePago = "MetodoDePago";
            public string AgrupacionId = "AgrupacionId";
            public string TipoComprobante = "TipoComprobante";
            public string Cancelado = "Cancelado";
            public string Informacion = "Informacion";
            public string IsValid = "IsValid";
            public string Año = "Anio";
            public string Mes = "Mes";
            public string CanceladoContabilizado = "CanceladoContabilizado";
            public string ClaveNomina = "ClaveNomina";
            public string IdPDF = "IdPDF";
            public string PeriodicidadPago = "PeriodicidadPago";
            public string PolizaGenerada = "PolizaGenerada";
            public string TipoNomina = "TipoNomina";
            public string AcuseCancelado = "AcuseCancelado";
            public string ISHPorcentaje = "ISHPorcentaje";
            public string ISHImporte = "ISHImporte";
            public string Observaciones1 = "Observaciones1";
            public string Observaciones2 = "Observaciones2";
            public string Observaciones3 = "Observaciones3";
            public string Observaciones4 = "Observaciones4";
            public string Observaciones5 = "Observaciones5";
            public string FechaCambioEstatus = "FechaCambioEstatus";
        }

        public int ID { get; set; }
        public string Origen { get; set; } = string.Empty;
        public string Serie { get; set; }
        public string Folio { get; set; }
        public DateTime FechaFacturacion { get; set; }
        public DateTime FechaGeneracionPoliza { get; set; }
        public DateTime FechaTimbrado { get; set; }
        public DateTime FechaPago { get; set; }
        public string RFCEmisor { get; set; }
        public string RazonSocialEmisor { get; set; }
        public string RFCReceptor { get; set; }
        public string RazonSocialReceptor { get; set; }
        public string uuid { get; set; }
        public double MontoPago { get; set; }
        public double Descuento { get; set; }
        public double Total { get; set; }
        public double Subtotal { get; set; }
        public double Iva { get; set; }
        public string Moneda { get; set; }
        public double TipoDeCambio { get; set; } = 1;
        /// <summary>The CFDI version (column Version).</summary>
        public string VersionCFDI { get; set; }
        public string FormaDePago { get; set; }
        public string MetodoDePago { get; set; }
        public int AgrupacionId { get; set; }
        public string TipoComprobante { get; set; }
        public bool Cancelado { get; set; }
        public string Informacion { get; set; }
        public bool IsValid { get; set; } = true;
        /// <summary>Fiscal year (column Anio).</summary>
        public int Año { get; set; }
        public int Mes { get; set; }
        public bool CanceladoContabilizado { get; set; }
        public string ClaveNomina { get; set; }
        public int IdPDF { get; set; }
        public string PeriodicidadPago { get; set; }
        public bool PolizaGenerada { get; set; }
        public string TipoNomina { get; set; }
        public string AcuseCancelado { get; set; }
        public double ISHPorcentaje { get; set; }
        public double ISHImporte { get; set; }
        public string Observaciones1 { get; set; }
        public string Observaciones2 { get; set; }
        public string Observaciones3 { get; set; }
        public string Observaciones4 { get; set; }
        public string Observaciones5 { get; set; }
        public DateTime FechaCambioEstatus { get; set; }
        public string XML { get; set; }
        /// <summary>Not stored: set by a screen once the amounts were converted to MXN.</summary>
        public bool SeConvirtioMXN { get; set; }
    }

    /// <summary>A voucher as seen by the voucher-format reports (what the QR code needs).</summary>
    public class CLS_gComprobanteInfo
    {
        public int ID { get; set; }
        public string UUID { get; set; }
        public string Version { get; set; }
        public double Total { get; set; }
        public string XML { get; set; }
        /// <summary>The issuer's seal: the Sello attribute of the stored XML's Comprobante, else column SelloCFD.</summary>
        public string SelloCFD { get; set; }
    }

    /// <summary>A grouping of vouchers (table gAgrupaciones).</summary>
    public class CLS_AgrupacionesInfo
    {
        public int ID { get; set; }
        public string Nombre { get; set; }
    }

    /// <summary>Guardata's general settings (row 'GUARDATA' of cfgConfiguracionGeneral).</summary>
    public class CLS_GeneralConfigInfo
    {
        public string IDProyEspirit { get; set; } = string.Empty;
        /// <summary>Export file-name format with {Column} tokens; empty = the voucher's UUID.</summary>
        public string ExportNameFormat { get; set; } = string.Empty;
        public bool ImportarEspirit { get; set; }
        public bool MostrarImpuestos { get; set; }
        public bool MostrarImpuestosDet { get; set; }
        public bool MostrarImpuestosSum { get; set; }
        public int TipoMigracion { get; set; }
        /// <summary>"Fecha de Facturación" or "Fecha de Timbrado": the date searches filter on.</summary>
        public string TipoFecha { get; set; } = "Fecha de Timbrado";
    }
}

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects
{
    using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;

    /// <summary>Column names of gMaestraSAT (the same columns as gMaestra).</summary>
    public class CLS_gMaestraSATFieldNames : CLS_gMaestraInfo.FieldNames
    {
    }

    /// <summary>AuditaNET's general settings (row 'AUDITANET' of cfgConfiguracionGeneral).</summary>
    public class CLS_GeneralConfig_Info
    {
        public string IDProyEspirit { get; set; } = string.Empty;
        /// <summary>Export file-name format with {Column} tokens; empty = the voucher's UUID (column ExportNameFormat).</summary>
        public string FormatOutputName { get; set; } = string.Empty;
        public bool ImportarEspirit { get; set; }
        public bool MostrarImpuestos { get; set; }
        public bool MostrarImpuestosDet { get; set; }
        public bool MostrarImpuestosSum { get; set; }
        public int TipoMigracion { get; set; }
        public string TipoFecha { get; set; } = "Fecha de Timbrado";
    }
}
