using System.Collections.Generic;

namespace Kiosco.Negocios
{
    /// <summary>
    /// Fila de la tabla Especialidades.
    /// </summary>
    public class E_Especialidad
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
    }

    public class E_Especialidades : List<E_Especialidad>
    {
    }
}
