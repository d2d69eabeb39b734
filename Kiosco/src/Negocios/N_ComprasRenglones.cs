/*
 * Passes purchase line items to the data layer, creating a new D_ComprasRenglones for each call
 * and dropping the reference in finally.
 */
using Kiosco.Datos;

namespace Kiosco.Negocios
{

    public class N_ComprasRenglones
    {

        /// <summary>
        /// Inserts the line through a fresh data object; there is no catch, so any exception
        /// reaches the caller.
        /// </summary>
        public void InsertarDetalle(E_ComprasRenglon item)
        {
            D_ComprasRenglones objData = null;
            try
            {
                objData = new Kiosco.Datos.D_ComprasRenglones();
                objData.InsertarDetalle(item);
            }
            finally
            {
                objData = null;
            }
        }

        /// <summary>
        /// Deletes the given line in the same way.
        /// </summary>
        public void EliminarDetalle(E_ComprasRenglon item)
        {
            D_ComprasRenglones objData = null;
            try
            {
                objData = new Kiosco.Datos.D_ComprasRenglones();
                objData.EliminarDetalle(item);
            }
            finally
            {
                objData = null;
            }
        }

    }
}
