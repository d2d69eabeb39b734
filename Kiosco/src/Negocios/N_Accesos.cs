/*
 * Each method builds a new D_Accesos, forwards its argument and returns what the data layer gives
 * back. No state is kept between calls, so no call order is needed. Reads return the E_Accesos
 * collection type, while writes take a single E_Acceso.
 */
using System;
using Kiosco.Datos;

namespace Kiosco.Negocios 
{
    /// <summary>
    /// Pass-through to D_Accesos. The try/catch blocks rethrow unchanged and only preserve the
    /// stack.
    /// </summary>
    public class N_Accesos
    {
        public E_Accesos GetAll()
        {
            try
            {
                D_Accesos d_oP = new D_Accesos();
                return d_oP.GetAll();
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// The id here is a decimal, while Delete takes an int.
        /// </summary>
        public E_Accesos GetOne(decimal id)
        {
            try
            {
                D_Accesos d_oP = new D_Accesos();
                return d_oP.GetOne(id);
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Same result type as GetAll, read through D_Accesos.GetAllOleDB.
        /// </summary>
        public E_Accesos GetAllOleDB()
        {
            try
            {
                D_Accesos d_oP = new D_Accesos();
                return d_oP.GetAllOleDB();
            }
            catch (Exception)
            {
                throw;
            }
        }
        public E_Accesos GetFirst()
        {
            try
            {
                D_Accesos d_oP = new D_Accesos();
                return d_oP.GetFirst();
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Unlike GetOne, this calls D_Accesos.GetByKey, with no try/catch.
        /// </summary>
        public E_Accesos GetByKey(decimal usuarioId)
        {
            D_Accesos d_oP = new D_Accesos();
            return d_oP.GetByKey(usuarioId);
        }
        /// <summary>
        /// The returned int is whatever D_Accesos.Add gives back, and its meaning is set there.
        /// </summary>
        public int Add(E_Acceso item)
        {
            D_Accesos d_oP;

            try
            {
                d_oP = new D_Accesos();
                return d_oP.Add(item);
            }
            finally
            {
                // Clearing the local disposes nothing and does not stop an exception from
                // propagating to the caller.
                d_oP = null;
            }
        }

        /// <summary>
        /// Nothing is returned, so a failed update shows only as an exception from
        /// D_Accesos.Update.
        /// </summary>
        public void Update(E_Acceso item)
        {
            D_Accesos d_oP;

            try
            {
                d_oP = new D_Accesos();
                d_oP.Update(item);
            }
            finally
            {
                d_oP = null;
            }
        }

        /// <summary>
        /// Whether a missing id is an error is decided by D_Accesos.Delete.
        /// </summary>
        public void Delete(int id)
        {
            D_Accesos d_oP;

            try
            {
                d_oP = new D_Accesos();
                d_oP.Delete(id);
            }
            finally
            {
                d_oP = null;
            }
        }


    }

}
