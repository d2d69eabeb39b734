/*
 * E_Acceso pairs a UsuarioId and a Modulo with a Permiso flag; E_Accesos is a List of them that
 * adds nothing.
 */
using System.Collections.Generic;

namespace Kiosco.Negocios
{
    /// <summary>
    /// Fila de la tabla Accesos.
    /// </summary>
    public class E_Acceso
    {
        public int Id { get; set; }
        public int UsuarioId { get; set; }
        public string Modulo { get; set; }
        public bool Permiso { get; set; }
    }

    public class E_Accesos : List<E_Acceso>
    {
    }
}
