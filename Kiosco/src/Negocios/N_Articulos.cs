/*
 * Builds Producto objects for the sale screen from SQL lookups on the article, price-list, brand
 * and patient tables, and forwards the remaining article queries and writes to D_Articulos. The
 * lookup methods build SQL text and run it through the shared D_Manager field. Most of them turn
 * the last returned row into a Producto, or return null when nothing matches. The EAN, DUN and
 * integer-id lookups share one query that left-joins the requested price list, then derive price
 * and discount from the list factor and its visibility flag. Every lookup rejects an empty or
 * non-positive code first and rethrows any failure as an ArgumentException.
 */
using System;
using System.Data;

using Kiosco.Datos;
using System.Data.Common;



namespace Kiosco.Negocios
{
    public class N_Articulos
    {
        /// <summary>
        /// Shared by the lookup methods, which pass it raw SQL through GetDTLite for table results
        /// or GetDRLite for reader results. The Get, Add, Update and Delete methods do not use it;
        /// they build a new D_Articulos on each call instead.
        /// </summary>
        private D_Manager objBD = new D_Manager();


        /// <summary>
        /// Doubles each single quote so that text placed between quotes in the SQL stays one
        /// literal: O'Neil becomes O''Neil. A null value comes back as null, and concatenation then
        /// puts nothing between the quotes.
        /// </summary>
        private static string Escapar(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }




        /// <summary>
        /// Retorna una clase de tipo Producto con el nombre del paciente de la obra social indicada.
        /// </summary>
        /// <param name="codigo">Codigo asignado al producto devuelto</param>
        public Producto ObtenerPacientes(int codigo, double pPrecioespecial, double pCantidadEspecial, int ObraSocialId)
        {
            // Each Producto built here gets fixed values: price 0, discount 0 and VAT percentage
            // 0. The name comes from the patient row and the product code is the requested code.
            Producto objetoProducto = null;
            double Precio = 0;
            double Descuento = 0;
            double PjeIva = 0;




            try
            {
                // Zero or negative codes are rejected before any query runs; the throw lands in
                // the catch below and comes back wrapped.
                if (codigo <= 0)
                {
                    throw new ArgumentException("El código es inválido.");
                }

                string strSQL = "";
                // Filters by the health-insurer id; the code parameter never reaches the query.
                strSQL = @"SELECT  P.id, p.Nombre, 0 as Precio
                        FROM pacientes p where obrasocialid=" + ObraSocialId.ToString();




                DataTable objDataTable;
                objDataTable = objBD.GetDTLite(strSQL);
                // Each row replaces the previous object, so with several patients for the insurer
                // only the last row is returned; with none, the method returns null.
                foreach (DataRow objDataRow in objDataTable.Rows)
                {
                    objetoProducto = new Producto(
                        Convert.ToString(codigo),
                        objDataRow["Nombre"].ToString(),
                        Precio,
                        "",
                        false,
                        0,
                        1,
                        false,
                        0,
                        Descuento,
                      0,
                        PjeIva
                        );
                }

            }
            catch (Exception e)
            {
                // Only the original message is copied into the new text; unlike the product
                // lookups, the original exception is not attached as the inner exception.
                throw new ArgumentException("Error a obtener pacientes. " + e.Message);
            }

            return objetoProducto;
        }


