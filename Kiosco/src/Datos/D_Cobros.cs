using System;
using System.Data;
using System.Data.SQLite;
using Kiosco.Negocios;

namespace Kiosco.Datos
{
    /// <summary>
    /// Recibos de cobro (tabla Cobros). Cada recibo baja el Saldo de las deudas que paga en
    /// CuentaCorrienteClientes (y anota cuánto en CobrosComprobantes), se registra en la cuenta
    /// corriente como CompDocTipo 20 y entra como ingreso en la caja.
    /// </summary>
    public class D_Cobros
    {
        private const int TipoRecibo = 20;

        /// <summary>
        /// Graba el recibo de las deudas marcadas ("X" en pDTMarcadas). Se pagan primero las marcadas
        /// que no están en pElegidas ("id|id|...|") y después las elegidas, en el orden de pDTCtasCtes;
        /// así, si queda saldo (pdblSaldo > 0), queda en las elegidas, y si se pagó de más (pdblSaldo
        /// negativo) el recibo queda con ese saldo a favor del cliente.
        /// pDTValores no se usa: N_Cobros pasa los valores como importes.
        /// </summary>
        public void Save(DataTable pDTCobro, DataTable pDTValores, DataTable pDTCtasCtes, DataTable pDTMarcadas, double pdblSaldo,
            double pdblPesos, double pdblDolares, double pdblCheques, double pdblRetenciones, double pdblImporte, int pCajaRegistroId,
            DateTime pFechaVencimiento, int pUsuarioId, E_Cobro pCobro, DateTime pFechaCobro, string pElegidas)
        {
            DataRow cobro = pDTCobro.Rows[0];
            DataTable aplicados = Comprobantes();
            double aCubrir = -Math.Max(pdblSaldo, 0);
            foreach (DataRow deuda in pDTCtasCtes.Rows)
            {
                if (pDTMarcadas.Select("id = " + deuda["Id"] + " and marca = 'X'").Length > 0)
                    aCubrir += Convert.ToDouble(deuda["Saldo"]);
            }
            string[] elegidas = ("" + pElegidas).Split('|');
            foreach (bool elegida in new[] { false, true })
            foreach (DataRow deuda in pDTCtasCtes.Rows)
            {
                if (pDTMarcadas.Select("id = " + deuda["Id"] + " and marca = 'X'").Length == 0
                    || Array.IndexOf(elegidas, Convert.ToString(deuda["Id"])) >= 0 != elegida)
                    continue;
                double saldo = Convert.ToDouble(deuda["Saldo"]);
                double importe = saldo > 0 ? Math.Min(saldo, aCubrir) : saldo;
                aCubrir -= importe;
                aplicados.Rows.Add(deuda["CompDocTipo"], deuda["CompDocId"], importe);
            }
            GrabarRecibo(Convert.ToInt32(cobro["ClienteId"]), pUsuarioId, pCajaRegistroId, pFechaCobro, DateTime.Now, pFechaVencimiento, pdblImporte,
                pdblPesos, pCobro.Percepciones, pdblSaldo, Convert.ToString(cobro["Observaciones"]), aplicados);
        }

        /// <summary>
        /// Recibo de los comprobantes incluidos (ComprobanteTipo, ComprobanteId, Importe): a cada uno
        /// se le descuenta su importe, y el importe del cobro entra en pesos.
        /// </summary>
        public void Finalizar(DataTable pDTCompIncluidos, int plngCliente, int pintUsuario, int plngCajaRegistro, double pdblImporteCobro,
            double pdblSaldo, DateTime FechaRegistro, DateTime FechaComprobante)
        {
            GrabarRecibo(plngCliente, pintUsuario, plngCajaRegistro, FechaComprobante, FechaRegistro, FechaRegistro, pdblImporteCobro,
                pdblImporteCobro, 0, pdblSaldo, "", pDTCompIncluidos);
        }

        /// <summary>
        /// Deshace el recibo: devuelve a cada deuda lo que se le había descontado, borra el renglón
        /// del recibo en la cuenta corriente, anula el ingreso en la caja y pone la FechaBorrado.
        /// </summary>
        public void Anular(double dblCobroId, bool blCompleto, bool blMismoCliente, bool blOtroCliente, int ClienteId)
        {
            string sql = @"update CuentaCorrienteClientes set Saldo = Saldo + (select sum(cc.Importe) from CobrosComprobantes cc
                    where cc.CobroId = @CobroId and cc.ComprobanteTipo = CuentaCorrienteClientes.CompDocTipo and cc.ComprobanteId = CuentaCorrienteClientes.CompDocId)
                where Borrado = 0 and ClienteId = (select ClienteId from Cobros where Id = @CobroId)
                and exists (select 1 from CobrosComprobantes cc where cc.CobroId = @CobroId
                    and cc.ComprobanteTipo = CuentaCorrienteClientes.CompDocTipo and cc.ComprobanteId = CuentaCorrienteClientes.CompDocId);
                update CuentaCorrienteClientes set Borrado = 1 where CompDocTipo = @TipoRecibo and CompDocId = @CobroId;
                update Cobros set FechaBorrado = @FechaBorrado where Id = @CobroId";
            D_Entidades.Ejecutar(sql, new { CobroId = dblCobroId, TipoRecibo = TipoRecibo, FechaBorrado = DateTime.Now });
            new D_CajaMovimientos().AnularMovimiento(dblCobroId, TipoRecibo);
        }

