using System.Collections.Generic;

namespace Kiosco.Negocios
{
    /// <summary>
    /// Fila de la tabla Personal.
    /// </summary>
    public class E_Personal
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public string Documento { get; set; }
    }

    public class E_Personales : List<E_Personal>
    {
    }
}
