/*
 * Holds Rubros rows for D_Rubros; Ver reads as true for any nonzero stored integer and as false
 * for 0 or NULL.
 */
using System.Collections.Generic;

namespace Kiosco.Negocios
{
    /// <summary>
    /// Fila de la tabla Rubros.
    /// </summary>
    public class E_Rubro
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public double Descuento { get; set; }
        public double Rentabilidad { get; set; }
        public bool Ver { get; set; }
    }

    public class E_Rubros : List<E_Rubro>
    {
    }
}
