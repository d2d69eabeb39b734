/*
 * Reads and writes Retenciones rows through D_Entidades, one connection per call. Porcentaje is
 * read into a double through Convert.ChangeType, so an integer column value such as 21 arrives as
 * 21.0. On writes each E_Retencion property becomes a parameter of the same name.
 */
using Kiosco.Negocios;

namespace Kiosco.Datos
{
    /// <summary>
    /// Lectura y grabación de la tabla Retenciones.
    /// </summary>
    public class D_Retenciones
    {
        public E_Retenciones GetAll()
        {
            return D_Entidades.Consultar<E_Retenciones, E_Retencion>("select * from Retenciones order by Id", null);
        }

        public E_Retenciones GetFirst()
        {
            // Ordered by Id with limit 1, so the list holds the row with the lowest Id or nothing.
            return D_Entidades.Consultar<E_Retenciones, E_Retencion>("select * from Retenciones order by Id limit 1", null);
        }

        public E_Retenciones GetOne(decimal id)
        {
            return D_Entidades.Consultar<E_Retenciones, E_Retencion>("select * from Retenciones where Id = @Id", new { Id = id });
        }

        /// <summary>
        /// Devuelve el Id del registro nuevo.
        /// </summary>
        public int Add(E_Retencion item)
        {
            string sql = @"insert into Retenciones (Nombre, Porcentaje)
                values (@Nombre, @Porcentaje);
                select last_insert_rowid()";
            return D_Entidades.Ejecutar(sql, item);
        }

        public void Update(E_Retencion item)
        {
            string sql = @"update Retenciones set Nombre = @Nombre, Porcentaje = @Porcentaje
                where Id = @Id";
            D_Entidades.Ejecutar(sql, item);
        }

        public void Delete(int id)
        {
            // The anonymous object's only property becomes @Id; an Id with no row deletes nothing.
            D_Entidades.Ejecutar("delete from Retenciones where Id = @Id", new { Id = id });
        }
    }
}
