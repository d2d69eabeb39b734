/*
 * Reads and writes Personal rows through D_Entidades with one connection per call; E_Personal's
 * properties become the @Id, @Nombre and @Documento parameters, and a null Documento is sent as DB
 * NULL.
 */
using Kiosco.Negocios;

namespace Kiosco.Datos
{
    /// <summary>
    /// Lectura y grabación de la tabla Personal.
    /// </summary>
    public class D_Personal
    {
        public E_Personales GetFirst()
        {
            return D_Entidades.Consultar<E_Personales, E_Personal>("select * from Personal order by Id limit 1", null);
        }

        public E_Personales GetOne(decimal id)
        {
            // The result is always a list: empty when no row has that Id, never null.
            return D_Entidades.Consultar<E_Personales, E_Personal>("select * from Personal where Id = @Id", new { Id = id });
        }

        /// <summary>
        /// Devuelve el Id del registro nuevo.
        /// </summary>
        public int Add(E_Personal item)
        {
            string sql = @"insert into Personal (Nombre, Documento)
                values (@Nombre, @Documento);
                select last_insert_rowid()";
            // The insert itself returns no row, so the value Ejecutar converts to int comes from
            // last_insert_rowid() in the select that follows.
            return D_Entidades.Ejecutar(sql, item);
        }

        public void Update(E_Personal item)
        {
            string sql = @"update Personal set Nombre = @Nombre, Documento = @Documento
                where Id = @Id";
            D_Entidades.Ejecutar(sql, item);
        }

        public void Delete(int id)
        {
            D_Entidades.Ejecutar("delete from Personal where Id = @Id", new { Id = id });
        }
    }
}
