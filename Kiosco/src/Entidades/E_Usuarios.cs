using System.Collections.Generic;

namespace Kiosco.Negocios
{
    /// <summary>
    /// Fila de la tabla Usuarios.
    /// </summary>
    public class E_Usuario
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public string Password { get; set; }
    }

    public class E_Usuarios : List<E_Usuario>
    {
    }
}
