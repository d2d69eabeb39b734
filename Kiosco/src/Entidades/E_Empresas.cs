/*
 * Holds Empresa rows and a list of them for D_Entidades.Consultar, which copies each column into
 * the property sharing its name and leaves the default when the column is NULL.
 */
using System.Collections.Generic;

namespace Kiosco.Negocios
{
    /// <summary>
    /// Fila de la tabla Empresa.
    /// </summary>
    public class E_Empresa
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public string Cuit { get; set; }
        public int CondicionIva { get; set; }
        public string CodigoVendedor { get; set; }
        public string MailVendedor { get; set; }
        public int VentasA { get; set; }
        public int VentasB { get; set; }
        public int VentasC { get; set; }
        /// <summary>
        /// These fields, like the Ventas ones, are int: read through Convert.ChangeType, a stored
        /// value beyond the int range throws OverflowException.
        /// </summary>
        public int NC_A { get; set; }
        public int NC_B { get; set; }
        public int NC_C { get; set; }
        public int ND_A { get; set; }
        public int ND_B { get; set; }
        public int ND_C { get; set; }
        public int VentasPedidosA { get; set; }
        public int VentasPedidosB { get; set; }
        public int VentasPedidosC { get; set; }
    }

    public class E_Empresas : List<E_Empresa>
    {
    }
}
