/*
 * Covers price lists in N_ListaPrecios: creating and editing lists, setting each article's price
 * factor by a range of names, reading factors and list prices back in several shapes, and the
 * discount, profitability and visibility settings for brands, categories and quote prices.
 * CargarListas builds the fixture that three tests read, and its call order decides which factor
 * each article keeps. List prices are the article price times its factor. An article with no
 * factor in a list keeps its base price there.
 */
using System;
using System.Data;
using Kiosco.Negocios;
using Xunit;

namespace Kiosco.Tests
{
    /// <summary>
    /// Listas de precios y los ajustes de marcas y rubros.
    /// </summary>
    public class ListasPreciosTests : BaseDePrueba
    {
        private readonly N_ListaPrecios listas = new N_ListaPrecios();

        private int Articulo(string nombre, double precio, string codigoBarra)
        {
            return new N_Articulos().Add(new E_Articulo { Nombre = nombre, Precio = precio, CodigoBarra = codigoBarra, LineaId = 1, Activo = true });
        }

        /// <summary>
        /// Dos listas: la 1 (con descuento visible) tiene Alfajor a 0,8 y Budin a 0,9; la 2 tiene
        /// Budin y Caramelo a 1,2.
        /// </summary>
        private void CargarListas()
        {
            objBD.SQLExecuteLite("insert into Lineas (Id, Nombre) values (1, 'Golosinas')");
            Articulo("Alfajor", 100, "7791");
            Articulo("Budin", 200, "7792");
            Articulo("Caramelo", 50, "7793");
            listas.Add(new Kiosco.E_ListaPrecio { Nombre = "Mayorista", DescuentoVisible = true });
            listas.Add(new Kiosco.E_ListaPrecio { Nombre = "Especial" });
            // Names from A up to Bz take in the first two articles but not the third, which sorts
            // after Bz.
            listas.SetPjeDescuentoListaPrecios(1, 0.9, "A", "Bz");
            listas.SetPjeDescuentoListaPrecios(2, 1.2, "Budin", "Caramelo");
            // Runs after the range call, so the first article's 0.9 is overwritten with 0.8; in
            // the opposite order the range call would leave it at 0.9.
            listas.SetPjeDescuentoListaPrecios(1, 0.8, "Alfajor", "Alfajor");
        }

        [Fact]
        public void ListaAltaYModificacion()
        {
            listas.Add(new Kiosco.E_ListaPrecio { Nombre = "Mayorista", Abreviacion = "MAY" });
            Kiosco.E_ListaPrecio lista = listas.GetFirst()[0];
            lista.Nombre = "Minorista";
            lista.DescuentoVisible = true;
            // Abreviacion came back from GetFirst on the same object, so Update writes it
            // unchanged, as the read-back shows.
            listas.Update(lista);

            Kiosco.E_ListaPrecio leida = listas.GetOne(lista.Id)[0];
            Assert.Equal("Minorista", leida.Nombre);
            Assert.Equal("MAY", leida.Abreviacion);
            Assert.True(leida.DescuentoVisible);
        }

        [Fact]
        public void FactoresPorRangoDeNombresYDosListas()
        {
            CargarListas();

            // The first two arguments pick the lists for the Gral and L2 columns; a list argument
            // of 0 yields factor 0 in its column, as L3 shows. Rows come sorted by name.
            DataTable dt = listas.GetArticulosListasPrecios(1, 2, 0, 0, 0, "", "", 0);
            Assert.Equal(3, dt.Rows.Count);
            Assert.Equal("Alfajor", dt.Rows[0]["Nombre"]);
            // First article: 0.8 in list 1 and no entry in list 2.
            Assert.Equal(0.8, Convert.ToDouble(dt.Rows[0]["Gral"]));
            Assert.Equal(0, Convert.ToDouble(dt.Rows[0]["L2"]));
            Assert.Equal(0.9, Convert.ToDouble(dt.Rows[1]["Gral"]));
            Assert.Equal(1.2, Convert.ToDouble(dt.Rows[1]["L2"]));
            Assert.Equal(0, Convert.ToDouble(dt.Rows[2]["Gral"]));
            Assert.Equal(1.2, Convert.ToDouble(dt.Rows[2]["L2"]));
            Assert.Equal(0, Convert.ToDouble(dt.Rows[2]["L3"]));

            // The name bounds B and C leave the first article out, so the second one heads the
            // result.
            Assert.Equal("Budin", listas.GetArticulosListasPrecios(1, 2, 0, 0, 0, "B", "C", 0).Rows[0]["Nombre"]);
            // A nonzero last argument narrows the result to a single article.
            Assert.Single(listas.GetArticulosListasPrecios(1, 0, 0, 0, 0, "", "", 3).Rows);
        }