        /// <summary>
        /// Retorna un indicador de stock del producto: 0 con stock en ambos depositos, 1 sin stock en pico, 2 sin stock en mdp, 3 sin stock.
        /// </summary>
        /// <param name="codigo">Codigo del producto</param>
        public int ObtenerStock(string codigo)
        {

            // All three start at 0. When no article matches, both flags stay 0 and the result is 3
            // (no stock in either place).
            int intDatos = 0;
            int intStockPico = 0;
            int intstockMdp = 0;

            try
            {
                // Only the empty string is rejected; a null code passes and Escapar turns it into
                // an empty literal in the query.
                if (codigo == "")
                {
                    throw new ArgumentException("El código es inválido.");
                }

                string strSQL = "";
                strSQL = @"select distinct a.stock_pico,a.stock_mdp
            from articulos a
            where  a.codigoparticular='" + Escapar(codigo) + "'";




                DataTable objDataTable;
                objDataTable = objBD.GetDTLite(strSQL);
                // If several rows come back, the flags reflect only the last one, since each pass
                // overwrites both.
                foreach (DataRow objDataRow in objDataTable.Rows)
                {

                    // Zero and negative quantities both count as out of stock; any positive
                    // quantity sets the flag to 1.
                    if (Convert.ToInt32(objDataRow["stock_Pico"]) <= 0)
                    {
                        intStockPico = 0;
                    }
                    else
                    {
                        intStockPico = 1;
                    }
                    if (Convert.ToInt32(objDataRow["stock_Mdp"]) <= 0)
                    {
                        intstockMdp = 0;
                    }
                    else
                    {
                        intstockMdp = 1;
                    }

                }
                // Maps the two flags to the result code. Example: stock_pico 5 and stock_mdp 0
                // give intStockPico 1 and intstockMdp 0; the first test fails, the second matches,
                // and the result is 2. Both positive falls through to 0.
                if (intstockMdp == 0 & intStockPico == 0)
                {
                    intDatos = 3;
                }
                else if (intstockMdp == 0) intDatos = 2;
                else if (intStockPico == 0) intDatos = 1;
                else intDatos = 0;




            }
            catch (Exception e)
            {
                // Validation, query and conversion failures are all wrapped here, with the
                // original kept as the inner exception, so even the empty-code message arrives
                // prefixed with 'Error a obtener los productos.'
                throw new ArgumentException("Error a obtener los productos. " + e.Message, e);
            }

            return intDatos;
        }

      

        /// <summary>
        /// Retorna el producto buscado por su codigo particular.
        /// </summary>
        /// <param name="codigo">Codigo particular del producto</param>
        public Producto ObtenerProducto(string codigo)
        {
            // Returns null when no row matches. Otherwise it returns the last row's price and
            // stock, with the requested code, not the database id, as the product code.
            Producto objetoProducto = null;
            double Precio;
            string strSQL;
            DataTable objDataTable;

            try
            {
                if (codigo == "")
                {
                    throw new ArgumentException("El código es inválido.");
                }


                strSQL = "";
                // The code "1" is looked up by the _id column instead of codigoparticular, with a
                // '-' brand and a fixed stock of 1. Every other code uses the brand join and the
                // sum of both warehouse stocks.
                if (codigo == "1")
                {
                    strSQL = @"select distinct a.codigoarticulo as id,a.CodigoParticular,
           '-' as Marca,
            a.Nombre,round(Precio,2)as Precio,codigogrupoalternativo, 1 as Stock
            from articulos a
            where  a._id='" + Escapar(codigo) + "'";
                }
                else
                {
                    // The left join keeps articles with no matching brand; their Marca comes back
                    // null, and this method never reads that column.
                    strSQL = @"select distinct a.codigoarticulo as id,a.CodigoParticular,
            m.descripcion as Marca,
            a.Nombre,round(Precio,2)as Precio,codigogrupoalternativo, (a.stock_pico + a.stock_mdp) as Stock
            from articulos a
            left join marcas m on a.MarcaId=m.codigomarca where  a.codigoparticular='" + Escapar(codigo) + "'";
                }


                
                objDataTable = objBD.GetDTLite(strSQL);
                foreach (DataRow objDataRow in objDataTable.Rows)
                {
                    // A row whose price or stock fails to convert stops the lookup, as in the EAN
                    // and DUN lookups.
                    try
                    {
                        Precio = Math.Round(Convert.ToDouble(objDataRow["Precio"]), 2);
                        objetoProducto = new Producto(
                            codigo,
                            objDataRow["Nombre"].ToString(),
                            Precio,
                            "",
                            true,
                            0,
                            1,
                            false,
                            0,
                            0,
                            0,
                            0
                            );
                        // Stock is assigned after construction rather than passed to the
                        // constructor. For ordinary codes it is stock_pico + stock_mdp, for
                        // example 3 + 4 gives 7.
                        objetoProducto.Stock = Math.Round(Convert.ToDouble(objDataRow["Stock"]), 2);
                    }
                    catch (Exception ex)
                    {
                        throw new ArgumentException("Los tipos no coinciden.", ex);
                    }
                }

            }
            catch (Exception e)
            {
                throw new ArgumentException("Error a obtener los productos. " + e.Message, e);
            }

            return objetoProducto;
        }

