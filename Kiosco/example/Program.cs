using System;
using System.Configuration;
using Kiosco.Negocios;

namespace Kiosco.Ejemplo
{
    /// <summary>
    /// Ejemplo de uso de la capa de negocio: en la base indicada agrega un artículo y un cliente,
    /// hace una venta de caja con CatalogoVentasPedidos y muestra su número y su total.
    /// Uso: mono Ejemplo.exe ruta/a/la/base.sqlite (una base hecha con schema.sql).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("Uso: Ejemplo.exe <base.sqlite>");
                return 1;
            }

            // Lite y Lite2 pasan a ser la base de la línea de comandos.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            foreach (string nombre in new[] { "Lite", "Lite2" })
                config.ConnectionStrings.ConnectionStrings[nombre].ConnectionString = "Data Source=" + args[0];
            config.Save();
            ConfigurationManager.RefreshSection("connectionStrings");

            N_Articulos articulos = new N_Articulos();
            int articuloId = articulos.Add(new E_Articulo { Nombre = "Yerba 1 kg", Precio = 1500, Costo = 900, Iva = true, PjeIva = 21, Stock = 10, Activo = true });
            int clienteId = new N_CLientes().Add(new E_Cliente { Nombre = "Cliente de ejemplo", RazonSocial = "Cliente de ejemplo", CondicionIva = 1 });

            CatalogoVentasPedidos catalogo = new CatalogoVentasPedidos();
            Venta venta = catalogo.IniciarVenta(clienteId, 1, 0);
            Producto producto = articulos.ObtenerProducto(articuloId, 0, 0, 0);
            producto.Cantidad = 2;
            venta.AgregarItem(new ItemVenta(producto.Id, producto, producto.Cantidad, producto.Precio, 0));
            catalogo.ConfirmarVenta(venta);
            catalogo.GuardarVenta(venta);

            Venta guardada = catalogo.RetornarVenta((double)venta.Id);
            Console.WriteLine("Venta nro. " + guardada.Numero + ", total " + guardada.Total(guardada).ToString("0.00"));
            return 0;
        }
    }
}
