using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Kiosco.Tests
{
    /// <summary>
    /// Cada prueba empieza con una base nueva hecha con schema.sql, en el archivo al que apuntan
    /// Lite y Lite2 del App.config de las pruebas, y con la cultura es-ES.
    /// </summary>
    public abstract class BaseDePrueba
    {
        protected readonly BaseDeDatos objBD = new BaseDeDatos();

        protected BaseDePrueba()
        {
            CultureInfo cultura = new CultureInfo("es-ES");
            CultureInfo.DefaultThreadCurrentCulture = cultura;
            Thread.CurrentThread.CurrentCulture = cultura;

            using (SQLiteConnection con = D_GeneralBD.CreateConnectionLite())
            {
                File.Delete(new SQLiteConnectionStringBuilder(con.ConnectionString).DataSource);
                con.Open();
                using (SQLiteCommand comando = new SQLiteCommand(File.ReadAllText("schema.sql"), con))
                {
                    comando.ExecuteNonQuery();
                }
            }
        }

        protected object Valor(string sql)
        {
            return objBD.GetDTLite(sql).Rows[0][0];
        }
    }
}
