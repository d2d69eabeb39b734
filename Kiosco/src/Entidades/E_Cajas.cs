using System.Collections.Generic;

namespace Kiosco.Negocios
{
    /// <summary>
    /// Fila de la tabla Cajas.
    /// </summary>
    public class E_Caja
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public bool CajaCentral { get; set; }
    }

    public class E_Cajas : List<E_Caja>
    {
    }
}
