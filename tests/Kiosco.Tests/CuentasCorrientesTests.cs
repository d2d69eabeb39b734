/*
 * Exercises the client and supplier current-account ledgers: Registrar updates the live row for a
 * client and document or inserts one, Registrar2 always inserts, and GetDeudas and GetCtaCte read
 * the rows back. Tests create clients through N_CLientes. Where a document number must show, they
 * also insert a VentasPedidos or Ventas row whose Id equals the ledger's CompDocId, because the
 * Numero column is looked up through that Id. Deleted rows are flagged with Borrado by plain SQL
 * rather than through the ledger classes.
 */
using System;
using System.Data;
using Kiosco.Negocios;
using Xunit;

namespace Kiosco.Tests
{
    /// <summary>
    /// Cuenta corriente de clientes y de proveedores.
    /// </summary>
    public class CuentasCorrientesTests : BaseDePrueba
    {
        private readonly N_CuentaCorrienteClientes cuentas = new N_CuentaCorrienteClientes();
        private readonly DateTime fecha = new DateTime(2026, 11, 5, 10, 0, 0);
        /// <summary>
        /// Later than the entry date; an entry dated with it falls outside the range queried in
        /// CtaCteConSaldoAcumulado.
        /// </summary>
        private readonly DateTime vencimiento = new DateTime(2026, 12, 5);

        /// <summary>
        /// Returns the new client's id from Add, which every ledger call takes as its first
        /// argument.
        /// </summary>
        private int Cliente(string nombre)
        {
            return new N_CLientes().Add(new E_Cliente { Nombre = nombre, RazonSocial = nombre });
        }

        [Fact]
        public void RegistrarActualizaElRenglonVigenteOInserta()
        {
            int cliente = Cliente("Ana");
            // Gives document 10 the number 55, so GetDeudas can report that number for ledger rows
            // whose CompDocId is 10.
            objBD.SQLExecuteLite("insert into VentasPedidos (Id, Numero, ClienteId) values (10, 55, " + cliente + ")");

            // After the two dates come the document type, the document id, two amounts (the second
            // shows up as HABER in GetCtaCte) and the balance; type 1 is reported as FC.
            cuentas.Registrar(cliente, fecha, vencimiento, 1, 10, 100, 0, 100);
            object insertada = Valor("select FechaRegistro from CuentaCorrienteClientes");
            // Same client, type and document as the previous call, so the row is updated in place:
            // FechaRegistro keeps its first value and the balance becomes 60.
            cuentas.Registrar(cliente, fecha, vencimiento, 1, 10, 100, 40, 60);
            Assert.Equal(insertada, Valor("select FechaRegistro from CuentaCorrienteClientes"));
            // Type 6 through Registrar writes nothing: GetDeudas shows a single row, and the count
            // below is 2 after exactly one more insert.
            cuentas.Registrar(cliente, fecha, vencimiento, 6, 11, 50, 0, 50);
            DataTable deudas = cuentas.GetDeudas(cliente);
            Assert.Single(deudas.Rows);
            Assert.Equal("FC", deudas.Rows[0]["Comprobante"]);
            Assert.Equal(55L, deudas.Rows[0]["Numero"]);
            Assert.Equal(60.0, deudas.Rows[0]["Saldo"]);

            // Un renglón borrado no se actualiza: el documento vuelve a entrar.
            objBD.SQLExecuteLite("update CuentaCorrienteClientes set Borrado = 1");
            // The only row is now flagged Borrado, so this call inserts a second row; GetDeudas
            // skips the flagged one and reports 80.
            cuentas.Registrar(cliente, fecha, vencimiento, 1, 10, 100, 20, 80);
            Assert.Equal(2L, Valor("select count(*) from CuentaCorrienteClientes"));
            Assert.Equal(80.0, cuentas.GetDeudas(cliente).Rows[0]["Saldo"]);

            // Registrar2 inserta siempre, también tipos mayores que 5.
            cuentas.Registrar2(cliente, fecha, vencimiento, 7, 12, 30, 0, 30);
            // Same arguments as the line above, yet a second row appears: the 80 debt plus two
            // type-7 rows gives three, and type 7 is reported as NDB.
            cuentas.Registrar2(cliente, fecha, vencimiento, 7, 12, 30, 0, 30);
            deudas = cuentas.GetDeudas(cliente);
            Assert.Equal(3, deudas.Rows.Count);
            Assert.Equal("NDB", deudas.Select("CompDocTipo = 7")[0]["Comprobante"]);
        }