        /// <summary>
        /// Los recibos del cliente con esa FechaBorrado ('01/01/1900' los vigentes) desde la fecha dada.
        /// </summary>
        public DataTable GetRecibos(int pClienteId, string pFechaBorrado, string pFechaComprobante)
        {
            string sql = @"select Id, Numero, FechaComprobante, Importe, Pesos, Percepciones, Saldo, Observaciones from Cobros
                where ClienteId = @ClienteId and FechaBorrado = @FechaBorrado and FechaComprobante >= @FechaComprobante order by Numero";
            return D_Entidades.Tabla(sql, new { ClienteId = pClienteId, FechaBorrado = pFechaBorrado, FechaComprobante = pFechaComprobante });
        }

        private static DataTable Comprobantes()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ComprobanteTipo", typeof(int));
            dt.Columns.Add("ComprobanteId", typeof(double));
            dt.Columns.Add("Importe", typeof(double));
            return dt;
        }

        private static void GrabarRecibo(int clienteId, int usuarioId, int cajaRegistroId, DateTime fechaComprobante, DateTime fechaRegistro, DateTime fechaVencimiento,
            double importe, double pesos, double percepciones, double saldo, string observaciones, DataTable aplicados)
        {
            int cobroId;
            using (SQLiteConnection con = D_GeneralBD.CreateConnectionLite())
            {
                con.Open();
                using (SQLiteTransaction tr = con.BeginTransaction())
                {
                    string sql = @"insert into Cobros (Numero, ClienteId, UsuarioId, CajaRegistroId, FechaComprobante, FechaRegistro, FechaVencimiento,
                        FechaBorrado, Importe, Pesos, Percepciones, Saldo, Observaciones)
                        values ((select coalesce(max(Numero), 0) + 1 from Cobros), @ClienteId, @UsuarioId, @CajaRegistroId, @FechaComprobante,
                        @FechaRegistro, @FechaVencimiento, '01/01/1900', @Importe, @Pesos, @Percepciones, @Saldo, @Observaciones);
                        select last_insert_rowid()";
                    using (SQLiteCommand comando = D_Entidades.Comando(con, sql, new
                    {
                        ClienteId = clienteId, UsuarioId = usuarioId, CajaRegistroId = cajaRegistroId, FechaComprobante = fechaComprobante,
                        FechaRegistro = fechaRegistro, FechaVencimiento = fechaVencimiento, Importe = importe, Pesos = pesos,
                        Percepciones = percepciones, Saldo = saldo, Observaciones = observaciones
                    }))
                    {
                        cobroId = Convert.ToInt32(comando.ExecuteScalar());
                    }

                    foreach (DataRow fila in aplicados.Rows)
                    {
                        sql = @"update CuentaCorrienteClientes set Saldo = Saldo - @Importe
                            where Borrado = 0 and ClienteId = @ClienteId and CompDocTipo = @ComprobanteTipo and CompDocId = @ComprobanteId;
                            insert into CobrosComprobantes (CobroId, ComprobanteTipo, ComprobanteId, Importe)
                            values (@CobroId, @ComprobanteTipo, @ComprobanteId, @Importe)";
                        using (SQLiteCommand comando = D_Entidades.Comando(con, sql, new
                        {
                            Importe = Convert.ToDouble(fila["Importe"]), ClienteId = clienteId, CobroId = cobroId,
                            ComprobanteTipo = Convert.ToInt32(fila["ComprobanteTipo"]), ComprobanteId = Convert.ToDouble(fila["ComprobanteId"])
                        }))
                        {
                            comando.ExecuteNonQuery();
                        }
                    }

                    sql = @"insert into CuentaCorrienteClientes (ClienteId, FechaRegistro, FechaVencimiento, CompDocTipo, CompDocId, Debe, Haber, Saldo)
                        values (@ClienteId, @FechaRegistro, @FechaVencimiento, @CompDocTipo, @CompDocId, 0, @Haber, @Saldo)";
                    using (SQLiteCommand comando = D_Entidades.Comando(con, sql, new
                    {
                        ClienteId = clienteId, FechaRegistro = fechaComprobante, FechaVencimiento = fechaVencimiento, CompDocTipo = TipoRecibo,
                        CompDocId = cobroId, Haber = importe, Saldo = Math.Min(saldo, 0)
                    }))
                    {
                        comando.ExecuteNonQuery();
                    }
                    tr.Commit();
                }
            }
            if (pesos != 0)
                new D_CajaMovimientos().RegistrarMovimiento(cobroId, TipoRecibo, 0, clienteId, fechaComprobante, pesos, true, cajaRegistroId);
        }
    }
}
