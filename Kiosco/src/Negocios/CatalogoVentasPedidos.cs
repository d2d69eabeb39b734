/*
 * Manages sale documents stored in SQLite as a header row in Ventaspedidos and line rows in
 * ventaspedidosrenglones, linked by VentaId. A sale moves through these steps: IniciarVenta reuses
 * or inserts a header whose enuso is null and gives it a random negative number. ConfirmarVenta
 * then writes the header fields and replaces the lines. GuardarVenta or FinalizarVenta finally
 * store a number built from the Empresa counters read by GetMax and set enuso. The reading methods
 * rebuild a Venta from the header joined to its lines, and the edit and delete methods act on
 * single rows by id. The objVenta field is shared: the reading methods replace it and IniciarVenta
 * fills in whatever instance it holds, so a returned object can be the same one an earlier call
 * returned.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Data.SQLite;

using Kiosco.Datos;


namespace Kiosco.Negocios
{
    /// <summary>
    /// Every database call opens and closes its own connection, so between calls the class keeps
    /// only objVenta and the company's IVA condition.
    /// </summary>
    public class CatalogoVentasPedidos
    {
        private D_Manager objBD = new D_Manager();
        /// <summary>
        /// The reading methods replace this Venta with a new object or with null, and IniciarVenta
        /// sets Codigo, client and number on whichever instance it holds, so values from an earlier
        /// call can remain on it.
        /// </summary>
        private Venta objVenta = new Venta();

        /// <summary>
        /// IniciarVenta fills this with the CondicionIva of the last company row returned by
        /// GetFirst; it stays 0 until IniciarVenta has run.
        /// </summary>
        private int mCondicionIvaEmpresa;
        public int CondicionIvaEmpresa
        {
            get
            {
                return mCondicionIvaEmpresa;
            }
            set
            {
                mCondicionIvaEmpresa = value;
            }
        }

        /// <summary>
        /// Retorna un número disponible de Venta.
        /// </summary>
        public decimal GetMax(Venta objVenta)
        {
            // Reads an Empresa counter column chosen from ComprobanteTipo and Formulario and
            // returns its value plus one, without writing the counter back. GuardarVenta and
            // FinalizarVenta store that result offset by 100000000.
            using (SQLiteConnection con = D_GeneralBD.CreateConnectionLite2())
            {
                try
                {
                    decimal numero = 0;
                    string cmd = "";
                    string tcmp = "";

                    con.Open();
                    using (SQLiteCommand comando = new SQLiteCommand())
                    {
                        comando.Connection = con;


                        // Type 1 maps to the Ventas columns, 2 to NC_, 4 to ND_, and 3, 8 and 9 to
                        // VentasPedidos, each ending in the form letter. Any other type or letter
                        // leaves tcmp empty.
                        if (objVenta.ComprobanteTipo == 1)
                        {
                            if (objVenta.Formulario == "C")
                                tcmp = "VentasC";
                            if (objVenta.Formulario == "B")
                                tcmp = "VentasB";
                            if (objVenta.Formulario == "A")
                                tcmp = "VentasA";
                        }

                        if (objVenta.ComprobanteTipo == 2)
                        {
                            if (objVenta.Formulario == "C")
                                tcmp = "NC_C";
                            if (objVenta.Formulario == "B")
                                tcmp = "NC_B";
                            if (objVenta.Formulario == "A")
                                tcmp = "NC_A";
                        }

                        if (objVenta.ComprobanteTipo == 3)
                        {
                            if (objVenta.Formulario == "C")
                                tcmp = "VentasPedidosC";
                            if (objVenta.Formulario == "B")
                                tcmp = "VentasPedidosB";
                            if (objVenta.Formulario == "A")
                                tcmp = "VentasPedidosA";
                        }

                        if (objVenta.ComprobanteTipo == 4)
                        {
                            if (objVenta.Formulario == "C")
                                tcmp = "ND_C";
                            if (objVenta.Formulario == "B")
                                tcmp = "ND_B";
                            if (objVenta.Formulario == "A")
                                tcmp = "ND_A";
                        }

                        if (objVenta.ComprobanteTipo == 8 | objVenta.ComprobanteTipo == 9)
                        {
                            if (objVenta.Formulario == "C")
                                tcmp = "VentasPedidosC";
                            if (objVenta.Formulario == "B")
                                tcmp = "VentasPedidosB";
                            if (objVenta.Formulario == "A")
                                tcmp = "VentasPedidosA";
                        }
                        // The column name is concatenated into the SQL because an identifier
                        // cannot be a bound parameter; it only ever comes from the fixed names
                        // above. Example: ComprobanteTipo 2 and Formulario "B" give select
                        // max(NC_B)+1, and if NC_B holds 41 the result is 42.
                        cmd = "select max(" + tcmp + ")+1 as Numero from Empresa";
                        comando.CommandText = cmd;
                        using (SQLiteDataReader dr = comando.ExecuteReader())
                        {
                            // The aggregate yields one row. The loop keeps the last value read,
                            // and numero stays 0 if no row comes back.
                            while (dr.Read())
                            {
                                numero = Convert.ToDecimal(dr["Numero"]);
                            }
                            return numero;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Retorna un número negativo inicial de la venta no terminada.
        /// </summary>
        public decimal NumeroInicial()
        {
            // Random.Next excludes its upper bound, so the result lies between -9999998 and
            // -1000000. Only the last of the 11 draws (i from 0 to 10) is kept. The negative sign
            // marks a number not yet assigned, which GuardarVenta tests with Numero < 0.
            try
            {
                decimal Numero = 0;
                int i;
                int termino = 10;

                Random randomNumber = new Random();
                for (i = 0; i <= termino; i++)
                {
                    Numero = -1 * randomNumber.Next(1000000, 9999999);
                }
                return Numero;
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads the header with EnProceso=0 together with its lines, or returns null when no
        /// joined row matches.
        /// </summary>
        public Venta RetornarVentaEnProceso()
        {
            try
            {
                using (SQLiteConnection con = D_GeneralBD.CreateConnectionLite2())
                {

                    con.Open();
                    using (SQLiteCommand comando = new SQLiteCommand())
                    {
                        comando.Connection = con;

                        string cmd = "";
                        int cont = 0;

                        // The inner join drops headers that have no lines, so such a header is
                        // never returned here. Each joined row carries the header columns plus one
                        // line.
                        cmd = @"select *,vpr.precio as precioart from Ventaspedidos vp
                        inner join ventaspedidosrenglones vpr on vp.id=vpr.ventaid
                        
                      
                        where EnProceso=0";

                        comando.CommandText = cmd;
                        Producto objProducto = null;
                        // Replaces the shared field, so IniciarVenta later works on this new
                        // instance, or on null if nothing was found.
                        objVenta = new Venta();

                        using (SQLiteDataReader dr = comando.ExecuteReader())
                        {
                            // The header fields are read once from the first row. The do-while
                            // then turns that row and each following one into an item.
                            if (dr.Read())
                            {
                                objVenta.ClienteId = Convert.ToString(dr["ClienteId"]);
                                objVenta.Id = Convert.ToInt32(dr["Id"]);
                                objVenta.ComprobanteTipo = Convert.ToInt32(dr["ComprobanteTipo"]);
                                objVenta.CostoExento = Convert.ToDouble(dr["CostoExento"]);
                                objVenta.CostoGravado = Convert.ToDouble(dr["CostoGravado"]);
                                objVenta.Descuento = Convert.ToDouble(dr["Descuento"]);
                                objVenta.EnProceso = Convert.ToBoolean(dr["EnProceso"]);
                                objVenta.FechaDesde = Convert.ToDateTime(dr["FechaDesde"]);
                                objVenta.FechaComprobante = Convert.ToDateTime(dr["FechaComprobante"]);
                                objVenta.FechaRegistro = Convert.ToDateTime(dr["FechaRegistro"]);
                                objVenta.Formulario = Convert.ToString(dr["Formulario"]);
                                objVenta.ListaPrecioId = Convert.ToInt32(dr["ListaPrecioId"]);
                                objVenta.MontoExento = Convert.ToDouble(dr["MontoExento"]);
                                objVenta.MontoGravado = Convert.ToDouble(dr["MontoGravado"]);
                                objVenta.Numero = Convert.ToDecimal(dr["Numero"]);
                                objVenta.Cae = Convert.ToString(dr["Cae"]);

                                do
                                {
                                    // Items[cont] is taken to be the item just added, so this
                                    // depends on AgregarItem appending at the end of Items. The
                                    // setters then overwrite quantity, id, price, IVA flag and
                                    // percentage from the row.
                                    objProducto = new Producto(Convert.ToString(dr["articuloid"]), "-", Convert.ToDouble(dr["precio"]), "-", true, 0,
                                        Convert.ToDouble(dr["Cantidad"]), false, 0, 0, 0, 0);

                                    objVenta.AgregarItem(new ItemVenta(Convert.ToString(dr["articuloid"]), objProducto, Convert.ToDouble(dr["Cantidad"]), 0, 0));
                                    objVenta.Items[cont].Cantidad = Convert.ToDouble(dr["Cantidad"]);
                                    objVenta.Items[cont].Producto.Id = Convert.ToString(dr["articuloid"]);
                                    objVenta.Items[cont].Producto.Precio = Convert.ToDouble(dr["Precio"]);
                                    objVenta.Items[cont].Producto.Iva = Convert.ToBoolean(dr["Iva"]);
                                    objVenta.Items[cont].Producto.PjeIva = Convert.ToDouble(dr["PjeIva"]);

                                     cont++;
                                } while (dr.Read());
                            }

                            else
                            {
                                // When no joined row exists, the caller gets null rather than an
                                // empty sale.
                                objVenta = null;
                            }
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                // Any database or conversion failure surfaces as an ArgumentException, with the
                // original exception as the inner exception.
                throw new ArgumentException("Error al registrar la venta.", ex);
            }

            finally
            {
            }
            return objVenta;
        }

        /// <summary>
        /// Returns the highest Ventaspedidos id with comprobantetipo 1, as a double. It returns 0
        /// both when no such row exists and when any error occurs, because the catch returns the
        /// default, so a caller cannot tell the two cases apart.
        /// </summary>
        public double RetornarVentaPedidos()
        {
            double idVentaPedido = 0;
            try
            {

                using (SQLiteConnection con = D_GeneralBD.CreateConnectionLite2())
                {

                    con.Open();
                    using (SQLiteCommand comando = new SQLiteCommand())
                    {
                        comando.Connection = con;

                        string cmd = "";

                        cmd = @"select id from Ventaspedidos vp where vp.comprobantetipo=1 order by id desc";

                        comando.CommandText = cmd;

                        using (SQLiteDataReader dr = comando.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                idVentaPedido = Convert.ToDouble(dr["id"]);
                            }

                        }

                    }
                }

                return idVentaPedido;
            }

            catch (Exception)
            {
                return idVentaPedido;
            }


        }


        /// <summary>
        /// Works like RetornarVentaPedidos but for comprobantetipo 3; a result of 0 again means
        /// either no row or a failure.
        /// </summary>
        public double RetornarVentaPresupuestos()
        {
            double idVentaPedido = 0;
            try
            {

                using (SQLiteConnection con = D_GeneralBD.CreateConnectionLite2())
                {

                    con.Open();
                    using (SQLiteCommand comando = new SQLiteCommand())
                    {
                        comando.Connection = con;

                        string cmd = "";

                        cmd = @"select id from Ventaspedidos vp where vp.comprobantetipo=3 order by id desc";

                        comando.CommandText = cmd;

                        using (SQLiteDataReader dr = comando.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                idVentaPedido = Convert.ToDouble(dr["id"]);
                            }

                        }

                    }
                }

                return idVentaPedido;
            }

            catch (Exception)
            {
                return idVentaPedido;
            }


        }

     

        /// <summary>
        /// Rebuilds one sale by id from its header joined to its lines. Unlike
        /// RetornarVentaEnProceso, an id with no joined rows yields a new Venta with default fields
        /// and no items rather than null.
        /// </summary>
        public Venta RetornarVenta(double ventaId)
        {

          
            // An id of 0 is rejected before any connection is opened.
            if (ventaId == 0)
            {
                throw new ArgumentException("La venta no contiene ningún ítem.");

            }
            try
            {
                using (SQLiteConnection con = D_GeneralBD.CreateConnectionLite2())
                {

                    con.Open();
                    using (SQLiteCommand comando = new SQLiteCommand())
                    {
                        comando.Connection = con;

                        string cmd = "";
                        int cont = 0;



                        // codigoparticular is articuloid cast to text, so the item id always comes
                        // back as a string, whatever type the column stores.
                        cmd = @"select *,vpr.precio as precioart, cast(vpr.articuloid as varchar) as codigoparticular from Ventaspedidos vp
                        inner join ventaspedidosrenglones vpr on vp.id=vpr.ventaid
                       
                      
                        where vp.id=@ventaId";

                        comando.CommandText = cmd;
                        comando.Parameters.AddWithValue("@ventaId", ventaId);
                        Producto objProducto = null;
                        objVenta = new Venta();

                        using (SQLiteDataReader dr = comando.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                objVenta.ClienteId = Convert.ToString(dr["ClienteId"]);
                                objVenta.Id = Convert.ToInt32(dr["Id"]);
                                objVenta.ComprobanteTipo = Convert.ToInt32(dr["ComprobanteTipo"]);
                                objVenta.CostoExento = Convert.ToDouble(dr["CostoExento"]);
                                objVenta.CostoGravado = Convert.ToDouble(dr["CostoGravado"]);
                                objVenta.Descuento = Convert.ToDouble(dr["Descuento"]);
                                objVenta.EnProceso = Convert.ToBoolean(dr["EnProceso"]);
                                objVenta.FechaDesde = Convert.ToDateTime(dr["FechaDesde"]);
                                objVenta.FechaComprobante = Convert.ToDateTime(dr["FechaComprobante"]);
                                objVenta.FechaRegistro = Convert.ToDateTime(dr["FechaRegistro"]);
                                objVenta.Formulario = Convert.ToString(dr["Formulario"]);
                                objVenta.ListaPrecioId = Convert.ToInt32(dr["ListaPrecioId"]);
                                objVenta.MontoExento = Convert.ToDouble(dr["MontoExento"]);
                                objVenta.MontoGravado = Convert.ToDouble(dr["MontoGravado"]);
                                objVenta.Numero = Convert.ToDecimal(dr["Numero"]);
                                objVenta.Cae = Convert.ToString(dr["Cae"]);


                                // Each row is converted inside its own try, so a row that fails is
                                // skipped while the other rows still load.
                                do
                                {
                                    try
                                    {
                                        // The line price goes in as the sixth Producto argument
                                        // with 0 as the third, the reverse of
                                        // RetornarVentaEnProceso. Precio is then set from the row
                                        // in either case.
                                        objProducto = new Producto(dr["codigoparticular"].ToString(), "-", 0, "-", true, Convert.ToDouble(dr["precio"]),
                                            Convert.ToDouble(dr["Cantidad"]), false, 0, 0, 0, 0);

                                        objVenta.AgregarItem(new ItemVenta(dr["codigoparticular"].ToString(), objProducto, Convert.ToDouble(dr["Cantidad"]), 0, 0));
                                        objVenta.Items[cont].Cantidad = Convert.ToDouble(dr["Cantidad"]);
                                        objVenta.Items[cont].Producto.Precio = Convert.ToDouble(dr["Precio"]);

                                        objVenta.Items[cont].Producto.Id = dr["codigoparticular"].ToString();
                                        objVenta.Items[cont].Producto.Iva = Convert.ToBoolean(dr["Iva"]);
                                        objVenta.Items[cont].Producto.PjeIva = Convert.ToDouble(dr["PjeIva"]);

                                        // Nombre is read here but not in RetornarVentaEnProceso.
                                        objVenta.Items[cont].Producto.Nombre = Convert.ToString(dr["nombre"]);

                                        cont++;
                                    }
                                    catch (Exception)
                                    {
                                        // If the failure happened after AgregarItem, the
                                        // half-filled item at index cont is removed. cont is not
                                        // advanced, so the next row reuses that index. Example:
                                        // rows 0 and 2 load but row 1 fails after being added, so
                                        // row 2 ends up at index 1.
                                        if (objVenta.Items.Count > cont) objVenta.Items.RemoveAt(cont);
                                    }
                                } while (dr.Read());
                            }


                        }
                    }
                }
            }

            catch (Exception ex)
            {
                throw new ArgumentException("Error al registrar la venta.", ex);
            }

            finally
            {
            }
            return objVenta;
        }

        /// <summary>
        /// Guarda una venta incluyendo los artículos en la base de datos.
        /// </summary>
        /// <param name="venta">Venta que se desea guardar</param>
        public void ConfirmarVenta(Venta venta)
        {
            // A sale with no items is rejected before the connection opens.
            if (venta.Items.Count.Equals(0))
            {
                throw new ArgumentException("La venta no contiene ningún ítem.");

            }
            try
            {
                using (SQLiteConnection con = D_GeneralBD.CreateConnectionLite2())
                {
                    con.Open();
                    using (SQLiteCommand comando = new SQLiteCommand())
                    {
                        comando.Connection = con;
                        string cmd = "";
                        string cmdRenglon = "";



                        // Overwrites the listed header columns of the row whose id is @codigo. The
                        // row must already exist, such as one created by IniciarVenta, because an
                        // UPDATE on a missing id changes nothing and raises no error.
                        cmd = @"Update Ventaspedidos
                        set numero=@Numero,                          
                        FechaComprobante=@fechaComprobante,
                        total=@total,                
                        EnProceso=@EnProceso,
                        UsuarioId=@UsuarioId,
                        ListaPrecioId=@ListaPrecioId,
                        MontoExento=@MontoExento,
                        MontoGravado=@MontoGravado,
                        CostoExento=@CostoExento,
                        CostoGravado=@CostoGravado,
                        MontoIvaInscripto=@MontoIvaInscripto,
                        MontoIvaNoInscripto=@MontoIvaNoInscripto,
                        Descuento=@Descuento,
                        FechaRegistro=@FechaRegistro,
                        Formulario=@Formulario,
                        ComprobanteTipo=@ComprobanteTipo,
                        formapagoid=@formapagoid,
                        sesiones=@sesiones,
                        fechadesde=@fechadesde,
                        fechahasta=@fechahasta,
                        ClienteId=@Clienteid,
                        cae=@cae 
                        where id=@codigo";


                        comando.CommandText = cmd;
                        // Numero is whatever the sale holds now, the negative number from
                        // NumeroInicial until GuardarVenta or FinalizarVenta replace it in the
                        // table.
                        comando.Parameters.AddWithValue("@Numero", venta.Numero);                      
                        comando.Parameters.AddWithValue("@EnProceso", venta.EnProceso);
                        comando.Parameters.AddWithValue("@fechaComprobante", venta.FechaComprobante);
                        // The total is computed by the Venta at this moment rather than read from
                        // a stored value.
                        comando.Parameters.AddWithValue("@total", venta.Total(venta));
                        comando.Parameters.AddWithValue("@UsuarioId", venta.UsuarioId);

                        // Id and Codigo are reconciled so that either one can carry the key: Id 0
                        // with Codigo 57 makes both 57, and Id 57 with Codigo 0 also makes both
                        // 57. This must run before @codigo is added, because that parameter takes
                        // venta.Id as it stands at that point.
                        if (venta.Id == 0)
                            venta.Id = venta.Codigo;
                        if (venta.Codigo == 0)
                            venta.Codigo = Convert.ToInt32(venta.Id);
                        comando.Parameters.AddWithValue("@codigo", venta.Id);
                        comando.Parameters.AddWithValue("@Clienteid", venta.ClienteId);
                        comando.Parameters.AddWithValue("@ListaPrecioId", venta.ListaPrecioId);
                        comando.Parameters.AddWithValue("@MontoExento", venta.MontoExento);
                        comando.Parameters.AddWithValue("@MontoGravado", venta.MontoGravado);
                        comando.Parameters.AddWithValue("@CostoExento", venta.CostoExento);
                        comando.Parameters.AddWithValue("@CostoGravado", venta.CostoGravado);
                        comando.Parameters.AddWithValue("@FechaRegistro", venta.FechaRegistro);
                        comando.Parameters.AddWithValue("@fechadesde", venta.FechaDesde);
                        comando.Parameters.AddWithValue("@fechahasta", venta.FechaHasta);
                        comando.Parameters.AddWithValue("@sesiones", venta.Sesiones);
                        comando.Parameters.AddWithValue("@Formulario", venta.Formulario);
                        comando.Parameters.AddWithValue("@ComprobanteTipo", venta.ComprobanteTipo);
                        comando.Parameters.AddWithValue("@Descuento", venta.Descuento);
                        comando.Parameters.AddWithValue("@MontoIvaInscripto", venta.MontoIvaInscripto);
                        comando.Parameters.AddWithValue("@MontoIvaNoInscripto", venta.MontoIvaNoInscripto);
                        comando.Parameters.AddWithValue("@formapagoid", venta.FormaPagoId);
                        comando.Parameters.AddWithValue("@cae", venta.Cae);


                        comando.ExecuteNonQuery();

                        // The stored lines give way to the sale's items, so confirming again
                        // does not repeat them.
                        comando.CommandText = "DELETE from VentasPedidosrenglones where ventaid=@codigo";
                        comando.ExecuteNonQuery();

                        // Each item is inserted as a fresh line row. The stored quantity comes
                        // from item.Producto.Cantidad, not from item.Cantidad.
                        foreach (ItemVenta item in venta.Items)
                        {
                            cmdRenglon = "Select Count(*) from VentasPedidosrenglones where ventaid=@VentaId and ArticuloId=@ArticuloId";
                            comando.CommandText = cmdRenglon;
                            comando.Parameters.AddWithValue("@VentaId", venta.Id);
                            comando.Parameters.AddWithValue("@ArticuloId", item.Producto.Id);
                            comando.Parameters.AddWithValue("@Cantidad", item.Producto.Cantidad);
                            comando.Parameters.AddWithValue("@Nombre", item.Producto.Nombre);
                            comando.ExecuteScalar();
                            // The trailing SELECT last_insert_rowid() makes ExecuteScalar return
                            // the id of the row just inserted.
                            cmd = "INSERT into VentasPedidosrenglones (VentaId, ArticuloId, Cantidad, Precio,Costo,Iva,PjeDescuento,PjeIva,Nombre,Stock) " +
                                  " VALUES (@VentaId,@ArticuloId,@Cantidad,@precio,@costo,@iva,@PjeDescuento,@PjeIva,@Nombre,@stock);" +
                                  "SELECT last_insert_rowid()";



                            comando.CommandText = cmd;
                            comando.Parameters.AddWithValue("@VentaId", venta.Id);
                            comando.Parameters.AddWithValue("@ArticuloId", item.Producto.Id);
                            comando.Parameters.AddWithValue("@Cantidad", item.Producto.Cantidad);
                            comando.Parameters.AddWithValue("@precio", item.Producto.Precio);
                            comando.Parameters.AddWithValue("@PjeDescuento", item.Producto.PjeDescuento);

                            comando.Parameters.AddWithValue("@costo", item.Producto.Costo);
                            comando.Parameters.AddWithValue("@iva", item.Producto.Iva);
                            comando.Parameters.AddWithValue("@PjeIva", item.Producto.PjeIva);
                            comando.Parameters.AddWithValue("@Nombre", item.Producto.Nombre);
                            comando.Parameters.AddWithValue("@stock", item.Producto.Stock);

                            // The new line's row id is written back into the item as text, so the
                            // in-memory items match the stored lines after the call.
                            item.Codigo =Convert.ToString(comando.ExecuteScalar());
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                // No transaction surrounds these statements, so a failure here leaves the header
                // update, the line delete and any earlier inserts in place.
                throw new ArgumentException("Error al registrar la venta.", ex);
            }

            finally
            {
            }
        }


        /// <summary>
        /// Numbers a sale that still has its negative number. If GetMax gives 42, the header
        /// becomes Numero 100000042 with EnUso 100. A sale whose Numero is 0 or positive is left
        /// untouched. The row is found by venta.Codigo alone, and venta.Numero in memory is not
        /// changed.
        /// </summary>
        public void GuardarVenta(Venta venta)
        {
            string cmd = "";
            // GetMax runs before the sign test, and its exceptions reach the caller because this
            // method has no catch.
            decimal numero = GetMax(venta);

            if (venta.Numero < 0)
            {
                cmd = "update ventaspedidos set EnUso=100, Numero= @pNumero + 100000000 where Id= @pVentaId";

                using (SQLiteConnection con = D_GeneralBD.CreateConnectionLite())
                {
                    con.Open();
                    using (SQLiteCommand comando = new SQLiteCommand())
                    {
                        comando.Connection = con;
                        comando.CommandText = cmd;
                        comando.Parameters.AddWithValue("@pNumero", numero);
                        comando.Parameters.AddWithValue("@pVentaId", venta.Codigo);
                        comando.ExecuteNonQuery();
                    }
                }
            }
        }


        /// <summary>
        /// Numbers the sale the same way as GuardarVenta but without checking the sign first. It
        /// also sets EnUso to 0 and stores the CAE and the registration date.
        /// </summary>
        public void FinalizarVenta(Venta venta)
        {
            string cmd = "";
            decimal numero = GetMax(venta);

            // Both GuardarVenta and this statement add 100000000 to the GetMax value; they differ
            // in the EnUso value they write.
            cmd = @"update ventaspedidos set cae=@pcae,fecharegistro=@FechaRegistro,
                           EnUso=0, Numero= @pNumero + 100000000 where Id= @pVentaId";


            using (SQLiteConnection con = D_GeneralBD.CreateConnectionLite2())
            {
                con.Open();
                using (SQLiteCommand comando = new SQLiteCommand())
                {
                    comando.Connection = con;
                    comando.CommandText = cmd;
                    comando.Parameters.AddWithValue("@pNumero", numero);
                    // Uses the same Id/Codigo reconciliation as ConfirmarVenta, with Id winning
                    // when both are set. Example: Id 0 with Codigo 57 updates row 57 and sets Id
                    // to 57.
                    if (venta.Id == 0)
                    {
                        venta.Id = venta.Codigo;
                        comando.Parameters.AddWithValue("@pVentaId", venta.Codigo);
                    }

                    else
                    {
                        venta.Codigo =Convert.ToInt32( venta.Id);
                        comando.Parameters.AddWithValue("@pVentaId", venta.Id);
                    }

                    comando.Parameters.AddWithValue("@pcae", venta.Cae);
                    comando.Parameters.AddWithValue("@FechaRegistro", venta.FechaRegistro);

                    comando.ExecuteNonQuery();
                }
            }

        }

        /// <summary>
        /// Finds or creates a draft header for the given comprobante type and prepares the shared
        /// objVenta for it.
        /// </summary>
        public Venta IniciarVenta(int pClienteId, int ptipoComprobante, int pObraSocialId)
        {
            string cmd = "";
            try
            {
                using (SQLiteConnection con = D_GeneralBD.CreateConnectionLite2())
                {
                    con.Open();
                    using (SQLiteCommand comando = new SQLiteCommand())
                    {
                        comando.Connection = con;
                        bool nuevaVenta = false;

                        // A header whose enuso is still null counts as free for reuse.
                        // GuardarVenta (100), FinalizarVenta (0) and EditarEnviado (9) each set
                        // enuso, which takes the row out of this pool.
                        cmd = @"select * from Ventaspedidos vp                      
                        where  enuso isnull and comprobantetipo=@tipoComprobante";

                        comando.CommandText = cmd;
                        comando.Parameters.AddWithValue("@tipoComprobante", ptipoComprobante);



                        using (SQLiteDataReader dr = comando.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                objVenta.Codigo = Convert.ToInt32(dr["Id"]);
                            }
                            else
                            {
                                nuevaVenta = true;
                            }

                        }

                        // When no free header exists, one is inserted with only FechaComprobante
                        // filled, as the current time formatted as text. It has no comprobantetipo
                        // until ConfirmarVenta writes one, so until then the lookup above cannot
                        // find it.
                        if (nuevaVenta)
                        {
                            cmd = "INSERT into ventaspedidos (FechaComprobante) VALUES (@FechaComprobante); SELECT last_insert_rowid()";
                            comando.CommandText = cmd;
                            comando.Parameters.AddWithValue("@FechaComprobante", DateTime.Now.ToString());
                            objVenta.Codigo = Convert.ToInt32(comando.ExecuteScalar());


                        }

                        N_CLientes objCliente = new N_CLientes();
                        E_Clientes cliente = new E_Clientes();

                        N_Empresas objEmpresa = new N_Empresas();
                        // Loops over every company row and keeps the last CondicionIva read.
                        E_Empresas empresa = objEmpresa.GetFirst();
                        foreach (E_Empresa objempresa in empresa)
                        {
                            mCondicionIvaEmpresa = objempresa.CondicionIva;
                        }


                        // Type 9 is stored as type 8 without a client lookup, so ClienteId,
                        // CondicionIva and Formulario keep whatever the instance already held.
                        if (ptipoComprobante != 9)
                        {
                            cliente = objCliente.GetOne(pClienteId);
                            // If the client is not found, the type, form and provisional number
                            // are not set; only Codigo has changed.
                            if (cliente.Count > 0)
                            {
                                foreach (E_Cliente objCliente1 in cliente)
                                {
                                    objVenta.ClienteId = objCliente1.Id;
                                    objVenta.CondicionIva = objCliente1.CondicionIva;
                                }

                                objVenta.Formulario = "C";
                                objVenta.ComprobanteTipo = ptipoComprobante;
                                // The negative number from NumeroInicial stays until GuardarVenta
                                // or FinalizarVenta store a real one.
                                objVenta.Numero = NumeroInicial();


                            }
                        }

                        else
                        {
                            objVenta.ComprobanteTipo = 8;
                            objVenta.Numero = NumeroInicial();
                        }

                        // The same objVenta instance is returned on each call unless a reading
                        // method replaced it. If RetornarVentaEnProceso last set it to null,
                        // setting Codigo above throws, and the caller receives the wrapped
                        // ArgumentException.
                        return objVenta;
                    }
                }
            }


            catch (Exception ex)
            {
                throw new ArgumentException("Error al iniciar la venta.", ex);
            }
        }


        /// <summary>
        /// Cancela la Venta con el número especificado.
        /// Se elimina el detalle de venta y la venta, devolviendo las cantidades al stock.
        /// </summary>
        /// <param name="venta">Venta que se desea cancelar</param>
        public void CancelarVenta(Venta venta)
        {
            // Deletes the lines, adds each item's quantity back to articulos.stock, then deletes
            // the header.
            try
            {
                using (SQLiteConnection con = D_GeneralBD.CreateConnectionLite())
                {
                    string cmd = "";
                    string cmdStock = "";

                    con.Open();
                    using (SQLiteCommand comando = new SQLiteCommand())

                    {
                        comando.Connection = con;
                        // Se borrarán todos los items correspondientes a la venta en cuestión.

                        cmd = "DELETE from ventaspedidosRenglones WHERE VentaId = @VentaId";
                        // The line delete sits inside the loop, so it runs once per item and only
                        // the first run removes rows. With no items, no lines are deleted and no
                        // stock is restored, yet the header is still deleted.
                        foreach (ItemVenta item in venta.Items)
                        {
                            comando.CommandText = cmd;
                            comando.Parameters.AddWithValue("@VentaId", venta.Id);
                            comando.ExecuteNonQuery();

                            // Stock is restored from the in-memory items, not from the stored
                            // lines. Example: an item with Producto.Cantidad 3 and an article
                            // stock of 10 leaves the stock at 13.
                            cmdStock = "Update articulos set stock = stock + @Cantidad where id=@articuloid";
                            comando.CommandText = cmdStock;
                            comando.Parameters.AddWithValue("@Cantidad", item.Producto.Cantidad);
                            comando.Parameters.AddWithValue("@articuloid", item.Producto.Id);
                            comando.ExecuteNonQuery();
                        }


                        // Ahora se elimina la venta
                        cmd = "DELETE from  ventaspedidos WHERE id = @codigo";

                        comando.CommandText = cmd;
                        // Falls back to Codigo when Id is 0, while the line delete above uses Id
                        // alone.
                        comando.Parameters.AddWithValue("@codigo", venta.Id != 0 ? venta.Id : venta.Codigo);
                        comando.ExecuteNonQuery();
                    }
                }



            }

            catch (Exception ex)
            {
                throw new ArgumentException("Error al cancelar la venta.", ex);
            }

            finally
            {
            }
        }

        /// <summary>
        /// Deletes the lines and the header by venta.Id without restoring stock.
        /// </summary>
        public void EliminarVenta(Venta venta)
        {
            // No Codigo fallback is used here, so a sale whose Id is 0 targets rows with id 0
            // rather than its Codigo. The lines are deleted before the header.
            try
            {
                using (SQLiteConnection con = D_GeneralBD.CreateConnectionLite2())
                {
                    string cmd = "";

                    con.Open();
                    using (SQLiteCommand comando = new SQLiteCommand())

                    {
                        comando.Connection = con;
                        // Se borrarán todos los items correspondientes a la venta en cuestión.

                        cmd = "DELETE from ventaspedidosRenglones WHERE VentaId = @VentaId";
                        comando.CommandText = cmd;
                        comando.Parameters.AddWithValue("@VentaId", venta.Id);
                        comando.ExecuteNonQuery();


                        // Ahora se elimina la venta
                        cmd = "DELETE from  ventaspedidos WHERE id = @codigo";

                        comando.CommandText = cmd;
                        comando.Parameters.AddWithValue("@codigo", venta.Id);
                        comando.ExecuteNonQuery();
                    }
                }



            }

            catch (Exception ex)
            {
                throw new ArgumentException("Error al cancelar la venta.", ex);
            }

            finally
            {
            }
        }
        public void EditarObservaciones(Venta venta)
        {
            // Writes only the Observaciones column of the header with venta.Id; the other columns
            // and the lines are left unchanged.
            try
            {
                using (SQLiteConnection con = D_GeneralBD.CreateConnectionLite2())
                {
                    string cmd = "";

                    con.Open();
                    using (SQLiteCommand comando = new SQLiteCommand())

                    {
                        comando.Connection = con;

                        cmd = @"update ventaspedidos                         
                        set Observaciones=@Observaciones
                        WHERE id = @codigo";

                        comando.CommandText = cmd;

                        comando.Parameters.AddWithValue("@codigo", venta.Id);

                        comando.Parameters.AddWithValue("@Observaciones", venta.Observaciones);


                        comando.ExecuteNonQuery();
                    }
                }



            }

            catch (Exception ex)
            {
                throw new ArgumentException("Error al cancelar la venta.", ex);
            }

            finally
            {
            }
        }

        public void EditarEstado(Venta venta)
        {
            // Runs the same statement as EditarObservaciones, so Observaciones is the only column
            // this method writes.
            try
            {
                using (SQLiteConnection con = D_GeneralBD.CreateConnectionLite2())
                {
                    string cmd = "";

                    con.Open();
                    using (SQLiteCommand comando = new SQLiteCommand())

                    {
                        comando.Connection = con;

                        cmd = @"update ventaspedidos                         
                        set Observaciones=@Observaciones
                        WHERE id = @codigo";

                        comando.CommandText = cmd;

                        comando.Parameters.AddWithValue("@codigo", venta.Id);
                        comando.Parameters.AddWithValue("@Observaciones", venta.Observaciones);


                        comando.ExecuteNonQuery();
                    }
                }



            }

            catch (Exception ex)
            {
                throw new ArgumentException("Error al cancelar la venta.", ex);
            }

            finally
            {
            }
        }

        public void EditarEnviado(decimal ventaId)
        {
            // Sets enuso to 9 on the header, which also keeps IniciarVenta from reusing that row.
            try
            {
                using (SQLiteConnection con = D_GeneralBD.CreateConnectionLite2())
                {
                    string cmd = "";

                    con.Open();
                    using (SQLiteCommand comando = new SQLiteCommand())

                    {
                        comando.Connection = con;

                        cmd = @"update ventaspedidos                         
                        set enuso=9
                        WHERE id = @codigo";

                        comando.CommandText = cmd;

                        comando.Parameters.AddWithValue("@codigo", ventaId);
                        comando.ExecuteNonQuery();
                    }
                }



            }

            catch (Exception ex)
            {
                throw new ArgumentException("Error al cancelar la venta.", ex);
            }

            finally
            {
            }
        }

        public void EliminarVenta(int ventaId)
        {
            // Performs the same two deletes as EliminarVenta(Venta), keyed by the given id and
            // without changing stock. The lines go first, then the header.
            try
            {
                using (SQLiteConnection con = D_GeneralBD.CreateConnectionLite())
                {
                    string cmd = "";

                    con.Open();
                    using (SQLiteCommand comando = new SQLiteCommand())

                    {
                        comando.Connection = con;
                        // Se borrarán todos los items correspondientes a la venta en cuestión.

                        cmd = "DELETE from ventaspedidosRenglones WHERE VentaId = @VentaId";

                        comando.CommandText = cmd;
                        comando.Parameters.AddWithValue("@VentaId", ventaId);
                        comando.ExecuteNonQuery();


                        // Ahora se elimina la venta
                        cmd = "DELETE from  ventaspedidos WHERE id = @codigo";

                        comando.CommandText = cmd;
                        comando.Parameters.AddWithValue("@codigo", ventaId);
                        comando.ExecuteNonQuery();
                    }
                }



            }

            catch (Exception ex)
            {
                throw new ArgumentException("Error al cancelar la venta.", ex);
            }

            finally
            {
            }
        }

        public void EliminarItemVenta(double ventaId, string Articulo, double cantidad, string Nombre)
        {
            try
            {
                using (SQLiteConnection con = D_GeneralBD.CreateConnectionLite2())
                {
                    string cmd = "";

                    con.Open();
                    using (SQLiteCommand comando = new SQLiteCommand())

                    {
                        comando.Connection = con;

                        // All four values must match, so duplicate lines with the same article,
                        // quantity and name are removed together, and a quantity that differs by
                        // any fraction matches nothing. Stock is not changed.
                        cmd = @"DELETE from ventaspedidosRenglones 
                        WHERE VentaId = @VentaId and ArticuloId=@ArticuloId and Cantidad=@Cantidad and nombre=@Nombre";

                        comando.CommandText = cmd;
                        comando.Parameters.AddWithValue("@VentaId", ventaId);
                        comando.Parameters.AddWithValue("@Cantidad", cantidad);
                        comando.Parameters.AddWithValue("@ArticuloId", Articulo);
                        comando.Parameters.AddWithValue("@Nombre", Nombre);
                        comando.ExecuteNonQuery();

                    }
                }



            }

            catch (Exception ex)
            {
                throw new ArgumentException("Error al cancelar la venta.", ex);
            }

            finally
            {
            }
        }

    }
}
