/*
 * Holds one product line of a sale: catalog data such as id, name, barcode and cost, plus the sold
 * quantity, discount and VAT percentages and a stock figure. Precio and Importe round to two
 * decimals whenever they are set; the other properties store values as given.
 */
using System;

namespace Kiosco.Negocios
{
    public class Producto
    {
    	
    	/// <summary>
    	/// Assigns through the properties, so precio and importe are rounded here too. PuntoPedido,
    	/// ProveedorId, UnidadesBulto, RubroId, StockMinimo, StockPedido and Activo are not
    	/// parameters and stay 0 until set.
    	/// </summary>
    	public Producto(string ArticuloId, string nombre, double precio, string codigobarra, bool iva,double costo,double cantidad,bool sepesa, double stock, double pjeDescuento, double importe, double pjeIva)
    	{
    		this.Id = ArticuloId;
    		this.Precio = precio;
    		this.Nombre = nombre;
            this.CodigoBarra = codigobarra;
            this.Iva = iva;
            this.Costo = costo;
            this.Cantidad = cantidad;
            this.SePesa = sepesa;
            this.Stock = stock;
            this.PjeDescuento = pjeDescuento;
            this.Importe = importe;
            this.PjeIva = pjeIva;
    	}

        private double precio;
        public double Precio
        {
            get { return this.precio; }
            // Math.Round with two digits uses round-half-to-even by default, so 3.14159 is stored
            // as 3.14; every reader of Precio, including the totals in Venta, sees the rounded
            // value.
            set { this.precio = Math.Round(value, 2); }
        }

        private double mImporte;
        public double Importe
        {
            get { return this.mImporte; }
            // Same two-decimal rounding as Precio.
            set { this.mImporte = Math.Round(value, 2); }
        }

        private double mCantidad;
        public double Cantidad
        {
            get { return this.mCantidad; }
            // Not rounded; fractional values are kept as given, and Venta multiplies this directly
            // by Precio and by Costo.
            set { this.mCantidad = value; }
        }
        private string mId;
        public string Id
        {
            get { return mId; }
            set { mId = value; }
        }

        private string mNombre;
        public string Nombre
        {
            get { return mNombre; }
            set { mNombre = value; }
        }

        private int mPuntoPedido;
        public int PuntoPedido
        {
            get { return mPuntoPedido; }
            set { mPuntoPedido = value; }
        }

        private int mProveedorId;
        public int ProveedorId
        {
            get { return mProveedorId; }
            set { mProveedorId = value; }
        }

        private int mUnidadesBulto;
        public int UnidadesBulto
        {
            get { return mUnidadesBulto; }
            set { mUnidadesBulto = value; }
        }

        private int mRubroId;
        public int RubroId
        {
            get { return mRubroId; }
            set { mRubroId = value; }
        }

        private double mStock;
        public double Stock
        {
            get { return mStock; }
            set { mStock = value; }
        }

        private int mStockMinimo;
        public int StockMinimo
        {
            get { return mStockMinimo; }
            set { mStockMinimo = value; }
        }

        private int mStockPedido;
        public int StockPedido
        {
            get { return mStockPedido; }
            set { mStockPedido = value; }
        }

        private int mActivo;
        public int Activo
        {
            get { return mActivo; }
            set { mActivo = value; }
        }

        private double mCosto;
        public double Costo
        {
            get { return mCosto; }
            set { mCosto = value; }
        }

        private string mCodigoBarra;
        public string CodigoBarra
        {
            get { return mCodigoBarra; }
            set { mCodigoBarra = value; }
        }

        private bool mIva;
        /// <summary>
        /// A flag separate from PjeIva: Venta.MontosIvaNoInscriptos selects items by this flag,
        /// while the other tax totals test PjeIva.
        /// </summary>
        public bool Iva
        {
            get { return mIva; }
            set { mIva = value; }
        }

        private bool mSePesa;
        public bool SePesa
        {
            get { return mSePesa; }
            set { mSePesa = value; }
        }

        private double mPjeDescuento;
        public double PjeDescuento
        {
            get { return mPjeDescuento; }
            // A percentage: Venta multiplies line amounts by (1 - PjeDescuento / 100), so 10
            // removes a tenth.
            set { mPjeDescuento = value; }
        }
        private double mPjeIva;
        public double PjeIva
        {
            get { return mPjeIva; }
            // Zero marks the product as exempt in Venta's totals and any other value makes it
            // taxed; MontosIvaInscriptos takes this percentage of the line amount.
            set { mPjeIva = value; }
        }
    }
}
