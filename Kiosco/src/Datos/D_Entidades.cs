using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Reflection;

namespace Kiosco.Datos
{
    /// <summary>
    /// Lo común de las clases D_*: corre un SQL cuyos parámetros @Nombre salen de las propiedades
    /// de un objeto, y arma la colección de entidades con las columnas del resultado.
    /// </summary>
    internal static class D_Entidades
    {
        /// <summary>
        /// Cada fila da un TItem; cada columna va a la propiedad del mismo nombre (sin importar
        /// mayúsculas). Un valor nulo deja la propiedad en su valor por defecto.
        /// </summary>
        internal static TLista Consultar<TLista, TItem>(string sql, object parametros)
            where TLista : List<TItem>, new()
            where TItem : new()
        {
            TLista lista = new TLista();
            using (SQLiteConnection con = D_GeneralBD.CreateConnectionLite())
            {
                con.Open();
                using (SQLiteCommand comando = Comando(con, sql, parametros))
                using (SQLiteDataReader dr = comando.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        TItem item = new TItem();
                        for (int i = 0; i < dr.FieldCount; i++)
                        {
                            PropertyInfo propiedad = typeof(TItem).GetProperty(dr.GetName(i),
                                BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                            if (propiedad != null && !dr.IsDBNull(i))
                                propiedad.SetValue(item, Convert.ChangeType(dr.GetValue(i), propiedad.PropertyType));
                        }
                        lista.Add(item);
                    }
                }
            }
            return lista;
        }

        /// <summary>
        /// Ejecuta el comando y devuelve el primer valor del resultado como entero (0 si no hay).
        /// </summary>
        internal static int Ejecutar(string sql, object parametros)
        {
            object valor = Escalar(sql, parametros);
            return valor == null ? 0 : Convert.ToInt32(valor);
        }

        /// <summary>
        /// Ejecuta el comando y devuelve el primer valor del resultado, o null si no hay.
        /// </summary>
        internal static object Escalar(string sql, object parametros)
        {
            using (SQLiteConnection con = D_GeneralBD.CreateConnectionLite())
            {
                con.Open();
                using (SQLiteCommand comando = Comando(con, sql, parametros))
                {
                    object valor = comando.ExecuteScalar();
                    return valor == DBNull.Value ? null : valor;
                }
            }
        }

        internal static DataTable Tabla(string sql, object parametros)
        {
            using (SQLiteConnection con = D_GeneralBD.CreateConnectionLite())
            {
                con.Open();
                using (SQLiteCommand comando = Comando(con, sql, parametros))
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(comando))
                {
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }
            }
        }

        internal static SQLiteCommand Comando(SQLiteConnection con, string sql, object parametros)
        {
            SQLiteCommand comando = new SQLiteCommand(sql, con);
            if (parametros != null)
            {
                foreach (PropertyInfo propiedad in parametros.GetType().GetProperties())
                    comando.Parameters.AddWithValue("@" + propiedad.Name, propiedad.GetValue(parametros) ?? DBNull.Value);
            }
            return comando;
        }
    }
}
