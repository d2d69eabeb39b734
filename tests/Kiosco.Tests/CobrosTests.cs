/*
 * Tests client payments against two debts and a cash box opened with 10, all set up in the
 * constructor. A payment runs in a fixed call order: mark debts, TotalaPagar, CalcularSaldo,
 * SetNew, then Save. Save names the debt that keeps any remainder as its Id followed by a bar. It
 * returns false when the receipt is recorded and throws ArgumentException with a message when the
 * payment is refused.
 */
using System;
using System.Data;
using Kiosco.Negocios;
using Xunit;

namespace Kiosco.Tests
{
    /// <summary>
    /// Cobros: el cliente debe una factura de 100 (id1) y otra de 50 (id2), y el usuario 1
    /// tiene abierta una caja con 10 de fondo.
    /// </summary>
    public class CobrosTests : BaseDePrueba
    {
        private readonly N_Cobros cobros = new N_Cobros();
        private readonly N_CuentaCorrienteClientes cuentas = new N_CuentaCorrienteClientes();
        private readonly N_Cajas cajas = new N_Cajas();
        private readonly DateTime fecha = new DateTime(2026, 11, 20, 9, 30, 0);
        private readonly int cliente;
        private readonly int registro;
        private readonly long id1, id2;

        public CobrosTests()
        {
            cliente = new N_CLientes().Add(new E_Cliente { Nombre = "Ana", RazonSocial = "Ana" });
            // The fifth argument of each Registrar call ends up as CompDocId, which is how the two
            // row Ids are found next.
            cuentas.Registrar(cliente, fecha, fecha, 1, 1, 100, 0, 100);
            cuentas.Registrar(cliente, fecha, fecha, 1, 2, 50, 0, 50);
            id1 = (long)Valor("select Id from CuentaCorrienteClientes where CompDocId = 1");
            id2 = (long)Valor("select Id from CuentaCorrienteClientes where CompDocId = 2");
            new N_CajaMovimientos().Abrecaja(cajas.Add(new E_Caja { Nombre = "Caja" }), 1);
            registro = Convert.ToInt32(cajas.GetAbiertas(1).Rows[0]["CajaRegistroId"]);
            // This entry of 10 is the float that every expected box balance below starts from.
            new N_CajaMovimientos().RegistrarMovimiento(0, 0, 0, 0, fecha, 10, true, registro);
        }

        /// <summary>
        /// Runs the call order a payment needs on the debts already marked, with the remainder left
        /// on the chosen debt.
        /// </summary>
        private bool Pagar(double pesos, long elegida)
        {
            E_Cobro pago = new E_Cobro { Pesos = pesos };
            cobros.TotalaPagar();
            cobros.CalcularSaldo(pago);
            cobros.SetNew();
            return cobros.Save(0, registro, "", "", elegida + "|", fecha, cliente, "pago", pago, fecha);
        }

        private double Saldo(long id)
        {
            return Convert.ToDouble(cuentas.GetDeudas(cliente).Select("Id = " + id)[0]["Saldo"]);
        }

        [Fact]
        public void PagoDeDosDeudasYAnulacion()
        {
            Assert.Equal(2, cobros.CambioDeudasLP(0, 0, false, cliente, false).Rows.Count);
            Assert.True(cobros.MarcarDesmarcarDeuda(id1));
            Assert.True(cobros.MarcarDesmarcarDeuda(id2));
            // Both debts marked give 100 + 50 = 150, and 140 in Pesos plus 10 in Percepciones
            // leave a remainder of 0.
            Assert.Equal(150, cobros.TotalaPagar());
            E_Cobro pago = new E_Cobro { Pesos = 140, Percepciones = 10 };
            Assert.Equal(0, cobros.CalcularSaldo(pago));
            cobros.SetNew();
            Assert.False(cobros.Save(0, registro, "", "", id2 + "|", fecha, cliente, "pago", pago, fecha));

            Assert.Equal(0, cuentas.GetDeudas(cliente).Rows.Count);
            DataTable recibos = cobros.GetRecibos(cliente, "01/01/1900", "2026-11-01");
            Assert.Single(recibos.Rows);
            Assert.Equal(1L, recibos.Rows[0]["Numero"]);
            Assert.Equal(150.0, recibos.Rows[0]["Importe"]);
            // The box holds 10 + 140 = 150, so only Pesos reaches it, while the receipt and the
            // type 20 credit row carry the full 150.
            Assert.Equal(150.0, cajas.GetSaldoCajaUsuario(1));
            Assert.Equal(150.0, Valor("select Haber from CuentaCorrienteClientes where CompDocTipo = 20"));

            // Cancelling the receipt puts the debts back at 100 and 50, removes the receipt, takes
            // the 140 out of the box and leaves no live type 20 row.
            cobros.Anular(Convert.ToDouble(recibos.Rows[0]["Id"]), true, true, false, cliente);
            Assert.Equal(100, Saldo(id1));
            Assert.Equal(50, Saldo(id2));
            Assert.Empty(cobros.GetRecibos(cliente, "01/01/1900", "2026-11-01").Rows);
            Assert.Equal(10.0, cajas.GetSaldoCajaUsuario(1));
            Assert.Equal(0L, Valor("select count(*) from CuentaCorrienteClientes where CompDocTipo = 20 and Borrado = 0"));
        }

