using System.Configuration;
using System.Data.SQLite;

namespace Kiosco
{
    /// <summary>
    /// Crea las conexiones a la base SQLite. Las cadenas salen de las connectionStrings
    /// "Lite" y "Lite2" del App.config; sin ellas se usa la base del catálogo.
    /// </summary>
    public static class D_GeneralBD
    {
        private const string BaseCatalogo = "Data Source=c://Trama//trbd.sqlite";

        public static SQLiteConnection CreateConnectionLite()
        {
            return new SQLiteConnection(CadenaConexion("Lite"));
        }

        /// <summary>
        /// La otra conexión: la que usan las ventas y D_Manager.GetDT.
        /// </summary>
        public static SQLiteConnection CreateConnectionLite2()
        {
            return new SQLiteConnection(CadenaConexion("Lite2"));
        }

        private static string CadenaConexion(string nombre)
        {
            ConnectionStringSettings cadena = ConfigurationManager.ConnectionStrings[nombre];
            return cadena == null ? BaseCatalogo : cadena.ConnectionString;
        }
    }
}
