using System;
using System.Collections.Generic;

namespace Kiosco.Datos
{
    /// <summary>
    /// Cabeceras de venta y sus renglones: Ventas/VentasRenglones (D_Ventas) y
    /// VentasPedidos/VentasPedidosRenglones (D_VentasPedidos) tienen las mismas columnas.
    /// </summary>
    public abstract class D_Cabeceras<TLista, TItem>
        where TLista : List<TItem>, new()
        where TItem : new()
    {
        private readonly string mTabla;

        protected D_Cabeceras(string tabla)
        {
            mTabla = tabla;
        }

        /// <summary>
        /// La cabecera de Id más alto.
        /// </summary>
        public TLista GetMax()
        {
            return D_Entidades.Consultar<TLista, TItem>("select * from " + mTabla + " order by Id desc limit 1", null);
        }

        /// <summary>
        /// Agrega una cabecera vacía y devuelve su Id.
        /// </summary>
        public int InsertarCabecera()
        {
            return D_Entidades.Ejecutar("insert into " + mTabla + " default values; select last_insert_rowid()", null);
        }

        /// <summary>
        /// Borra la cabecera más nueva y devuelve cuántas filas borró.
        /// </summary>
        public int EliminarCabecera()
        {
            return D_Entidades.Ejecutar("delete from " + mTabla + " where Id = (select max(Id) from " + mTabla + "); select changes()", null);
        }

        public void GrabarCabecera(TItem item)
        {
            string sql = "update " + mTabla + @" set Numero = @Numero, FechaComprobante = @FechaComprobante, FechaRegistro = @FechaRegistro,
                FechaDesde = @FechaDesde, FechaHasta = @FechaHasta, ClienteId = @ClienteId, UsuarioId = @UsuarioId, ListaPrecioId = @ListaPrecioId,
                FormaPagoId = @FormaPagoId, Formulario = @Formulario, ComprobanteTipo = @ComprobanteTipo, Total = @Total,
                MontoExento = @MontoExento, MontoGravado = @MontoGravado, CostoExento = @CostoExento, CostoGravado = @CostoGravado,
                MontoIvaInscripto = @MontoIvaInscripto, MontoIvaNoInscripto = @MontoIvaNoInscripto, Descuento = @Descuento,
                EnProceso = @EnProceso, EnUso = @EnUso, Sesiones = @Sesiones, Cae = @Cae, Observaciones = @Observaciones
                where Id = @Id";
            D_Entidades.Ejecutar(sql, item);
        }

        /// <summary>
        /// Borra la cabecera y sus renglones. Devuelve "" o el texto del error.
        /// </summary>
        public string Delete(TItem item)
        {
            try
            {
                D_Entidades.Ejecutar("delete from " + mTabla + "Renglones where VentaId = @Id; delete from " + mTabla + " where Id = @Id", item);
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }

    public class D_Ventas : D_Cabeceras<Kiosco.Negocios.E_Ventas, Kiosco.Negocios.E_Venta>
    {
        public D_Ventas() : base("Ventas")
        {
        }
    }

    public class D_VentasPedidos : D_Cabeceras<Kiosco.Negocios.E_VentasPedidos, Kiosco.Negocios.E_VentaPedido>
    {
        public D_VentasPedidos() : base("VentasPedidos")
        {
        }
    }
}
