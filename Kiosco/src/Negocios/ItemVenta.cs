/*
 * Models one sale line and computes its amounts for a given Venta. The totals read Precio,
 * Cantidad, PjeDescuento and PjeIva from the attached Producto, not from the line's own quantity
 * and price fields.
 */
using System;

namespace Kiosco.Negocios
{
    public class ItemVenta
    {
        private string mCodigo;
        private Producto producto;
        private double mCantidad;
        private double mPrecio;
        private double mpjeDescuento;
        private string mNombre;
        private string mMarca;

        public ItemVenta(Producto producto, double cantidad, double precio, double pjedescuento)
            : this("0", producto, cantidad, precio, pjedescuento)
        {
        }

        public ItemVenta(string codigo, Producto producto, double cantidad, double precio, double pjedescuento)
        {
            mCodigo = codigo;
            // Assigned through the property, so a null product throws ArgumentException during
            // construction.
            Producto = producto;
            Cantidad = cantidad;
            mPrecio = precio;
            mpjeDescuento = pjedescuento;
        }

        public string Nombre
        {
            get { return mNombre; }
            internal set { mNombre = value; }
        }

        public string Codigo
        {
            get { return mCodigo; }
            internal set { mCodigo = value; }
        }

        public string Marca
        {
            get { return mMarca; }
            internal set { mMarca = value; }
        }

        public Producto Producto
        {
            get { return producto; }
            set
            {
                if (value == null)
                    throw new ArgumentException("El producto no puede ser nulo.");
                producto = value;
            }
        }

        public double Cantidad
        {
            get { return mCantidad; }
            set { mCantidad = value; }
        }

        /// <summary>
        /// Example: product price 100, quantity 2 and discount 10 give a subtotal of 180.
        /// Formulario "B" returns 180, while any other form adds PjeIva, so 21 gives 217.8.
        /// ComprobanteTipo 2 turns these into -180 and -217.8.
        /// </summary>
        public double CalcularTotal(Venta mVenta)
        {
            // A credit note (ComprobanteTipo 2) negates the price used here, not the product's.
            double precio = Math.Round(Producto.Precio, 3);
            if (mVenta.ComprobanteTipo == 2)
                precio = precio * -1d;

            double subtotal = precio * Producto.Cantidad * (1d - producto.PjeDescuento / 100d);

            if (mVenta.Formulario == "B")
                return Math.Round(subtotal, 2);

            return Math.Round(subtotal * (1d + producto.PjeIva / 100d), 2);
        }

        public double CalcularNetoTotal(Venta mVenta)
        {
            double precio;

            // For form "B" the stored price is treated as including IVA and reduced to net: 121
            // with PjeIva 21 gives 100.
            if (mVenta.Formulario == "B")
                precio = Math.Round(producto.Precio / (1d + producto.PjeIva / 100d), 2);
            else
                precio = Math.Round(producto.Precio, 2);

            return Math.Round(precio * Producto.Cantidad * (1d - producto.PjeDescuento / 100d), 2);
        }

        /// <summary>
        /// Returns the amount removed by the sale's PjeBonificacion: a gross of 200 with 5 gives
        /// 10. No rounding is applied.
        /// </summary>
        public double CalcularBonificacionTotal(Venta mVenta)
        {
            double bruto = producto.Precio * Producto.Cantidad;
            return bruto - bruto * (1d - mVenta.PjeBonificacion / 100d);
        }
    }
}
