-- Reporte de auditoria de comprobantes FenreVik.
-- Cuerpo del procedimiento usp_RPT_ que crea CLS_ReportBAL.Save. CLS_Reports_BAL cambia los nombres
-- de tabla entre arrobas (SAT, Guardata, observaciones, omitidos, agrupaciones) antes de guardarlo.
-- Valores, leidos de las variables de sesion (no se arma SQL con ellos):
--   @FHINICIO, @FHFIN   rango de fechas, ambos dias incluidos
--   @PORFECHATIMBRADO   1: filtra por FechaTimbrado; otro valor: por FechaFacturacion
--   @ORIGEN             origen de los comprobantes del SAT
-- Un renglon por comprobante del SAT del origen y rango: sus datos, si esta registrado (mismo UUID
-- en la maestra de Guardata), sus observaciones, si esta omitido y el nombre de su agrupacion.
SELECT s.ID AS ID,
       s.Origen AS ORIGEN,
       s.Serie AS SERIE,
       s.Folio AS FOLIO,
       s.FechaFacturacion AS FECHAFACTURACION,
       s.FechaTimbrado AS FECHATIMBRADO,
       s.RFCEmisor AS RFCEMISOR,
       s.RazonSocialEmisor AS RAZONSOCIALEMISOR,
       s.RFCReceptor AS RFCRECEPTOR,
       s.RazonSocialReceptor AS RAZONSOCIALRECEPTOR,
       s.UUID AS UUID,
       s.TipoComprobante AS TIPOCOMPROBANTE,
       s.Moneda AS MONEDA,
       s.TipoCambio AS TIPOCAMBIO,
       s.Subtotal AS SUBTOTAL,
       s.Iva AS IVA,
       s.Descuento AS DESCUENTO,
       s.Total AS TOTAL,
       CAST(COALESCE(s.Cancelado, 0) AS SIGNED) AS CANCELADO,
       CASE WHEN EXISTS (SELECT 1 FROM @gMaestra@ g WHERE g.UUID = s.UUID) THEN 1 ELSE 0 END AS REGISTRADO,
       (SELECT GROUP_CONCAT(o.Observacion ORDER BY o.Observacion SEPARATOR ' | ')
          FROM (SELECT ob.UUID, ob.Observacion FROM @Observ_gMaestra ob
                UNION
                SELECT oa.UUID, oa.Observacion FROM @Observ oa) o
         WHERE o.UUID = s.UUID) AS OBSERVACIONES,
       CASE WHEN EXISTS (SELECT 1 FROM @COMPROBANTESOMITIDOS@ co WHERE co.UUID = s.UUID) THEN 1 ELSE 0 END AS OMITIDO,
       (SELECT GROUP_CONCAT(cm.Motivo SEPARATOR ' | ')
          FROM @COMPROBANTESOMITIDOS@ cm WHERE cm.UUID = s.UUID) AS MOTIVOOMISION,
       a.Nombre AS AGRUPACION
FROM @gMaestraSAT@ s
LEFT JOIN @AGRUPACIONES@ a ON a.ID = s.AgrupacionId
WHERE s.Origen = @ORIGEN
  AND DATE(CASE WHEN CAST(@PORFECHATIMBRADO AS CHAR) IN ('1', 'true') THEN s.FechaTimbrado ELSE s.FechaFacturacion END)
      BETWEEN DATE(@FHINICIO) AND DATE(@FHFIN)
ORDER BY CASE WHEN CAST(@PORFECHATIMBRADO AS CHAR) IN ('1', 'true') THEN s.FechaTimbrado ELSE s.FechaFacturacion END, s.ID;
