-- Schema of the maker's database (stand-in for the host's SQL Server database), MariaDB dialect.
-- Loaded by start-mariadb.sh into the database named in AUDITANET_CONNECTION (default `auditanet`).
-- Idempotent: tables are created only when missing and default rows are inserted only when missing.

-- ---------------------------------------------------------------------------------------------
-- Vouchers: gMaestra (imported by Guardata) and gMaestraSAT (downloaded from the SAT, AuditaNET).
-- Identical columns; CLS_gMaestraInfo.FieldNames holds their names.
-- ---------------------------------------------------------------------------------------------
CREATE TABLE IF NOT EXISTS gMaestra (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Origen VARCHAR(50) NOT NULL DEFAULT '',
  Serie VARCHAR(50), Folio VARCHAR(50),
  FechaFacturacion DATETIME NULL, FechaGeneracionPoliza DATETIME NULL, FechaTimbrado DATETIME NULL, FechaPago DATETIME NULL,
  RFCEmisor VARCHAR(13), RazonSocialEmisor VARCHAR(300), RFCReceptor VARCHAR(13), RazonSocialReceptor VARCHAR(300),
  UUID VARCHAR(36),
  MontoPago DECIMAL(18,2) DEFAULT 0, Descuento DECIMAL(18,2) DEFAULT 0, Total DECIMAL(18,2) DEFAULT 0,
  Subtotal DECIMAL(18,2) DEFAULT 0, Iva DECIMAL(18,2) DEFAULT 0,
  Moneda VARCHAR(10), TipoCambio DECIMAL(18,4) DEFAULT 1, Version VARCHAR(10),
  FormaDePago VARCHAR(50), MetodoDePago VARCHAR(50), AgrupacionId INT DEFAULT 0, TipoComprobante VARCHAR(20),
  Cancelado TINYINT(1) DEFAULT 0, Informacion VARCHAR(500), IsValid TINYINT(1) DEFAULT 1,
  Anio INT, Mes INT, CanceladoContabilizado TINYINT(1) DEFAULT 0, ClaveNomina VARCHAR(50), IdPDF INT DEFAULT 0,
  PeriodicidadPago VARCHAR(50), PolizaGenerada TINYINT(1) DEFAULT 0, TipoNomina VARCHAR(10), AcuseCancelado LONGTEXT,
  ISHPorcentaje DECIMAL(18,4) DEFAULT 0, ISHImporte DECIMAL(18,2) DEFAULT 0,
  Observaciones1 VARCHAR(500), Observaciones2 VARCHAR(500), Observaciones3 VARCHAR(500),
  Observaciones4 VARCHAR(500), Observaciones5 VARCHAR(500),
  FechaCambioEstatus DATETIME NULL, XML LONGTEXT, SelloCFD TEXT,
  KEY ix_gMaestra_UUID (UUID), KEY ix_gMaestra_RFCEmisor (RFCEmisor), KEY ix_gMaestra_RFCReceptor (RFCReceptor)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS gMaestraSAT LIKE gMaestra;

CREATE TABLE IF NOT EXISTS gMaestraObservaciones (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  UUID VARCHAR(36),
  Observacion VARCHAR(500),
  KEY ix_gMaestraObservaciones_UUID (UUID)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS Aud_ComprobanteOmitido (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  UUID VARCHAR(36),
  Motivo VARCHAR(500),
  KEY ix_Aud_ComprobanteOmitido_UUID (UUID)
) DEFAULT CHARSET=utf8mb4;

-- Groupings of vouchers (gMaestra*.AgrupacionId refers to ID).
CREATE TABLE IF NOT EXISTS gAgrupaciones (
  ID INT PRIMARY KEY,
  Nombre VARCHAR(200)
) DEFAULT CHARSET=utf8mb4;

-- Logical table name -> header (physical) table name, read by CLS_MAESTRA.GetHeaderTableName. Empty by default.
CREATE TABLE IF NOT EXISTS gTablasCabecera (
  Nombre VARCHAR(100) PRIMARY KEY,
  TablaCabecera VARCHAR(100) NOT NULL
) DEFAULT CHARSET=utf8mb4;

-- ---------------------------------------------------------------------------------------------
-- Report definitions (CLS_ReportBAL). Saving a definition re-creates the procedure usp_RPT_<NAME>.
-- ---------------------------------------------------------------------------------------------
CREATE TABLE IF NOT EXISTS rptReportes (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(200) NOT NULL,
  Description VARCHAR(500),
  ReportType INT NOT NULL DEFAULT 0,
  SQLStatement LONGTEXT,
  ActualizarPorChk TINYINT(1) NOT NULL DEFAULT 1,
  RPTFile VARCHAR(260),
  UNIQUE KEY ux_rptReportes_Name (Name)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS rptPreguntas (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  ReportId INT NOT NULL,
  Orden INT NOT NULL DEFAULT 0,
  FilterName VARCHAR(100),
  FilterPrompt VARCHAR(200),
  FieldType VARCHAR(50),
  CompareOperator VARCHAR(20),
  Obligatorio TINYINT(1) NOT NULL DEFAULT 0,
  KEY ix_rptPreguntas_ReportId (ReportId)
) DEFAULT CHARSET=utf8mb4;

-- ---------------------------------------------------------------------------------------------
-- Framework and host tables.
-- ---------------------------------------------------------------------------------------------

-- General settings, one row per satellite ('GUARDATA', 'AUDITANET'):
-- CLS_GeneralConfigBAL / CLS_GeneralConfig_BAL. ExportNameFormat: file-name format with {Column} tokens
-- (columns of gMaestra/gMaestraSAT, e.g. '{RFCEmisor}_{Serie}{Folio}'); empty = the voucher's UUID.
-- TipoFecha: 'Fecha de Facturación' (search by FechaFacturacion) or anything else (FechaTimbrado).
CREATE TABLE IF NOT EXISTS cfgConfiguracionGeneral (
  Satelite VARCHAR(20) PRIMARY KEY,
  IDProyEspirit VARCHAR(50) NOT NULL DEFAULT '',
  ExportNameFormat VARCHAR(500) NOT NULL DEFAULT '',
  ImportarEspirit TINYINT(1) NOT NULL DEFAULT 0,
  MostrarImpuestos TINYINT(1) NOT NULL DEFAULT 0,
  MostrarImpuestosDet TINYINT(1) NOT NULL DEFAULT 0,
  MostrarImpuestosSum TINYINT(1) NOT NULL DEFAULT 0,
  TipoMigracion INT NOT NULL DEFAULT 0,
  TipoFecha VARCHAR(50) NOT NULL DEFAULT 'Fecha de Timbrado'
) DEFAULT CHARSET=utf8mb4;

-- User permissions (CLS_PermissionBAL), by user initials, satellite and permission index.
-- GUARDATA: 0 access, 1 validate against the SAT, 2 Clientes, 3 Proveedores, 4 Recibos de Nómina.
-- AUDITANET: 0 Clientes, 1 Proveedores, 2 Recibos de Nómina.
CREATE TABLE IF NOT EXISTS segPermisosUsuario (
  Iniciales VARCHAR(10) NOT NULL,
  Satelite VARCHAR(20) NOT NULL,
  Permiso INT NOT NULL,
  Descripcion VARCHAR(200),
  Permitido TINYINT(1) NOT NULL DEFAULT 1,
  PRIMARY KEY (Iniciales, Satelite, Permiso)
) DEFAULT CHARSET=utf8mb4;

-- Installed add-ons (CLS_AppExtAssemblyBookConfig.GetInstalledAssemblies), e.g. 'Facturak'. Empty by default.
CREATE TABLE IF NOT EXISTS cfgAddOnsInstalados (
  Nombre VARCHAR(100) PRIMARY KEY,
  FechaInstalacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
) DEFAULT CHARSET=utf8mb4;

-- QR codes of vouchers, stored under a book (98 Guardata, 99 AuditaNET) and the voucher id (CLS_QRCodeBAL).
CREATE TABLE IF NOT EXISTS eBookQRCode (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  BookId INT NOT NULL,
  IdSec INT NOT NULL,
  QRText VARCHAR(1000) NOT NULL,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY ix_eBookQRCode_Book (BookId, IdSec)
) DEFAULT CHARSET=utf8mb4;

-- File attachments (CLS_FileAttach), e.g. a voucher's PDF (ProgramSec 'GuardataPDF', IdSec = voucher ID).
CREATE TABLE IF NOT EXISTS sysFileAttach (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  IdSec INT NOT NULL DEFAULT 0,
  ProgramSec VARCHAR(100),
  FileName VARCHAR(260),
  FileData LONGBLOB,
  ContentType VARCHAR(50),
  AttachDate DATETIME NULL
) DEFAULT CHARSET=utf8mb4;

-- The log ("bitácora"): CLS_BitacoraBAL.PushBitacora (GUARDATA) and CLS_Bitacora_BAL.pushBitacoraSAT (AUDITANET).
CREATE TABLE IF NOT EXISTS sysBitacora (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Fecha DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  Satelite VARCHAR(20) NOT NULL,
  Usuario VARCHAR(10),
  Proceso VARCHAR(200),
  Archivo VARCHAR(500),
  Referencia VARCHAR(500),
  Registros INT NOT NULL DEFAULT 0,
  Mensaje VARCHAR(500),
  Origen VARCHAR(100),
  Observaciones VARCHAR(500)
) DEFAULT CHARSET=utf8mb4;

-- Session variables handed to the caller (SINF) by CLS_SESS_VARS.putVar.
CREATE TABLE IF NOT EXISTS sysSessionVars (
  SessionId VARCHAR(50) NOT NULL,
  VarName VARCHAR(100) NOT NULL,
  VarValue TEXT,
  FechaActualizacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (SessionId, VarName)
) DEFAULT CHARSET=utf8mb4;

-- The SAT status service's answers (CLS_ComprobanteBAL.EstatusAnteSAT): 'VIGENTE' or 'CANCELADO' per UUID.
CREATE TABLE IF NOT EXISTS satEstatusCFDI (
  UUID VARCHAR(36) PRIMARY KEY,
  RFCEmisor VARCHAR(13),
  RFCReceptor VARCHAR(13),
  Total DECIMAL(18,2) DEFAULT 0,
  Estado VARCHAR(20) NOT NULL
) DEFAULT CHARSET=utf8mb4;

-- ---------------------------------------------------------------------------------------------
-- Default rows of a new install.
-- ---------------------------------------------------------------------------------------------
INSERT IGNORE INTO cfgConfiguracionGeneral (Satelite, IDProyEspirit, ExportNameFormat, ImportarEspirit,
  MostrarImpuestos, MostrarImpuestosDet, MostrarImpuestosSum, TipoMigracion, TipoFecha) VALUES
  ('GUARDATA',  '', '', 0, 0, 0, 0, 0, 'Fecha de Timbrado'),
  ('AUDITANET', '', '', 0, 0, 0, 0, 0, 'Fecha de Timbrado');

INSERT IGNORE INTO segPermisosUsuario (Iniciales, Satelite, Permiso, Descripcion, Permitido) VALUES
  ('ADM', 'GUARDATA', 0, 'Acceso a Guardata', 1),
  ('ADM', 'GUARDATA', 1, 'Validar comprobantes contra el SAT', 1),
  ('ADM', 'GUARDATA', 2, 'Clientes', 1),
  ('ADM', 'GUARDATA', 3, 'Proveedores', 1),
  ('ADM', 'GUARDATA', 4, 'Recibos de Nómina', 1),
  ('ADM', 'AUDITANET', 0, 'Clientes', 1),
  ('ADM', 'AUDITANET', 1, 'Proveedores', 1),
  ('ADM', 'AUDITANET', 2, 'Recibos de Nómina', 1);

-- The host's voucher-format reports (ReportType 2 = Formato). Their SQL reads @gMaestraIds (a comma list of IDs)
-- and the QR code stored for each voucher under its book (98 Guardata, 99 AuditaNET).
INSERT IGNORE INTO rptReportes (Name, Description, ReportType, SQLStatement, ActualizarPorChk, RPTFile) VALUES
  ('GetComprobantes', 'Formato de comprobantes (Guardata)', 2,
   'SELECT m.*, q.QRText FROM gMaestra m LEFT JOIN eBookQRCode q ON q.BookId = 98 AND q.IdSec = m.ID WHERE FIND_IN_SET(m.ID, @gMaestraIds) > 0 ORDER BY m.ID;',
   0, 'GetComprobantes.rpt'),
  ('GetRecibos', 'Formato de recibos de nómina (Guardata)', 2,
   'SELECT m.*, q.QRText FROM gMaestra m LEFT JOIN eBookQRCode q ON q.BookId = 98 AND q.IdSec = m.ID WHERE FIND_IN_SET(m.ID, @gMaestraIds) > 0 ORDER BY m.ID;',
   0, 'GetRecibos.rpt'),
  ('GetComprobantesSAT', 'Formato de comprobantes SAT (AuditaNET)', 2,
   'SELECT m.*, q.QRText FROM gMaestraSAT m LEFT JOIN eBookQRCode q ON q.BookId = 99 AND q.IdSec = m.ID WHERE FIND_IN_SET(m.ID, @gMaestraIds) > 0 ORDER BY m.ID;',
   0, 'GetComprobantesSAT.rpt'),
  ('GetRecibosSAT', 'Formato de recibos de nómina SAT (AuditaNET)', 2,
   'SELECT m.*, q.QRText FROM gMaestraSAT m LEFT JOIN eBookQRCode q ON q.BookId = 99 AND q.IdSec = m.ID WHERE FIND_IN_SET(m.ID, @gMaestraIds) > 0 ORDER BY m.ID;',
   0, 'GetRecibosSAT.rpt');
