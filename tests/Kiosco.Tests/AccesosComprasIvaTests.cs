/*
 * Checks access maintenance, deleting purchase lines, and the monthly sales and purchase VAT
 * books, each on the fresh database every test gets. The book tests insert voucher rows with plain
 * SQL around the edges of November. They call Generar once per month, then read the month back
 * with GetPeriodo in both flag modes.
 */
using System;
using System.Data;
using Kiosco.Negocios;
using Xunit;

namespace Kiosco.Tests
{
    /// <summary>
    /// Accesos, renglones de compras y libros de IVA.
    /// </summary>
    public class AccesosComprasIvaTests : BaseDePrueba
    {
        /// <summary>
        /// Both dates sit mid-month, so the books are asked for November and December without
        /// naming a first or last day.
        /// </summary>
        private readonly DateTime noviembre = new DateTime(2026, 11, 15);
        private readonly DateTime diciembre = new DateTime(2026, 12, 15);

        [Fact]
        public void AccesosAltaLecturaModificacionYBaja()
        {
            N_Accesos accesos = new N_Accesos();
            int id = accesos.Add(new E_Acceso { UsuarioId = 1, Modulo = "Ventas", Permiso = true });
            accesos.Add(new E_Acceso { UsuarioId = 1, Modulo = "Cajas", Permiso = true });
            accesos.Add(new E_Acceso { UsuarioId = 2, Modulo = "Ventas", Permiso = true });

            // GetByKey(1) filters by user, not by access Id: it returns the two rows of user 1 in
            // insert order, so index 1 is Cajas, and the row for user 2 is left out.
            E_Accesos delUsuario = accesos.GetByKey(1);
            Assert.Equal(2, delUsuario.Count);
            Assert.Equal("Cajas", delUsuario[1].Modulo);

            E_Acceso acceso = accesos.GetOne(id)[0];
            acceso.Permiso = false;
            accesos.Update(acceso);
            // The edited access is also the first row, so GetFirst shows the stored Permiso as
            // false.
            Assert.False(accesos.GetFirst()[0].Permiso);
            accesos.Delete(id);
            Assert.Equal(2, accesos.GetAll().Count);
            Assert.Empty(accesos.GetOne(id));
        }

        [Fact]
        public void RenglonesDeCompraAltaYBaja()
        {
            N_ComprasRenglones renglones = new N_ComprasRenglones();
            renglones.InsertarDetalle(new E_ComprasRenglon { CompraId = 1, ArticuloId = 5, Cantidad = 2, Precio = 10, PjeIva = 21 });
            renglones.InsertarDetalle(new E_ComprasRenglon { CompraId = 1, ArticuloId = 6, Cantidad = 3, Precio = 4 });
            renglones.InsertarDetalle(new E_ComprasRenglon { CompraId = 2, ArticuloId = 5, Cantidad = 1, Precio = 10 });

            // The delete matches CompraId 1 and ArticuloId 5 together, so the same article in
            // purchase 2 stays; two rows are left, the first being article 6 with Cantidad 3.
            renglones.EliminarDetalle(new E_ComprasRenglon { CompraId = 1, ArticuloId = 5 });
            DataTable dt = objBD.GetDTLite("select CompraId, ArticuloId, Cantidad from ComprasRenglones order by Id");
            Assert.Equal(2, dt.Rows.Count);
            // SQLite hands integer columns back as long and real columns as double, hence 6L and
            // 3.0.
            Assert.Equal(6L, dt.Rows[0]["ArticuloId"]);
            Assert.Equal(3.0, dt.Rows[0]["Cantidad"]);
            Assert.Equal(2L, dt.Rows[1]["CompraId"]);
        }