        [Fact]
        public void ReporteDeUnaLista()
        {
            CargarListas();

            // Caramelo no está en la lista 1: sale a su precio.
            DataTable dt = listas.GetRptListaPrecios(1);
            Assert.Equal(3, dt.Rows.Count);
            Assert.Equal(50, Convert.ToDouble(dt.Select("Articulo = 'Caramelo'")[0]["PrecioLista"]), 6);
            DataRow alfajor = dt.Select("Articulo = 'Alfajor'")[0];
            Assert.Equal("Golosinas", alfajor["Linea"]);
            // In this report FactorPrecio is 1 minus the stored factor (1 − 0.8 = 0.2), while
            // PrecioLista is 100 × 0.8 = 80.
            Assert.Equal(0.2, Convert.ToDouble(alfajor["FactorPrecio"]), 6);
            Assert.Equal(80, Convert.ToDouble(alfajor["PrecioLista"]), 6);
            // Second article: 200 × 0.9 = 180.
            Assert.Equal(180, Convert.ToDouble(dt.Select("Articulo = 'Budin'")[0]["PrecioLista"]), 6);
        }

        [Fact]
        public void ArticulosDeUnaListaPorIdCodigoNombreYDesde()
        {
            CargarListas();
            N_listasPreciosArticulos articulos = new N_listasPreciosArticulos();

            // Arguments are list, name pattern, name to start after, article id and barcode; id 2
            // picks the second article.
            DataRow budin = articulos.GetArticulosLista(1, "", "", 2, "").Rows[0];
            Assert.Equal("Budin", budin["Nombre"]);
            Assert.Equal(180, Convert.ToDouble(budin["PrecioLista"]), 6);
            // Unlike the report, this reader returns the stored factor itself, 0.9.
            Assert.Equal(0.9, Convert.ToDouble(budin["FactorPrecio"]));
            // 1 because list 1 was created with DescuentoVisible set.
            Assert.Equal(1, Convert.ToInt32(budin["PjeDtoVisible"]));

            // Found by barcode; the third article has no factor in list 1, so its factor reads 0
            // and its list price is its base price of 50.
            DataTable porCodigo = articulos.GetArticulosLista(1, "", "", 0, "7793");
            Assert.Single(porCodigo.Rows);
            Assert.Equal(50, Convert.ToDouble(porCodigo.Rows[0]["PrecioLista"]));
            Assert.Equal(0, Convert.ToDouble(porCodigo.Rows[0]["FactorPrecio"]));

            // The name argument is matched as a LIKE pattern.
            DataTable porNombre = articulos.GetArticulosLista(1, "B%", "", 0, "");
            Assert.Single(porNombre.Rows);
            Assert.Equal("Budin", porNombre.Rows[0]["Nombre"]);

            // Only names strictly after the start name are returned, so the first article itself
            // is left out.
            DataTable desde = articulos.GetArticulosLista(1, "%", "Alfajor", 0, "");
            Assert.Equal(2, desde.Rows.Count);
            Assert.Equal("Budin", desde.Rows[0]["Nombre"]);
            Assert.Equal("Caramelo", desde.Rows[1]["Nombre"]);
        }

        [Fact]
        public void MarcasRubrosYPresupuestoGuardanLoQueSeLee()
        {
            // Arguments are brand code, name, discount and profitability.
            listas.SetMarcasDescuentos("7", "Arcor", 10, 25);
            Assert.Equal(10, listas.GetMarcasDescuento("7"));
            Assert.Equal(25, listas.GetMarcasRentabilidad("7"));

            // Only profitability changes: the 99 passed as discount is not stored, as the next
            // assert shows.
            listas.SetMarcasRentabilidad("7", "Arcor", 99, 30);
            Assert.Equal(10, listas.GetMarcasDescuento("7"));
            Assert.Equal(30, listas.GetMarcasRentabilidad("7"));

            // SetMarcasVer also creates the brand with Ver = 1 and the given discount.
            listas.SetMarcasVer("8", "Felfort", 5, 15);
            Assert.Equal(1L, Valor("select Ver from Marcas where codigomarca = 8"));
            Assert.Equal(5, listas.GetMarcasDescuento("8"));
            // A brand code with no row reads as discount 0.
            Assert.Equal(0, listas.GetMarcasDescuento("9"));

            // Creates category 3 with the given name, Ver set, discount 4 and profitability 12,
            // all read back through N_Rubros.
            listas.SetRubrosVer("3", "Golosinas", 4, 12);
            E_Rubro rubro = new N_Rubros().GetOne(3)[0];
            Assert.Equal("Golosinas", rubro.Nombre);
            Assert.True(rubro.Ver);
            Assert.Equal(4, rubro.Descuento);
            Assert.Equal(12, rubro.Rentabilidad);

            listas.SetPreciosPresupuesto("5", 12, 3, 20, "Alfajor");
            // A second call for the same article updates its row: one row remains, holding the new
            // quantity and discount.
            listas.SetPreciosPresupuesto("5", 24, 6, 20, "Alfajor");
            Assert.Equal(1L, Valor("select count(*) from PreciosPresupuesto"));
            Assert.Equal(24.0, Valor("select Cantidad from PreciosPresupuesto where ArticuloId = '5'"));
            Assert.Equal(6.0, Valor("select Descuento from PreciosPresupuesto where ArticuloId = '5'"));
        }
    }
}
