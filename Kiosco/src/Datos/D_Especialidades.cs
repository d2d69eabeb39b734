/*
 * Reads and writes Especialidades rows through D_Entidades, opening a fresh connection from
 * CreateConnectionLite on every call. Reads map each result column onto the E_Especialidad
 * property of the same name. Writes turn each public property of the item into an @ parameter, so
 * @Id and @Nombre are both sent even where the SQL uses only one.
 */
using Kiosco.Negocios;

namespace Kiosco.Datos
{
    /// <summary>
    /// Lectura y grabación de la tabla Especialidades.
    /// </summary>
    public class D_Especialidades
    {
        public E_Especialidades GetAll()
        {
            return D_Entidades.Consultar<E_Especialidades, E_Especialidad>("select * from Especialidades order by Id", null);
        }

        public E_Especialidades GetFirst()
        {
            // Only the row with the lowest Id comes back; an empty table gives an empty list
            // rather than null.
            return D_Entidades.Consultar<E_Especialidades, E_Especialidad>("select * from Especialidades order by Id limit 1", null);
        }

        public E_Especialidades GetOne(decimal id)
        {
            return D_Entidades.Consultar<E_Especialidades, E_Especialidad>("select * from Especialidades where Id = @Id", new { Id = id });
        }

        /// <summary>
        /// Devuelve el Id del registro nuevo.
        /// </summary>
        public int Add(E_Especialidad item)
        {
            string sql = @"insert into Especialidades (Nombre)
                values (@Nombre);
                select last_insert_rowid()";
            return D_Entidades.Ejecutar(sql, item);
        }

        public void Update(E_Especialidad item)
        {
            string sql = @"update Especialidades set Nombre = @Nombre
                where Id = @Id";
            D_Entidades.Ejecutar(sql, item);
        }

        public void Delete(int id)
        {
            D_Entidades.Ejecutar("delete from Especialidades where Id = @Id", new { Id = id });
        }
    }
}
