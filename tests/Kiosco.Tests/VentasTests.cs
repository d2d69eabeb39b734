/*
 * Drives sales through CatalogoVentasPedidos and Venta. IniciarVenta opens or reuses a header for
 * a client and document type, and items are added to it. ConfirmarVenta writes the header and
 * lines, GuardarVenta sets the final number and FinalizarVenta stores the CAE. Other tests check
 * totals for taxed and exempt lines, credit notes, the condition-7 surcharge, reloading,
 * cancelling, deleting and editing, and the header-only classes N_Ventas and N_VentasPedidos.
 */
using System;
using Kiosco.Negocios;
using Xunit;

namespace Kiosco.Tests
{
    public class VentasTests : BaseDePrueba
    {
        private readonly N_Articulos articulos = new N_Articulos();
        private readonly int clienteId;

        public VentasTests()
        {
            // xUnit builds a new instance for each test, so each test gets its own client with IVA
            // condition 1.
            clienteId = new N_CLientes().Add(new E_Cliente { Nombre = "Cliente", CondicionIva = 1 });
        }

        private int Articulo(string nombre, double precio, double costo, double pjeIva)
        {
            // Iva is set only when pjeIva is positive, and every article starts with stock 5,
            // which CancelarVentaDevuelveElStock relies on.
            return articulos.Add(new E_Articulo { Nombre = nombre, Precio = precio, Costo = costo, PjeIva = pjeIva, Iva = pjeIva > 0, Stock = 5, Activo = true });
        }

        private static void Agregar(Venta venta, Producto producto, double cantidad)
        {
            // The quantity is set on the product as well as on the new item.
            producto.Cantidad = cantidad;
            venta.AgregarItem(new ItemVenta(producto.Id, producto, cantidad, producto.Precio, 0));
        }

        /// <summary>
        /// Una venta iniciada para el cliente con un renglón por artículo (cantidad 1, 2, 3...).
        /// </summary>
        private Venta Venta(CatalogoVentasPedidos catalogo, int tipo, params int[] articulosId)
        {
            Venta venta = catalogo.IniciarVenta(clienteId, tipo, 0);
            // Line i gets quantity i + 1, so the second article is counted twice and the third
            // three times.
            for (int i = 0; i < articulosId.Length; i++)
                Agregar(venta, articulos.ObtenerProducto(articulosId[i], 0, 0, 0), i + 1);
            return venta;
        }

        [Fact]
        public void VentaDeCajaDeInicioAFin()
        {
            // Seeds the company counter at 41 so that confirmation takes 42.
            objBD.SQLExecuteLite("update Empresa set VentasC = 41");
            int yerba = Articulo("Yerba", 100, 60, 21);
            int pan = Articulo("Pan", 50, 20, 21);
            CatalogoVentasPedidos catalogo = new CatalogoVentasPedidos();

            Venta venta = Venta(catalogo, 1, yerba, pan);
            Assert.Equal(clienteId.ToString(), venta.ClienteId);
            Assert.Equal("C", venta.Formulario);
            // Until GuardarVenta the sale carries a negative provisional number.
            Assert.True(venta.Numero < 0);
            // 100 × 1 + 50 × 2 = 200 net; with 21% IVA, 200 × 1.21 = 242.
            Assert.Equal(242.0, venta.Total(venta));
            Assert.Equal(200.0, venta.TotalNeto(venta));
            Assert.Equal(200.0, venta.SubTotales(venta));
            Assert.Equal(200.0, venta.MontosGravados(venta));
            Assert.Equal(0.0, venta.MontosIvaInscriptos(venta));
            Assert.Equal(21.0, venta.SetPjeIva());
            // SetPjeIvaInscripto returns half of the 21% rate, 10.5.
            Assert.Equal(10.5, venta.SetPjeIvaInscripto());

            catalogo.ConfirmarVenta(venta);
            Assert.Equal(242.0, Convert.ToDouble(Valor("select Total from VentasPedidos where Id = " + venta.Id)));
            // GetMax gives the company counter plus one: 41 + 1 = 42.
            Assert.Equal(42m, catalogo.GetMax(venta));

            catalogo.GuardarVenta(venta);
            // GuardarVenta stores 100000042, whose last digits are the 42 above.
            Assert.Equal(100000042L, Valor("select Numero from VentasPedidos where Id = " + venta.Id));

            venta.Cae = "CAE-123";
            catalogo.FinalizarVenta(venta);
            // FinalizarVenta saves the CAE and sets EnUso to 0.
            Assert.Equal("CAE-123|0", Valor("select Cae || '|' || EnUso from VentasPedidos where Id = " + venta.Id));

            // SetNuevaNumeracion overwrites the stored number of the given id.
            venta.SetNuevaNumeracion(7, (long)venta.Id);
            Assert.Equal(7L, Valor("select Numero from VentasPedidos where Id = " + venta.Id));
        }

