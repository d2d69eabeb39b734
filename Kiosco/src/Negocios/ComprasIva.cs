/*
 * Rebuilds and reads a monthly VAT purchases ledger held in the ComprasIva table. Generar deletes
 * a month's ledger rows and refills them from compras joined with comprobantesdocumentos and
 * proveedores, so running it again for the same month replaces the rows instead of duplicating
 * them. GetPeriodo reads back a month or a whole year, and ExistePeriodo tells whether a month
 * already has rows. Each period starts on the first day of the month of the given date and ends,
 * exclusively, at the next month or year, compared as 'yyyy-MM-dd 00:00:00' text.
 */
using System;
using System.Data;

namespace Kiosco.Negocios
{
    public class ComprasIva
    {

        /// <summary>
        /// Every query goes through this single BaseDeDatos instance, with GetDTLite for reads and
        /// SQLExecuteLite for writes.
        /// </summary>
        private BaseDeDatos objBD = new BaseDeDatos();

        //==========================================================================
        // LOS EGRESOS EN CUENTA CORRIENTE (TIPO 3) NO SE MUESTRAN EN EL LIBRO DE IVA

        private string sql = "";

        /// <summary>
        /// Returns ledger rows sorted by date and then supplier. With blnMes true the range is the
        /// month of Periodo, otherwise the calendar year of Periodo.
        /// </summary>
        public DataTable GetPeriodo(DateTime Periodo, bool blnMes, int lngProveedorId)
        {
            DateTime dtpDesde;
            DateTime dtpHasta;
            if (blnMes)
            {
                // Keeps the text after the first three characters of the date's default string, so
                // it needs a day-first format with a two-digit day. The 15th of March becomes
                // "01/03/...", and the range runs from March 1 up to but not including April 1.
                dtpDesde = Convert.ToDateTime("01/" + Periodo.ToString().Substring(3));
                dtpHasta = dtpDesde.AddMonths(1);
            }
            else
            {
                dtpDesde = Convert.ToDateTime("01/01/" + Periodo.Year.ToString());
                dtpHasta = dtpDesde.AddYears(1);
            }
            // The strict less-than on the upper bound keeps the first day of the following period
            // out of the result.
            sql = "Select * from ComprasIva where Fecha >='" + dtpDesde.ToString("yyyy-MM-dd 00:00:00") + "' and Fecha < '" + dtpHasta.ToString("yyyy-MM-dd 00:00:00") + "'  order by fecha, proveedorid";
            return objBD.GetDTLite(sql);
        }

        public bool ExistePeriodo(DateTime Periodo)
        {
            DateTime dtpDesde = Convert.ToDateTime("01/" + Periodo.ToString().Substring(3));
            DateTime dtpHasta = dtpDesde.AddMonths(1);
            sql = "Select count(*) from ComprasIva where Fecha >='" + dtpDesde.ToString("yyyy-MM-dd 00:00:00") + "' and Fecha < '" + dtpHasta.ToString("yyyy-MM-dd 00:00:00") + "'";
            DataRow[] dr = objBD.GetDTLite(sql).Select();
            // The count(*) query gives one row, and the method returns true only when that count
            // is above zero.
            if (dr.Length > 0 && Convert.ToInt64(dr[0][0]) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
            
        }


        public void Generar(DateTime Periodo)
        {
            DateTime dtpDesde;
            DateTime dtpHasta;

            string sqlCadena = "";
            string fechadesde = "";
            string fechahasta = "";

            dtpDesde = Convert.ToDateTime("01/" + Periodo.ToString().Substring(3));
            dtpHasta = dtpDesde.AddMonths(1);

            // Splits the date into day, month and year so the parts can be rearranged into
            // year-month-day text for the SQL literals.
            string[] desde = dtpDesde.ToString("dd/MM/yyyy").Split('/');
            string[] hasta = dtpHasta.ToString("dd/MM/yyyy").Split('/');
            fechadesde = "'" + desde[2] + "-" + desde[1] + "-" + desde[0] + " 00:00:00'";
            fechahasta = "'" + hasta[2] + "-" + hasta[1] + "-" + hasta[0] + " 00:00:00'";

            // Borrar Compras del periodo
            sqlCadena = "Delete from ComprasIva where Fecha >= " + fechadesde + " and Fecha < " + fechahasta + " ";
            // Deleting the month before inserting is what lets a month be regenerated without
            // leaving duplicate rows.
            objBD.SQLExecuteLite(sqlCadena);
            // Agrego las Compras del nuevo Periodo

            sqlCadena = "INSERT INTO Comprasiva " +
                    " (fecha,cpbte,tipo,num_cpbte,proveedorid,cuit,neto,iva,iva_recar,concnograv,op_exen,percepcion,cred_fisca,total)" +
                    " SELECT " +
                    "fechacomprobante as fecha ," +
                    "cd.nombre," +
                    "c.formulario," +
                    "c.numero as num_cpbte," +
                    "p.id," +
                    "p.cuit," +
                    "c.montogravado as neto," +
                    "montoivainscripto as iva," +
                    "0 as iva_recar," +
                    "montonogravado," +
                    "montoexento as op_exen," +
                    "percingbrutos as percepcion," +
                    "montogravado as cred_fisca," +
                    "round(c.total,2) as total" +
                    " FROM compras c" +
                    " inner join comprobantesdocumentos cd on cd.id=c.comprobantetipo" +
                    " inner join proveedores p on p.id=c.proveedorid " +
                    " where fechacomprobante >= " + fechadesde + " and fechacomprobante < " + fechahasta +
                    " and comprobantetipo<> 3 group by c.id" ;
                    
                    
            // Copies each purchase of the month along with its voucher name and the supplier's
            // CUIT. cred_fisca repeats the taxed amount, iva_recar is always 0, the total is
            // rounded to two decimals, and group by c.id keeps one row per purchase.
            objBD.SQLExecuteLite(sqlCadena);
        }

    }
}
