using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using Kiosco.Datos;

namespace Kiosco
{
    /// <summary>
    /// Consultas y comandos de texto sobre la base SQLite, y el registro de errores del programa.
    /// </summary>
    public class BaseDeDatos
    {
        public DataTable GetDTLite(string sql)
        {
            return new D_Manager().GetDTLite(sql);
        }

        public void SQLExecuteLite(string sql)
        {
            using (SQLiteConnection con = D_GeneralBD.CreateConnectionLite())
            {
                con.Open();
                using (SQLiteCommand comando = new SQLiteCommand(sql, con))
                {
                    comando.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Agrega la hora y el mensaje del error al archivo errores.log junto al programa.
        /// </summary>
        public void setErrorInterfaz(Exception ex)
        {
            string archivo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "errores.log");
            File.AppendAllText(archivo, DateTime.Now.ToString() + " " + ex.Message + Environment.NewLine);
        }
    }
}