        [Fact]
        public void IniciarVentaReusaLaFilaSinUsoEInsertaSiNoHay()
        {
            int yerba = Articulo("Yerba", 100, 60, 21);
            Venta primera = Venta(new CatalogoVentasPedidos(), 1, yerba);
            new CatalogoVentasPedidos().ConfirmarVenta(primera);

            Venta reusada = new CatalogoVentasPedidos().IniciarVenta(clienteId, 1, 0);
            // A confirmed sale's row is still reused: IniciarVenta hands back the same Codigo.
            Assert.Equal(primera.Codigo, reusada.Codigo);

            // EditarEnviado sets EnUso to 9 on that row, after which IniciarVenta inserts a new
            // row.
            new CatalogoVentasPedidos().EditarEnviado(primera.Id);
            Venta nueva = new CatalogoVentasPedidos().IniciarVenta(clienteId, 1, 0);
            Assert.NotEqual(primera.Codigo, nueva.Codigo);
            Assert.Equal(9L, Valor("select EnUso from VentasPedidos where Id = " + primera.Id));
        }

        [Fact]
        public void VentaVaciaNoSeConfirma()
        {
            CatalogoVentasPedidos catalogo = new CatalogoVentasPedidos();
            Venta venta = catalogo.IniciarVenta(clienteId, 1, 0);
            // A sale without items makes ConfirmarVenta throw ArgumentException.
            Assert.Throws<ArgumentException>(() => catalogo.ConfirmarVenta(venta));
        }

        [Fact]
        public void NotaDeCreditoDaElMismoTotalEnCadaLlamada()
        {
            Venta nota = Venta(new CatalogoVentasPedidos(), 2, Articulo("Yerba", 100, 60, 21));

            // Type 2 negates the total: −(100 × 1.21) = −121.
            Assert.Equal(-121.0, nota.Total(nota));
            Assert.Equal(-121.0, nota.Total(nota));
            // The second call still gives −121 and the product price stays 100, so the sign is not
            // written back onto the item.
            Assert.Equal(100, nota.Items[0].Producto.Precio);
        }

        [Fact]
        public void TotalesConRenglonesGravadosYExentos()
        {
            Venta venta = new CatalogoVentasPedidos().IniciarVenta(clienteId, 1, 0);
            // Producto arguments used here: id, name, price, taxed flag, cost, and the IVA rate
            // last.
            Agregar(venta, new Producto("1", "Gravado", 100, "", true, 60, 1, false, 0, 0, 0, 21), 1);
            Agregar(venta, new Producto("2", "Exento", 50, "", false, 30, 2, false, 0, 0, 0, 0), 2);
            Agregar(venta, new Producto("3", "Gravado", 10, "", true, 5, 1, false, 0, 0, 0, 21), 1);

            Assert.Equal(210.0, venta.SubTotales(venta));
            Assert.Equal(110.0, venta.MontosGravados(venta));
            Assert.Equal(100.0, venta.MontosExentos(venta));
            // Costs are multiplied by quantity: taxed 60 + 5 = 65, exempt 30 × 2 = 60.
            Assert.Equal(65.0, venta.CostosGravados());
            Assert.Equal(60.0, venta.CostosExentos());
        }

        [Fact]
        public void RecargoDeCondicionSiete()
        {
            int otro = new N_CLientes().Add(new E_Cliente { Nombre = "Otro", CondicionIva = 7 });
            Venta venta = new CatalogoVentasPedidos().IniciarVenta(otro, 1, 0);
            // For a condition-7 client the surcharge is the taxed amount times this rate: 100 ×
            // 10.5% = 10.5.
            venta.PjeIvaNoInscripto = 10.5;
            Agregar(venta, new Producto("1", "Gravado", 100, "", true, 60, 1, false, 0, 0, 0, 21), 1);

            Assert.Equal(10.5, venta.MontosIvaNoInscriptos(venta));
        }

