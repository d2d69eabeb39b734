/*
 * Holds clientes rows as E_Cliente objects plus a list of them, shaped for D_Entidades.Consultar,
 * which sets each property from the column of the same name.
 */
using System.Collections.Generic;

namespace Kiosco.Negocios
{
    /// <summary>
    /// Fila de la tabla clientes.
    /// </summary>
    public class E_Cliente
    {
        /// <summary>
        /// Id is a string, so an integer column read through Consultar arrives as text; for
        /// example, 15 becomes "15".
        /// </summary>
        public string Id { get; set; }
        public string Nombre { get; set; }
        public string NombreComercial { get; set; }
        public string RazonSocial { get; set; }
        public string Cuit { get; set; }
        public string Direccion { get; set; }
        public int ProvinciaId { get; set; }
        public int LocalidadId { get; set; }
        public int CondicionIva { get; set; }
        public int ListaPrecioId { get; set; }
        public double CreditoMaximo { get; set; }
        public int Estado { get; set; }
        public bool PermiteBonificacion { get; set; }
        public int ObraSocialId { get; set; }
    }

    public class E_Clientes : List<E_Cliente>
    {
    }
}
