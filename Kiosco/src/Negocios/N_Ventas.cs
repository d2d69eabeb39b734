/*
 * Forwards sales-header operations to Kiosco.Datos.D_Ventas, creating a new data object for every
 * call and returning its result unchanged. GetMax, EliminarCabecera and InsertarCabecera share the
 * oDatos field, while GrabarCabecera and Delete use a local variable. The latter two of the
 * shared-field methods clear it in finally, whereas GetMax leaves it holding its object.
 */
using System;

namespace Kiosco.Negocios
{
    public class N_Ventas
    {
        /// <summary>
        /// Set by each method that uses it; null again after EliminarCabecera or InsertarCabecera
        /// returns or throws.
        /// </summary>
        Kiosco.Datos.D_Ventas oDatos;

        public E_Ventas GetMax()
        {
            oDatos = new Kiosco.Datos.D_Ventas();
            return oDatos.GetMax();

        }
        #region "Methods"
        public void Inicializar()
        {
        }
        public int EliminarCabecera()
        {
            try
            {
                oDatos = new Kiosco.Datos.D_Ventas();
                return oDatos.EliminarCabecera();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDatos = null;
            }
        }
        public int InsertarCabecera()
        {

            try
            {
                oDatos = new Kiosco.Datos.D_Ventas();
                return oDatos.InsertarCabecera();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDatos = null;
            }

        }
        public void GrabarCabecera(E_Venta item)
        {
            Kiosco.Datos.D_Ventas accesoDatos;
            try
            {
                accesoDatos = new Kiosco.Datos.D_Ventas();
                accesoDatos.GrabarCabecera(item);
            }
            finally
            {
                accesoDatos = null;
            }
        }
        /// <summary>
        /// Returns whatever string D_Ventas.Delete produces for the sale.
        /// </summary>
        public string Delete(E_Venta item)
        {
            Kiosco.Datos.D_Ventas accesoDatos;
            try
            {
                accesoDatos = new Kiosco.Datos.D_Ventas();
                return accesoDatos.Delete(item);
            }
            finally
            {
                accesoDatos = null;
            }
        }
        #endregion
    }
}