        [Fact]
        public void RetornarVentaTraeTodosLosRenglones()
        {
            int a = Articulo("A", 10, 1, 21), b = Articulo("B", 20, 1, 21), c = Articulo("C", 30, 1, 0);
            CatalogoVentasPedidos catalogo = new CatalogoVentasPedidos();
            Venta dos = Venta(catalogo, 1, a, b);
            catalogo.ConfirmarVenta(dos);
            catalogo.GuardarVenta(dos);
            Venta tres = Venta(new CatalogoVentasPedidos(), 1, a, b, c);
            tres.Observaciones = "tres";
            catalogo.ConfirmarVenta(tres);
            // Confirmarla otra vez no repite sus renglones.
            catalogo.ConfirmarVenta(tres);

            Venta leida = catalogo.RetornarVenta((double)dos.Id);
            Assert.Equal(new[] { "A", "B" }, leida.Items.ConvertAll(i => i.Producto.Nombre));
            // The first sale saved in this test stores number 100000001.
            Assert.Equal(100000001m, leida.Numero);

            leida = catalogo.RetornarVenta((double)tres.Id);
            Assert.Equal(new[] { "A", "B", "C" }, leida.Items.ConvertAll(i => i.Producto.Nombre));
            Assert.Equal(new[] { 1.0, 2.0, 3.0 }, leida.Items.ConvertAll(i => i.Cantidad));
            // The third article has IVA 0: 10 × 1.21 + 20 × 2 × 1.21 + 30 × 3 = 12.1 + 48.4 + 90 =
            // 150.5.
            Assert.Equal(10 * 1.21 + 40 * 1.21 + 90, leida.Total(leida), 2);
            // Id 0 throws ArgumentException.
            Assert.Throws<ArgumentException>(() => catalogo.RetornarVenta(0));
        }

        [Fact]
        public void RetornarVentaEnProcesoPedidosYPresupuestos()
        {
            CatalogoVentasPedidos catalogo = new CatalogoVentasPedidos();
            // With no sales, RetornarVentaEnProceso returns null and both id lookups return 0.
            Assert.Null(catalogo.RetornarVentaEnProceso());
            Assert.Equal(0, catalogo.RetornarVentaPedidos());
            Assert.Equal(0, catalogo.RetornarVentaPresupuestos());

            int yerba = Articulo("Yerba", 100, 60, 21);
            // The same article added twice stays as two lines, as the reloaded count of 2 shows.
            Venta pedido = Venta(new CatalogoVentasPedidos(), 1, yerba, yerba);
            pedido.EnProceso = false;
            catalogo.ConfirmarVenta(pedido);
            // Type 3 is the sale that RetornarVentaPresupuestos finds.
            Venta presupuesto = Venta(new CatalogoVentasPedidos(), 3, yerba);
            catalogo.ConfirmarVenta(presupuesto);

            Venta enProceso = catalogo.RetornarVentaEnProceso();
            Assert.Equal(pedido.Id, enProceso.Id);
            Assert.Equal(2, enProceso.Items.Count);
            // Both lookups return the sale id as a double.
            Assert.Equal((double)pedido.Id, catalogo.RetornarVentaPedidos());
            Assert.Equal((double)presupuesto.Id, catalogo.RetornarVentaPresupuestos());
        }

        [Fact]
        public void CancelarVentaDevuelveElStock()
        {
            int yerba = Articulo("Yerba", 100, 60, 21);
            CatalogoVentasPedidos catalogo = new CatalogoVentasPedidos();
            Venta venta = Venta(catalogo, 1, yerba, yerba);
            catalogo.ConfirmarVenta(venta);

            catalogo.CancelarVenta(venta);
            // Stock was 5; cancelling adds back the quantities 1 + 2, which gives 8.
            Assert.Equal(8.0, articulos.GetOne(yerba, 0)[0].Stock);
            // Cancelling deletes both the header and its lines.
            Assert.Equal(0L, Valor("select count(*) from VentasPedidos"));
            Assert.Equal(0L, Valor("select count(*) from VentasPedidosRenglones"));

            // Una venta reabierta por su id también se cancela entera.
            Venta otra = Venta(catalogo, 1, yerba);
            catalogo.ConfirmarVenta(otra);
            catalogo.CancelarVenta(catalogo.RetornarVenta((double)otra.Id));
            Assert.Equal(0L, Valor("select count(*) from VentasPedidos"));
        }