        public Producto ObtenerProducto(int codigo, double pPrecioespecial, double pCantidadEspecial, int ListaPrecioId)
        {
            // Looks the article up by id within the given price list. A nonzero pPrecioespecial
            // replaces the price from the row in every branch below.
            Producto objetoProducto = null;
            double Precio, Descuento, PjeIva;



            try
            {
                if (codigo <= 0)
                {
                    throw new ArgumentException("El código es inválido.");
                }

                string strSQL = "";
                // The left joins keep the article even when it has no entry in the requested list;
                // FactorPrecio and PjeDtoVisible then come back as 0 and PrecioLista equals the
                // base price. Because a.* is also selected, columns read below such as Stock,
                // sepesa and PjeIva come from the article row.
                strSQL = @"SELECT  a.id, a.Nombre, a.CodigoBarra, a.Precio, a.Iva AS Iva, a.Costo, a.proveedorId,a.*,
                        a.Precio * case when lpa.ArticuloId is null then 1 else lpa.FactorPrecio end as PrecioLista,
                        case when lpa.ArticuloId is null then 0 else lpa.FactorPrecio end as FactorPrecio,
                        case when lp.Id is null then 0 else lp.DescuentoVisible end as PjeDtoVisible
                        FROM Articulos a LEFT OUTER JOIN
                        ListasPreciosArticulos lpa ON a.id = lpa.ArticuloId AND lpa.ListaPreciosId = " + ListaPrecioId.ToString() + @" LEFT OUTER JOIN   ListasPrecios lp ON lpa.ListaPreciosId = lp.Id  where  a.id='" + codigo + "'";


                

                DataTable objDataTable;
                objDataTable = objBD.GetDTLite(strSQL);
                foreach (DataRow objDataRow in objDataTable.Rows)
                {
                    // When the list shows its discount, the base price is kept and the factor is
                    // passed on as the discount percentage; a nonzero special price replaces the
                    // base price.
                    if (Convert.ToInt32(objDataRow["PjeDtoVisible"]) == 1)
                    {
                        if (pPrecioespecial != 0)
                            Precio = pPrecioespecial;
                        else
                            Precio = Math.Round(Convert.ToDouble(objDataRow["Precio"]), 2);

                        // A factor of 0 means no list entry and gives no discount. Example: Precio
                        // 100 and FactorPrecio 0.85 give Descuento round((1 - 0.85) * 100, 2) =
                        // 15, while the price stays 100.
                        if (Convert.ToDouble(objDataRow["FactorPrecio"]) == 0)
                            Descuento = 0;
                        else
                            Descuento = Math.Round((1 - Convert.ToDouble(objDataRow["FactorPrecio"])) * 100, 2);


                    }
                    else
                    {

                        // FactorPrecio 0 marks an article with no entry in the list, or an entry
                        // stored with factor 0, so the base price is used unchanged.
                        if (Convert.ToDouble(objDataRow["FactorPrecio"]) == 0)
                        {
                            if (pPrecioespecial != 0)
                                Precio = pPrecioespecial;
                            else
                                Precio = Math.Round(Convert.ToDouble(objDataRow["Precio"]), 2);
                        }
                        else
                        {
                            // With a hidden discount and a list entry, the factor is applied to
                            // the price, as in the EAN and DUN lookups.
                            if (pPrecioespecial != 0)
                                Precio = pPrecioespecial;
                            else
                                Precio = Math.Round(Convert.ToDouble(objDataRow["Precio"]) * Convert.ToDouble(objDataRow["FactorPrecio"]), 2);
                        }


                        // In this branch the list never yields a separate discount: with Precio
                        // 100 and factor 0.85 the price becomes 85 and Descuento stays 0.
                        Descuento = 0;
                    }

                    PjeIva = Math.Round(Convert.ToDouble(objDataRow["PjeIva"]), 2);

                    // Each row overwrites objetoProducto, so the last matching row wins and no
                    // match returns null.
                    objetoProducto = new Producto(
                        Convert.ToString(codigo),
                        objDataRow["Nombre"].ToString(),
                        Precio,
                        objDataRow["CodigoBarra"].ToString(),
                        Convert.ToBoolean(objDataRow["Iva"]),
                        Convert.ToDouble(objDataRow["Costo"]),
                        1,
                        Convert.ToBoolean(objDataRow["sepesa"]),
                        Convert.ToDouble(objDataRow["Stock"]),
                        Descuento,
                      0,
                        PjeIva
                        );
                }

            }
            catch (Exception e)
            {
                throw new ArgumentException("Error a obtener los productos. " + e.Message, e);
            }

            return objetoProducto;
        }


       