        [Fact]
        public void LibroIvaVentas()
        {
            int cliente = new N_CLientes().Add(new E_Cliente { Nombre = "Ana", RazonSocial = "Ana", Cuit = "27-1" });
            string venta = "insert into VentasPedidos (Numero, FechaComprobante, ClienteId, ComprobanteTipo, Total, MontoGravado, MontoIvaInscripto) values ";
            // Rows at 00:30 on the 1st and 23:00 on the 30th fall in November, the row at 00:00 on
            // 1 December does not, and the last insert reuses Numero 1 with type 2.
            objBD.SQLExecuteLite(venta + "(1, '2026-11-01 00:30:00', " + cliente + ", 1, 121, 100, 21)");
            objBD.SQLExecuteLite(venta + "(2, '2026-11-30 23:00:00', " + cliente + ", 1, 60.5, 50, 10.5)");
            objBD.SQLExecuteLite(venta + "(3, '2026-11-10 10:00:00', " + cliente + ", 3, 10, 10, 0)");
            objBD.SQLExecuteLite(venta + "(4, '2026-12-01 00:00:00', " + cliente + ", 1, 12.1, 10, 2.1)");
            objBD.SQLExecuteLite(venta + "(1, '2026-11-02 10:00:00', " + cliente + ", 2, 12.1, 10, 2.1)");

            // Un período con hora del día lee el mes desde las 00:00 del 1.
            DateTime conHora = noviembre.AddHours(9.5);
            VentasIva libro = new VentasIva();
            libro.Generar(conHora);
            // November is generated twice, once with a time of day, yet the later count of 4 shows
            // its rows are not doubled.
            libro.Generar(noviembre);
            Assert.True(libro.ExistePeriodo(conHora));
            Assert.False(libro.ExistePeriodo(diciembre));
            libro.Generar(diciembre);

            // With the flag true the November book has 3 rows and with false 4; the first row
            // shows Numero 1 as text, type 1 as Factura, the client's Cuit and Total 121.
            DataTable mes = libro.GetPeriodo(conHora, true, 0);
            Assert.Equal(3, mes.Rows.Count);
            Assert.Equal("1", mes.Rows[0]["Num_Cpbte"]);
            Assert.Equal("Factura", mes.Rows[0]["Tipo"]);
            Assert.Equal("27-1", mes.Rows[0]["Cuit"]);
            Assert.Equal(121.0, mes.Rows[0]["Total"]);
            Assert.Equal(4, libro.GetPeriodo(noviembre, false, 0).Rows.Count);
        }

        [Fact]
        public void LibroIvaCompras()
        {
            int proveedor = new N_Proveedores().Add(new E_Proveedor { Nombre = "Arcor", Cuit = "30-2" });
            string compra = "insert into compras (Numero, FechaComprobante, Formulario, ComprobanteTipo, ProveedorId, MontoGravado, MontoIvaInscripto, PercIngBrutos, Total) values ";
            objBD.SQLExecuteLite(compra + "(1, '2026-11-03 10:00:00', 'A', 1, " + proveedor + ", 100, 21, 3, 124)");
            objBD.SQLExecuteLite(compra + "(2, '2026-11-30 23:00:00', 'A', 1, " + proveedor + ", 50, 10.5, 0, 60.5)");
            objBD.SQLExecuteLite(compra + "(3, '2026-11-10 10:00:00', 'X', 3, " + proveedor + ", 10, 0, 0, 10)");
            objBD.SQLExecuteLite(compra + "(4, '2026-12-01 00:00:00', 'A', 1, " + proveedor + ", 10, 2.1, 0, 12.1)");
            int otro = new N_Proveedores().Add(new E_Proveedor { Nombre = "Felfort", Cuit = "30-3" });
            // A second supplier also has a Numero 1 voucher, on 4 November, so two November rows
            // share a number.
            objBD.SQLExecuteLite(compra + "(1, '2026-11-04 10:00:00', 'A', 1, " + otro + ", 10, 2.1, 0, 12.1)");

            ComprasIva libro = new ComprasIva();
            libro.Generar(noviembre);
            libro.Generar(noviembre);
            Assert.True(libro.ExistePeriodo(noviembre));
            Assert.False(libro.ExistePeriodo(diciembre));
            libro.Generar(diciembre);

            // The first row is the 124 purchase: its PercIngBrutos of 3 shows as Percepcion,
            // Formulario A as Tipo and type 1 as Factura; again true gives 3 rows and false 4.
            DataTable mes = libro.GetPeriodo(noviembre, true, 0);
            Assert.Equal(3, mes.Rows.Count);
            Assert.Equal("Factura", mes.Rows[0]["Cpbte"]);
            Assert.Equal("A", mes.Rows[0]["Tipo"]);
            Assert.Equal("1", mes.Rows[0]["Num_Cpbte"]);
            Assert.Equal("30-2", mes.Rows[0]["Cuit"]);
            Assert.Equal(3.0, mes.Rows[0]["Percepcion"]);
            Assert.Equal(124.0, mes.Rows[0]["Total"]);
            Assert.Equal(4, libro.GetPeriodo(noviembre, false, 0).Rows.Count);
        }
    }
}
