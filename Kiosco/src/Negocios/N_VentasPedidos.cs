/*
 * Passes order-sale header operations through to a D_VentasPedidos data object, building a new one
 * in every method except Inicializar. GetMax, EliminarCabecera and InsertarCabecera store it in
 * the shared field, and GrabarCabecera and Delete use a local instead. None of the calls depends
 * on another having run first.
 */
using System;

namespace Kiosco.Negocios
{
    /// <summary>
    /// Order-sale headers are passed through to D_VentasPedidos, following the same pattern as
    /// N_Ventas.
    /// </summary>
    public class N_VentasPedidos
    {

        /// <summary>
        /// Shared by GetMax, EliminarCabecera and InsertarCabecera. The last two null it
        /// afterwards, while GetMax leaves its instance in place.
        /// </summary>
        Kiosco.Datos.D_VentasPedidos oDatos;

        public E_VentasPedidos GetMax()
        {
            oDatos = new Kiosco.Datos.D_VentasPedidos();
            return oDatos.GetMax();

        }
        #region "Methods"
        /// <summary>
        /// Does nothing; no state needs preparing because the other methods each build their own
        /// data object.
        /// </summary>
        public void Inicializar()
        {
        }
        public int EliminarCabecera()
        {
            try
            {
                oDatos = new Kiosco.Datos.D_VentasPedidos();
                return oDatos.EliminarCabecera();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs whether the call returns or throws, so the field never keeps this call's
                // object.
                oDatos = null;
            }
        }
        public int InsertarCabecera()
        {

            try
            {
                oDatos = new Kiosco.Datos.D_VentasPedidos();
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
        public void GrabarCabecera(E_VentaPedido item)
        {
            Kiosco.Datos.D_VentasPedidos accesoDatos;
            try
            {
                accesoDatos = new Kiosco.Datos.D_VentasPedidos();
                accesoDatos.GrabarCabecera(item);
            }
            finally
            {
                accesoDatos = null;
            }
        }
        /// <summary>
        /// Returns the string from D_VentasPedidos.Delete for the item unchanged.
        /// </summary>
        public string Delete(E_VentaPedido item)
        {
            Kiosco.Datos.D_VentasPedidos accesoDatos;
            try
            {
                accesoDatos = new Kiosco.Datos.D_VentasPedidos();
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
