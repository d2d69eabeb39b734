using System.Collections.Generic;

namespace Kiosco.Negocios
{
    /// <summary>
    /// Fila de la tabla Retenciones.
    /// </summary>
    public class E_Retencion
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public double Porcentaje { get; set; }
    }

    public class E_Retenciones : List<E_Retencion>
    {
    }
}
