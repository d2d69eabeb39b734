using Kiosco.Datos;

namespace Kiosco.Negocios
{
    /// <summary>
    /// Category records are passed straight to D_Rubros, with a new data object created for each
    /// call.
    /// </summary>
    public class N_Rubros
    {
        /// <summary>
        /// Devuelve una colección de objetos E_Rubros a partir de la consulta SQL:
        /// SELECT * FROM Rubros
        /// </summary>
        /// <returns>Una colección de objetos E_Rubros.</returns>
        public E_Rubros GetAll()
        {
            D_Rubros accesoDatos = new D_Rubros();
            return accesoDatos.GetAll();
        }

        /// <summary>
        /// Retorna el primer registro de la tabla Rubros.
        /// </summary>
        /// <returns>Un objeto E_Rubros con los datos del primer registro.</returns>
        public E_Rubros GetFirst()
        {
            D_Rubros accesoDatos = new D_Rubros();
            return accesoDatos.GetFirst();
        }

        public E_Rubros GetOne(decimal id)
        {
            D_Rubros accesoDatos = new D_Rubros();
            return accesoDatos.GetOne(id);
        }

        /// <summary>
        /// Agrega un registro a la tabla Rubros.
        /// </summary>
        /// <param name="item">Un objeto E_Rubros con los datos a agregar.</param>
        /// <returns>1 si la operación fue exitosa.</returns>
        public int Add(E_Rubro item)
        {
            // The finally block only clears the local variable; exceptions from the data layer
            // pass through to the caller unchanged.
            D_Rubros accesoDatos;
            try
            {
                accesoDatos = new D_Rubros();
                return accesoDatos.Add(item);
            }
            finally
            {
                accesoDatos = null;
            }
        }

        /// <summary>
        /// Actualiza un registro en la tabla Rubros.
        /// </summary>
        /// <param name="item">Un objeto E_Rubros con los datos a actualizar.</param>
        public void Update(E_Rubro item)
        {
            D_Rubros accesoDatos;
            try
            {
                accesoDatos = new D_Rubros();
                accesoDatos.Update(item);
            }
            finally
            {
                accesoDatos = null;
            }
        }

        /// <summary>
        /// Elimina un registro en la tabla Rubros.
        /// </summary>
        /// <param name="id">Un ID de registro.</param>
        public void Delete(int id)
        {
            D_Rubros accesoDatos;
            try
            {
                accesoDatos = new D_Rubros();
                accesoDatos.Delete(id);
            }
            finally
            {
                accesoDatos = null;
            }
        }
    }
}
