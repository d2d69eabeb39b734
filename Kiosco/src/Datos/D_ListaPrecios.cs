using System;

namespace Kiosco.Datos
{
    /// <summary>
    /// Listas de precios, los factores de cada artículo en una lista, y los descuentos,
    /// rentabilidades y marcas de "ver" de marcas y rubros.
    /// </summary>
    public class D_ListaPrecios
    {
        public E_ListaPrecios GetFirst()
        {
            return D_Entidades.Consultar<E_ListaPrecios, E_ListaPrecio>("select * from ListasPrecios order by Id limit 1", null);
        }

        public E_ListaPrecios GetOne(decimal id)
        {
            return D_Entidades.Consultar<E_ListaPrecios, E_ListaPrecio>("select * from ListasPrecios where Id = @Id", new { Id = id });
        }

        public void InsertarListaPrecio(E_ListaPrecio item)
        {
            string sql = @"insert into ListasPrecios (Nombre, Abreviacion, DescuentoVisible, AgruparResumen, CondicionPropiaTablaFicha)
                values (@Nombre, @Abreviacion, @DescuentoVisible, @AgruparResumen, @CondicionPropiaTablaFicha)";
            D_Entidades.Ejecutar(sql, item);
        }

        public void ModificarListaPrecio(E_ListaPrecio item)
        {
            string sql = @"update ListasPrecios set Nombre = @Nombre, Abreviacion = @Abreviacion, DescuentoVisible = @DescuentoVisible,
                AgruparResumen = @AgruparResumen, CondicionPropiaTablaFicha = @CondicionPropiaTablaFicha where Id = @Id";
            D_Entidades.Ejecutar(sql, item);
        }

        /// <summary>
        /// Pone el factor de la lista a los artículos cuyo nombre está entre desde y hasta
        /// (ambos incluidos), agregándolos a la lista si no estaban.
        /// </summary>
        public void SetPjeDescuentoListaPrecios(int intListaPrecios, double dblFactorPrecio, string strArticuloDesde, string strArticuloHasta)
        {
            string sql = @"insert into ListasPreciosArticulos (ListaPreciosId, ArticuloId, FactorPrecio)
                select @ListaPreciosId, id, @FactorPrecio from Articulos where Nombre >= @Desde and Nombre <= @Hasta
                on conflict (ListaPreciosId, ArticuloId) do update set FactorPrecio = excluded.FactorPrecio";
            D_Entidades.Ejecutar(sql, new { ListaPreciosId = intListaPrecios, FactorPrecio = dblFactorPrecio, Desde = strArticuloDesde, Hasta = strArticuloHasta });
        }

        /// <summary>
        /// La marca (código lngArticulo, creada con el nombre Marca si no existe) toma el descuento y
        /// la rentabilidad.
        /// </summary>
        public void SetMarcasDescuentos(string lngArticulo, string Marca, double dblDescuento, double dblRentabilidad)
        {
            GrabarMarca("Descuento = @Descuento, Rentabilidad = @Rentabilidad", lngArticulo, Marca, dblDescuento, dblRentabilidad);
        }

        public void SetMarcasRentabilidad(string lngArticulo, double dblRentabilidad, string Marca)
        {
            GrabarMarca("Rentabilidad = @Rentabilidad", lngArticulo, Marca, 0, dblRentabilidad);
        }

        /// <summary>
        /// Marca la marca para verla en la lista, con su descuento y rentabilidad.
        /// </summary>
        public void SetMarcasVer(string lngArticulo, string Marca, double dblDescuento, double dblRentabilidad)
        {
            GrabarMarca("Ver = 1, Descuento = @Descuento, Rentabilidad = @Rentabilidad", lngArticulo, Marca, dblDescuento, dblRentabilidad);
        }

        /// <summary>
        /// Lo mismo que SetMarcasVer, para el rubro de Id lngArticulo.
        /// </summary>
        public void SetRubrosVer(string lngArticulo, string Marca, double dblDescuento, double dblRentabilidad)
        {
            string sql = @"insert into Rubros (Id, Nombre) values (@Codigo, @Nombre) on conflict (Id) do nothing;
                update Rubros set Ver = 1, Descuento = @Descuento, Rentabilidad = @Rentabilidad where Id = @Codigo";
            D_Entidades.Ejecutar(sql, new { Codigo = lngArticulo, Nombre = Marca, Descuento = dblDescuento, Rentabilidad = dblRentabilidad });
        }

        /// <summary>
        /// Guarda la cantidad, el descuento y la rentabilidad de un artículo para los presupuestos.
        /// </summary>
        public void SetPreciosPresupuesto(string lngArticulo, double Cantidad, double dblDescuento, double dblRentabilidad, string nombre)
        {
            string sql = @"insert into PreciosPresupuesto (ArticuloId, Nombre, Cantidad, Descuento, Rentabilidad)
                values (@ArticuloId, @Nombre, @Cantidad, @Descuento, @Rentabilidad)
                on conflict (ArticuloId) do update set Nombre = excluded.Nombre, Cantidad = excluded.Cantidad,
                Descuento = excluded.Descuento, Rentabilidad = excluded.Rentabilidad";
            D_Entidades.Ejecutar(sql, new { ArticuloId = lngArticulo, Nombre = nombre, Cantidad = Cantidad, Descuento = dblDescuento, Rentabilidad = dblRentabilidad });
        }

        /// <summary>
        /// El descuento guardado de la marca (0 si no existe).
        /// </summary>
        public double GetMarcasDescuento(string MarcaId)
        {
            return Convert.ToDouble(D_Entidades.Escalar("select Descuento from Marcas where codigomarca = @Codigo", new { Codigo = MarcaId }));
        }

        /// <summary>
        /// La rentabilidad guardada de la marca (0 si no existe).
        /// </summary>
        public double GetMarcasRentabilidad(string MarcaId)
        {
            return Convert.ToDouble(D_Entidades.Escalar("select Rentabilidad from Marcas where codigomarca = @Codigo", new { Codigo = MarcaId }));
        }

        private static void GrabarMarca(string valores, string codigo, string marca, double descuento, double rentabilidad)
        {
            string sql = @"insert into Marcas (codigomarca, descripcion) values (@Codigo, @Nombre) on conflict (codigomarca) do nothing;
                update Marcas set " + valores + " where codigomarca = @Codigo";
            D_Entidades.Ejecutar(sql, new { Codigo = codigo, Nombre = marca, Descuento = descuento, Rentabilidad = rentabilidad });
        }
    }
}
