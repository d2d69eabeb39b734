/*
 * Holds one ComprasRenglones row; when read through D_Entidades.Consultar, a result column fills
 * the property of the same name, ignoring case.
 */
namespace Kiosco.Negocios
{
    /// <summary>
    /// Fila de la tabla ComprasRenglones.
    /// </summary>
    public class E_ComprasRenglon
    {
        public int Id { get; set; }
        public int CompraId { get; set; }
        public int ArticuloId { get; set; }
        public double Cantidad { get; set; }
        public double Precio { get; set; }
        public double PjeIva { get; set; }
    }
}