        /// <summary>
        /// Retorna una clase de tipo articulo que contiene los datos del mismo.
        /// </summary>
        /// <param name="codigo">Codigo de barras del producto</param>
        public Producto ObtenerProductobyEAN(string codigo,  int ListaPrecioId)
        {
            // Unlike the integer-id lookup, there is no special-price override: the price comes
            // only from the row and the list factor.
            double Precio, Descuento, PjeIva;
            Precio = 0;
            Descuento = 0;
            PjeIva = 0;

            Producto objetoProducto = null;
            try
            {
                if (codigo == "")
                {
                    throw new ArgumentException("El código es inválido.");
                }

                string strSQL;
                // Same price-list query as the id lookup, but it matches by barcode text and only
                // active articles (activo = 1), so an inactive article yields null.
                strSQL = @"SELECT  a.id, a.Nombre, a.CodigoBarra, a.Precio, a.Iva AS Iva, a.Costo, a.proveedorId,a.*,
                        a.Precio * case when lpa.ArticuloId is null then 1 else lpa.FactorPrecio end as PrecioLista,
                        case when lpa.ArticuloId is null then 0 else lpa.FactorPrecio end as FactorPrecio,
                        case when lp.Id is null then 0 else lp.DescuentoVisible end as PjeDtoVisible
                        FROM Articulos a LEFT OUTER JOIN
                        ListasPreciosArticulos lpa ON a.id = lpa.ArticuloId AND lpa.ListaPreciosId = " + ListaPrecioId.ToString() + @" LEFT OUTER JOIN   ListasPrecios lp ON lpa.ListaPreciosId = lp.Id  where a.activo= 1 and codigobarra='" + Escapar(codigo) + "'";



                // The using block disposes the reader when the loop ends or an exception leaves
                // it, before the outer catch runs.
                using (System.Data.Common.DbDataReader objDataReader = objBD.GetDRLite(strSQL))
                while (objDataReader.Read())
                {
                    try
                    {
                        // Price and discount follow the same two cases as the id lookup. A visible
                        // list keeps the base price and reports (1 - factor) * 100 as the
                        // discount; a hidden one folds the factor into the price.
                        if (Convert.ToInt32(objDataReader["PjeDtoVisible"]) == 1)
                        {
                            Precio = Math.Round(Convert.ToDouble(objDataReader["Precio"]), 2);
                            if (Convert.ToDouble(objDataReader["FactorPrecio"]) == 0)
                                Descuento = 0;
                            else
                                Descuento = Math.Round((1 - Convert.ToDouble(objDataReader["FactorPrecio"])) * 100, 2);
                        }
                        else
                        {
                            if (Convert.ToDouble(objDataReader["FactorPrecio"]) == 0)
                                Precio = Math.Round(Convert.ToDouble(objDataReader["Precio"]), 2);
                            else
                                Precio = Math.Round(Convert.ToDouble(objDataReader["Precio"]) * Convert.ToDouble(objDataReader["FactorPrecio"]), 2);

                            Descuento = 0;
                        }

                        PjeIva = Math.Round(Convert.ToDouble(objDataReader["PjeIva"]), 2);

                        // The product code is the article's Id from the row, not the barcode that
                        // was searched for.
                        objetoProducto = new Producto(
                            Convert.ToString(objDataReader["Id"]),
                            objDataReader["Nombre"].ToString(),
                            Precio,
                            objDataReader["CodigoBarra"].ToString(),
                            Convert.ToBoolean(objDataReader["Iva"]),
                            Convert.ToDouble(objDataReader["Costo"]),
                            1,
                            Convert.ToBoolean(objDataReader["sepesa"]),
                            Convert.ToDouble(objDataReader["Stock"]),
                            Descuento,
                            0,
                            PjeIva
                            );
                    }
                    catch (InvalidCastException ex)
                    {
                        // Cast failures get their own message; the outer catch rewraps them and
                        // keeps the original as its inner exception.
                        throw new ArgumentException("Los tipos no coinciden.", ex);
                    }

                }
            }
            catch (Exception e)
            {
                // Exceptions other than InvalidCastException, such as a FormatException from a
                // text column, skip the inner catch and arrive here directly, so their message
                // lacks 'Los tipos no coinciden.'
                throw new ArgumentException("Error a obtener los productos. " + e.Message, e);
            }

            return objetoProducto;
        }