        [Fact]
        public void EliminarYEditarVentas()
        {
            int a = Articulo("A", 10, 1, 21), b = Articulo("B", 20, 1, 21);
            CatalogoVentasPedidos catalogo = new CatalogoVentasPedidos();
            Venta primera = Venta(catalogo, 1, a, b);
            catalogo.ConfirmarVenta(primera);
            catalogo.GuardarVenta(primera);

            // Removes the line for article a, given by sale id, article id, quantity and name,
            // which leaves only B.
            catalogo.EliminarItemVenta((double)primera.Id, a.ToString(), 1, "A");
            Assert.Equal("B", Valor("select group_concat(Nombre) from VentasPedidosRenglones where VentaId = " + primera.Id));

            primera.Observaciones = "entregar";
            catalogo.EditarObservaciones(primera);
            primera.Observaciones = "pagado";
            // EditarEstado also writes Observaciones, so the later value is the one stored.
            catalogo.EditarEstado(primera);
            Assert.Equal("pagado", Valor("select Observaciones from VentasPedidos where Id = " + primera.Id));

            Venta segunda = Venta(new CatalogoVentasPedidos(), 1, a);
            catalogo.ConfirmarVenta(segunda);
            catalogo.EliminarVenta(segunda);
            // EliminarVenta takes either a Venta or an id; either way the header and its lines are
            // removed.
            catalogo.EliminarVenta((int)primera.Id);
            Assert.Equal(0L, Valor("select count(*) from VentasPedidos"));
            Assert.Equal(0L, Valor("select count(*) from VentasPedidosRenglones"));
        }

        [Fact]
        public void CabecerasDeVentasYPedidos()
        {
            N_Ventas ventas = new N_Ventas();
            // InsertarCabecera returns the new id, which the first element of GetMax carries.
            int id = ventas.InsertarCabecera();
            E_Venta cabecera = ventas.GetMax()[0];
            Assert.Equal(id, cabecera.Id);
            cabecera.Numero = 15;
            cabecera.Formulario = "B";
            ventas.GrabarCabecera(cabecera);
            Assert.Equal(15, ventas.GetMax()[0].Numero);
            // Delete returns an empty string here, and afterwards GetMax is empty.
            Assert.Equal("", ventas.Delete(cabecera));
            Assert.Empty(ventas.GetMax());

            N_VentasPedidos pedidos = new N_VentasPedidos();
            pedidos.InsertarCabecera();
            int ultimo = pedidos.InsertarCabecera();
            E_VentaPedido pedido = pedidos.GetMax()[0];
            pedido.Total = 99.5;
            pedidos.GrabarCabecera(pedido);
            Assert.Equal(ultimo, pedido.Id);
            Assert.Equal(99.5, pedidos.GetMax()[0].Total);
            // EliminarCabecera removes the highest-id header and returns 1, so the max drops to
            // the header inserted before it.
            Assert.Equal(1, pedidos.EliminarCabecera());
            Assert.Equal(ultimo - 1, pedidos.GetMax()[0].Id);
        }

        [Fact]
        public void PuntoDeVentaYNumeros()
        {
            objBD.SQLExecuteLite("insert into terminales (Id, Terminal, FormularioNumeracion) values (3, 0, 0)");
            // The first argument selects row Id 3 and is also written to Terminal; the second goes
            // to FormularioNumeracion.
            new N_Terminales().UpdatePuntoVenta(3, 12);
            Assert.Equal("3|12", Valor("select Terminal || '|' || FormularioNumeracion from terminales where Id = 3"));

            Utiles utiles = new Utiles();
            // isNumeric accepts a comma decimal, dot thousands separators and a trailing currency
            // symbol, and rejects words.
            Assert.True(utiles.isNumeric("12,5"));
            Assert.True(utiles.isNumeric("1.234,50 €"));
            Assert.False(utiles.isNumeric("doce"));
        }
    }
}
