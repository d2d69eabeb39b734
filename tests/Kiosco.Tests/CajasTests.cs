/*
 * Exercises cash boxes: their maintenance, opening one for a user, recording and cancelling
 * movements, and moving money between open boxes. The Abrir helper creates and opens a box, then
 * returns the register Id of the user's open box. The movement and transfer calls take that
 * register Id, not the box Id.
 */
using System;
using System.Data;
using Kiosco.Negocios;
using Xunit;

namespace Kiosco.Tests
{
    /// <summary>
    /// Cajas, su apertura y sus movimientos.
    /// </summary>
    public class CajasTests : BaseDePrueba
    {
        private readonly N_Cajas cajas = new N_Cajas();
        private readonly N_CajaMovimientos movimientos = new N_CajaMovimientos();

        /// <summary>
        /// Reads row 0 of the user's open boxes, so the user should have only this one open.
        /// </summary>
        private int Abrir(string nombre, bool central, int usuario)
        {
            movimientos.Abrecaja(cajas.Add(new E_Caja { Nombre = nombre, CajaCentral = central }), usuario);
            return Convert.ToInt32(cajas.GetAbiertas(usuario).Rows[0]["CajaRegistroId"]);
        }

        [Fact]
        public void CajasAltaLecturaModificacionYBaja()
        {
            int id = cajas.Add(new E_Caja { Nombre = "Mostrador" });
            E_Caja caja = cajas.GetOne(id)[0];
            caja.Nombre = "Central";
            caja.CajaCentral = true;
            cajas.Update(caja);

            Assert.Equal("Central", cajas.GetFirst()[0].Nombre);
            Assert.True(cajas.GetAll()[0].CajaCentral);
            cajas.Delete(id);
            Assert.Empty(cajas.GetAll());
        }

        [Fact]
        public void AperturaMovimientosYAnulacion()
        {
            cajas.Add(new E_Caja { Nombre = "Deposito" });
            int caja = cajas.Add(new E_Caja { Nombre = "Mostrador" });
            // The balance is 0 both with no open box and right after opening one.
            Assert.Equal(0, cajas.GetSaldoCajaUsuario(7));
            movimientos.Abrecaja(caja, 7);
            Assert.Equal(0, cajas.GetSaldoCajaUsuario(7));
            int registro = Convert.ToInt32(cajas.GetAbiertas(7).Rows[0]["CajaRegistroId"]);

            Assert.True(cajas.TieneCajaUsuario(7));
            Assert.False(cajas.TieneCajaUsuario(8));
            Assert.Equal(7, cajas.GetUsuarioId(registro));
            Assert.Equal("Mostrador", cajas.GetAbiertas(7).Rows[0]["Nombre"]);
            Assert.Equal(caja, cajas.GetCajaId(registro));
            // GetNoAbiertas takes the user as text and lists only the box left unopened, Deposito.
            DataTable noAbiertas = cajas.GetNoAbiertas("7");
            Assert.Single(noAbiertas.Rows);
            Assert.Equal("Deposito", noAbiertas.Rows[0]["Nombre"]);

            DateTime fecha = new DateTime(2026, 11, 20);
            // An entry of 100 and an exit of 30 leave 70; the exit shows in the detail as -30
            // marked ND.
            movimientos.RegistrarMovimiento(1, 1, 0, 0, fecha, 100, true, registro);
            movimientos.RegistrarMovimiento(5, 4, 0, 0, fecha, 30, false, registro);
            Assert.Equal(70, cajas.GetSaldoCajaUsuario(7));
            DataTable detalle = movimientos.GetDetalle(registro, false);
            Assert.Equal(2, detalle.Rows.Count);
            Assert.Equal(-30.0, detalle.Rows[1]["Importe"]);
            Assert.Equal("ND", detalle.Rows[1]["Comprobante"]);

            // Cancelling with the same first two arguments used to record the exit restores 100
            // and drops its row from the detail.
            movimientos.AnularMovimiento(5, 4);
            Assert.Equal(100, cajas.GetSaldoCajaUsuario(7));
            Assert.Single(movimientos.GetDetalle(registro, false).Rows);
        }

        [Fact]
        public void DisponiblesYTransferencias()
        {
            int origen = Abrir("A", false, 1);
            int destino = Abrir("B", false, 2);
            int central = Abrir("Central", true, 3);

            // Without the flag, the list for the origin leaves out the origin itself and the
            // central box, so only B remains; with the flag the central box is added.
            DataTable disponibles = cajas.GetDisponibles(origen, false);
            Assert.Single(disponibles.Rows);
            Assert.Equal((long)destino, disponibles.Rows[0]["CajaRegistroId"]);
            Assert.Equal(2, cajas.GetDisponibles(origen, true).Rows.Count);

            movimientos.RegistrarMovimiento(1, 1, 0, 0, DateTime.Now, 100, true, origen);
            // Moving 40 out of A's 100 leaves 60 there and puts 40 in B.
            cajas.Transferir(origen, destino, 2, 40, disponibles, 9, 0);
            Assert.Equal(60, cajas.GetSaldoCajaUsuario(1));
            Assert.Equal(40, cajas.GetSaldoCajaUsuario(2));

            // Sin registro de destino, la caja abierta del usuario de destino.
            cajas.Transferir(origen, 0, 3, 10, cajas.GetDisponibles(origen, true), 9, 0);
            Assert.Equal(50, cajas.GetSaldoCajaUsuario(1));
            Assert.Equal(10, cajas.GetSaldoCajaUsuario(3));
            Assert.Equal(40, cajas.GetSaldoCajaUsuario(2));
        }
    }
}