        /// <summary>
        /// Retorna una clase de tipo articulo que contiene los datos del mismo.
        /// </summary>
        /// <param name="codigo">Codigo DUN del producto</param>
        public Producto ObtenerProductobyDUN(int codigo, int ListaPrecioId)
        {
            // Works like the barcode lookup but matches active articles by their dun column; a
            // zero or negative code is rejected before the query.
            double Precio, Descuento, PjeIva;
            Precio = 0;
            Descuento = 0;
            PjeIva = 0;

            Producto objetoProducto = null;
            try
            {
                if (codigo <= 0)
                {
                    throw new ArgumentException("El código es inválido.");
                }

                string strSQL;
                // The code is appended as a number without quotes, so dun is compared with a
                // numeric value.
                strSQL = @"SELECT  a.id, a.Nombre, a.CodigoBarra, a.Precio, a.Iva AS Iva, a.Costo, a.proveedorId,a.*,
                        a.Precio * case when lpa.ArticuloId is null then 1 else lpa.FactorPrecio end as PrecioLista,
                        case when lpa.ArticuloId is null then 0 else lpa.FactorPrecio end as FactorPrecio,
                        case when lp.Id is null then 0 else lp.DescuentoVisible end as PjeDtoVisible
                        FROM Articulos a LEFT OUTER JOIN
                        ListasPreciosArticulos lpa ON a.id = lpa.ArticuloId AND lpa.ListaPreciosId = " + ListaPrecioId.ToString() +
                              @" LEFT OUTER JOIN   ListasPrecios lp ON lpa.ListaPreciosId = lp.Id  where a.activo= 1 and  dun=" + codigo;



                // If several active articles share the DUN, only the last one read is returned.
                using (System.Data.Common.DbDataReader objDataReader = objBD.GetDRLite(strSQL))
                while (objDataReader.Read())
                {
                    try
                    {
                        if (Convert.ToInt32(objDataReader["PjeDtoVisible"]) == 1)
                        {
                            Precio = Math.Round(Convert.ToDouble(objDataReader["Precio"]), 2);
                            if (Convert.ToDouble(objDataReader["FactorPrecio"]) == 0)
                                Descuento = 0;
                            else
                                Descuento = Math.Round((1 - Convert.ToDouble(objDataReader["FactorPrecio"])) * 100, 2);
                        }
                        else
                        {
                            if (Convert.ToDouble(objDataReader["FactorPrecio"]) == 0)
                                Precio = Math.Round(Convert.ToDouble(objDataReader["Precio"]), 2);
                            else
                                Precio = Math.Round(Convert.ToDouble(objDataReader["Precio"]) * Convert.ToDouble(objDataReader["FactorPrecio"]), 2);

                            Descuento = 0;
                        }

                        PjeIva = Math.Round(Convert.ToDouble(objDataReader["PjeIva"]), 2);

                        objetoProducto = new Producto(
                            Convert.ToString(objDataReader["Id"]),
                            objDataReader["Nombre"].ToString(),
                            Precio,
                            objDataReader["CodigoBarra"].ToString(),
                            Convert.ToBoolean(objDataReader["Iva"]),
                            Convert.ToDouble(objDataReader["Costo"]),
                            1,
                            Convert.ToBoolean(objDataReader["sepesa"]),
                            Convert.ToDouble(objDataReader["Stock"]),
                            Descuento,
                          0,
                            PjeIva
                            );
                    }
                    catch (InvalidCastException ex)
                    {
                        // Its message is copied into the outer wrapper below, giving 'Error a
                        // obtener los productos. Los tipos no coinciden.'
                        throw new ArgumentException("Los tipos no coinciden.", ex);
                    }

                }
            }
            catch (Exception e)
            {
                throw new ArgumentException("Error a obtener los productos. " + e.Message, e);
            }

            return objetoProducto;
        }

