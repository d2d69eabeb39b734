/*
 * Checks client maintenance and the lookups a sale uses. Id comes back as text, while GetForVenta
 * returns raw columns, so the price list arrives as a long 3.
 */
using Kiosco.Negocios;
using Xunit;

namespace Kiosco.Tests
{
    public class ClientesTests : BaseDePrueba
    {
        private readonly N_CLientes clientes = new N_CLientes();

        [Fact]
        public void AltaLecturaModificacionYBaja()
        {
            int id = clientes.Add(new E_Cliente { Nombre = "Ana", RazonSocial = "Ana SA", Cuit = "20-1", CondicionIva = 2 });

            E_Cliente leido = clientes.GetOne(id)[0];
            Assert.Equal(id.ToString(), leido.Id);
            Assert.Equal("Ana SA", leido.RazonSocial);
            Assert.Equal(2, leido.CondicionIva);

            leido.Direccion = "Calle 1";
            clientes.Update(leido);
            Assert.Equal("Calle 1", clientes.GetFirst()[0].Direccion);

            clientes.Delete(id);
            Assert.Empty(clientes.GetOne(id));
        }

        [Fact]
        public void GetForVentaYConsumidorFinal()
        {
            int id = clientes.Add(new E_Cliente { Nombre = "Luis", RazonSocial = "Luis SRL", ListaPrecioId = 3 });

            System.Data.DataTable venta = clientes.GetForVenta(id);
            Assert.Equal("Luis SRL", venta.Rows[0]["RazonSocial"]);
            Assert.Equal(3L, venta.Rows[0]["listaprecioid"]);
            // An Id with no client gives an empty table, not an exception.
            Assert.Equal(0, clientes.GetForVenta(id + 1).Rows.Count);

            // SetConsumidoFinal returns the client Id stored in the variables table, set here to
            // the new client.
            objBD.SQLExecuteLite("update variables set ConsumidorFinalId = " + id);
            Assert.Equal(id, clientes.SetConsumidoFinal());
        }
    }
}
