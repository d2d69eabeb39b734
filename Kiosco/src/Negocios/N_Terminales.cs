/*
 * Writes the sales point number for one terminal row in the SQLite database, opening a connection
 * from D_GeneralBD for a single update that is closed when the using block ends.
 */
using System;
using System.Data.SQLite;

namespace Kiosco.Negocios
{
    public class N_Terminales
    {
        BaseDeDatos objBD = new BaseDeDatos();
        /// <summary>
        /// Sets FormularioNumeracion to pintPuntoVenta and Terminal to pintTerminal on the row
        /// whose id equals pintTerminal; if no row matches, nothing changes and no error is raised.
        /// </summary>
        public void UpdatePuntoVenta(int pintTerminal, int pintPuntoVenta)
        {
            string L_STRSQL = "";

            try
            {
                #region "Query"
                L_STRSQL = @"Update terminales 
                set Terminal = @pintTerminal, 
                FormularioNumeracion = @pintPuntoVenta          
                WHERE id = @pintTerminal";

                #endregion "Query"
                using (SQLiteConnection oSQLiteConnection = D_GeneralBD.CreateConnectionLite())
                {
                    oSQLiteConnection.Open();

                    using (SQLiteCommand oSQLiteCommand = new SQLiteCommand())
                    {
                        oSQLiteCommand.Connection = oSQLiteConnection;
                        oSQLiteCommand.CommandText = L_STRSQL;


                        #region "Parametros"
                        oSQLiteCommand.Parameters.AddWithValue("@pintTerminal", pintTerminal);
                        oSQLiteCommand.Parameters.AddWithValue("@pintPuntoVenta", pintPuntoVenta);

                        #endregion "Parametros"
                        oSQLiteCommand.ExecuteNonQuery();
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure, including errors while opening or executing, is rethrown as
                // ArgumentException with the original exception as its inner exception.
                throw new ArgumentException("Error al registrar la grabacion.", ex);
            }
        }
    }
}
