using System.Data;
using System.Data.Common;
using System.Data.SQLite;

namespace Kiosco.Datos
{
    /// <summary>
    /// Lecturas de texto SQL: a DataTable por la conexión Lite o Lite2, o un lector abierto.
    /// </summary>
    public class D_Manager
    {
        public DataTable GetDTLite(string sql)
        {
            return Llenar(D_GeneralBD.CreateConnectionLite(), sql);
        }

        /// <summary>
        /// Igual que GetDTLite, por la otra conexión (Lite2).
        /// </summary>
        public DataTable GetDT(string sql)
        {
            return Llenar(D_GeneralBD.CreateConnectionLite2(), sql);
        }

        /// <summary>
        /// Devuelve un lector abierto; al cerrarlo se cierra su conexión.
        /// </summary>
        public DbDataReader GetDRLite(string sql)
        {
            SQLiteConnection con = D_GeneralBD.CreateConnectionLite();
            con.Open();
            using (SQLiteCommand comando = new SQLiteCommand(sql, con))
            {
                return comando.ExecuteReader(CommandBehavior.CloseConnection);
            }
        }

        private static DataTable Llenar(SQLiteConnection conexion, string sql)
        {
            using (SQLiteConnection con = conexion)
            {
                con.Open();
                using (SQLiteCommand comando = new SQLiteCommand(sql, con))
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(comando))
                {
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }
            }
        }
    }
}
