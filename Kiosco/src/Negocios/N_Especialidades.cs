/*
 * Business layer for specialties. Each call creates a new D_Especialidades, forwards to it and
 * returns its result unchanged. Reads return E_Especialidades, while Add, Update and Delete work
 * on a single E_Especialidad or an id. Exceptions pass through untouched.
 */
using Kiosco.Datos;

namespace Kiosco.Negocios
{
    public class N_Especialidades
    {
        public E_Especialidades GetAll()
        {
            D_Especialidades d_oP = new D_Especialidades();
            return d_oP.GetAll();
        }

        public E_Especialidades GetFirst()
        {
            D_Especialidades d_oP = new D_Especialidades();
            return d_oP.GetFirst();
        }

        public E_Especialidades GetOne(decimal id)
        {
            D_Especialidades d_oP = new D_Especialidades();
            return d_oP.GetOne(id);
        }

        /// <summary>
        /// Returns the int from D_Especialidades.Add without checking it.
        /// </summary>
        public int Add(Kiosco.Negocios.E_Especialidad item)
        {

            D_Especialidades d_oP;

            try
            {
                d_oP = new D_Especialidades();
                return d_oP.Add(item);
            }
            finally
            {
                d_oP = null;
            }
        }

        public void Update(Kiosco.Negocios.E_Especialidad item)
        {

            D_Especialidades d_oP;
            try
            {
                d_oP = new D_Especialidades();
                d_oP.Update(item);
            }
            finally
            {
                d_oP = null;
            }
        }

        public void Delete(int id)
        {
            D_Especialidades d_oP;

            try
            {
                d_oP = new D_Especialidades();
                d_oP.Delete(id);
            }
            finally
            {
                d_oP = null;
            }
        }
    }
}
