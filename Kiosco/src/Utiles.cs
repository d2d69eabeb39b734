/*
 * Holds general helpers: a check of whether a value's text parses as a number, and a nested
 * shopping-cart item that stores one line's data without any logic.
 */
using System;

namespace Kiosco
{
    public class Utiles
    {
        /// <summary>
        /// Parses value.ToString() with NumberStyles.Any under the current culture, so currency
        /// symbols, thousands separators, parentheses and exponents are accepted; for example
        /// "(1,234.5)" parses under an en-US culture. A null value throws NullReferenceException
        /// from ToString, and only FormatException maps to false.
        /// </summary>
        public bool isNumeric(object value)
        {
            try
            {
                Double.Parse(value.ToString(), System.Globalization.NumberStyles.Any);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        #region "ShopingCart Class"
        /// <summary>
        /// Plain data holder: Precio is a double while Descuento is a decimal. The DateTime fields
        /// stay at DateTime.MinValue until set.
        /// </summary>
        public class CShoppingCartItem
        {
            private double mID;
            private string mNombre;
            private double mPrecio;
            private int mCantidad;
            private decimal mDescuento;
            private DateTime mVencimiento;
            private string mLote;
            private DateTime mFechaBaja;
            private string mSector;

            public decimal Descuento
            {
                get { return mDescuento; }
                set { mDescuento = value; }
            }

            public double ID
            {
                get { return mID; }
                set { mID = value; }
            }

            public string Nombre
            {
                get { return mNombre; }
                set { mNombre = value; }
            }

            public double Precio
            {
                get { return mPrecio; }
                set { mPrecio = value; }
            }

            public int Cantidad
            {
                get { return mCantidad; }
                set { mCantidad = value; }
            }

            public string Lote
            {
                get { return mLote; }
                set { mLote = value; }
            }

            public string Sector
            {
                get { return mSector; }
                set { mSector = value; }
            }

            public DateTime Vencimiento
            {
                get { return mVencimiento; }
                set { mVencimiento = value; }
            }

            public DateTime FechaBaja
            {
                get { return mFechaBaja; }
                set { mFechaBaja = value; }
            }
        }
        #endregion
    }
}
