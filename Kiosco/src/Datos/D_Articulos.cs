/*
 * Reads and writes the Articulos table through D_Entidades, with lookups by id, barcode, DUN and
 * name. Add and Update write the same eighteen columns, and Update takes them from the shared
 * Columnas list. UpdateStock, UpdatePrecio and UpdateCosto rewrite only their own columns. GetOne
 * alone joins ListasPreciosArticulos to return a price adjusted for the chosen list.
 */
using Kiosco.Negocios;

namespace Kiosco.Datos
{
    /// <summary>
    /// Lectura y grabación de la tabla Articulos.
    /// </summary>
    public class D_Articulos
    {
        /// <summary>
        /// This is the set list Update uses. A column added to Add must also be added here, or
        /// Update will leave that column unchanged.
        /// </summary>
        private const string Columnas = @"CodigoArticulo = @CodigoArticulo, CodigoParticular = @CodigoParticular, Nombre = @Nombre,
                Precio = @Precio, Costo = @Costo, CodigoBarra = @CodigoBarra, Dun = @Dun, Iva = @Iva, PjeIva = @PjeIva,
                ProveedorId = @ProveedorId, MarcaId = @MarcaId, LineaId = @LineaId, CodigoGrupoAlternativo = @CodigoGrupoAlternativo,
                Stock = @Stock, Stock_Pico = @Stock_Pico, Stock_Mdp = @Stock_Mdp, SePesa = @SePesa, Activo = @Activo";

        public E_Articulos GetAll()
        {
            return D_Entidades.Consultar<E_Articulos, E_Articulo>("select * from Articulos order by Nombre", null);
        }

        public E_Articulos GetFirst()
        {
            return D_Entidades.Consultar<E_Articulos, E_Articulo>("select * from Articulos order by id limit 1", null);
        }

        /// <summary>
        /// El artículo con el precio de la lista indicada (el precio base si no está en la lista).
        /// La segunda columna Precio es la que queda en el artículo.
        /// </summary>
        public E_Articulos GetOne(decimal id, int ListaPrecioId)
        {
            // The left join keeps the article even when it has no row for that list, and coalesce
            // then uses a factor of 1. For example, Precio 1500 with FactorPrecio 0.9 gives
            // 1350.00, and with no row for the list it stays 1500. The result is rounded to two
            // decimals.
            string sql = @"select a.*, round(a.Precio * coalesce(lpa.FactorPrecio, 1), 2) as Precio
                from Articulos a left join ListasPreciosArticulos lpa on lpa.ArticuloId = a.id and lpa.ListaPreciosId = @ListaPrecioId
                where a.id = @Id";
            return D_Entidades.Consultar<E_Articulos, E_Articulo>(sql, new { Id = id, ListaPrecioId = ListaPrecioId });
        }

        public E_Articulos GetOnebyDun(decimal dun)
        {
            return D_Entidades.Consultar<E_Articulos, E_Articulo>("select * from Articulos where Dun = @Dun", new { Dun = dun });
        }

        public E_Articulos GetOnebyEan(string codigoBarra)
        {
            return D_Entidades.Consultar<E_Articulos, E_Articulo>("select * from Articulos where CodigoBarra = @CodigoBarra", new { CodigoBarra = codigoBarra });
        }

        /// <summary>
        /// El nombre se compara con like: el que llama pone los comodines que quiera.
        /// </summary>
        public E_Articulos GetOnebyName(string nombre)
        {
            // SQLite's like ignores ASCII case, so "yerba%" matches "Yerba 1 kg". A name with no
            // wildcard matches only that whole name.
            return D_Entidades.Consultar<E_Articulos, E_Articulo>("select * from Articulos where Nombre like @Nombre order by Nombre", new { Nombre = nombre });
        }

        /// <summary>
        /// Devuelve el id del artículo nuevo.
        /// </summary>
        public int Add(E_Articulo item)
        {
            string sql = @"insert into Articulos (CodigoArticulo, CodigoParticular, Nombre, Precio, Costo, CodigoBarra, Dun, Iva, PjeIva,
                ProveedorId, MarcaId, LineaId, CodigoGrupoAlternativo, Stock, Stock_Pico, Stock_Mdp, SePesa, Activo)
                values (@CodigoArticulo, @CodigoParticular, @Nombre, @Precio, @Costo, @CodigoBarra, @Dun, @Iva, @PjeIva,
                @ProveedorId, @MarcaId, @LineaId, @CodigoGrupoAlternativo, @Stock, @Stock_Pico, @Stock_Mdp, @SePesa, @Activo);
                select last_insert_rowid()";
            // The trailing select last_insert_rowid() supplies the id that is returned.
            return D_Entidades.Ejecutar(sql, item);
        }

        public void Update(E_Articulo item)
        {
            // Every column in Columnas is taken from item, so any field left unset on item
            // overwrites the stored value.
            D_Entidades.Ejecutar("update Articulos set " + Columnas + " where id = @Id", item);
        }

        public void UpdateStock(E_Articulo item)
        {
            // Only the three stock columns change, so a stock count can be saved without touching
            // prices or other data.
            D_Entidades.Ejecutar("update Articulos set Stock = @Stock, Stock_Pico = @Stock_Pico, Stock_Mdp = @Stock_Mdp where id = @Id", item);
        }

        public void UpdatePrecio(E_Articulo item)
        {
            // Apart from Id, every other property of item is ignored here.
            D_Entidades.Ejecutar("update Articulos set Precio = @Precio where id = @Id", item);
        }

        public void UpdateCosto(E_Articulo item)
        {
            D_Entidades.Ejecutar("update Articulos set Costo = @Costo where id = @Id", item);
        }

        public void Delete(int id)
        {
            D_Entidades.Ejecutar("delete from Articulos where id = @Id", new { Id = id });
        }
    }
}
