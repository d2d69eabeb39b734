using System;
using Kiosco.Datos;

namespace Kiosco.Negocios
{
    /// <summary>
    /// User records and login checks are passed through to D_Usuarios, with a new data object
    /// created for each call.
    /// </summary>
    public class N_Usuarios
    {
        private string m_sCrypSave = "";
        /// <summary>
        /// Devuelve una colección de objetos E_Usuarios a partir de la consulta SQL:
        /// SELECT * FROM Usuarios
        /// </summary>
        /// <returns>Una colección de objetos E_Usuarios.</returns>
        public E_Usuarios GetAll()
        {
            // The catch rethrows with a plain throw, so the original stack trace is kept.
            try
            {
                D_Usuarios accesoDatos = new D_Usuarios();
                return accesoDatos.GetAll();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Retorna el primer registro de la tabla Usuarios.
        /// </summary>
        /// <returns>Un objeto E_Usuarios con los datos del primer registro.</returns>
        public E_Usuarios GetFirst()
        {
            try
            {
                D_Usuarios accesoDatos = new D_Usuarios();
                return accesoDatos.GetFirst();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public E_Usuarios GetOne(decimal id)
        {
            D_Usuarios accesoDatos = new D_Usuarios();
            return accesoDatos.GetOne(id);
        }

        /// <summary>
        /// Agrega un registro a la tabla Usuarios.
        /// </summary>
        /// <param name="item">Un objeto E_Usuarios con los datos a agregar.</param>
        /// <returns>1 si la operación fue exitosa.</returns>
        public int Add(E_Usuario item)
        {
            D_Usuarios accesoDatos;
            try
            {
                accesoDatos = new D_Usuarios();
                return accesoDatos.Add(item);
            }
            finally
            {
                accesoDatos = null;
            }
        }

        /// <summary>
        /// Actualiza un registro en la tabla Usuarios.
        /// </summary>
        /// <param name="item">Un objeto E_Usuarios con los datos a actualizar.</param>
        public void Update(E_Usuario item)
        {
            D_Usuarios accesoDatos;
            try
            {
                accesoDatos = new D_Usuarios();
                accesoDatos.Update(item);
            }
            finally
            {
                accesoDatos = null;
            }
        }

        /// <summary>
        /// Elimina un registro en la tabla Usuarios.
        /// </summary>
        /// <param name="id">Un ID de registro.</param>
        public void Delete(int id)
        {
            D_Usuarios accesoDatos;
            try
            {
                accesoDatos = new D_Usuarios();
                accesoDatos.Delete(id);
            }
            finally
            {
                accesoDatos = null;
            }
        }

        /// <summary>
        /// Only SqlException is caught, and it is rethrown unchanged. Other exceptions, including
        /// SQLite ones, pass through anyway.
        /// </summary>
        public int VerificarAcceso(string usuario, string password)
        {
            try
            {

                D_Usuarios accesoDatos = new D_Usuarios();
                return accesoDatos.VerificarAcceso(usuario, password);
            }
            catch (System.Data.SqlClient.SqlException)
            {
                throw;
            }
        }
    }
}
