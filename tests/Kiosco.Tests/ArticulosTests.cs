/*
 * Covers article lookups by Id and price list, by EAN, by DUN and by own code, plus the stock
 * indicator, the lookup of clients by ObraSocialId, invalid codes, and the update and delete
 * calls. Each test builds its articles with Articulo and, where a list matters, ties a price
 * factor to the article with Lista.
 */
using System;
using Kiosco.Negocios;
using Xunit;

namespace Kiosco.Tests
{
    public class ArticulosTests : BaseDePrueba
    {
        private readonly N_Articulos articulos = new N_Articulos();

        /// <summary>
        /// Every article is active, taxed at 21 percent, and has Stock 5, a cost of half its price
        /// and its name as its own code, so tests can look it up by name.
        /// </summary>
        private int Articulo(string nombre, double precio, string ean = null, long dun = 0, double pico = 0, double mdp = 0)
        {
            return articulos.Add(new E_Articulo
            {
                Nombre = nombre, Precio = precio, Costo = precio / 2, CodigoBarra = ean, Dun = dun, CodigoParticular = nombre,
                Iva = true, PjeIva = 21, Stock = 5, Stock_Pico = pico, Stock_Mdp = mdp, Activo = true
            });
        }

        private void Lista(int lista, bool descuentoVisible, int articuloId, double factor)
        {
            objBD.SQLExecuteLite("insert into ListasPrecios (Id, Nombre, DescuentoVisible) values (" + lista + ", 'L', " + (descuentoVisible ? 1 : 0) + ")");
            // The factor is written with the invariant culture because the base class sets es-ES,
            // where 0.85 would print as 0,85 and split the SQL value list.
            objBD.SQLExecuteLite("insert into ListasPreciosArticulos (ListaPreciosId, ArticuloId, FactorPrecio) values (" + lista + ", " + articuloId + ", " + factor.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")");
        }

        [Fact]
        public void ObtenerProductoConListaQueMuestraYQueOcultaElDescuento()
        {
            int id = Articulo("Yerba", 200);
            Lista(1, true, id, 0.85);
            Lista(2, false, id, 0.85);

            // Factor 0.85 on 200 gives 170. List 1 shows the discount, so it keeps Precio 200 and
            // reports PjeDescuento 15, while list 2 folds it into the price with no discount.
            Producto visible = articulos.ObtenerProducto(id, 0, 0, 1);
            Assert.Equal(200, visible.Precio);
            Assert.Equal(15, visible.PjeDescuento);

            Producto oculto = articulos.ObtenerProducto(id, 0, 0, 2);
            Assert.Equal(170, oculto.Precio);
            Assert.Equal(0, oculto.PjeDescuento);
            Assert.Equal(21, oculto.PjeIva);

            // A list with no row for the article gives the base price, and a nonzero second
            // argument comes back as the price even on a discounting list.
            Assert.Equal(200, articulos.ObtenerProducto(id, 0, 0, 9).Precio);
            Assert.Equal(150, articulos.ObtenerProducto(id, 150, 0, 2).Precio);
        }

        [Fact]
        public void ObtenerPorEanYPorDun()
        {
            int id = Articulo("Azucar", 100, "779001", 42);
            Lista(1, false, id, 0.5);

            // By EAN on list 1, factor 0.5 gives 100 × 0.5 = 50. By DUN on list 0 the price stays
            // 100, and an unknown EAN gives null rather than an exception.
            Producto porEan = articulos.ObtenerProductobyEAN("779001", 1);
            Assert.Equal(id.ToString(), porEan.Id);
            Assert.Equal(50, porEan.Precio);

            Producto porDun = articulos.ObtenerProductobyDUN(42, 0);
            Assert.Equal("Azucar", porDun.Nombre);
            Assert.Equal(100, porDun.Precio);
            Assert.Null(articulos.ObtenerProductobyEAN("000", 0));

            // Un renglón que no se puede leer da error y no deja la base bloqueada.
            objBD.SQLExecuteLite("insert into Articulos (Nombre, CodigoBarra, Dun, Activo, Costo) values ('Sin costo', '779002', 43, 1, null)");
            Assert.Throws<ArgumentException>(() => articulos.ObtenerProductobyEAN("779002", 0));
            // These updates can only run if the failed reads above left the database unlocked.
            objBD.SQLExecuteLite("update Articulos set Stock = 1");
            Assert.Throws<ArgumentException>(() => articulos.ObtenerProductobyDUN(43, 0));
            objBD.SQLExecuteLite("update Articulos set Stock = 2");
        }

