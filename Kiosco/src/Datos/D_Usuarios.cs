/*
 * Reads and writes Usuarios rows through D_Entidades and checks a login against them. Each call
 * opens its own connection. E_Usuario's Id, Nombre and Password properties become the @Id, @Nombre
 * and @Password parameters, so the Password text is stored and compared exactly as given.
 */
using Kiosco.Negocios;

namespace Kiosco.Datos
{
    /// <summary>
    /// Lectura y grabación de la tabla Usuarios.
    /// </summary>
    public class D_Usuarios
    {
        public E_Usuarios GetAll()
        {
            return D_Entidades.Consultar<E_Usuarios, E_Usuario>("select * from Usuarios order by Id", null);
        }

        public E_Usuarios GetFirst()
        {
            return D_Entidades.Consultar<E_Usuarios, E_Usuario>("select * from Usuarios order by Id limit 1", null);
        }

        public E_Usuarios GetOne(decimal id)
        {
            return D_Entidades.Consultar<E_Usuarios, E_Usuario>("select * from Usuarios where Id = @Id", new { Id = id });
        }

        /// <summary>
        /// Devuelve el Id del registro nuevo.
        /// </summary>
        public int Add(E_Usuario item)
        {
            string sql = @"insert into Usuarios (Nombre, Password)
                values (@Nombre, @Password);
                select last_insert_rowid()";
            return D_Entidades.Ejecutar(sql, item);
        }

        public void Update(E_Usuario item)
        {
            string sql = @"update Usuarios set Nombre = @Nombre, Password = @Password
                where Id = @Id";
            D_Entidades.Ejecutar(sql, item);
        }

        public void Delete(int id)
        {
            D_Entidades.Ejecutar("delete from Usuarios where Id = @Id", new { Id = id });
        }

        /// <summary>
        /// Id del usuario cuyo nombre y contraseña coinciden; 0 si no hay ninguno.
        /// </summary>
        public int VerificarAcceso(string usuario, string password)
        {
            // Ejecutar returns the first Id the query yields, converted to int, or 0 when no row
            // matches. The query has no order by, so when several rows match, SQLite decides which
            // Id comes first. Both columns must match exactly.
            return D_Entidades.Ejecutar("select Id from Usuarios where Nombre = @Nombre and Password = @Password",
                new { Nombre = usuario, Password = password });
        }
    }
}
