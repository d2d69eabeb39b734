/*
 * Reads and writes rows of the Accesos table, each linking a UsuarioId to a Modulo with a Permiso
 * flag. Most methods pass SQL and a parameter object to D_Entidades over SQLite and get back an
 * E_Accesos list or an int. GetAllOleDB alone opens its own OLE DB connection and fills the list
 * row by row.
 */
using System;
using System.Configuration;
using System.Data.OleDb;
using Kiosco.Negocios;

namespace Kiosco.Datos
{
    /// <summary>
    /// Lectura y grabación de la tabla Accesos.
    /// </summary>
    public class D_Accesos
    {
        public E_Accesos GetAll()
        {
            // Ordering by Id gives the same row order on every call.
            return D_Entidades.Consultar<E_Accesos, E_Acceso>("select * from Accesos order by Id", null);
        }

        public E_Accesos GetFirst()
        {
            // limit 1 keeps only the row with the lowest Id, still wrapped in a list.
            return D_Entidades.Consultar<E_Accesos, E_Acceso>("select * from Accesos order by Id limit 1", null);
        }

        public E_Accesos GetOne(decimal id)
        {
            return D_Entidades.Consultar<E_Accesos, E_Acceso>("select * from Accesos where Id = @Id", new { Id = id });
        }

        /// <summary>
        /// Devuelve el Id del registro nuevo.
        /// </summary>
        public int Add(E_Acceso item)
        {
            string sql = @"insert into Accesos (UsuarioId, Modulo, Permiso)
                values (@UsuarioId, @Modulo, @Permiso);
                select last_insert_rowid()";
            // The batch ends with select last_insert_rowid(), and that value is what comes back as
            // the new Id.
            return D_Entidades.Ejecutar(sql, item);
        }

        public void Update(E_Acceso item)
        {
            string sql = @"update Accesos set UsuarioId = @UsuarioId, Modulo = @Modulo, Permiso = @Permiso
                where Id = @Id";
            // Every column is overwritten from item, and the row is chosen by item.Id.
            D_Entidades.Ejecutar(sql, item);
        }

        public void Delete(int id)
        {
            D_Entidades.Ejecutar("delete from Accesos where Id = @Id", new { Id = id });
        }

        /// <summary>
        /// Los accesos del usuario indicado.
        /// </summary>
        public E_Accesos GetByKey(decimal usuarioId)
        {
            // This filters on UsuarioId rather than Id, so it can return several rows for one
            // user.
            return D_Entidades.Consultar<E_Accesos, E_Acceso>("select * from Accesos where UsuarioId = @UsuarioId order by Id", new { UsuarioId = usuarioId });
        }

        /// <summary>
        /// Lee la misma tabla por OLE DB, con la connectionString "OleDB" del App.config.
        /// </summary>
        public E_Accesos GetAllOleDB()
        {
            E_Accesos lista = new E_Accesos();
            // If App.config has no OleDB entry, the indexer gives null and reading
            // ConnectionString throws before any connection opens.
            using (OleDbConnection con = new OleDbConnection(ConfigurationManager.ConnectionStrings["OleDB"].ConnectionString))
            {
                con.Open();
                using (OleDbCommand comando = new OleDbCommand("select Id, UsuarioId, Modulo, Permiso from Accesos order by Id", con))
                using (OleDbDataReader dr = comando.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // Convert.ToString turns a DBNull Modulo into an empty string, but a
                        // DBNull Id, UsuarioId or Permiso makes Convert throw.
                        lista.Add(new E_Acceso
                        {
                            Id = Convert.ToInt32(dr["Id"]),
                            UsuarioId = Convert.ToInt32(dr["UsuarioId"]),
                            Modulo = Convert.ToString(dr["Modulo"]),
                            Permiso = Convert.ToBoolean(dr["Permiso"])
                        });
                    }
                }
            }
            return lista;
        }
    }
}
