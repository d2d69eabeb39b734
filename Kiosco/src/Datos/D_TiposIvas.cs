/*
 * Reads and writes TiposIva rows through D_Entidades, one connection per call, mapping columns to
 * E_TipoIva properties by name and the item's properties to @ parameters.
 */
using Kiosco.Negocios;

namespace Kiosco.Datos
{
    /// <summary>
    /// Lectura y grabación de la tabla TiposIva.
    /// </summary>
    public class D_TiposIvas
    {
        public E_TipoIvas GetFirst()
        {
            return D_Entidades.Consultar<E_TipoIvas, E_TipoIva>("select * from TiposIva order by Id limit 1", null);
        }

        public E_TipoIvas GetOne(decimal id)
        {
            // The decimal id is bound as a parameter; the result is a list, empty when no row
            // matches.
            return D_Entidades.Consultar<E_TipoIvas, E_TipoIva>("select * from TiposIva where Id = @Id", new { Id = id });
        }

        /// <summary>
        /// Devuelve el Id del registro nuevo.
        /// </summary>
        public int Add(E_TipoIva item)
        {
            string sql = @"insert into TiposIva (Nombre, Porcentaje)
                values (@Nombre, @Porcentaje);
                select last_insert_rowid()";
            // Returns the new rowid, read from the select that follows the insert and converted to
            // int by Ejecutar.
            return D_Entidades.Ejecutar(sql, item);
        }

        public void Update(E_TipoIva item)
        {
            string sql = @"update TiposIva set Nombre = @Nombre, Porcentaje = @Porcentaje
                where Id = @Id";
            D_Entidades.Ejecutar(sql, item);
        }

        public void Delete(int id)
        {
            D_Entidades.Ejecutar("delete from TiposIva where Id = @Id", new { Id = id });
        }
    }
}