        [Fact]
        public void CtaCteConSaldoAcumulado()
        {
            int cliente = Cliente("Ana");
            int otro = Cliente("Luis");
            cuentas.Registrar(cliente, fecha, vencimiento, 1, 10, 100, 0, 100);
            // Another client's entry must not show in the first client's statement.
            cuentas.Registrar(otro, fecha, vencimiento, 1, 20, 999, 0, 999);
            // Type 6 through Registrar2 is stored, unlike through Registrar, and shows as NCR with
            // 30 under HABER.
            cuentas.Registrar2(cliente, fecha, vencimiento, 6, 11, 0, 30, -30);
            cuentas.Registrar2(cliente, fecha, vencimiento, 7, 12, 9, 0, 9);
            // Flagging document 12 keeps its 9 out of the statement.
            objBD.SQLExecuteLite("update CuentaCorrienteClientes set Borrado = 1 where CompDocId = 12");
            cuentas.Registrar2(cliente, fecha, vencimiento, 7, 13, 50, 0, 50);
            // Dated on the due date, so it falls outside the range passed to GetCtaCte below.
            cuentas.Registrar2(cliente, vencimiento, vencimiento, 7, 14, 5, 0, 5);

            // Dates go in as year-month-day strings; the returned Fecha reads day-month-year with
            // dashes.
            DataTable dt = cuentas.GetCtaCte(cliente, "2026-11-01", "2026-11-30");
            Assert.Equal(3, dt.Rows.Count);
            Assert.Equal("05-11-2026", dt.Rows[0]["Fecha"]);
            Assert.Equal("FC", dt.Rows[0]["Comprobante"]);
            Assert.Equal(100.0, dt.Rows[0]["SALDO"]);
            Assert.Equal("NCR", dt.Rows[1]["Comprobante"]);
            Assert.Equal(30.0, dt.Rows[1]["HABER"]);
            Assert.Equal(70.0, dt.Rows[1]["SALDO"]);
            // SALDO is a running total in row order: 100, then 100 − 30 = 70, then 70 + 50 = 120.
            Assert.Equal(120.0, dt.Rows[2]["SALDO"]);
        }

        [Fact]
        public void ProveedoresRegistrarYDeudas()
        {
            N_CuentaCorrienteProveedores proveedores = new N_CuentaCorrienteProveedores();
            proveedores.Registrar(4, fecha, vencimiento, 1, 10, 100, 0, 100);
            // Same supplier and document, so the row is updated to 70; the type-6 call after it
            // adds nothing, which leaves one row.
            proveedores.Registrar(4, fecha, vencimiento, 1, 10, 100, 30, 70);
            proveedores.Registrar(4, fecha, vencimiento, 6, 11, 50, 0, 50);
            Assert.Equal(1L, Valor("select count(*) from CuentaCorrienteProveedores"));
            Assert.Equal(70.0, Valor("select Saldo from CuentaCorrienteProveedores where ProveedorId = 4 and CompDocId = 10"));

            // GetDeudas lee, tal como está escrito, la cuenta de clientes unida a Ventas.
            int cliente = Cliente("Ana");
            objBD.SQLExecuteLite("insert into Ventas (Id, Numero, ClienteId) values (10, 77, " + cliente + ")");
            cuentas.Registrar(cliente, fecha, vencimiento, 1, 10, 100, 0, 100);
            // Takes a client id; the number 77 comes from the Ventas row with Id 10 inserted
            // above.
            DataTable deudas = proveedores.GetDeudas(cliente);
            Assert.Single(deudas.Rows);
            Assert.Equal(77L, deudas.Rows[0]["Numero"]);
            Assert.Equal(100.0, deudas.Rows[0]["Saldo"]);
        }
    }
}
