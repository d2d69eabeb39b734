/*
 * Manages cash registers. Create, read, update, delete and listing calls go to a fresh D_Cajas on
 * each call, and transfers go to D_CajaMovimientos. The two methods in the region query the
 * CajaRegistro and CajaMovimientos tables directly through the shared D_Manager field. An open
 * register is one whose FechaCierre still holds the date '01/01/1900', and both direct queries
 * rely on that marker to find the user's current register.
 */
using Kiosco.Datos;
using System;
using System.Data;
using System.Data.Common;


namespace Kiosco.Negocios
{
    public class N_Cajas
    {
        private D_Manager objBD = new D_Manager();


        /// <summary>
        /// Obtiene todos los registros de una clase
        /// </summary>
        public E_Cajas GetAll()
        {
            // Each method builds a new D_Cajas and returns its result unchanged; nothing is cached
            // between calls.
            Kiosco.Datos.D_Cajas datos = new Kiosco.Datos.D_Cajas();
            return datos.GetAll();
        }

        /// <summary>
        /// Obtiene un registro de una clase
        /// </summary>
        public E_Cajas GetFirst()
        {
            Kiosco.Datos.D_Cajas datos = new Kiosco.Datos.D_Cajas();
            return datos.GetFirst();
        }

        /// <summary>
        /// Obtiene un registro de una clase
        /// </summary>
        public E_Cajas GetOne(decimal id)
        {
            Kiosco.Datos.D_Cajas datos = new Kiosco.Datos.D_Cajas();
            return datos.GetOne(id);

        }

        /// <summary>
        /// Agrega un registro
        /// </summary>
        public int Add(E_Caja item)
        {
            Kiosco.Datos.D_Cajas datos = new Kiosco.Datos.D_Cajas();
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
        public void Update(E_Caja item)
        {
            Kiosco.Datos.D_Cajas datos = new Kiosco.Datos.D_Cajas();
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
            Kiosco.Datos.D_Cajas datos = new Kiosco.Datos.D_Cajas();
            try
            {
                datos.Delete(id);
            }
            finally
            {
                datos = null;
            }

        }

        public DataTable GetDisponibles(long CajaRegistroId, bool blnCajaCentral)
        {
            Kiosco.Datos.D_Cajas datos = new Kiosco.Datos.D_Cajas();
            return datos.GetDisponibles(CajaRegistroId, blnCajaCentral);

        }

        public int GetCajaId(int lngCajaRegistroid)
        {
            Kiosco.Datos.D_Cajas datos = new Kiosco.Datos.D_Cajas();
            return datos.GetCajaId(lngCajaRegistroid);
        }


        public int GetUsuarioId(int lngCajaRegistroid)
        {
            Kiosco.Datos.D_Cajas datos = new Kiosco.Datos.D_Cajas();
            return datos.GetusuarioId(lngCajaRegistroid);
        }



        public DataTable GetAbiertas(int Usuarioid)
        {
            Kiosco.Datos.D_Cajas datos = new Kiosco.Datos.D_Cajas();
            return datos.GetAbiertas(Usuarioid);

        }

        /// <summary>
        /// Unlike GetAbiertas, this takes the user id as a string and passes it on as a string.
        /// </summary>
        public DataTable GetNoAbiertas(string Usuarioid)
        {
            Kiosco.Datos.D_Cajas datos = new Kiosco.Datos.D_Cajas();
            return datos.GetNoAbiertas(Usuarioid);

        }

        /// <summary>
        /// Forwards to D_CajaMovimientos.Transferir with its last two arguments fixed to false and
        /// 0, which this method does not let callers set.
        /// </summary>
        public void Transferir(int CajaRegistroIdOrigen, int CajaRegistroIdDestino
            , int intUsuarioIdDestino, double Pesos, System.Data.DataTable DTCajasAbiertas
            , int intOpcion, int intTransferenciaDestino)
        {
            Kiosco.Datos.D_CajaMovimientos datos = new Kiosco.Datos.D_CajaMovimientos();
            datos.Transferir(CajaRegistroIdOrigen, CajaRegistroIdDestino, intUsuarioIdDestino, Pesos, DTCajasAbiertas, intOpcion, intTransferenciaDestino,false,0);
        }

        #region Nuevo CajaCentralRegistro

        /// <summary>
        /// Obtiene si tiene caja el usuario 
        /// </summary>
        public bool TieneCajaUsuario(int pintUsuario)
        {
            // Returns true when at least one register with the open marker belongs to the user,
            // and false otherwise; the loop only sets the flag.
            bool blnTieneCajaUsuario = false;
            string strSQL;

            strSQL = @"select Id from CajaRegistro
            where FechaCierre= '01/01/1900' and UsuarioId= " + pintUsuario.ToString();

            System.Data.DataTable DTCajasAbiertas;
            DTCajasAbiertas = objBD.GetDTLite(strSQL);
            System.Data.DataRow[] rows;
            rows = DTCajasAbiertas.Select(null, null, System.Data.DataViewRowState.CurrentRows);
            if (rows.Length > 0)
            {
                foreach (System.Data.DataRow row in DTCajasAbiertas.Rows)
                {
                    blnTieneCajaUsuario = true;
                }
            }
            return blnTieneCajaUsuario;

        }

        /// <summary>
        /// Obtiene el saldo de la caja abierta que posea el usuario
        /// </summary>
        public double GetSaldoCajaUsuario(int pintUsuario)
        {
            double dblSaldoCajaUsuario = 0;
            string strSQL;
            

            // Sums Importe over the non-deleted movements (Borrado = 0) of the user's open
            // register. Coalesce turns an empty sum into 0, so a user with no movements or no open
            // register gets 0. Example: movements of 500 and -120 give 380.
            strSQL = @"select coalesce(sum(Importe), 0) as Saldo from CajaMovimientos cm
             where Borrado= 0 and CajaRegistroId= (select Id from CajaRegistro
             where FechaCierre= '01/01/1900' and UsuarioId= " + pintUsuario.ToString() + ")";



            // This query runs through GetDT, while the other direct query in this class uses
            // GetDTLite.
            System.Data.DataTable DTSaldo = objBD.GetDT(strSQL);
            System.Data.DataRow[] rows;
            rows = DTSaldo.Select(null, null, System.Data.DataViewRowState.CurrentRows);
            if (rows.Length > 0)
            {
                foreach (System.Data.DataRow row in DTSaldo.Rows)
                {
                    // The aggregate query returns a single row, so the loop runs once and Saldo
                    // becomes the result.
                    dblSaldoCajaUsuario = Convert.ToDouble(row["Saldo"]);
                }
            }
            return dblSaldoCajaUsuario;

            #endregion
        }
    }
}