        [Fact]
        public void PagoParcialDejaElSaldoEnLaDeudaElegida()
        {
            cobros.CambioDeudasLP(0, 0, false, cliente, false);
            cobros.MarcarDesmarcarDeuda(id1);
            cobros.MarcarDesmarcarDeuda(id2);
            // Paying 120 of 150 clears the 50 debt and leaves 150 − 120 = 30 on id1, the debt
            // named to keep the remainder; the box gets 10 + 120 = 130.
            Assert.False(Pagar(120, id1));

            DataTable deudas = cuentas.GetDeudas(cliente);
            Assert.Single(deudas.Rows);
            Assert.Equal(30, Saldo(id1));
            Assert.Equal(130.0, cajas.GetSaldoCajaUsuario(1));

            // El segundo recibo lleva el número siguiente.
            cobros.CambioDeudasLP(0, 0, false, cliente, false);
            cobros.MarcarDesmarcarDeuda(id1);
            Pagar(30, id1);
            Assert.Equal(2L, cobros.GetRecibos(cliente, "01/01/1900", "2026-11-01").Rows[1]["Numero"]);
            Assert.Equal(0, cuentas.GetDeudas(cliente).Rows.Count);
        }

        [Fact]
        public void MensajesDeSave()
        {
            cobros.CambioDeudasLP(0, 0, false, cliente, false);
            cobros.MarcarDesmarcarDeuda(id1);
            // Only id1 is marked, so naming id2 to keep the 30 left over is refused.
            Exception ex = Assert.Throws<ArgumentException>(() => Pagar(70, id2));
            Assert.Equal("¡Debe dejar el Saldo en una deuda seleccionada!", ex.Message);

            cobros.MarcarDesmarcarDeuda(id2);
            // With both marked, paying 90 leaves 60, more than id2's 50, and paying 100 leaves
            // exactly 50, which must be paid off in full instead.
            ex = Assert.Throws<ArgumentException>(() => Pagar(90, id2));
            Assert.StartsWith("¡El Saldo del Pago debe ser menor que el del Comprobante!", ex.Message);

            ex = Assert.Throws<ArgumentException>(() => Pagar(100, id2));
            Assert.Equal("¡Debe Cancelar la Deuda!", ex.Message);

            // Un pago de más calculado con otras deudas marcadas que las de ahora.
            Assert.False(cobros.MarcarDesmarcarDeuda(id2));
            cobros.TotalaPagar();
            Assert.Equal(-20, cobros.CalcularSaldo(new E_Cobro { Pesos = 120 }));
            cobros.MarcarDesmarcarDeuda(id2);
            cobros.TotalaPagar();
            cobros.SetNew();
            ex = Assert.Throws<ArgumentException>(() => cobros.Save(0, registro, "", "", id2 + "|", fecha, cliente, "", new E_Cobro { Pesos = 120 }, fecha));
            Assert.Equal("¡Este Pago a Cuenta no es Valido!", ex.Message);

            // None of the refused saves wrote a receipt or changed the debt.
            Assert.Equal(0L, Valor("select count(*) from Cobros"));
            Assert.Equal(100, Saldo(id1));
        }

        [Fact]
        public void ReciboDeComprobantesIncluidosYCheque()
        {
            DateTime registrado = new DateTime(2026, 11, 21, 12, 0, 0);
            // This route skips marking: each AgregarComprobante puts an amount against one
            // voucher, and Finalizar records a receipt for the 130 total.
            cobros.Inicializar();
            cobros.AgregarComprobante(1, 1, 100);
            cobros.AgregarComprobante(1, 2, 30);
            cobros.Finalizar(cliente, 1, registro, 130, 20, registrado, fecha);

            // 30 paid on the 50 debt leaves 20 and the 100 debt is cleared, so one debt remains;
            // the box gets 10 + 130 = 140.
            Assert.Equal(20, Saldo(id2));
            Assert.Single(cuentas.GetDeudas(cliente).Rows);
            DataRow recibo = cobros.GetRecibos(cliente, "01/01/1900", "2026-11-01").Rows[0];
            Assert.Equal(130.0, recibo["Importe"]);
            Assert.Equal(140.0, cajas.GetSaldoCajaUsuario(1));
            // FechaRegistro stores the registered time as text, not the voucher date.
            Assert.Equal("2026-11-21 12:00:00", Valor("select FechaRegistro from Cobros"));

            // The cheque row keeps the amount, number and bank given, and its deposit column
            // starts with the date passed, 1 December.
            cobros.AgregarChequeRecibido(20, Convert.ToDouble(recibo["Id"]), 130, new DateTime(2026, 12, 1), fecha, "Pago", "0042", "Banco");
            DataTable cheque = objBD.GetDTLite("select * from ChequesRecibidos");
            Assert.Single(cheque.Rows);
            Assert.Equal(130.0, cheque.Rows[0]["Importe"]);
            Assert.Equal("0042", cheque.Rows[0]["Nro"]);
            Assert.Equal("Banco", cheque.Rows[0]["Entidad"]);
            Assert.StartsWith("2026-12-01", Convert.ToString(cheque.Rows[0]["Deposito"]));
        }
    }
}
