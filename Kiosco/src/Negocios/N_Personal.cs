/*
 * Passes personnel reads and writes to a new D_Personal on each call, and reads personnel ids
 * directly through BaseDeDatos.
 */
using System;
using Kiosco.Datos;
using System.Data.SQLite;
using System.Data;

namespace Kiosco.Negocios
{
    public class N_Personal
    {
        #region "Gestión de BD"
        /// <summary>
        /// Only setPersonalId queries through this object.
        /// </summary>
        private BaseDeDatos objBD = new BaseDeDatos();
        #endregion

        #region "Consulta de datos"

        /// <summary>
        /// GetFirstPersonal()...
        /// </summary>
        public E_Personales GetFirst()
        {
            D_Personal objPersonal = new D_Personal();
            return objPersonal.GetFirst();
        }

        /// <summary>
        /// GetPer...
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public E_Personales GetOne(decimal id)
        {
            D_Personal objPer = new D_Personal();
            
            return objPer.GetOne(id);
        }

        #endregion

        #region "GRABAR, MODIFICAR, BORRAR"

        /// <summary>
        /// Add...
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public int Add(E_Personal item)
        {
            D_Personal objPersonal;
            try
            {
                objPersonal = new D_Personal();
                return objPersonal.Add(item);
            }
            finally { objPersonal = null; }
        }

        /// <summary>
        /// Update...
        /// </summary>
        /// <param name="item"></param>
        /// <remarks></remarks>
        public void Update(E_Personal item)
        {
            D_Personal objPersonal;
            try
            {
                objPersonal = new D_Personal();
                objPersonal.Update(item);
            }
            finally { objPersonal = null; }
        }

        /// <summary>
        /// Delete...
        /// </summary>
        /// <param name="id"></param>
        /// <remarks></remarks>
        public void Delete(int id)
        {
            D_Personal objPersonal;
            try
            {
                objPersonal = new D_Personal();
                objPersonal.Delete(id);
            }
            finally { objPersonal = null; }
        }

        #endregion

        /// <summary>
        /// Walks every id and keeps the last one in the order SQLite returns them, since the query
        /// has no ORDER BY. For example, ids returned as 1, 2, 5 give 5, and an empty table gives
        /// 0.
        /// </summary>
        public int setPersonalId()
        {

            string strSql;
            int intPersonalId = 0;
            strSql = "select id from Personal";
            DataTable dtPersonal = objBD.GetDTLite(strSql);
            // rowPersonal is only used to test for rows; the loop walks dtPersonal itself.
            DataRow[] rowPersonal = dtPersonal.Select(null, null, DataViewRowState.CurrentRows);
            if (rowPersonal.Length > 0)
            {
                foreach (DataRow item in dtPersonal.Rows)
                {
                    // Each pass overwrites the previous id, so only the final row's id survives
                    // the loop.
                    intPersonalId = Convert.ToInt32(item["id"]);
                }
            }
            return intPersonalId;

        }
    }
}
