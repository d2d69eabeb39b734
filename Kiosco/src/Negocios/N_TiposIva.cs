using Kiosco.Datos;

namespace Kiosco.Negocios
{
    /// <summary>
    /// VAT type records are passed straight to D_TiposIvas. A new data object is created for each
    /// call, and no GetAll is offered.
    /// </summary>
    public class N_TiposIva
    {
        /// <summary>
        /// Retorna el primer registro de la tabla TiposIva.
        /// </summary>
        /// <returns>Un objeto E_TiposIva con los datos del primer registro.</returns>
        public E_TipoIvas GetFirst()
        {
            D_TiposIvas accesoDatos = new D_TiposIvas();
            return accesoDatos.GetFirst();
        }

        public E_TipoIvas GetOne(decimal id)
        {
            D_TiposIvas accesoDatos = new D_TiposIvas();
            return accesoDatos.GetOne(id);
        }

        /// <summary>
        /// Agrega un registro a la tabla TiposIva.
        /// </summary>
        /// <param name="item">Un objeto E_TiposIva con los datos a agregar.</param>
        /// <returns>1 si la operación fue exitosa.</returns>
        public int Add(E_TipoIva item)
        {
            // Clearing the local in finally has no effect on the result or on exceptions.
            D_TiposIvas accesoDatos;
            try
            {
                accesoDatos = new D_TiposIvas();
                return accesoDatos.Add(item);
            }
            finally
            {
                accesoDatos = null;
            }
        }

        /// <summary>
        /// Actualiza un registro en la tabla TiposIva.
        /// </summary>
        /// <param name="item">Un objeto E_TiposIva con los datos a actualizar.</param>
        public void Update(E_TipoIva item)
        {
            D_TiposIvas accesoDatos;
            try
            {
                accesoDatos = new D_TiposIvas();
                accesoDatos.Update(item);
            }
            finally
            {
                accesoDatos = null;
            }
        }

        /// <summary>
        /// Elimina un registro en la tabla TiposIva.
        /// </summary>
        /// <param name="id">Un ID de registro.</param>
        public void Delete(int id)
        {
            D_TiposIvas accesoDatos;
            try
            {
                accesoDatos = new D_TiposIvas();
                accesoDatos.Delete(id);
            }
            finally
            {
                accesoDatos = null;
            }
        }
    }
}