        [Fact]
        public void ObtenerPorCodigoParticularYCodigoUno()
        {
            Articulo("Arroz", 80.5, pico: 3, mdp: 2);

            Producto arroz = articulos.ObtenerProducto("Arroz");
            Assert.Equal(80.5, arroz.Precio);
            Assert.Equal(5, arroz.Stock);

            // The code "1" still finds Arroz but reports Stock 1, while the lookup by name reports
            // the stored 5.
            Producto uno = articulos.ObtenerProducto("1");
            Assert.Equal("Arroz", uno.Nombre);
            Assert.Equal(1, uno.Stock);
        }

        [Fact]
        public void IndicadorDeStock()
        {
            Articulo("Ambos", 1, pico: 1, mdp: 1);
            Articulo("SinPico", 1, pico: 0, mdp: 1);
            Articulo("SinMdp", 1, pico: 1, mdp: 0);
            Articulo("Ninguno", 1);

            // The indicator follows the two stock fields: both set gives 0, only Stock_Mdp gives
            // 1, only Stock_Pico gives 2, and neither gives 3.
            Assert.Equal(0, articulos.ObtenerStock("Ambos"));
            Assert.Equal(1, articulos.ObtenerStock("SinPico"));
            Assert.Equal(2, articulos.ObtenerStock("SinMdp"));
            Assert.Equal(3, articulos.ObtenerStock("Ninguno"));
        }

        [Fact]
        public void ObtenerPacientesDeLaObraSocial()
        {
            new N_CLientes().Add(new E_Cliente { Nombre = "Paciente", ObraSocialId = 4 });

            // The first argument comes back as Id, and the name is that of the client whose
            // ObraSocialId matches the last argument; no client has 5, so the result is null.
            Producto paciente = articulos.ObtenerPacientes(7, 0, 0, 4);
            Assert.Equal("7", paciente.Id);
            Assert.Equal("Paciente", paciente.Nombre);
            Assert.Null(articulos.ObtenerPacientes(7, 0, 0, 5));
        }

        [Fact]
        public void CodigoVacioONoPositivoEsInvalido()
        {
            // Empty codes, and an Id, DUN or patient number of zero or below, all throw
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => articulos.ObtenerProducto(""));
            Assert.Throws<ArgumentException>(() => articulos.ObtenerProducto(0, 0, 0, 0));
            Assert.Throws<ArgumentException>(() => articulos.ObtenerProductobyEAN("", 0));
            Assert.Throws<ArgumentException>(() => articulos.ObtenerProductobyDUN(-1, 0));
            Assert.Throws<ArgumentException>(() => articulos.ObtenerStock(""));
            Assert.Throws<ArgumentException>(() => articulos.ObtenerPacientes(0, 0, 0, 1));
        }

        [Fact]
        public void MantenimientoDeArticulos()
        {
            int id = Articulo("Fideos", 60, "123", 9);
            Lista(3, true, id, 1.5);

            // List 3 with factor 1.5 gives 60 × 1.5 = 90 and list 0 the stored 60; GetOnebyName
            // takes a pattern with %, and "fid%" matches Fideos despite the case.
            Assert.Equal(90, articulos.GetOne(id, 3)[0].Precio);
            Assert.Equal(60, articulos.GetOne(id, 0)[0].Precio);
            Assert.Equal(id, articulos.GetOnebyEan("123")[0].Id);
            Assert.Equal(id, articulos.GetOnebyDun(9)[0].Id);
            Assert.Equal(id, articulos.GetOnebyName("fid%")[0].Id);

            E_Articulo fideos = articulos.GetFirst()[0];
            fideos.Stock = 7;
            fideos.Precio = 65;
            fideos.Costo = 40;
            // Each narrow update writes its own value, and the full Update after them keeps those
            // values, as the read-back of 7, 65, 40 and Tallarines shows.
            articulos.UpdateStock(fideos);
            articulos.UpdatePrecio(fideos);
            articulos.UpdateCosto(fideos);
            fideos.Nombre = "Tallarines";
            articulos.Update(fideos);
            E_Articulo leido = articulos.GetAll()[0];
            Assert.Equal(new object[] { 7.0, 65.0, 40.0, "Tallarines" }, new object[] { leido.Stock, leido.Precio, leido.Costo, leido.Nombre });

            articulos.Delete(id);
            Assert.Empty(articulos.GetAll());
        }
    }
}
