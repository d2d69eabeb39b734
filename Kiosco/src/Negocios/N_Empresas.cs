/*
 * Business layer for company records. Every method builds a new D_Empresas, forwards its argument
 * and returns whatever the data layer gives back, so no state survives between calls. GetFirst
 * catches and rethrows with a bare throw, which keeps the original stack trace. The other methods
 * let exceptions pass on their own.
 */
using System;

namespace Kiosco.Negocios
{
    public class N_Empresas
    {
        BaseDeDatos objBD = new BaseDeDatos();

        public E_Empresas GetFirst()
        {
            try
            {
                Kiosco.Datos.D_Empresas d_oP = new Kiosco.Datos.D_Empresas();
                return d_oP.GetFirst();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public E_Empresas GetOne(decimal id)
        {
            Kiosco.Datos.D_Empresas d_oP = new Kiosco.Datos.D_Empresas();
            return d_oP.GetOne(id);
        }

        /// <summary>
        /// Returns the int produced by D_Empresas.Add without inspecting it.
        /// </summary>
        public int Add(E_Empresa item)
        {
            Kiosco.Datos.D_Empresas d_oP;

            try
            {
                d_oP = new Kiosco.Datos.D_Empresas();
                return d_oP.Add(item);
            }
            finally
            {
                d_oP = null;
            }

        }

        public void Update(E_Empresa item)
        {
            Kiosco.Datos.D_Empresas d_oP;

            try
            {
                d_oP = new Kiosco.Datos.D_Empresas();
                d_oP.Update(item);
            }
            finally
            {
                d_oP = null;
            }
        }

        public void Delete(int id)
        {
            Kiosco.Datos.D_Empresas d_oP;

            try
            {
                d_oP = new Kiosco.Datos.D_Empresas();
                d_oP.Delete(id);
            }
            finally
            {
                d_oP = null;
            }
        }

        /// <summary>
        /// Passes the whole entity to the data layer and returns its int result unchanged.
        /// </summary>
        public int Validar(E_Empresa oE)
        {
            Kiosco.Datos.D_Empresas d_oP;
            try
            {
                d_oP = new Kiosco.Datos.D_Empresas();
                return d_oP.Validar(oE);
            }
            finally
            {
                d_oP = null;
            }
        }

        /// <summary>
        /// Looks up the mail for the given code through the data layer.
        /// </summary>
        public string GetMailVendedor(string codigo)
        {
            Kiosco.Datos.D_Empresas d_oP;
            try
            {
                d_oP = new Kiosco.Datos.D_Empresas();
                return d_oP.GetMailVendedor(codigo);
            }
            finally
            {
                d_oP = null;
            }
        }
    }
}
