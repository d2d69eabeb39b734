/*
 * Holds proveedores rows; D_Proveedores sends each of these four properties as an @ parameter and
 * reads columns back into them by name.
 */
using System.Collections.Generic;

namespace Kiosco.Negocios
{
    /// <summary>
    /// Fila de la tabla proveedores.
    /// </summary>
    public class E_Proveedor
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public string Cuit { get; set; }
        public string Direccion { get; set; }
    }

    public class E_Proveedores : List<E_Proveedor>
    {
    }
}
