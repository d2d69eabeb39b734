/*
 * Holds one Articulos row per E_Articulo, plus a list type of them; D_Entidades.Consultar fills
 * this pair by matching column names to these properties without regard to case.
 */
using System.Collections.Generic;

namespace Kiosco.Negocios
{
    /// <summary>
    /// Fila de la tabla Articulos.
    /// </summary>
    public class E_Articulo
    {
        public int Id { get; set; }
        public string CodigoArticulo { get; set; }
        public string CodigoParticular { get; set; }
        public string Nombre { get; set; }
        public double Precio { get; set; }
        public double Costo { get; set; }
        public string CodigoBarra { get; set; }
        public long Dun { get; set; }
        /// <summary>
        /// When filled by Consultar, an integer column converts to bool through Convert.ChangeType:
        /// 0 gives false, any other value true, and NULL leaves false.
        /// </summary>
        public bool Iva { get; set; }
        public double PjeIva { get; set; }
        public int ProveedorId { get; set; }
        public int MarcaId { get; set; }
        public int LineaId { get; set; }
        public string CodigoGrupoAlternativo { get; set; }
        public double Stock { get; set; }
        public double Stock_Pico { get; set; }
        public double Stock_Mdp { get; set; }
        public bool SePesa { get; set; }
        public bool Activo { get; set; }
    }

    public class E_Articulos : List<E_Articulo>
    {
    }
}
