-- Base SQLite del sistema (catálogo, ventas, cobros, cajas y maestros).
-- Las fechas se guardan como texto; las que el código compara se escriben 'yyyy-MM-dd HH:mm:ss'.
-- Donde el SQL del programa nombra una misma cosa de dos maneras, el segundo nombre es una
-- columna generada o una vista del primero.

CREATE TABLE variables (Id INTEGER PRIMARY KEY, PjeIva REAL DEFAULT 21, PjeIvaInscripto REAL DEFAULT 10.5, ConsumidorFinalId INTEGER DEFAULT 1);

CREATE TABLE Empresa (Id INTEGER PRIMARY KEY, Nombre TEXT, Cuit TEXT, CondicionIva INTEGER DEFAULT 1,
  CodigoVendedor TEXT, MailVendedor TEXT,
  VentasA INTEGER DEFAULT 0, VentasB INTEGER DEFAULT 0, VentasC INTEGER DEFAULT 0,
  NC_A INTEGER DEFAULT 0, NC_B INTEGER DEFAULT 0, NC_C INTEGER DEFAULT 0,
  ND_A INTEGER DEFAULT 0, ND_B INTEGER DEFAULT 0, ND_C INTEGER DEFAULT 0,
  VentasPedidosA INTEGER DEFAULT 0, VentasPedidosB INTEGER DEFAULT 0, VentasPedidosC INTEGER DEFAULT 0);

CREATE TABLE ComprobantesDocumentos (Id INTEGER PRIMARY KEY, Nombre TEXT, Abreviacion TEXT);

CREATE TABLE terminales (Id INTEGER PRIMARY KEY, Terminal INTEGER, FormularioNumeracion INTEGER);

CREATE TABLE Usuarios (Id INTEGER PRIMARY KEY, Nombre TEXT, Password TEXT);
CREATE TABLE Accesos (Id INTEGER PRIMARY KEY, UsuarioId INTEGER, Modulo TEXT, Permiso INTEGER DEFAULT 1);
CREATE TABLE Personal (Id INTEGER PRIMARY KEY, Nombre TEXT, Documento TEXT);
CREATE TABLE Especialidades (Id INTEGER PRIMARY KEY, Nombre TEXT);
CREATE TABLE Retenciones (Id INTEGER PRIMARY KEY, Nombre TEXT, Porcentaje REAL DEFAULT 0);
CREATE TABLE TiposIva (Id INTEGER PRIMARY KEY, Nombre TEXT, Porcentaje REAL DEFAULT 0);
CREATE TABLE Rubros (Id INTEGER PRIMARY KEY, Nombre TEXT, Descuento REAL DEFAULT 0, Rentabilidad REAL DEFAULT 0, Ver INTEGER DEFAULT 0);
CREATE TABLE Marcas (codigomarca INTEGER PRIMARY KEY, descripcion TEXT, Descuento REAL DEFAULT 0, Rentabilidad REAL DEFAULT 0, Ver INTEGER DEFAULT 0);
CREATE TABLE Lineas (Id INTEGER PRIMARY KEY, Nombre TEXT);
CREATE TABLE proveedores (Id INTEGER PRIMARY KEY, Nombre TEXT, Cuit TEXT, Direccion TEXT);

CREATE TABLE clientes (Id INTEGER PRIMARY KEY, Nombre TEXT, NombreComercial TEXT, RazonSocial TEXT, Cuit TEXT, Direccion TEXT,
  ProvinciaId INTEGER DEFAULT 0, LocalidadId INTEGER DEFAULT 0, CondicionIva INTEGER DEFAULT 1, ListaPrecioId INTEGER DEFAULT 0,
  CreditoMaximo REAL DEFAULT 0, Estado INTEGER DEFAULT 1, PermiteBonificacion INTEGER DEFAULT 0, ObraSocialId INTEGER DEFAULT 0);
CREATE VIEW pacientes AS SELECT * FROM clientes;

CREATE TABLE Articulos (_id INTEGER PRIMARY KEY, id INTEGER GENERATED ALWAYS AS (_id),
  CodigoArticulo TEXT, CodigoParticular TEXT, Nombre TEXT, Precio REAL DEFAULT 0, Costo REAL DEFAULT 0,
  CodigoBarra TEXT, CodigoBarras TEXT GENERATED ALWAYS AS (CodigoBarra), Dun INTEGER,
  Iva INTEGER DEFAULT 1, PjeIva REAL DEFAULT 21, ProveedorId INTEGER DEFAULT 0, MarcaId INTEGER DEFAULT 0, LineaId INTEGER DEFAULT 0,
  CodigoGrupoAlternativo TEXT, Stock REAL DEFAULT 0, Stock_Pico REAL DEFAULT 0, Stock_Mdp REAL DEFAULT 0, SePesa INTEGER DEFAULT 0,
  Activo INTEGER DEFAULT 1, Inactivo INTEGER GENERATED ALWAYS AS (1 - Activo));

