/*
 * Passes supplier reads and writes to a new D_Proveedores on each call, and reads supplier ids
 * directly through BaseDeDatos.
 */
using System;
using Kiosco.Datos;
using System.Data.SQLite;
using System.Data;


namespace Kiosco.Negocios
{
    public class N_Proveedores
    {

        #region "Gestión de BD"
        private BaseDeDatos objBD = new BaseDeDatos();
        #endregion


        /// <summary>
        /// GetAll, GetFirst and GetOne all return an E_Proveedores built by the data layer.
        /// </summary>
        public E_Proveedores GetAll()
        {
            D_Proveedores obj = new D_Proveedores();
            return obj.GetAll();
        }
        public E_Proveedores GetFirst()
        {
            D_Proveedores obj = new D_Proveedores();
            return obj.GetFirst();
        }

        public E_Proveedores GetOne(decimal id)
        {
            D_Proveedores obj = new D_Proveedores();
            return obj.GetOne(id);
        }

        /// <summary>
        /// Returns whatever int D_Proveedores.Add returns; the local reference is cleared in
        /// finally even on failure.
        /// </summary>
        public int Add(E_Proveedor item)
        {
            D_Proveedores obj;
            try
            {
                obj = new D_Proveedores();
                return obj.Add(item);
            }
            finally { obj = null; }
        }

        public void Update(E_Proveedor item)
        {
            D_Proveedores obj;
            try
            {
                obj = new D_Proveedores();
                obj.Update(item);
            }
            finally { obj = null; }
        }

        public void Delete(int id)
        {
            D_Proveedores obj;
            try
            {
                obj = new D_Proveedores();
                obj.Delete(id);
            }
            finally { obj = null; }
        }


        /// <summary>
        /// Returns the id of the last row in the order SQLite gives them, since there is no ORDER
        /// BY, or 0 when there are no suppliers.
        /// </summary>
        public int setProveedorId()
        {

            string strSql;
            int intProveedorId = 0;
            strSql = "select id from proveedores";
            DataTable dtProveedores = objBD.GetDTLite(strSql);
            // The row array only tests whether any row exists; the loop walks the table itself.
            DataRow[] rowProveedores = dtProveedores.Select(null, null, DataViewRowState.CurrentRows);
            if (rowProveedores.Length > 0)
            {
                foreach (DataRow item in dtProveedores.Rows)
                {
                    intProveedorId = Convert.ToInt32(item["id"]);
                }
            }
            return intProveedorId;


        }
    }
}
