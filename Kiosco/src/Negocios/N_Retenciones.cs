using System;
using Kiosco.Datos;

namespace Kiosco.Negocios
{
    /// <summary>
    /// Pass-through from the business layer to the withholdings data layer. A new data object is
    /// created for each call.
    /// </summary>
    public class N_Retenciones
    {
        BaseDeDatos objBD = new BaseDeDatos();
        public N_Retenciones()
        {
        }

        /// <summary>
        /// Devuelve una colección de objetos E_Retenciones a partir de la consulta SQL:
        /// SELECT * FROM Retenciones
        /// </summary>
        /// <returns>Una colección de objetos E_Retenciones.</returns>
        public E_Retenciones GetAll()
        {
            D_Retenciones accesoDatos = new D_Retenciones();
            return accesoDatos.GetAll();
        }

        /// <summary>
        /// Retorna el primer registro de la tabla Retenciones.
        /// </summary>
        /// <returns>Un objeto E_Retenciones con los datos del primer registro.</returns>
        public E_Retenciones GetFirst()
        {
            D_Retenciones accesoDatos = new D_Retenciones();
            return accesoDatos.GetFirst();
        }

        public E_Retenciones GetOne(decimal id)
        {
            D_Retenciones accesoDatos = new D_Retenciones();
            return accesoDatos.GetOne(id);
        }

        /// <summary>
        /// Agrega un registro a la tabla Retenciones.
        /// </summary>
        /// <param name="item">Un objeto E_Retenciones con los datos a agregar.</param>
        /// <returns>1 si la operación fue exitosa.</returns>
        public int Add(E_Retencion item)
        {
            // Dropping the reference in finally only clears the local variable; any exception from
            // the data layer still reaches the caller.
            D_Retenciones accesoDatos;
            try
            {
                accesoDatos = new D_Retenciones();
                return accesoDatos.Add(item);
            }
            finally
            {
                accesoDatos = null;
            }
        }

        /// <summary>
        /// Actualiza un registro en la tabla Retenciones.
        /// </summary>
        /// <param name="item">Un objeto E_Retenciones con los datos a actualizar.</param>
        public void Update(E_Retencion item)
        {
            D_Retenciones accesoDatos;
            try
            {
                accesoDatos = new D_Retenciones();
                accesoDatos.Update(item);
            }
            finally
            {
                accesoDatos = null;
            }
        }

        /// <summary>
        /// Elimina un registro en la tabla Retenciones.
        /// </summary>
        /// <param name="id">Un ID de registro.</param>
        public void Delete(int id)
        {
            D_Retenciones accesoDatos;
            try
            {
                accesoDatos = new D_Retenciones();
                accesoDatos.Delete(id);
            }
            finally
            {
                accesoDatos = null;
            }
        }

        /// <summary>
        /// Returns the id of the last row read from Retenciones, or 0 when the table is empty. No
        /// ordering is requested, so the row is the one SQLite happens to return last.
        /// </summary>
        public int setRetencionId()
        {
            string sql;
            int retencionId = 0;
            sql = "select id from Retenciones";
            System.Data.DataTable dbRegistros = objBD.GetDTLite(sql);
            System.Data.DataRow[] result = dbRegistros.Select(null, null, System.Data.DataViewRowState.CurrentRows);
            if (result.Length > 0)
            {
                foreach (System.Data.DataRow row in dbRegistros.Rows)
                {
                    retencionId = Convert.ToInt32(row["id"]);
                }
            }
            return retencionId;
        }
    }
}
