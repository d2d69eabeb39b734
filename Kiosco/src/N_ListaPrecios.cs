/*
 * Business layer for price lists. Most members create a fresh D_ListaPrecios per call and forward
 * their arguments to it, so nothing is kept between calls. The two report queries are instead
 * assembled here as SQL text and run through the D_Manager in objBD, which returns a DataTable.
 * GetArticulosListasPrecios shows up to five lists side by side per active article, while
 * GetRptListaPrecios prices articles against a single list.
 */
using System;
using System.Data;
using Kiosco.Datos;

public class N_ListaPrecios
{
    Kiosco.BaseDeDatos objBD2 = new Kiosco.BaseDeDatos();
    /// <summary>
    /// Runs the SQL text built by the report methods below.
    /// </summary>
    Kiosco.Datos.D_Manager objBD = new Kiosco.Datos.D_Manager();
    public Kiosco.E_ListaPrecios GetFirst()
    {
        Kiosco.Datos.D_ListaPrecios d_oP = new Kiosco.Datos.D_ListaPrecios();
        return d_oP.GetFirst();
    }

    public Kiosco.E_ListaPrecios GetOne(decimal id)
    {
        Kiosco.Datos.D_ListaPrecios d_oP = new Kiosco.Datos.D_ListaPrecios();
        return d_oP.GetOne(id);
    }


    /// <summary>
    /// Add and Update hand the entity to InsertarListaPrecio and ModificarListaPrecio respectively;
    /// errors reach the caller unchanged.
    /// </summary>
    public void Add(Kiosco.E_ListaPrecio item)
    {
        Kiosco.Datos.D_ListaPrecios d_oP;
        try
        {
            d_oP = new Kiosco.Datos.D_ListaPrecios();
            d_oP.InsertarListaPrecio(item);
            
        }
        finally
        {
            d_oP = null;
        }

    }

    public void Update(Kiosco.E_ListaPrecio item)
    {

        Kiosco.Datos.D_ListaPrecios d_oP;
        try
        {
            d_oP = new Kiosco.Datos.D_ListaPrecios();
            d_oP.ModificarListaPrecio(item);
        }
        finally
        {
            d_oP = null;
        }
    }


    /// <summary>
    /// Builds one row per active article with its base price, cost and the FactorPrecio of up to
    /// five lists. intLista1 is always joined and feeds the Gral column. Each of intLista2 to
    /// intLista5 that is 0 yields a constant 0 column and no join. For example intLista2 = 3 adds
    /// column L2 from lpa2 plus a join on ListaPreciosId = 3, while intLista3 = 0 gives L3 = 0 on
    /// every row.
    /// </summary>
    public DataTable GetArticulosListasPrecios(int intLista1,
                                                int intLista2,
                                                int intLista3,
                                                int intLista4,
                                                int intLista5,
                                                String strArticuloDesde,
                                                String strArticuloHasta,
                                                long lngArticulo)
    {
        string sql;

        // An article with no line in the list gets 0 instead of null through the CASE, and values
        // are rounded to two decimals.
        sql = "select a.Id, a.Nombre, round(a.Precio,2) as PrecioBase, a.Costo,\r\n    round(case when not lpa1.FactorPrecio is null then lpa1.FactorPrecio else 0 end,2) as 'Gral'," ;

        // Each column branch must agree with its join further down: a column that names lpa2
        // without the lpa2 join makes the query fail. Every branch ends in a comma except the L5
        // ones, which come last before FROM.
        if (intLista2 != 0)
        {
            sql = sql + "  round(case when not lpa2.FactorPrecio is null then lpa2.FactorPrecio else 0 end,2) as L2,";
        }
        else
        {
            sql = sql + " 0 as L2, ";
        }

        if (intLista3 != 0)
        {
            sql = sql + "  round(case when not lpa3.FactorPrecio is null then lpa3.FactorPrecio else 0 end,2) as L3,";
        }
        else
        {
            sql = sql + " 0 as L3, ";
        }

        if (intLista4 != 0)
        {
            sql = sql + "  round(case when not lpa4.FactorPrecio is null then lpa4.FactorPrecio else 0 end,2) as L4, ";
        }
        else
        {
            sql = sql + " 0 as L4 ,";
        }

        if (intLista5 != 0)
        {
            sql = sql + "  round(case when not lpa5.FactorPrecio is null then lpa5.FactorPrecio else 0 end,2) as L5 ";
        }
        else
        {
            sql = sql + " 0 as L5 ";
        }

        // List ids are ints, so concatenating them adds only digits to the SQL.
        sql = sql + " from Articulos a left join ListasPreciosArticulos lpa1 on a.Id= lpa1.ArticuloId and lpa1.ListaPreciosId = "+intLista1;

        if (intLista2 != 0)
            sql = sql + " left join ListasPreciosArticulos lpa2 on a.Id= lpa2.ArticuloId and lpa2.ListaPreciosId= " + intLista2;

        if (intLista3 != 0)
            sql = sql + " left join ListasPreciosArticulos lpa3 on a.Id= lpa3.ArticuloId and lpa3.ListaPreciosId= " + intLista3;

        if (intLista4 != 0)
            sql = sql + " left join ListasPreciosArticulos lpa4 on a.Id= lpa4.ArticuloId and lpa4.ListaPreciosId= " + intLista4;

        if (intLista5 != 0)
            sql = sql + " left join ListasPreciosArticulos lpa5 on a.Id= lpa5.ArticuloId and lpa5.ListaPreciosId= " + intLista5;

        sql = sql + " Where a.activo = 1 ";
        
        // A nonzero article id narrows the result to that single article.
        if (lngArticulo != 0)
            sql = sql + " and a.Id= '" + lngArticulo + "'";

        // Name bounds are compared as text, inclusive at both ends. Single quotes are doubled so a
        // name with an apostrophe stays inside the SQL literal, and an empty bound adds no
        // condition.
        if (strArticuloDesde != "")
            sql = sql + " and a.Nombre >= '" + (strArticuloDesde ?? "").Replace("'", "''") + "'";

        if (strArticuloHasta != "")
            sql = sql + " and a.Nombre <= '" + (strArticuloHasta ?? "").Replace("'", "''") + "'";

        sql = sql + " order by a.Nombre";

        return objBD.GetDTLite(sql);

    }

