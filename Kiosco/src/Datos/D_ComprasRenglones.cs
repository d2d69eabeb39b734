using Kiosco.Negocios;

namespace Kiosco.Datos
{
    /// <summary>
    /// Renglones de una compra (tabla ComprasRenglones).
    /// </summary>
    public class D_ComprasRenglones
    {
        public void InsertarDetalle(E_ComprasRenglon item)
        {
            string sql = @"insert into ComprasRenglones (CompraId, ArticuloId, Cantidad, Precio, PjeIva)
                values (@CompraId, @ArticuloId, @Cantidad, @Precio, @PjeIva)";
            D_Entidades.Ejecutar(sql, item);
        }

        /// <summary>
        /// Borra los renglones de ese artículo en esa compra.
        /// </summary>
        public void EliminarDetalle(E_ComprasRenglon item)
        {
            D_Entidades.Ejecutar("delete from ComprasRenglones where CompraId = @CompraId and ArticuloId = @ArticuloId", item);
        }
    }
}
