/*
 * Maintains the VentasIva table in SQLite as a per-period VAT sales listing. Generar rebuilds one
 * month by deleting its rows and copying qualifying sales from Ventaspedidos. ExistePeriodo tells
 * whether a month has rows, and GetPeriodo reads back a month or a whole year. Each builds a
 * half-open range from the first day of the period to the first day of the next.
 */
using System;
using System.Data;
namespace Kiosco.Negocios
{
    public class VentasIva
    {
        BaseDeDatos objBD = new BaseDeDatos();

        /// <summary>
        /// Shared by GetPeriodo and ExistePeriodo, so it holds the last query either one built.
        /// </summary>
        string sql = "";
        public DataTable GetPeriodo(DateTime Periodo, bool blnMes, int lngclienteId)
        {
            DateTime FechaFrom;
            DateTime FechaTo;
            if (blnMes == true)
            {
                // Replaces the day in the culture's date string with 01 by dropping its first
                // three characters, so it assumes a day-first format with a two-digit day; any
                // time part left in the string is ignored by the later yyyy-MM-dd 00:00:00
                // formatting.
                FechaFrom = Convert.ToDateTime("01/" + Periodo.ToString().Substring(3));
                FechaTo = FechaFrom.AddMonths(1);
            }
            else
            {
                // With blnMes false the range is the whole calendar year of Periodo; 01/01 parses
                // the same whichever of day or month comes first.
                FechaFrom = Convert.ToDateTime("01" + "/" + "01" + "/" + Periodo.Year.ToString());
                FechaTo = FechaFrom.AddYears(1);
            }

            // The bounds go in as yyyy-MM-dd 00:00:00, as Generar writes them, because the comparison
            // in SQLite is textual.
            sql = "Select * from VentasIva where Fecha >='" + FechaFrom.ToString("yyyy-MM-dd 00:00:00") + "' and Fecha < '" + FechaTo.ToString("yyyy-MM-dd 00:00:00") + "'  order by fecha, clienteid";
            return objBD.GetDTLite(sql);



        }
        public bool ExistePeriodo(DateTime Periodo)
        {
            DateTime FechaFrom = Convert.ToDateTime("01/" + Periodo.ToString().Substring(3));
            DateTime FechaTo = FechaFrom.AddMonths(1);
            DataRow[] result;
            sql = "Select count(*) from VentasIva where Fecha >='" + FechaFrom.ToString("yyyy-MM-dd 00:00:00") + "' and Fecha < '" + FechaTo.ToString("yyyy-MM-dd 00:00:00") + "'";
            result = objBD.GetDTLite(sql).Select();
            // count(*) returns one row, so the length check is only a guard and the answer rests
            // on the count being above zero.
            if (result.Length > 0 && Convert.ToInt64(result[0][0]) > 0)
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
            DateTime FechaFrom;
            DateTime FechaTo;
            string SqlCadena = "";
            string vDesde = "";
            string vHasta = "";

            FechaFrom = Convert.ToDateTime("01/" + Periodo.ToString().Substring(3));
            FechaTo = FechaFrom.AddMonths(1);


            // Each bound is split into day, month and year and reassembled as 'yyyy-MM-dd
            // 00:00:00', quotes included, so the same strings fit into both statements.
            string fecha1 = FechaFrom.ToString("dd/MM/yyyy");
            string[] fecha1Separada = fecha1.Split('/');
            string fecha2 = FechaTo.ToString("dd/MM/yyyy");
            string[] fecha2Separada = fecha2.Split('/');
            vDesde = "'" + fecha1Separada[2] + "-" + fecha1Separada[1] + "-" + fecha1Separada[0] + " 00:00:00'";
            vHasta = "'" + fecha2Separada[2] + "-" + fecha2Separada[1] + "-" + fecha2Separada[0] + " 00:00:00'";

            // Deleting the month first makes Generar repeatable: running it twice for one month
            // leaves a single set of rows rather than duplicates.
            SqlCadena = "Delete from VentasIva where Fecha >= " + vDesde + " and Fecha < " + vHasta + " ";
            objBD.SQLExecuteLite(SqlCadena);


            // Voucher type 3 is excluded, and each sale gives one row.
            SqlCadena = @"INSERT INTO Ventasiva  (fecha,num_cpbte,tipo,num_cpbte,clienteid,cuit,neto,iva,iva_recar,concnograv,op_exen,percepcion,deb_fiscal,total)
            SELECT 
            fechacomprobante as fecha ,
            c.numero as num_cpbte,
            cd.nombre,
            c.formulario,
            
            p.id,
            p.cuit,
            c.montogravado as neto,
            montoivainscripto as iva,
            0 as iva_recar,
            0 as concnograv,
            montoexento as op_exen,
            0 as percepcion,
            montogravado as deb_fiscal,
            round(c.total,2) as total
            FROM Ventaspedidos c
            inner join comprobantesdocumentos cd on cd.id=c.comprobantetipo
            inner join clientes p on p.id=c.clienteid 
            where fechacomprobante >= " + vDesde + " and fechacomprobante < " + vHasta + " and comprobantetipo<> 3 group by c.id";
            // The inner joins drop sales whose comprobantetipo has no comprobantesdocumentos row
            // or whose clienteid has no clientes row.
            objBD.SQLExecuteLite(SqlCadena);
        }

    }
}