    public double GetMarcasDescuento(String MarcaId)
    {
        return new Kiosco.Datos.D_ListaPrecios().GetMarcasDescuento(MarcaId);

    }

    public double GetMarcasRentabilidad(String MarcaId)
    {
        return new Kiosco.Datos.D_ListaPrecios().GetMarcasRentabilidad(MarcaId);

    }

    /// <summary>
    /// SetMarcasDescuentos, SetPreciosPresupuesto, SetMarcasVer and SetRubrosVer share one shape: a
    /// fresh D_ListaPrecios receives the arguments unchanged, and any exception it raises is thrown
    /// again to the caller.
    /// </summary>
    public void SetMarcasDescuentos(String lngArticulo, String Marca, double dblDescuento, double dblRentabilidad)
    {
        Kiosco.Datos.D_ListaPrecios d_oP;
        try
        {
            try
            {
            d_oP = new Kiosco.Datos.D_ListaPrecios();
            d_oP.SetMarcasDescuentos(lngArticulo, Marca ,dblDescuento, dblRentabilidad);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        finally
        {
            d_oP = null;
        }

    }
    public void SetPreciosPresupuesto(String lngArticulo, double Cantidad, double dblDescuento, double dblRentabilidad, String nombre)
    {
        Kiosco.Datos.D_ListaPrecios d_oP;
        try
        {
            try
            {
                d_oP = new Kiosco.Datos.D_ListaPrecios();
                d_oP.SetPreciosPresupuesto(lngArticulo, Cantidad, dblDescuento, dblRentabilidad, nombre);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        finally
        {
            d_oP = null;
        }

    }
    public void SetMarcasVer(String lngArticulo, String Marca, double dblDescuento, double dblRentabilidad)
    {
        Kiosco.Datos.D_ListaPrecios d_oP;
        try
        {
            try
            {
                d_oP = new Kiosco.Datos.D_ListaPrecios();
                d_oP.SetMarcasVer(lngArticulo, Marca, dblDescuento, dblRentabilidad);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        finally
        {
            d_oP = null;
        }
    }
    public void SetRubrosVer(String lngArticulo, String Marca, double dblDescuento, double dblRentabilidad)
    {
        Kiosco.Datos.D_ListaPrecios d_oP;
        try
        {
            try
            {
                d_oP = new Kiosco.Datos.D_ListaPrecios();
                d_oP.SetRubrosVer(lngArticulo, Marca, dblDescuento, dblRentabilidad);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        finally
        {
            d_oP = null;
        }
    }
    /// <summary>
    /// Passes the article, the rentability and the brand, in that order, to the data layer.
    /// </summary>
    public void SetMarcasRentabilidad(String lngArticulo, String Marca, double dblDescuento, double dblRentabilidad)
    {
        Kiosco.Datos.D_ListaPrecios d_oP;
        try
        {
            d_oP = new Kiosco.Datos.D_ListaPrecios();
            d_oP.SetMarcasRentabilidad(lngArticulo, dblRentabilidad, Marca);
        }
        finally
        {
            d_oP = null;
        }
    }

    /// <summary>
    /// Passes the list, factor and article name range straight to the data layer, which performs
    /// the change.
    /// </summary>
    public void SetPjeDescuentoListaPrecios(int intListaPrecios, double dblFactorPrecio, String strArticuloDesde, String strArticuloHasta)
    {
        Kiosco.Datos.D_ListaPrecios d_oP;
        try
        {
            d_oP = new Kiosco.Datos.D_ListaPrecios();
            d_oP.SetPjeDescuentoListaPrecios(intListaPrecios, dblFactorPrecio, strArticuloDesde, strArticuloHasta);
        }
        finally
        {
            d_oP = null;
        }
    }

    /// <summary>
    /// The list id sits in the join, so an article outside the list shows at its base price with
    /// FactorPrecio 0, and one without a line with an empty Linea.
    /// </summary>
    public DataTable GetRptListaPrecios(int intListaPrecios)
    {
        string sql;

        // The FactorPrecio column reports one minus the stored factor, while PrecioLista applies
        // the stored factor. With Precio 100 and a stored factor of 0.9, the row shows
        // FactorPrecio 0.1 and PrecioLista 90. The list id is an int, so only digits enter the
        // SQL.
        sql= "select a.Id, a.Nombre as Articulo, a.CodigoBarras, a.LineaId, " +
            "case when l.Id is null then '' else l.Nombre end as Linea,\r\n            a.Precio, " +
            "case when lpa.ArticuloId is null then 0 else 1 - lpa.FactorPrecio end as FactorPrecio,\r\n            " +
            "a.Precio * case when lpa.ArticuloId is null then 1 else lpa.FactorPrecio end as PrecioLista\r\n            " +
            "from Articulos a left join Lineas l on a.LineaId= l.Id\r\n            " +
            "left join ListasPreciosArticulos lpa on a.Id= lpa.ArticuloId and lpa.ListaPreciosId=" + intListaPrecios + "\r\n            " +
            "where a.Inactivo= 0";

        return objBD.GetDTLite(sql);

    }

}
