/*
 * Reads and writes rows of the customer current account in SQLite. Registrar updates the live row
 * for a document type and id, inserting one when nothing was updated. Registrar2 always inserts.
 * GetDeudas returns the open balances that N_Cobros works on, and GetCtaCte builds a dated
 * statement with a running balance.
 */
using System;
using System.Data;
using System.Data.SQLite;
using Kiosco.Datos;
using System.Windows.Forms;

namespace Kiosco.Negocios
{
    public class N_CuentaCorrienteClientes
    {
        #region "Gestión de BD"
        /// <summary>
        /// Used only by GetDeudas to run its query.
        /// </summary>
        private BaseDeDatos objBD =new BaseDeDatos();
        #endregion

        /// <summary>
        /// REGISTRA LOS CARGOS Y PAGOS EN LA CUENTA CORRIENTE DE LOS CLIENTES...
        /// </summary>
        /// <param name="pClienteId"></param>
        /// <param name="pFechaRegistro"></param>
        /// <param name="pFechaVencimiento"></param>
        /// <param name="pCompDocTipo">'VALORES INDICATIVOS DE: 1,2,3,4,NCR = 6, NDB = 7,8,9</param>
        /// <param name="pCompDocId"></param>
        /// <param name="pDebe"></param>
        /// <param name="pHaber"></param>
        /// <param name="pSaldoPago"></param>
        public void Registrar(int pClienteId, DateTime pFechaRegistro, DateTime pFechaVencimiento, int pCompDocTipo, double pCompDocId, double pDebe, double pHaber, double pSaldoPago)
        {
            string strSql = "";
            int intFilasAfectadas=0;
            try
            {
                // This returns before any database work, so types 6 and above are never written
                // here, while 0 and negatives go on.
                if (pCompDocTipo > 5) return; //valores mayores a cinco no son comprobantes....
                // Matches only live rows (borrado = 0) of this document, and replaces their
                // customer, dates and amounts with the new values.
                strSql = "Update CuentaCorrienteClientes set ClienteId = @pClienteId, \r\n                FechaRegistro = @pFechaRegistro, \r\n                FechaVencimiento = @pFechaVencimiento, \r\n                Debe = @pDebe, \r\n                Haber = @pHaber, \r\n                Saldo = @pSaldoPago\r\n                WHERE borrado = 0 and COMPDOCTIPO = @pCompDocTipo AND COMPDOCID = @pCompDocId";

                using (SQLiteConnection cn = D_GeneralBD.CreateConnectionLite())
                {
                    cn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand())
                    {
                        cmd.Connection = cn;

                        cmd.CommandText = strSql;
                        cmd.Parameters.AddWithValue("@pClienteId", pClienteId);
                        // The "u" format writes the local time, as the insert below does, as sortable
                        // text of the form yyyy-MM-dd HH:mm:ssZ.
                        cmd.Parameters.AddWithValue("@pFechaRegistro", String.Format("{0:u}", pFechaRegistro));
                        cmd.Parameters.AddWithValue("@pFechaVencimiento", String.Format("{0:u}", pFechaVencimiento));
                        cmd.Parameters.AddWithValue("@pDebe", pDebe);
                        cmd.Parameters.AddWithValue("@pHaber", pHaber);
                        cmd.Parameters.AddWithValue("@pSaldoPago", pSaldoPago);
                        cmd.Parameters.AddWithValue("@pCompDocTipo", pCompDocTipo);
                        cmd.Parameters.AddWithValue("@pCompDocId", pCompDocId);
                        if (strSql != "")
                            intFilasAfectadas = cmd.ExecuteNonQuery();
                        // A zero count means the document has no live row yet, so the same command
                        // is reused to insert one.
                        if (intFilasAfectadas <= 0)
                        {
                            strSql = "Insert Into CuentaCorrienteClientes (ClienteId,FechaRegistro,FechaVencimiento,CompDocTipo,CompDocId,Debe,Haber,Saldo) Values (@pClienteId,@pFechaRegistro,@pFechaVencimiento,@pCompDocTipo,@pCompDocId,@pDebe,@pHaber,@pSaldoPago)";
                            cmd.CommandText = strSql;
                            cmd.Parameters.AddWithValue("@pClienteId", pClienteId);
                            cmd.Parameters.AddWithValue("@pFechaRegistro", String.Format("{0:u}", pFechaRegistro));
                            cmd.Parameters.AddWithValue("@pFechaVencimiento", String.Format("{0:u}", pFechaVencimiento));
                            cmd.Parameters.AddWithValue("@pDebe", pDebe);
                            cmd.Parameters.AddWithValue("@pHaber", pHaber);
                            cmd.Parameters.AddWithValue("@pSaldoPago", pSaldoPago);
                            cmd.Parameters.AddWithValue("@pCompDocTipo", pCompDocTipo);
                            cmd.Parameters.AddWithValue("@pCompDocId", pCompDocId);
                            cmd.ExecuteNonQuery();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure, connection or SQL, is wrapped with the original as inner exception.
                throw new ArgumentException("Error al registrar la grabacion.", ex);
            }
            



        }
        /// <summary>
        /// Inserts without the type filter or update attempt of Registrar, so calling it twice
        /// books the document twice. Dates are bound as DateTime values and their text form is left
        /// to the provider, not the "u" text Registrar writes.
        /// </summary>
        public void Registrar2(int pClienteId, DateTime pFechaRegistro, DateTime pFechaVencimiento, int pCompDocTipo, double pCompDocId, double pDebe, double pHaber, double pSaldoPago)
        {
            string strSql = "";

            try
            {

                using (SQLiteConnection cn = D_GeneralBD.CreateConnectionLite())
                {
                    cn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand())
                    {
                        strSql = "Insert Into CuentaCorrienteClientes (ClienteId,FechaRegistro,FechaVencimiento,CompDocTipo,CompDocId,Debe,Haber,Saldo) Values (@pClienteId,@pFechaRegistro,@pFechaVencimiento,@pCompDocTipo,@pCompDocId,@pDebe,@pHaber,@pSaldoPago)";
                        cmd.CommandText = strSql;
                        cmd.Connection = cn;
                        cmd.Parameters.AddWithValue("@pClienteId", pClienteId);
                        cmd.Parameters.AddWithValue("@pFechaRegistro", pFechaRegistro);
                        cmd.Parameters.AddWithValue("@pFechaVencimiento", pFechaVencimiento);
                        cmd.Parameters.AddWithValue("@pDebe", pDebe);
                        cmd.Parameters.AddWithValue("@pHaber", pHaber);
                        cmd.Parameters.AddWithValue("@pSaldoPago", pSaldoPago);
                        cmd.Parameters.AddWithValue("@pCompDocTipo", pCompDocTipo);
                        cmd.Parameters.AddWithValue("@pCompDocId", pCompDocId);
                        cmd.ExecuteNonQuery(); 
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ArgumentException("Error al registrar la grabacion.", ex);
            }
            
            

            
        }


        /// <summary>
        /// CONSULTAS SOBRE CUENTA CORRIENTE DE CLIENTES
        /// </summary>
        /// <param name="pClienteId"></param>
        /// <returns></returns>
        public DataTable GetDeudas(int pClienteId)
        {

            string strSql;
            N_CLientes objPaciente = new N_CLientes();
            E_Clientes objData = objPaciente.GetOne(pClienteId);
            
            strSql = "SELECT CCC.FechaRegistro AS Fecha, Dt.Abreviacion AS Comprobante, coalesce(V.Numero, coalesce(cob.Numero, 0)) AS Numero, CCC.Saldo, \r\n                                  CCC.Debe - CCC.Haber AS Importe, CCC.FechaVencimiento AS Vencimiento, CCC.Id, CCC.CompDocTipo, CCC.CompDocId, CCC.Debe, CCC.Haber, Lp.Id AS ListaPrecioId, \r\n                                  Lp.Abreviacion AS LPAbreviacion, Lp.AgruparResumen, Lp.CondicionPropiaTablaFicha AS CondicionLista, coalesce(V.MontoExento, 0.0) AS MontoExento, CCC.ClienteId, \r\n                                  CCC.Cuota\r\n            FROM         CuentaCorrienteClientes CCC LEFT OUTER JOIN\r\n                                  VentasPedidos V ON CCC.CompDocId = V.Id AND CCC.CompDocTipo < 10 \r\n            LEFT OUTER JOIN ComprobantesDocumentos Dt ON CCC.CompDocTipo = Dt.Id \r\n            LEFT OUTER JOIN ListasPrecio Lp ON V.ListaPrecioId = Lp.Id AND CCC.CompDocTipo < 10 \r\n            LEFT OUTER JOIN Cobros cob ON CCC.CompDocId = cob.Id AND CCC.CompDocTipo = 20\r\n            WHERE (borrado=0) and  (CCC.Saldo <> 0) AND ((cob.FechaBorrado  is null) or (cob.fechaborrado='01/01/1900'))\r\n                        and ccc.clienteid=" + pClienteId;
            return objBD.GetDTLite(strSql);
        }

        public DataTable GetCtaCte(int ClienteId,string desde, string hasta)
        {
            string strSql="";

            // SALDO is a running balance. For each row it sums debe minus haber over the
            // customer's live rows with an equal or lower id, so id order is booking order.
            // Example: debe 100 followed by haber 30 gives 100, then 70. Commas in haber are
            // replaced with dots so that decimal-comma text sums as a number. Only rows registered
            // from desde to hasta ('yyyy-MM-dd') are listed; the balance counts the earlier ones.
            strSql = "SELECT strftime('%d-%m-%Y',ccc.FECHAregistro) as Fecha, Dt.Abreviacion AS Comprobante, coalesce(V.Numero, coalesce(cob.Numero, 0)) AS Numero  ,round(ccc.DEBE,2) as DEBE,round(replace(haber,',','.'),2) AS HABER ,\r\n            (select round(sum(debe-replace(haber,',','.')),2)from cuentacorrienteclientes  where cuentacorrienteclientes .id<= ccc.ID  and cuentacorrienteclientes.borrado=0 \r\n            and cuentacorrienteclientes.clienteid="+ ClienteId + " )as 'SALDO' FROM cuentacorrienteclientes ccc LEFT OUTER JOIN ComprobantesDocumentos Dt ON CCC.CompDocTipo = Dt.Id left join pacientes c on c.id=ccc.clienteid " +
                " left join ventaspedidos v on ccc.compdocid=v.id and ccc.compdoctipo<10 left join cobros cob on ccc.compdocid=cob.id and ccc.compdoctipo=20 " +
                "where ccc.borrado=0 and c.id="+ClienteId + " and date(ccc.FechaRegistro) between date(@desde) and date(@hasta)";
            // The adapter opens and closes the connection itself during Fill. The inner join
            // condition on pacientes drops rows whose client is not in that table. Fecha comes
            // back as dd-mm-yyyy text.
            using (SQLiteConnection cn = D_GeneralBD.CreateConnectionLite())
            using (SQLiteDataAdapter da = new SQLiteDataAdapter(strSql, cn))
            {
                da.SelectCommand.Parameters.AddWithValue("@desde", desde);
                da.SelectCommand.Parameters.AddWithValue("@hasta", hasta);
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
            
        }
    }
}
