using System.Collections.Generic;

namespace Kiosco.Negocios
{
    /// <summary>
    /// Fila de la tabla TiposIva.
    /// </summary>
    public class E_TipoIva
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public double Porcentaje { get; set; }
    }

    public class E_TipoIvas : List<E_TipoIva>
    {
    }
}
