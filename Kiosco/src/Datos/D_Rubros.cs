/*
 * Reads and writes Rubros rows through D_Entidades, one connection per call. Ver is a bool on
 * E_Rubro and is sent as the @Ver parameter. When read back, an integer 1, the value
 * D_ListaPrecios.SetRubrosVer writes, becomes true through Convert.ChangeType.
 */
using Kiosco.Negocios;

namespace Kiosco.Datos
{
    /// <summary>
    /// Lectura y grabación de la tabla Rubros.
    /// </summary>
    public class D_Rubros
    {
        public E_Rubros GetAll()
        {
            return D_Entidades.Consultar<E_Rubros, E_Rubro>("select * from Rubros order by Id", null);
        }

        public E_Rubros GetFirst()
        {
            return D_Entidades.Consultar<E_Rubros, E_Rubro>("select * from Rubros order by Id limit 1", null);
        }

        public E_Rubros GetOne(decimal id)
        {
            return D_Entidades.Consultar<E_Rubros, E_Rubro>("select * from Rubros where Id = @Id", new { Id = id });
        }

        /// <summary>
        /// Devuelve el Id del registro nuevo.
        /// </summary>
        public int Add(E_Rubro item)
        {
            string sql = @"insert into Rubros (Nombre, Descuento, Rentabilidad, Ver)
                values (@Nombre, @Descuento, @Rentabilidad, @Ver);
                select last_insert_rowid()";
            return D_Entidades.Ejecutar(sql, item);
        }

        public void Update(E_Rubro item)
        {
            // Overwrites all four columns at once, so a Descuento, Rentabilidad or Ver set earlier
            // through D_ListaPrecios is replaced by whatever the item holds.
            string sql = @"update Rubros set Nombre = @Nombre, Descuento = @Descuento, Rentabilidad = @Rentabilidad, Ver = @Ver
                where Id = @Id";
            D_Entidades.Ejecutar(sql, item);
        }

        public void Delete(int id)
        {
            D_Entidades.Ejecutar("delete from Rubros where Id = @Id", new { Id = id });
        }
    }
}