CREATE TABLE ListasPrecios (Id INTEGER PRIMARY KEY, Nombre TEXT, Abreviacion TEXT, DescuentoVisible INTEGER DEFAULT 0,
  AgruparResumen INTEGER DEFAULT 0, CondicionPropiaTablaFicha INTEGER DEFAULT 0);
CREATE VIEW ListasPrecio AS SELECT * FROM ListasPrecios;
CREATE TABLE ListasPreciosArticulos (Id INTEGER PRIMARY KEY, ListaPreciosId INTEGER, ArticuloId INTEGER, FactorPrecio REAL DEFAULT 1,
  FactorPrecioReal REAL GENERATED ALWAYS AS (FactorPrecio), UNIQUE (ListaPreciosId, ArticuloId));
CREATE TABLE PreciosPresupuesto (ArticuloId TEXT PRIMARY KEY, Nombre TEXT, Cantidad REAL, Descuento REAL, Rentabilidad REAL);

CREATE TABLE VentasPedidos (Id INTEGER PRIMARY KEY, Numero INTEGER DEFAULT 0, FechaComprobante TEXT, FechaRegistro TEXT, FechaDesde TEXT, FechaHasta TEXT,
  ClienteId INTEGER, UsuarioId INTEGER DEFAULT 0, ListaPrecioId INTEGER DEFAULT 0, FormaPagoId INTEGER DEFAULT 0, Formulario TEXT, ComprobanteTipo INTEGER,
  Total REAL DEFAULT 0, MontoExento REAL DEFAULT 0, MontoGravado REAL DEFAULT 0, CostoExento REAL DEFAULT 0, CostoGravado REAL DEFAULT 0,
  MontoIvaInscripto REAL DEFAULT 0, MontoIvaNoInscripto REAL DEFAULT 0, Descuento REAL DEFAULT 0, EnProceso INTEGER, EnUso INTEGER,
  Sesiones INTEGER DEFAULT 0, Cae TEXT, Observaciones TEXT);
CREATE TABLE VentasPedidosRenglones (Id INTEGER PRIMARY KEY, VentaId INTEGER, ArticuloId TEXT, Nombre TEXT, Cantidad REAL, Precio REAL,
  Costo REAL DEFAULT 0, Iva INTEGER DEFAULT 0, PjeDescuento REAL DEFAULT 0, PjeIva REAL DEFAULT 0, Stock REAL DEFAULT 0);
CREATE TABLE Ventas (Id INTEGER PRIMARY KEY, Numero INTEGER DEFAULT 0, FechaComprobante TEXT, FechaRegistro TEXT, FechaDesde TEXT, FechaHasta TEXT,
  ClienteId INTEGER, UsuarioId INTEGER DEFAULT 0, ListaPrecioId INTEGER DEFAULT 0, FormaPagoId INTEGER DEFAULT 0, Formulario TEXT, ComprobanteTipo INTEGER,
  Total REAL DEFAULT 0, MontoExento REAL DEFAULT 0, MontoGravado REAL DEFAULT 0, CostoExento REAL DEFAULT 0, CostoGravado REAL DEFAULT 0,
  MontoIvaInscripto REAL DEFAULT 0, MontoIvaNoInscripto REAL DEFAULT 0, Descuento REAL DEFAULT 0, EnProceso INTEGER, EnUso INTEGER,
  Sesiones INTEGER DEFAULT 0, Cae TEXT, Observaciones TEXT);
CREATE TABLE VentasRenglones (Id INTEGER PRIMARY KEY, VentaId INTEGER, ArticuloId TEXT, Nombre TEXT, Cantidad REAL, Precio REAL,
  Costo REAL DEFAULT 0, Iva INTEGER DEFAULT 0, PjeDescuento REAL DEFAULT 0, PjeIva REAL DEFAULT 0, Stock REAL DEFAULT 0);

CREATE TABLE compras (Id INTEGER PRIMARY KEY, Numero INTEGER, FechaComprobante TEXT, Formulario TEXT, ComprobanteTipo INTEGER, ProveedorId INTEGER,
  MontoGravado REAL DEFAULT 0, MontoNoGravado REAL DEFAULT 0, MontoExento REAL DEFAULT 0, MontoIvaInscripto REAL DEFAULT 0,
  PercIngBrutos REAL DEFAULT 0, Total REAL DEFAULT 0);
