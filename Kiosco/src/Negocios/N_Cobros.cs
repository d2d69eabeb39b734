/*
 * Keeps the state of a customer payment while it is being entered and hands the finished payment
 * to D_Cobros. Debts, marks, included documents and the header row live in static DataTables,
 * which every instance shares. The usual order is: CambioDeudasLP loads the debts and an unmarked
 * row for each; MarcarDesmarcarDeuda toggles marks; TotalaPagar sums the marked balances;
 * CalcularSaldo subtracts the payment amounts; Save checks the remaining saldo against the chosen
 * debts before saving. SetNew must have built the header table first, and Inicializar must run
 * before AgregarComprobante and Finalizar.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Data.SqlClient;
using Kiosco.Datos;

namespace Kiosco.Negocios
{
    public class N_Cobros
    {
        #region "Gestión de BD"

        private Kiosco.Datos.D_Cobros oDatos;
        private Kiosco.Datos.D_Manager objBD = new Kiosco.Datos.D_Manager();

        #endregion

        /// <summary>
        /// Set by TotalaPagar and read by CalcularSaldo and Save, so TotalaPagar has to run before
        /// either of them.
        /// </summary>
        private double mdblDeudasAPagar = 0;
        /// <summary>
        /// CalcularSaldo sets mdblPesos and mdblRetenciones from the E_Cobro; the remaining amounts
        /// are summed alongside them in every saldo and import calculation.
        /// </summary>
        private double mdblPesos;
        private double mdblDolares;
        private double mdblTickets;
        private double mdblPagares;
        private double mdblRetenciones;
        private double mdblCheques;
        private double mdblDepositos;
        private double mdblNcrNdb;
        /// <summary>
        /// Debts to pay minus all payment amounts: positive means part of the debt stays open,
        /// negative means more was paid than owed.
        /// </summary>
        private double mdblSaldo = 0;

        //Array de marcas para determinar las deudas incluidas en el alta
        public static DataTable mDTmarcadas = new DataTable();
        /// <summary>
        /// Null until CambioDeudasLP runs; Save and TotalaPagar look up debt rows by id here.
        /// </summary>
        public static DataTable mDTCtasCtes;
        public DataRow[] rowMarcada, rowCtaCte;

        public static DataTable mDT = new DataTable();
        public static DataTable mDTCompIncluidos = new DataTable();
        public static DataTable mDTCobros = new DataTable();

        /// <summary>
        /// Reset drops both rows and columns, so this rebuilds the three-column schema
        /// AgregarComprobante writes into. AgregarComprobante writes "ComprobanteID"; DataTable
        /// column lookup falls back to a case-insensitive match, so it reaches ComprobanteId.
        /// </summary>
        public void Inicializar()
        {

            mDTCompIncluidos.Reset();

            DataColumn dtcol = new DataColumn();
            dtcol.DataType = Type.GetType("System.Int32");
            dtcol.ColumnName = "ComprobanteTipo";
            mDTCompIncluidos.Columns.Add(dtcol);

            dtcol = new DataColumn();
            dtcol.DataType = Type.GetType("System.Double");
            dtcol.ColumnName = "ComprobanteId";
            mDTCompIncluidos.Columns.Add(dtcol);

            dtcol = new DataColumn();
            dtcol.DataType = Type.GetType("System.Double");
            dtcol.ColumnName = "Importe";
            mDTCompIncluidos.Columns.Add(dtcol);
        }

        public void AgregarComprobante(int pintComprobanteTipo, double pdblComprobante, double pcurImporte)
        {
            DataRow funcRow = mDTCompIncluidos.NewRow();
            funcRow["ComprobanteTipo"] = pintComprobanteTipo;
            funcRow["ComprobanteID"] = pdblComprobante;
            funcRow["Importe"] = pcurImporte;
            mDTCompIncluidos.Rows.Add(funcRow);
        }

        /// <summary>
        /// Writes the cheque straight to the database on its own connection, independent of Save.
        /// Any failure reaches the caller as an ArgumentException carrying only the original
        /// message.
        /// </summary>
        public void AgregarChequeRecibido(double pintComprobanteTipo, double pdblComprobante, double pcurImporte, DateTime fecDeposito, DateTime fecEmision, string Concepto, string Nro, string Entidad)
        {
            string strSql = "";

            try
            {

                using (SQLiteConnection cn = D_GeneralBD.CreateConnectionLite())
                {
                    cn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand())
                    {
                        cmd.Connection = cn;
                        strSql = "INSERT INTO ChequesRecibidos (ComprobanteTipo, Comprobante,Deposito,Emision, Concepto, Importe,  Nro, Entidad) \r\n                        VALUES (@ComprobanteTipo, @Comprobante,@Deposito,@Emision, @Concepto, @Importe,  @Nro, @Entidad)";

                        cmd.CommandText = strSql;
                        cmd.Parameters.AddWithValue("@ComprobanteTipo", pintComprobanteTipo);
                        cmd.Parameters.AddWithValue("@Comprobante", pdblComprobante);
                        cmd.Parameters.AddWithValue("@Deposito", fecDeposito);
                        cmd.Parameters.AddWithValue("@Emision", fecEmision);
                        cmd.Parameters.AddWithValue("@Concepto", Concepto);
                        cmd.Parameters.AddWithValue("@Importe", pcurImporte);
                        cmd.Parameters.AddWithValue("@Nro", Nro);
                        cmd.Parameters.AddWithValue("@Entidad", Entidad);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ArgumentException(ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the header table that Save fills with a single row. Save sets every column
        /// except id, so SetNew must run before Save.
        /// </summary>
        public void SetNew()
        {
            mDT.Reset();

            DataColumn dtcol = new DataColumn();
            dtcol.DataType = Type.GetType("System.Int32");
            dtcol.ColumnName = "id";
            mDT.Columns.Add(dtcol);

            dtcol = new DataColumn();
            dtcol.DataType = Type.GetType("System.Int32");
            dtcol.ColumnName = "ClienteId";
            mDT.Columns.Add(dtcol);

            dtcol = new DataColumn();
            dtcol.DataType = Type.GetType("System.Double");
            dtcol.ColumnName = "Saldo";
            mDT.Columns.Add(dtcol);

            dtcol = new DataColumn();
            dtcol.DataType = Type.GetType("System.String");
            dtcol.ColumnName = "FechaRegistro";
            mDT.Columns.Add(dtcol);

            dtcol = new DataColumn();
            dtcol.DataType = Type.GetType("System.String");
            dtcol.ColumnName = "FechaComprobante";
            mDT.Columns.Add(dtcol);

            dtcol = new DataColumn();
            dtcol.DataType = Type.GetType("System.String");
            dtcol.ColumnName = "Observaciones";
            mDT.Columns.Add(dtcol);

        }

        /// <summary>
        /// SAVE...
        /// </summary>
        /// <param name="dejarsaldoindex"></param>
        /// <param name="CajaRegistroId"></param>
        /// strGrupo contendra en el laFicha DBComboBox = 14,13,8
        /// Y en DocVenta Cod_7 (Lista(4,5,6)
        /// <param name="strDocumento"></param>
        /// <param name="strIdsElegidos"></param>
        /// <param name="dteFechaVencimiento"></param>
        /// <param name="intClienteId"></param>
        /// <param name="Observaciones"></param>
        /// <param name="objCobro"></param>
        /// <param name="FechaCobro"></param>
        /// <returns></returns>
        public bool Save(int dejarsaldoindex, int CajaRegistroId, string strGrupo, string strDocumento, string strIdsElegidos, DateTime dteFechaVencimiento, int intClienteId, string Observaciones, E_Cobro objCobro, DateTime FechaCobro)
        {

            bool blSaldoDejado = false;
            double curImporte = 0;
            Kiosco.Datos.D_Cobros objCobros = new Kiosco.Datos.D_Cobros();

            // With money still owed, every chosen debt must be marked, and their balances together
            // must exceed the saldo. For example, with saldo 50, chosen debts of 40 are rejected
            // as too small, debts of exactly 50 demand full cancellation, and 80 passes.
            if (Math.Round(mdblSaldo, 2) > 0)
            {
                //aqui verificamos seleccionada la deuda donde dejar el saldo...
                double curDeudaElegida = 0;
                //Recorro la Id del registro en la grilla de deudas con [...."|"]
                string[] strItems = strIdsElegidos.Split(new string[] { "|" }, StringSplitOptions.None);
                // strIdsElegidos is expected as "1|2|"; splitting gives "1", "2", "" and Length -
                // 1 skips that trailing empty piece. Without the final pipe, the last id is
                // skipped instead.
                for (int i = 0; i < strItems.Length - 1; i++)
                {
                    rowCtaCte = mDTCtasCtes.Select("id = " + strItems[i]);
                    rowMarcada = mDTmarcadas.Select("id = " + strItems[i]);
                    // Column 3 is Saldo in the column order GetDeudas returns. An id missing from
                    // either table makes the [0] index throw.
                    curDeudaElegida = curDeudaElegida + Convert.ToDouble(rowCtaCte[0][3].ToString());
                    //Controlar que haya una marca cuando quede saldo
                    if (rowMarcada[0]["marca"].ToString() == "") { throw new ArgumentException("¡Debe dejar el Saldo en una deuda seleccionada!"); }
                }

                if (Math.Round(curDeudaElegida, 2) < Math.Round(mdblSaldo, 2)) { throw new ArgumentException("¡El Saldo del Pago debe ser menor que el del Comprobante!, Marque otro Comprobante en donde dejar el Saldo..."); }
                if (Math.Round(curDeudaElegida, 2) == Math.Round(mdblSaldo, 2)) { throw new ArgumentException("¡Debe Cancelar la Deuda!"); }

            }
            //Sale una ncr o hay algo pagado de mas
            else if (Math.Round(mdblSaldo, 2) < 0)
            {
                // Recomputes the CalcularSaldo formula and compares exactly, so any amount changed
                // since CalcularSaldo was last called rejects the payment.
                if (mdblSaldo == mdblDeudasAPagar - (mdblPesos + mdblDolares + mdblTickets + mdblPagares + mdblRetenciones + mdblCheques + mdblDepositos + mdblNcrNdb))
                {
                    // Only when no money at all was entered are the chosen debts checked for
                    // marks. blSaldoDejado turns true if a chosen debt's balance is below the
                    // negative saldo.
                    if (mdblPesos + mdblDolares + mdblTickets + mdblPagares + mdblRetenciones + mdblCheques + mdblDepositos + mdblNcrNdb == 0)
                    {
                        string[] strItems = strIdsElegidos.Split(new string[] { "|" }, StringSplitOptions.None);
                        for (int i = 0; i < strItems.Length - 1; i++)
                        {
                            rowCtaCte = mDTCtasCtes.Select("id = " + strItems[i]);
                            rowMarcada = mDTmarcadas.Select("id = " + strItems[i]);
                            if (Convert.ToDouble(rowCtaCte[0]["Saldo"]) < mdblSaldo) blSaldoDejado = true;
                            if (rowMarcada[0]["marca"].ToString() == "") throw new ArgumentException("¡Debe dejar el Saldo en una deuda seleccionada!");
                        }
                    }
                }
                else
                {
                    throw new ArgumentException("¡Este Pago a Cuenta no es Valido!");
                }

            }
            #region "Registrar Documento"

            // The document total leaves out mdblNcrNdb, unlike the saldo formula, and is rounded
            // to 2 decimals.
            curImporte = Math.Round(mdblPesos + mdblDolares + mdblTickets + mdblPagares + mdblRetenciones + mdblCheques + mdblDepositos, 2);
            // Cleared so the data layer always receives exactly one header row.
            if (mDT.Rows.Count > 0)
                mDT.Clear();

            DataRow rowdt = mDT.NewRow();
            // Both header dates are the current moment as current-culture text; the payment date
            // travels separately as FechaCobro.
            rowdt["FechaComprobante"] = DateTime.Now.ToString();
            rowdt["FechaRegistro"] = DateTime.Now.ToString();
            rowdt["Saldo"] = mdblSaldo.ToString();
            rowdt["ClienteId"] = intClienteId.ToString();
            rowdt["Observaciones"] = Observaciones;
            mDT.Rows.Add(rowdt);

            objCobros.Save(mDT, null, mDTCtasCtes, mDTmarcadas, mdblSaldo, mdblPesos, 0, 0, 0, curImporte, CajaRegistroId, dteFechaVencimiento, 0, objCobro, FechaCobro, strIdsElegidos);

            #endregion

            // Stays false unless the overpaid branch above set it.
            return blSaldoDejado;

        }

        /// <summary>
        /// Anular...
        /// </summary>
        /// <param name="dblCobroId"></param>
        /// <param name="blCompleto"></param>
        /// <param name="blMismoCliente"></param>
        /// <param name="blOtroCliente"></param>
        /// <param name="ClienteId"></param>
        /// <remarks></remarks>
        public void Anular(double dblCobroId, bool blCompleto, bool blMismoCliente, bool blOtroCliente, int ClienteId)
        {

            try
            {
                oDatos = new Kiosco.Datos.D_Cobros();
                oDatos.Anular(dblCobroId, blCompleto, blMismoCliente, blOtroCliente, ClienteId);
            }
            finally { oDatos = null; }
        }

        /// <summary>
        /// Reset clears rows and columns; the two columns are rebuilt, pairing a debt id with its
        /// mark text ("X" or empty).
        /// </summary>
        private void IniciarCtasCtesMarcadas()
        {
            mDTmarcadas.Reset();
            DataColumn dtcol = new DataColumn();
            dtcol.DataType = Type.GetType("System.Int32");
            dtcol.ColumnName = "id";
            mDTmarcadas.Columns.Add(dtcol);

            dtcol = new DataColumn();
            dtcol.DataType = Type.GetType("System.String");
            dtcol.ColumnName = "marca";
            mDTmarcadas.Columns.Add(dtcol);
        }

        /// <summary>
        /// CambioDeudasLP...
        /// </summary>
        /// <param name="dblDeudasVencidas"></param>
        /// <param name="curDeudasAFecha"></param>
        /// <param name="blnAgrupar"></param>
        /// <param name="ClienteId"></param>
        /// <param name="BlnNcrHecha"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public DataTable CambioDeudasLP(double dblDeudasVencidas, double curDeudasAFecha, bool blnAgrupar, int ClienteId, bool BlnNcrHecha)
        {

            N_CuentaCorrienteClientes mncCuentasCorrientes = new N_CuentaCorrienteClientes();

            mDTCtasCtes = mncCuentasCorrientes.GetDeudas(ClienteId);

            rowCtaCte = mDTCtasCtes.Select(null, null, DataViewRowState.CurrentRows);
            if (rowCtaCte.Length > 0)
            {
                if (!BlnNcrHecha)
                {
                    IniciarCtasCtesMarcadas();
                    for (int i = 0; i < rowCtaCte.Length; i++)
                    {
                        DataRow funcRow = mDTmarcadas.NewRow();
                        funcRow["id"] = Convert.ToInt32(rowCtaCte[i]["id"]);
                        funcRow["marca"] = "";
                        mDTmarcadas.Rows.Add(funcRow);
                    }
                }
                return mDTCtasCtes;
            }
            else
            {
                return mDTCtasCtes;
            }
        }

        //Cambiar la marca
        public bool MarcarDesmarcarDeuda(long intCtaCteId)
        {
            bool bltTaMarcada = false;
            rowMarcada = mDTmarcadas.Select("id = " + intCtaCteId);
            for (int i = 0; i < rowMarcada.Length; i++)
            {
                if (rowMarcada[i]["marca"].ToString() == "X")
                {
                    rowMarcada[i]["marca"] = "";
                    bltTaMarcada = false;
                }
                else
                {
                    rowMarcada[i]["marca"] = "X";
                    bltTaMarcada = true;
                }
            }
            return bltTaMarcada;
        }

        //Devuelve el saldo a pagar, calculando las marcas..
        public double TotalaPagar()
        {
            mdblDeudasAPagar = 0;
            rowMarcada = mDTmarcadas.Select();

            for (int i = 0; i < rowMarcada.Length; i++)
            {
                rowCtaCte = mDTCtasCtes.Select("id = " + Convert.ToInt32(rowMarcada[i]["id"].ToString()));
                if (rowCtaCte.Length > 0 && rowMarcada[i]["marca"].ToString() == "X")
                {
                    mdblDeudasAPagar += Convert.ToDouble(rowCtaCte[0]["saldo"]);
                }
            }
            return mdblDeudasAPagar;
        }

        /// <summary>
        /// The arguments are passed on unchanged to D_Cobros.Finalizar on a new data object.
        /// </summary>
        public void Finalizar(int plngCliente, int pintUsuario, int plngCajaRegistro, double pdblImporteCobro, double pdblSaldo, DateTime FechaRegistro, DateTime FechaComprobante)
        {
            Kiosco.Datos.D_Cobros objDatos = new Kiosco.Datos.D_Cobros();
            // Sends the included comprobantes table, which Inicializar clears and
            // AgregarComprobante fills.
            objDatos.Finalizar(mDTCompIncluidos, plngCliente, pintUsuario, plngCajaRegistro, pdblImporteCobro, pdblSaldo, FechaRegistro, FechaComprobante);
        }

        /// <summary>
        /// Percepciones are stored as retenciones. For example, debts 140, pesos 100 and
        /// percepciones 10 leave a saldo of 30, which Save must then place on a marked debt.
        /// </summary>
        public double CalcularSaldo(E_Cobro objCobro)
        {
            mdblPesos = objCobro.Pesos;
            mdblRetenciones = objCobro.Percepciones;
            mdblSaldo = mdblDeudasAPagar - (mdblPesos + mdblDolares + mdblTickets + mdblPagares + mdblRetenciones + mdblCheques + mdblDepositos + mdblNcrNdb);
            return mdblSaldo;
        }

        #region "Recibos"
        /// <summary>
        /// Passes the filters unchanged to the data layer.
        /// </summary>
        public DataTable GetRecibos(int pClienteId, String pFechaBorrado, string pFechaComprobante)
        {
            D_Cobros objDatos = new D_Cobros();
            return objDatos.GetRecibos(pClienteId, pFechaBorrado, pFechaComprobante);
        }
        #endregion
    }
}