        /// <summary>
        /// Retorna un objeto de tipo clase E_Articulos que corresponde a un RecordSet
        /// </summary>
        public E_Articulos GetAll()
        {
            // The Get methods create a fresh D_Articulos per call and return its result unchanged,
            // without the validation or exception wrapping of the lookups above.
            Kiosco.Datos.D_Articulos datos = new Kiosco.Datos.D_Articulos();
            return datos.GetAll();
        }

        /// <summary>
        /// Retorna un objeto de tipo clase E_Articulos que corresponde a un RecordSet
        /// </summary>
        public E_Articulos GetFirst()
        {
            Kiosco.Datos.D_Articulos datos = new Kiosco.Datos.D_Articulos();
            return datos.GetFirst();
        }

        /// <summary>
        /// Retorna un objeto de tipo clase E_Articulos que corresponde a un RecordSet
        /// </summary>
        public E_Articulos GetOne(decimal id, int ListaPrecioId)
        {
            // Passes ListaPrecioId through to the data layer; this method adds no price logic of
            // its own.
            Kiosco.Datos.D_Articulos datos = new Kiosco.Datos.D_Articulos();
            return datos.GetOne(id, ListaPrecioId);
        }

        /// <summary>
        /// Retorna un objeto de tipo clase E_Articulos que corresponde a un RecordSet
        /// </summary>
        public E_Articulos GetOnebyDun(decimal dun)
        {
            Kiosco.Datos.D_Articulos datos = new Kiosco.Datos.D_Articulos();
            return datos.GetOnebyDun(dun);
        }

        /// <summary>
        /// Retorna un objeto de tipo clase E_Articulos que corresponde a un RecordSet
        /// </summary>
        public E_Articulos GetOnebyEan(string codigoBarra)
        {
            Kiosco.Datos.D_Articulos datos = new Kiosco.Datos.D_Articulos();
            return datos.GetOnebyEan(codigoBarra);
        }


        public E_Articulos GetOnebyName(string nombre)
        {
            Kiosco.Datos.D_Articulos datos = new Kiosco.Datos.D_Articulos();
            return datos.GetOnebyName(nombre);
        }
        /// <summary>
        /// Agrega un registro
        /// </summary>
        public int Add(E_Articulo item)
        {
            // Returns whatever int D_Articulos.Add yields; exceptions propagate unwrapped, and the
            // finally only clears the local reference.
            Kiosco.Datos.D_Articulos datos = new Kiosco.Datos.D_Articulos();
            try
            {
                return datos.Add(item);
            }
            finally
            {
                datos = null;
            }

        }

        /// <summary>
        /// Actualiza un registro
        /// </summary>
        public void Update(E_Articulo item)
        {
            Kiosco.Datos.D_Articulos datos = new Kiosco.Datos.D_Articulos();
            try
            {
                datos.Update(item);
            }
            finally
            {
                datos = null;
            }

        }



        /// <summary>
        /// Actualiza un registro
        /// </summary>
        public void UpdateStock(E_Articulo item)
        {
            // UpdateStock, UpdatePrecio and UpdateCosto each pass the same E_Articulo to a
            // different data-layer method, so the data layer decides which fields are written.
            Kiosco.Datos.D_Articulos datos = new Kiosco.Datos.D_Articulos();
            try
            {
                datos.UpdateStock(item);
            }
            finally
            {
                datos = null;
            }

        }

        public void UpdatePrecio(E_Articulo item)
        {
            Kiosco.Datos.D_Articulos datos = new Kiosco.Datos.D_Articulos();
            try
            {
                datos.UpdatePrecio(item);
            }
            finally
            {
                datos = null;
            }

        }

        public void UpdateCosto(E_Articulo item)
        {
            Kiosco.Datos.D_Articulos datos = new Kiosco.Datos.D_Articulos();
            try
            {
                datos.UpdateCosto(item);
            }
            finally
            {
                datos = null;
            }
        }

        /// <summary>
        /// Elimina un registro
        /// </summary>
        public void Delete(int id)
        {
            // Deletes by an int id, while GetOne takes a decimal id.
            Kiosco.Datos.D_Articulos datos = new Kiosco.Datos.D_Articulos();
            try
            {
                datos.Delete(id);
            }
            finally
            {
                datos = null;
            }

        }

    }
}