CREATE TABLE ComprasRenglones (Id INTEGER PRIMARY KEY, CompraId INTEGER, ArticuloId INTEGER, Cantidad REAL, Precio REAL, PjeIva REAL DEFAULT 0);

CREATE TABLE VentasIva (Id INTEGER PRIMARY KEY, Fecha TEXT, Num_Cpbte TEXT, Tipo TEXT, ClienteId INTEGER, Cuit TEXT, Neto REAL, Iva REAL,
  Iva_Recar REAL, ConcNoGrav REAL, Op_Exen REAL, Percepcion REAL, Deb_Fiscal REAL, Total REAL);
CREATE TABLE ComprasIva (Id INTEGER PRIMARY KEY, Fecha TEXT, Cpbte TEXT, Tipo TEXT, Num_Cpbte TEXT, ProveedorId INTEGER, Cuit TEXT, Neto REAL, Iva REAL,
  Iva_Recar REAL, ConcNoGrav REAL, Op_Exen REAL, Percepcion REAL, Cred_Fisca REAL, Total REAL);

CREATE TABLE CuentaCorrienteClientes (Id INTEGER PRIMARY KEY, ClienteId INTEGER, FechaRegistro TEXT, FechaVencimiento TEXT, CompDocTipo INTEGER,
  CompDocId REAL, Debe REAL DEFAULT 0, Haber REAL DEFAULT 0, Saldo REAL DEFAULT 0, Cuota INTEGER DEFAULT 0, Borrado INTEGER DEFAULT 0);
CREATE TABLE CuentaCorrienteProveedores (Id INTEGER PRIMARY KEY, ProveedorId INTEGER, FechaRegistro TEXT, FechaVencimiento TEXT, CompDocTipo INTEGER,
  CompDocId REAL, Debe REAL DEFAULT 0, Haber REAL DEFAULT 0, Saldo REAL DEFAULT 0, Borrado INTEGER DEFAULT 0);

CREATE TABLE Cobros (Id INTEGER PRIMARY KEY, Numero INTEGER, ClienteId INTEGER, UsuarioId INTEGER DEFAULT 0, CajaRegistroId INTEGER DEFAULT 0,
  FechaComprobante TEXT, FechaRegistro TEXT, FechaVencimiento TEXT, FechaBorrado TEXT, Importe REAL DEFAULT 0, Pesos REAL DEFAULT 0,
  Percepciones REAL DEFAULT 0, Saldo REAL DEFAULT 0, Observaciones TEXT);
CREATE TABLE CobrosComprobantes (Id INTEGER PRIMARY KEY, CobroId INTEGER, ComprobanteTipo INTEGER, ComprobanteId REAL, Importe REAL);
CREATE TABLE ChequesRecibidos (Id INTEGER PRIMARY KEY, ComprobanteTipo INTEGER, Comprobante REAL, Deposito TEXT, Emision TEXT, Concepto TEXT,
  Importe REAL, Nro TEXT, Entidad TEXT);

CREATE TABLE Cajas (Id INTEGER PRIMARY KEY, Nombre TEXT, CajaCentral INTEGER DEFAULT 0);
CREATE TABLE CajaRegistro (Id INTEGER PRIMARY KEY, CajaId INTEGER, UsuarioId INTEGER, FechaApertura TEXT, FechaCierre TEXT);
CREATE TABLE CajaMovimientos (Id INTEGER PRIMARY KEY, CajaRegistroId INTEGER, ComprobanteId REAL, ComprobanteTipo INTEGER, DocumentoTipo INTEGER,
  DocumentoId INTEGER, Fecha TEXT, Importe REAL, Borrado INTEGER DEFAULT 0);

-- Filas de una base nueva.
INSERT INTO variables (Id) VALUES (1);
INSERT INTO Empresa (Id, Nombre) VALUES (1, 'Empresa');
INSERT INTO ComprobantesDocumentos (Id, Nombre, Abreviacion) VALUES
  (1, 'Factura', 'FC'), (2, 'Nota de Crédito', 'NC'), (3, 'Presupuesto', 'PR'), (4, 'Nota de Débito', 'ND'),
  (6, 'Nota de Crédito Cta. Cte.', 'NCR'), (7, 'Nota de Débito Cta. Cte.', 'NDB'), (8, 'Pedido', 'PE'), (20, 'Recibo', 'RC');
