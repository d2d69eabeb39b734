/*
 * Writes supplier current-account entries and reads open balances for a client's account.
 * Registrar works as an upsert keyed on document type and document id. It first updates the
 * matching undeleted row and, when no row changed, inserts a new one on the same connection and
 * command. GetDeudas builds one joined query and hands it to the BaseDeDatos instance in objBD,
 * which returns the rows as a DataTable.
 */
using System;
using System.Data;
using System.Data.SQLite;

class N_CuentaCorrienteProveedores
{
    Kiosco.BaseDeDatos objBD = new Kiosco.BaseDeDatos();

    #region cuenta corriente de proveedres
    public void Registrar(int pProveedorId, DateTime pFechaRegistro, DateTime pFechaVencimiento,
        int pCompDocTipo, double pCompDocId, double pDebe, double pHaber, double pSaldoPago)
    {
        String strSQLCommand = "";
        int intResultado = 0;

        try
        {
            // Only document types up to 5 are written; for any higher type the method returns
            // without touching the table and without raising an error.
            if (pCompDocTipo <= 5)
            {
                // The update matches CompDocTipo and CompDocId among rows with borrado = 0, so a
                // document whose only row is soft-deleted gets a fresh row from the insert below
                // instead of being revived.
                strSQLCommand = "Update CuentaCorrienteProveedores set proveedorid = @pProveedorId, \r\n" +
                    "                FechaRegistro = @pFechaRegistro, \r\n" +
                    "                FechaVencimiento = @pFechaVencimiento, \r\n" +
                    "                Debe = @pDebe, \r\n" +
                    "                Haber = @pHaber, \r\n" +
                    "                Saldo = @pSaldoPago\r\n" +
            "                WHERE borrado = 0 and COMPDOCTIPO = @pCompDocTipo AND COMPDOCID = @pCompDocId";

                using (SQLiteConnection pObjectConnection = Kiosco.D_GeneralBD.CreateConnectionLite())
                {
                    pObjectConnection.Open();

                    using (SQLiteCommand objCommand = new SQLiteCommand())
                    {
                        objCommand.Connection = pObjectConnection;
                        objCommand.CommandText = strSQLCommand;
                        objCommand.Parameters.AddWithValue("@pProveedorId", pProveedorId);
                        objCommand.Parameters.AddWithValue("@pFechaRegistro", pFechaRegistro);
                        objCommand.Parameters.AddWithValue("@pFechaVencimiento", pFechaVencimiento);
                        objCommand.Parameters.AddWithValue("@pDebe", pDebe);
                        objCommand.Parameters.AddWithValue("@pHaber", pHaber);
                        objCommand.Parameters.AddWithValue("@pSaldoPago", pSaldoPago);
                        objCommand.Parameters.AddWithValue("@pCompDocTipo", pCompDocTipo);
                        objCommand.Parameters.AddWithValue("@pCompDocId", pCompDocId);

                        if (strSQLCommand != "")
                            intResultado = objCommand.ExecuteNonQuery();

                        // ExecuteNonQuery returns the number of changed rows; zero means no
                        // undeleted row exists for this document, so one is inserted with the same
                        // values. borrado is not listed in the insert, so its value comes from the
                        // table definition.
                        if (intResultado <= 0)
                        {
                            strSQLCommand = "Insert Into CuentaCorrienteProveedores (ProveedorId,FechaRegistro,FechaVencimiento,CompDocTipo,CompDocId,Debe,Haber,Saldo) Values (@pProveedorId,@pFechaRegistro,@pFechaVencimiento,@pCompDocTipo,@pCompDocId,@pDebe,@pHaber,@pSaldoPago)";
                            objCommand.CommandText = strSQLCommand;
                            objCommand.Parameters.AddWithValue("@pProveedorId", pProveedorId);
                            objCommand.Parameters.AddWithValue("@pFechaRegistro", pFechaRegistro);
                            objCommand.Parameters.AddWithValue("@pFechaVencimiento", pFechaVencimiento);
                            objCommand.Parameters.AddWithValue("@pDebe", pDebe);
                            objCommand.Parameters.AddWithValue("@pHaber", pHaber);
                            objCommand.Parameters.AddWithValue("@pSaldoPago", pSaldoPago);
                            objCommand.Parameters.AddWithValue("@pCompDocTipo", pCompDocTipo);
                            objCommand.Parameters.AddWithValue("@pCompDocId", pCompDocId);

                            objCommand.ExecuteNonQuery();
                        }
                    }
                }

            }



        }
        catch (Exception ex)
        {
            // Any failure, including opening the connection, reaches the caller as an
            // ArgumentException with the original exception as InnerException.
            throw new ArgumentException("Error al registrar la grabacion.", ex);
        }
    }

    /// <summary>
    /// Returns one client's open items: rows of CuentaCorrienteClientes with borrado = 0 and a
    /// nonzero Saldo. Ventas and ListasPrecio are joined only for document types below 10, and
    /// Cobros only for type 20. So Numero comes from the sale, else the payment, else 0, and
    /// Importe is Debe minus Haber (Debe 150, Haber 40 gives 110). Rows with no matching payment
    /// still pass the FechaBorrado test because the outer join leaves it null.
    /// </summary>
    public DataTable GetDeudas(int pClienteId)
    {
        String strSQLCommand = "SELECT     CCC.FechaRegistro AS Fecha, Dt.Abreviacion AS Comprobante, coalesce(V.Numero, coalesce(cob.Numero, 0)) AS Numero, CCC.Saldo, \r\n                      CCC.Debe - CCC.Haber AS Importe, CCC.FechaVencimiento AS Vencimiento, CCC.Id, CCC.CompDocTipo, CCC.CompDocId, CCC.Debe, CCC.Haber, Lp.Id AS ListaPrecioId, \r\n                      Lp.Abreviacion AS LPAbreviacion, Lp.AgruparResumen, Lp.CondicionPropiaTablaFicha AS CondicionLista, coalesce(V.MontoExento, 0) AS MontoExento, CCC.ClienteId, \r\n                      CCC.Cuota\r\n" +
            "FROM         CuentaCorrienteClientes CCC LEFT OUTER JOIN\r\n                      Ventas V ON CCC.CompDocId = V.Id AND CCC.CompDocTipo < 10 \r\n" +
            "LEFT OUTER JOIN ComprobantesDocumentos Dt ON CCC.CompDocTipo = Dt.Id \r\n" +
            "LEFT OUTER JOIN ListasPrecio Lp ON V.ListaPrecioId = Lp.Id AND CCC.CompDocTipo < 10 \r\n" +
            "LEFT OUTER JOIN Cobros cob ON CCC.CompDocId = cob.Id AND CCC.CompDocTipo = 20\r\n" +
            "WHERE (borrado=0) and  (CCC.Saldo <> 0) AND (cob.FechaBorrado is null)\r\n            and ccc.clienteid=" + pClienteId;
        return objBD.GetDTLite(strSQLCommand);
    }

    #endregion
}
