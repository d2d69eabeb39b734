/*
 * Holds ListasPrecios rows and their list. Unlike the other entities, they live in namespace
 * Kiosco, which D_ListaPrecios in Kiosco.Datos sees without a using directive.
 */
using System.Collections.Generic;

namespace Kiosco
{
    /// <summary>
    /// Fila de la tabla ListasPrecios.
    /// </summary>
    public class E_ListaPrecio
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public string Abreviacion { get; set; }
        public bool DescuentoVisible { get; set; }
        public bool AgruparResumen { get; set; }
        public int CondicionPropiaTablaFicha { get; set; }
    }

    public class E_ListaPrecios : List<E_ListaPrecio>
    {
    }
}
