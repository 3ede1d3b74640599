-- Busqueda avanzada de comprobantes importados del SAT (AuditaNET), sobre gMaestraSAT.
-- Cuerpo del procedimiento usp_RPT_ que crea CLS_ReportBAL.Save. Lee sus valores de las variables de
-- sesion que fija SqlHelper.GetTableFromStoredProcedure y no arma SQL con ellas:
--   @Origen         origen de los comprobantes (Clientes, Proveedores, Recibos de Nomina...)
--   @BusquedaPor    'UUID', 'RFC' o 'POR RANGO DE FECHAS'
--   @Valores        lista de la pantalla: ('A') ,('B') con las comillas internas dobladas
--   @CampoFecha     'FechaFacturacion' o 'FechaTimbrado': campo de fecha que se filtra
--   @FINI, @FFINAL  fechas yyyy-MM-dd, ambos dias incluidos
--   @ChkRangoFecha  1: la busqueda por RFC tambien filtra por el rango de fechas
-- Las columnas llevan los FieldName del grid; CANCELADO es entero 0/1.
SELECT m.ID AS ID,
       m.Origen AS ORIGEN,
       m.Serie AS SERIE,
       m.Folio AS FOLIO,
       m.FechaFacturacion AS FECHAFACTURACION,
       m.FechaGeneracionPoliza AS FECHAGENERACIONPOLIZA,
       m.FechaTimbrado AS FECHATIMBRADO,
       m.RFCEmisor AS RFCEMISOR,
       m.RazonSocialEmisor AS RAZONSOCIALEMISOR,
       m.RFCReceptor AS RFCRECEPTOR,
       m.RazonSocialReceptor AS RAZONSOCIALRECEPTOR,
       m.UUID AS UUID,
       m.FechaPago AS FECHAPAGO,
       m.MontoPago AS MONTOPAGO,
       m.Descuento AS DESCUENTO,
       m.Total AS TOTAL,
       m.Moneda AS MONEDA,
       m.TipoCambio AS TIPOCAMBIO,
       m.Version AS VERSION,
       m.FormaDePago AS FORMADEPAGO,
       m.MetodoDePago AS METODODEPAGO,
       m.AgrupacionId AS AGRUPACIONID,
       m.TipoComprobante AS TIPOCOMPROBANTE,
       m.Subtotal AS SUBTOTAL,
       m.Iva AS IVA,
       CAST(COALESCE(m.Cancelado, 0) AS SIGNED) AS CANCELADO,
       m.Informacion AS INFORMACION,
       m.IsValid AS ISVALID,
       m.Anio AS ANIO,
       m.CanceladoContabilizado AS CANCELADOCONTABILIZADO,
       m.ClaveNomina AS CLAVENOMINA,
       m.IdPDF AS IDPDF,
       m.Mes AS MES,
       m.PeriodicidadPago AS PERIODICIDADPAGO,
       m.PolizaGenerada AS POLIZAGENERADA,
       m.TipoNomina AS TIPONOMINA,
       m.AcuseCancelado AS ACUSECANCELADO,
       m.ISHPorcentaje AS ISHPORCENTAJE,
       m.ISHImporte AS ISHIMPORTE
FROM gMaestraSAT m
WHERE m.Origen = @Origen
  AND (
        (UPPER(@BusquedaPor) = 'UUID'
         AND LOCATE(CONCAT('(''', REPLACE(TRIM(m.UUID), '''', ''''''), ''')'), @Valores) > 0)
     OR (UPPER(@BusquedaPor) = 'RFC'
         AND (LOCATE(CONCAT('(''', REPLACE(TRIM(m.RFCEmisor), '''', ''''''), ''')'), @Valores) > 0
              OR LOCATE(CONCAT('(''', REPLACE(TRIM(m.RFCReceptor), '''', ''''''), ''')'), @Valores) > 0)
         AND (COALESCE(@ChkRangoFecha, 0) <> 1
              OR DATE(CASE WHEN @CampoFecha = 'FechaTimbrado' THEN m.FechaTimbrado ELSE m.FechaFacturacion END)
                 BETWEEN CAST(@FINI AS DATE) AND CAST(@FFINAL AS DATE)))
     OR (UPPER(@BusquedaPor) = 'POR RANGO DE FECHAS'
         AND DATE(CASE WHEN @CampoFecha = 'FechaTimbrado' THEN m.FechaTimbrado ELSE m.FechaFacturacion END)
             BETWEEN CAST(@FINI AS DATE) AND CAST(@FFINAL AS DATE))
      )
ORDER BY CASE WHEN @CampoFecha = 'FechaTimbrado' THEN m.FechaTimbrado ELSE m.FechaFacturacion END, m.ID;
