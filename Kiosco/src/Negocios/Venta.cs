/*
 * Models one sale: header data (client, voucher form and number, dates, VAT condition and
 * percentages, stored amounts) plus a list of ItemVenta lines. The total methods walk this sale's
 * items and compute amounts from each item's Producto quantity, price, discount and VAT
 * percentage, taking form, condition and bonification from the pVentaActual they are given.
 * Several of them also write into the matching m-prefixed field, so those fields hold values left
 * by the last call. A few methods use the objBD field to read VAT percentages from the variables
 * table or to renumber a stored sale.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace Kiosco.Negocios
{
    public class Venta
    {
        private int codigo;

        private DateTime fecha;
        private List<ItemVenta> items;

        /// <summary>
        /// Internal, so only code in this assembly creates sales. Every date starts at the current
        /// time, the sale is marked in process, user 1 and VAT condition 1 are set, the code stays
        /// 0 without going through the Codigo check, and the item list starts empty.
        /// </summary>
        internal Venta()
        {
            this.codigo = 0;
            this.fecha = DateTime.Now;
            mFechaComprobante = DateTime.Now;
            mFechaRegistro = DateTime.Now;
            mFechaDesde = DateTime.Now;
            mFechaHasta = DateTime.Now;
            this.EnProceso = true;
            this.mNumero = 0;
            this.PjeIva = 0;
            this.PjeIvaInscripto = 0;
            this.PjeIvaNoInscripto = 0;
            this.mUsuarioId = 1;
            this.CondicionIva = 1;

            this.items = new List<ItemVenta>();
        }

        #region "Propiedades"

        private decimal mId;
        public decimal Id
        {
            get { return mId; }
            set { mId = value; }
        }

        private string mClienteId;
        public string ClienteId
        {
            get { return mClienteId; }
            set { mClienteId = value; }
        }

        /// <summary>
        /// MontosIvaNoInscriptos only charges a non-zero amount for values 2 and 7.
        /// </summary>
        private int mCondicionIva;
        public int CondicionIva
        {
            get { return mCondicionIva; }
            set { mCondicionIva = value; }
        }

        private int mUsuarioId;
        public int UsuarioId
        {
            get { return mUsuarioId; }
            set { mUsuarioId = value; }
        }

        private int mFormaPagoId;
        public int FormaPagoId
        {
            get { return mFormaPagoId; }
            set { mFormaPagoId = value; }
        }

        private DateTime mFechaComprobante;
        public DateTime FechaComprobante
        {
            get { return mFechaComprobante; }
            set { mFechaComprobante = value; }
        }

        /// <summary>
        /// Compared against "B" and "C" by the VAT methods; any other value, including null, takes
        /// the non-B path in MontosIvaInscriptos.
        /// </summary>
        private string mFormulario;
        public string Formulario
        {
            get { return mFormulario; }
            set { mFormulario = value; }
        }

        private decimal mNumero;
        public decimal Numero
        {
            get { return mNumero; }
            set { mNumero = value; }
        }

        private int mComprobanteTipo;
        public int ComprobanteTipo
        {
            get { return mComprobanteTipo; }
            set { mComprobanteTipo = value; }
        }

        private double mCostoExento;
        public double CostoExento
        {
            get { return mCostoExento; }
            set { mCostoExento = value; }
        }

        private double mMontoExento;
        public double MontoExento
        {
            get { return mMontoExento; }
            set { mMontoExento = value; }
        }
        private double mMontoGravado;
        public double MontoGravado
        {
            get { return mMontoGravado; }
            set { mMontoGravado = value; }
        }

        private double mCostoGravado;
        public double CostoGravado
        {
            get { return mCostoGravado; }
            set { mCostoGravado = value; }
        }

        private double mMontoIvaInscripto;
        public double MontoIvaInscripto
        {
            get { return mMontoIvaInscripto; }
            set { mMontoIvaInscripto = value; }
        }

        private double mMontoIvaNoInscripto;
        public double MontoIvaNoInscripto
        {
            get { return mMontoIvaNoInscripto; }
            set { mMontoIvaNoInscripto = value; }
        }

        private double mMontoDescuento;
        public double MontoDescuento
        {
            get { return mMontoDescuento; }
            set { mMontoDescuento = value; }
        }

        private double mMontoCostoGravado;
        public double MontoCostoGravado
        {
            get { return mMontoCostoGravado; }
            set { mMontoCostoGravado = value; }
        }

        private int mListaPrecioId;

        public int ListaPrecioId
        {
            get { return mListaPrecioId; }
            set { mListaPrecioId = value; }
        }

        private double mDescuento;
        public double Descuento
        {
            get { return mDescuento; }
            set { mDescuento = value; }
        }

        private double mTotal;

        private DateTime mFechaRegistro;
        public DateTime FechaRegistro
        {
            get { return mFechaRegistro; }
            set { mFechaRegistro = value; }
        }

        private DateTime mFechaAnulado;
        public DateTime FechaAnulado
        {
            get { return mFechaAnulado; }
            set { mFechaAnulado = value; }
        }

        private bool mEnProceso;
        public bool EnProceso
        {
            get { return mEnProceso; }
            set { mEnProceso = value; }
        }

        private double mPjeIva;
        public double PjeIva
        {
            get { return mPjeIva; }
            set { mPjeIva = value; }
        }

        private double mPjeIvaInscripto;
        public double PjeIvaInscripto
        {
            get { return mPjeIvaInscripto; }
            set { mPjeIvaInscripto = value; }
        }

        private double mPjeIvaNoInscripto;
        public double PjeIvaNoInscripto
        {
            get { return mPjeIvaNoInscripto; }
            set { mPjeIvaNoInscripto = value; }
        }
        private double mSubTotal;
        public double SubTotal
        {
            get { return mSubTotal; }
            set { mSubTotal = value; }
        }
        private double mPjeBonificacion;
        public double PjeBonificacion
        {
            get { return mPjeBonificacion; }
            set { mPjeBonificacion = value; }
        }

        private DateTime mFechaDesde;
        public DateTime FechaDesde
        {
            get { return mFechaDesde; }
            set { mFechaDesde = value; }
        }
        private DateTime mFechaHasta;
        public DateTime FechaHasta
        {
            get { return mFechaHasta; }
            set { mFechaHasta = value; }
        }

        /// <summary>
        /// Returns the list itself, not a copy; anything added through it is counted by the total
        /// methods without passing AgregarItem's checks.
        /// </summary>
        public List<ItemVenta> Items
        {
            get { return this.items; }
        }

        /// <summary>
        /// Devuelve o establece el código de la venta.
        /// </summary>
        public int Codigo
        {
            get { return this.codigo; }
            internal set
            {
                // Zero or negative values throw, so once set, the 0 given by the constructor
                // cannot be restored through the property.
                if (value <= 0) { throw new System.ArgumentException("El código es inválido."); }

                this.codigo = value;

            }
        }

        /// <summary>
        /// Devuelve o establece la fecha de la venta.
        /// </summary>
        public DateTime Fecha
        {
            get { return this.fecha; }
            internal set { this.fecha = value; }
        }

        private int mPagadorId;
        public int PagadorId
        {
            get { return mPagadorId; }
            set { mPagadorId = value; }
        }

        #endregion

        /// <summary>
        /// Sums each item's CalcularTotal for the given sale, then applies that sale's
        /// PjeBonificacion: items summing 200 with bonification 10 give 200 × 0.9 = 180, rounded to
        /// two decimals. The items come from this sale while the percentage comes from
        /// pVentaActual.
        /// </summary>
        public double Total(Negocios.Venta pVentaActual)
        {
            double total = 0;
            foreach (ItemVenta item in Items)
            {
                total += item.CalcularTotal(pVentaActual);
            }
            return Math.Round(total * (1 - pVentaActual.PjeBonificacion / 100), 2);
        }
        /// <summary>
        /// Same shape as Total but over CalcularNetoTotal, applying the bonification once after
        /// summing.
        /// </summary>
        public double TotalNeto(Negocios.Venta pVentaActual)
        {
            double total = 0;
            foreach (ItemVenta item in Items)
            {
                total += item.CalcularNetoTotal(pVentaActual);
            }
            return Math.Round(total * (1 - pVentaActual.PjeBonificacion / 100), 2);
        }
        /// <summary>
        /// Sums the item bonifications and only rounds; no sale-level percentage is applied here.
        /// </summary>
        public double Bonificacion(Negocios.Venta pVentaActual)
        {
            double total = 0;
            foreach (ItemVenta item in Items)
            {
                total += item.CalcularBonificacionTotal(pVentaActual);
            }
            return Math.Round(total, 2);
        }

        public double SubTotales(Negocios.Venta pVentaActual)
        {
            // Each line is quantity × price × (1 − discount/100) × (1 − bonification/100), rounded
            // to two decimals: 2 × 50 with discount 10 and bonification 5 gives 100 × 0.9 × 0.95 =
            // 85.5. Taxed and exempt lines are both added. The local MontoIvaInscripto, which
            // hides the property, stays 0, so form "B" subtracts nothing. The sum is not rounded
            // again.
            double total = 0;
            double MontoIvaInscripto = 0;
            foreach (ItemVenta item in Items)
            {
                double ParcialExento = 0;
                double Parcial = 0;
                if (item.Producto.PjeIva != 0)
                {
                    Parcial = Math.Round(item.Producto.Cantidad * item.Producto.Precio * (1 - (item.Producto.PjeDescuento / 100)) * (1 - (pVentaActual.PjeBonificacion / 100)), 2);
                    if (pVentaActual.Formulario == "B")
                    {
                        MontoIvaInscripto = Math.Round(MontoIvaInscripto, 2);
                        Parcial = Math.Round(Parcial - MontoIvaInscripto, 2);
                    }

                }
                else
                {
                    ParcialExento = Math.Round(item.Producto.Cantidad * item.Producto.Precio * (1 - (item.Producto.PjeDescuento / 100)) * (1 - (pVentaActual.PjeBonificacion / 100)), 2);
                }
                total = total + Parcial + ParcialExento;
            }
            return total;
        }
        public double MontosGravados(Negocios.Venta pVentaActual)
        {
            // Adds the discounted line amount of each item with a non-zero PjeIva, without
            // bonification. For form "B" it subtracts whatever mMontoIvaInscripto holds at call
            // time, so the result depends on the last MontosIvaInscriptos call. mMontoGravado ends
            // holding the last taxed line, not the sum.
            double total = 0;
            mMontoGravado = 0;
            foreach (ItemVenta item in Items)
            {
                if (item.Producto.PjeIva != 0)
                {
                    mMontoGravado = Math.Round(item.Producto.Cantidad * item.Producto.Precio * (1 - (item.Producto.PjeDescuento / 100)), 2);
                    if (pVentaActual.Formulario == "B")
                    {
                        mMontoIvaInscripto = Math.Round(mMontoIvaInscripto, 2);
                        mMontoGravado = Math.Round(mMontoGravado - mMontoIvaInscripto, 2);
                    }
                    total += mMontoGravado;
                }
            }
            return total;
        }

        /// <summary>
        /// Only the VAT flag of the product decides which costs count, and cost is rounded to a
        /// whole number.
        /// </summary>
        public double CostosGravados()
        {
            // Counts items with PjeIva above zero; each adds mMontoCostoGravado plus quantity ×
            // cost rounded to a whole number, so 3 × 2.4 = 7.2 adds 7 when mMontoCostoGravado is
            // 0. mMontoCostoGravado is added once per counted item, and mCostoGravado keeps only
            // the last item's value.
            double total = 0;

            mCostoGravado = 0;
            foreach (ItemVenta item in Items)
            {
                if (item.Producto.PjeIva > 0)
                {
                    mCostoGravado = mMontoCostoGravado + Math.Round(item.Producto.Cantidad * item.Producto.Costo);
                    total += mCostoGravado;
                }
            }
            return total;
        }

        public double CostosExentos()
        {
            // Mirror of CostosGravados for items whose PjeIva is exactly 0, also adding
            // mMontoCostoGravado for each counted item.
            double total = 0;

            mCostoExento = 0;
            foreach (ItemVenta item in Items)
            {
                if (item.Producto.PjeIva == 0)
                {
                    mCostoExento = mMontoCostoGravado + Math.Round(item.Producto.Cantidad * item.Producto.Costo);
                    total += mCostoExento;
                }
            }
            return total;
        }

        /// <summary>
        /// Sums each exempt line amount; the field keeps the last one.
        /// </summary>
        public double MontosExentos(Negocios.Venta pVentaActual)
        {
            // Each exempt line is quantity × price × (1 − discount/100), rounded to two decimals,
            // with no bonification; the addition reads the property, which returns the value just
            // stored in the field.
            double ParcialExento = 0;
            mMontoExento = 0;
            foreach (ItemVenta item in Items)
            {
                if (item.Producto.PjeIva == 0)
                {
                    mMontoExento = Math.Round(item.Producto.Cantidad * item.Producto.Precio * (1 - (item.Producto.PjeDescuento / 100)), 2);
                    ParcialExento += MontoExento;
                }
            }
            return ParcialExento;
        }
        public double MontosIvaInscriptos(Negocios.Venta pVentaActual)
        {
            // Form "C" yields 0 for every item. For other forms each taxed line amount is computed
            // without bonification; outside form "B" the VAT is Parcial − Parcial × (1 −
            // PjeIva/100), so 100 at 21 gives 100 − 79 = 21. With form "B" the field, reset to 0
            // below, is only re-rounded, so each item adds 0. Afterwards mMontoIvaInscripto holds
            // the last item's VAT, which MontosGravados then reads.
            double IvaInscripto = 0;
            double Parcial = 0;
            mMontoIvaInscripto = 0;
            foreach (ItemVenta item in Items)
            {
                if (pVentaActual.Formulario == "C")
                {
                    IvaInscripto = 0;
                }
                else

                {
                    if (item.Producto.PjeIva != 0)
                    {
                        Parcial = Math.Round(item.Producto.Cantidad * item.Producto.Precio * (1 - (item.Producto.PjeDescuento / 100)), 2);
                        if (pVentaActual.Formulario == "B")
                        {
                            mMontoIvaInscripto = Math.Round(mMontoIvaInscripto, 2);
                            Parcial = Math.Round(Parcial - mMontoIvaInscripto, 2);
                        }
                        else
                        {
                            mMontoIvaInscripto = Math.Round(Parcial - (Parcial * (1 - (item.Producto.PjeIva / 100))), 2);
                        }
                        IvaInscripto += MontoIvaInscripto;
                    }
                }
            }
            return IvaInscripto;
        }

        /// <summary>
        /// Selection is by the product's Iva flag rather than its rate. Condition 2 applies the
        /// sale rate for non-registered buyers, condition 7 uses PjeIvaNoInscripto as the
        /// percentage, and any other condition gives zero.
        /// </summary>
        public double MontosIvaNoInscriptos(Negocios.Venta pVentaActual)
        {
            // Under condition 7 the previous item's amount, still in mMontoIvaNoInscripto, is
            // added to the base, so amounts compound: two lines of 100 at 10.5 give 10.5, then
            // (100 + 10.5) × 0.105 = 11.6025, rounded to 11.6, for a total of 22.1; condition 2
            // would give 21.
            double IvaIno = 0;
            double ParcialIno = 0;
            mMontoIvaNoInscripto = 0;
            foreach (ItemVenta item in Items)
            {
                if (item.Producto.Iva == true)
                {
                    ParcialIno = Math.Round(item.Producto.Cantidad * item.Producto.Precio * (1 - (item.Producto.PjeDescuento / 100)), 2);
                    if (pVentaActual.CondicionIva == 2)
                        mMontoIvaNoInscripto = Math.Round(ParcialIno * pVentaActual.PjeIvaNoInscripto / 100, 2);
                    else if (pVentaActual.CondicionIva == 7)
                        mMontoIvaNoInscripto = Math.Round((ParcialIno + mMontoIvaNoInscripto) * pVentaActual.PjeIvaNoInscripto / 100, 2);
                    else
                        mMontoIvaNoInscripto = 0;
                    IvaIno += MontoIvaNoInscripto;
                }
            }
            return IvaIno;
        }


        /// <summary>
        /// Agrega un ítem.
        /// </summary>
        /// <param name="item">Ítem.</param>
        public void AgregarItem(ItemVenta item)
        {
            // Rejects a null item or one without a Producto, because the total methods read
            // item.Producto on every line; duplicates are not checked, so the same product can
            // appear on several lines.
            if (item == null || item.Producto == null) { throw new System.ArgumentException("El ítem es inválido."); }

            this.Items.Add(item);
        }

        public void EditarItem(ItemVenta item)
        {
            // Matches by comparing item.Codigo as text with each line's Producto.Id and updates
            // every matching line, not just the first; with no match nothing changes. The counter
            // i supplies the position foreach lacks, and only product properties change, so the
            // list itself is not altered while it is enumerated.
            int i = 0;
            foreach (ItemVenta itemEditar in Items)
            {
                if (item.Codigo.ToString() == itemEditar.Producto.Id)
                {
                    this.Items[i].Producto.Cantidad = item.Cantidad;
                    // The new price adds the VAT percentage of the incoming product: 100 with
                    // PjeIva 21 becomes 100 × 121 / 100 = 121, which Producto then rounds to two
                    // decimals.
                    this.Items[i].Producto.Precio = item.Producto.Precio * ((100 + item.Producto.PjeIva) / 100.0);
                }
                i++;
            }
        }
        /// <summary>
        /// Each Venta creates its own BaseDeDatos for the database helpers below.
        /// </summary>
        BaseDeDatos objBD = new BaseDeDatos();
        public double SetPjeIva()
        {
            string sql;
            double iva = 0;
            // Reads PjeIva, rounded to two decimals by SQLite, from the variables table. The
            // filtered array only tells whether any row exists; with several rows the loop leaves
            // the last one's value, and with none the result is 0. The value is returned, not
            // stored in the PjeIva property.
            sql = "select round(PjeIva,2)as PjeIva from variables";
            DataTable dbRegistros = objBD.GetDTLite(sql);
            DataRow[] result = dbRegistros.Select(null, null, DataViewRowState.CurrentRows);
            if (result.Length > 0)
            {
                foreach (DataRow row in dbRegistros.Rows)
                {
                    iva = Convert.ToDouble(row["PjeIva"]);
                }
            }
            return iva;
        }
        public double SetPjeIvaInscripto()
        {
            string sql;
            double ivainscripto = 0;
            // Same pattern as SetPjeIva for PjeIvaInscripto: the last row wins, no rows gives 0,
            // and nothing is stored on the sale.
            sql = "select round(PjeIvaInscripto,2)as PjeIvaInscripto from variables";
            DataTable dbRegistros = objBD.GetDTLite(sql);
            DataRow[] result = dbRegistros.Select(null, null, DataViewRowState.CurrentRows);
            if (result.Length > 0)
            {
                foreach (DataRow row in dbRegistros.Rows)
                {
                    ivainscripto = Convert.ToDouble(row["PjeIvaInscripto"]);
                }
            }
            return ivainscripto;
        }

        public void SetNuevaNumeracion(decimal numeracionnueva, long ventaId)
        {
            string sql;
            // Writes the new number onto the ventaspedidos row with id ventaId by placing both
            // values in the statement text; this object's Numero is not changed.
            sql = "update ventaspedidos set numero=" + numeracionnueva + " where id=" + ventaId + "";
            objBD.SQLExecuteLite(sql);
        }
        private string mMySqlId;

        public string MySqlId
        {
            get { return mMySqlId; }
            set { mMySqlId = value; }
        }
        private int mSesiones;

        public int Sesiones
        {
            get { return mSesiones; }
            set { mSesiones = value; }
        }
        private string mObservaciones;

        public string Observaciones
        {
            get { return mObservaciones; }
            set { mObservaciones = value; }
        }
        private string mCae;

        public string Cae
        {
            get { return mCae; }
            set { mCae = value; }
        }
    }
}
