/*
 * Lists the active articles with their price in one price list, filtered by article id, barcode or
 * name. The price-list tables are left-joined, so an article that is not in the list still appears
 * at its base price. Each result is loaded into a new DataTable over a fresh SQLite connection.
 */
using System.Data;
using System.Data.SQLite;
using Kiosco;
using Kiosco.Datos;

public class N_listasPreciosArticulos
{

    #region "Gestión de BD"

    private D_Manager objBD = new D_Manager();

    #endregion


    /// <summary>
    /// Filters combine as follows: a nonzero id and a nonempty barcode each add their own
    /// condition. The name filter applies only when both are absent. strDesde always narrows to
    /// names sorting after it. Rows come back sorted by name.
    /// </summary>
    public DataTable GetArticulosLista(int intListaPrecios, string strInicioNombre, string strDesde, long dblArticulo, string strCodigoBarras)
    {
        
        // PrecioLista is Precio times the list factor, or Precio itself when the article has no
        // row in this list. For example, Precio 200 with factor 1.1 gives 220. FactorPrecio and
        // PjeDtoVisible fall back to 0 in the same case.
        string strSql = "SELECT a.id, a.Nombre, a.CodigoBarra, a.Precio, a.Iva AS Iva, a.Costo, a.proveedorId,\r\n    a.Precio * case when lpa.ArticuloId is null then 1 else lpa.FactorPrecioreal end as PrecioLista,\r\n    case when lpa.ArticuloId is null then 0 else lpa.FactorPrecioreal end as FactorPrecio,\r\n    case when lp.Id is null then 0 else lp.DescuentoVisible end as PjeDtoVisible\r\n    FROM Articulos a LEFT OUTER JOIN\r\n    ListasPreciosArticulos lpa ON a.id = lpa.ArticuloId AND lpa.ListaPreciosId = " + intListaPrecios + "  LEFT OUTER JOIN   ListasPrecios lp ON lpa.ListaPreciosId = lp.Id   where a.Inactivo= 0";

        using (SQLiteConnection cn = D_GeneralBD.CreateConnectionLite())
        {
            cn.Open();
            using (SQLiteCommand cmd = new SQLiteCommand())
            {
                cmd.Connection = cn;
                if (dblArticulo != 0) strSql = strSql + " and a.Id= " + dblArticulo;
                if (strCodigoBarras != "")
                {
                    strSql = strSql + " and a.CodigoBarras= @CodigoBarras";
                    cmd.Parameters.AddWithValue("@CodigoBarras", ValorLiteral(strCodigoBarras));
                }
                if (dblArticulo == 0 && strCodigoBarras == "")
                {
                    // No wildcard is added here, so any % must already be in strInicioNombre;
                    // without one, LIKE matches the whole name.
                    strSql = strSql + " and a.Nombre like @InicioNombre";
                    cmd.Parameters.AddWithValue("@InicioNombre", ValorLiteral(strInicioNombre));
                }
                if (strDesde != "")
                {
                    strSql = strSql + " and a.Nombre > @Desde";
                    cmd.Parameters.AddWithValue("@Desde", ValorLiteral(strDesde));
                }
                strSql += " order by a.Nombre ";
                cmd.CommandText = strSql;

                DataTable dt = new DataTable();
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
                return dt;
            }
        }
        


    }

    /// <summary>
    /// Strips one pair of enclosing single quotes and turns doubled quotes into single ones, so
    /// text written as an SQL literal binds as plain text. For example, 'a''b' becomes a'b. Null,
    /// values shorter than 2, and values without both outer quotes are returned unchanged.
    /// </summary>
    private static string ValorLiteral(string valor)
    {
        if (valor != null && valor.Length >= 2 && valor.StartsWith("'") && valor.EndsWith("'"))
            return valor.Substring(1, valor.Length - 2).Replace("''", "'");
        return valor;
    }

}
