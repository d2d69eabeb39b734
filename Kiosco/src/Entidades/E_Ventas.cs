/*
 * Carries one sale header as a set of plain settable properties with no logic, plus list types
 * that hold many of them. E_VentaPedido inherits every property of E_Venta and adds none, so both
 * headers share one shape. E_VentasPedidos is a separate list type over the derived class.
 */
using System;
using System.Collections.Generic;

namespace Kiosco.Negocios
{
    /// <summary>
    /// Cabecera de la tabla Ventas (VentasPedidos tiene las mismas columnas).
    /// </summary>
    public class E_Venta
    {
        public int Id { get; set; }
        public long Numero { get; set; }
        public DateTime FechaComprobante { get; set; }
        public DateTime FechaRegistro { get; set; }
        public DateTime FechaDesde { get; set; }
        public DateTime FechaHasta { get; set; }
        public int ClienteId { get; set; }
        public int UsuarioId { get; set; }
        public int ListaPrecioId { get; set; }
        public int FormaPagoId { get; set; }
        public string Formulario { get; set; }
        public int ComprobanteTipo { get; set; }
        public double Total { get; set; }
        public double MontoExento { get; set; }
        public double MontoGravado { get; set; }
        public double CostoExento { get; set; }
        public double CostoGravado { get; set; }
        public double MontoIvaInscripto { get; set; }
        public double MontoIvaNoInscripto { get; set; }
        public double Descuento { get; set; }
        public bool EnProceso { get; set; }
        public int EnUso { get; set; }
        public int Sesiones { get; set; }
        public string Cae { get; set; }
        public string Observaciones { get; set; }
    }

    /// <summary>
    /// Adds nothing to List&lt;E_Venta&gt; but gives the collection its own type name; an
    /// E_VentaPedido also fits in it because it derives from E_Venta.
    /// </summary>
    public class E_Ventas : List<E_Venta>
    {
    }

    /// <summary>
    /// Cabecera de la tabla VentasPedidos.
    /// </summary>
    public class E_VentaPedido : E_Venta
    {
    }

    public class E_VentasPedidos : List<E_VentaPedido>
    {
    }
}
