/*
 * Reads client data for sales through raw SQL on its BaseDeDatos field, and forwards client record
 * reads and writes to a new D_Clientes on each call. SetConsumidoFinal returns the configured
 * final-consumer client id, GetForVenta returns the sale-related columns of one client, and the
 * remaining methods pass their arguments through unchanged.
 */
using Kiosco.Datos;
using System;
using System.Data;
using System.Text;

namespace Kiosco.Negocios
{
    public class N_CLientes
    {
        private BaseDeDatos objBD = new BaseDeDatos();

      
        /// <summary>
        /// Reads ConsumidorFinalId from the variables table. With several rows the last row's value
        /// is returned, and with no rows the result is 0. A null value there makes Convert.ToInt32
        /// throw.
        /// </summary>
        public int SetConsumidoFinal()
        {
            string strSQL;
            int intConsumidorFinalId = 0;

            strSQL = "select ConsumidorFinalId from variables";
            System.Data.DataTable DTVariables = objBD.GetDTLite(strSQL);
            System.Data.DataRow[] rows;
            rows = DTVariables.Select(null, null, System.Data.DataViewRowState.CurrentRows);

            if (rows.Length > 0)
            {
                foreach (System.Data.DataRow row in DTVariables.Rows)
                {
                    intConsumidorFinalId = Convert.ToInt32(row["ConsumidorFinalId"]);
                }
            }
            return intConsumidorFinalId;
        }


        /// <summary>
        /// Returns the table exactly as GetDTLite gives it, with no rows when the id does not
        /// exist, so callers must check the row count. The c.id column comes back renamed
        /// Clienteid.
        /// </summary>
        public System.Data.DataTable GetForVenta(long ClienteId)
        {
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.Append("SELECT c.id as Clienteid, c.nombrecomercial,  c.estado,");
            sbSQL.Append("c.creditomaximo, c.listaprecioid, c.condicioniva,");
            sbSQL.Append("c.ProvinciaId, c.LocalidadId,");
            sbSQL.Append("c.permitebonificacion,c.Cuit, c.Direccion, c.RazonSocial ");
            sbSQL.Append("FROM clientes c ");
            sbSQL.Append("WHERE c.id = " + ClienteId);

            return objBD.GetDTLite(sbSQL.ToString());
        }

      

        /// <summary>
        /// Obtiene un registro de una clase
        /// </summary>
        public E_Clientes GetFirst()
        {
            try
            {
                Kiosco.Datos.D_Clientes datos = new Kiosco.Datos.D_Clientes();
                return datos.GetFirst();
            }
            catch (Exception)
            {
                throw;
            }


        }

        /// <summary>
        /// Obtiene un registro de una clase
        /// </summary>
        public E_Clientes GetOne(decimal id)
        {
            Kiosco.Datos.D_Clientes datos = new Kiosco.Datos.D_Clientes();
            return datos.GetOne(id);

        }

        /// <summary>
        /// Agrega un registro
        /// </summary>
        public int Add(E_Cliente item)
        {
            // Returns the int from D_Clientes.Add; the finally only clears the local reference,
            // and exceptions pass through unwrapped.
            Kiosco.Datos.D_Clientes datos = new Kiosco.Datos.D_Clientes();
            try
            {
                return datos.Add(item);
            }
            finally
            {
                datos = null;
            }

        }

        /// <summary>
        /// Actualiza un registro
        /// </summary>
        public void Update(E_Cliente item)
        {
            Kiosco.Datos.D_Clientes datos = new Kiosco.Datos.D_Clientes();
            try
            {
                datos.Update(item);
            }
            finally
            {
                datos = null;
            }

        }

        /// <summary>
        /// Elimina un registro
        /// </summary>
        public void Delete(int id)
        {
            Kiosco.Datos.D_Clientes datos = new Kiosco.Datos.D_Clientes();
            try
            {
                datos.Delete(id);
            }
            finally
            {
                datos = null;
            }

        }

    }
}
