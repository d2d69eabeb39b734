using System;
using System.Data;

namespace Kiosco.Datos
{
    /// <summary>
    /// Apertura de cajas y movimientos de cada registro de caja. Un ingreso se guarda positivo y un
    /// egreso negativo, así sum(Importe) de los movimientos no borrados es el saldo.
    /// </summary>
    public class D_CajaMovimientos
    {
        /// <summary>
        /// Los movimientos vigentes del registro; con CajaCentral, los de todos los registros de las
        /// cajas centrales.
        /// </summary>
        public DataTable GetDetalle(int CajaRegistroId, bool CajaCentral)
        {
            string sql = @"select cm.Id, cm.Fecha, cm.ComprobanteTipo, cd.Abreviacion as Comprobante, cm.ComprobanteId, cm.Importe, cm.CajaRegistroId
                from CajaMovimientos cm
                left join ComprobantesDocumentos cd on cd.Id = cm.ComprobanteTipo
                where cm.Borrado = 0 and (cm.CajaRegistroId = @CajaRegistroId or (@CajaCentral = 1 and cm.CajaRegistroId in
                    (select cr.Id from CajaRegistro cr inner join Cajas c on c.Id = cr.CajaId where c.CajaCentral = 1)))
                order by cm.Id";
            return D_Entidades.Tabla(sql, new { CajaRegistroId = CajaRegistroId, CajaCentral = CajaCentral ? 1 : 0 });
        }

        /// <summary>
        /// Abre un registro de la caja para el usuario; queda abierto mientras FechaCierre sea '01/01/1900'.
        /// </summary>
        public void AbreCaja(int CajaId, int Usuarioid)
        {
            string sql = @"insert into CajaRegistro (CajaId, UsuarioId, FechaApertura, FechaCierre)
                values (@CajaId, @UsuarioId, @FechaApertura, '01/01/1900')";
            D_Entidades.Ejecutar(sql, new { CajaId = CajaId, UsuarioId = Usuarioid, FechaApertura = DateTime.Now });
        }

        public void RegistrarMovimiento(double pComprobanteId, int pComprobanteTipo, int pDocumentoTipo, int pDocumentoId, DateTime pFecha, double pImporte, bool pIngreso, int pCajaRegistroId)
        {
            string sql = @"insert into CajaMovimientos (CajaRegistroId, ComprobanteId, ComprobanteTipo, DocumentoTipo, DocumentoId, Fecha, Importe)
                values (@CajaRegistroId, @ComprobanteId, @ComprobanteTipo, @DocumentoTipo, @DocumentoId, @Fecha, @Importe)";
            D_Entidades.Ejecutar(sql, new
            {
                CajaRegistroId = pCajaRegistroId,
                ComprobanteId = pComprobanteId,
                ComprobanteTipo = pComprobanteTipo,
                DocumentoTipo = pDocumentoTipo,
                DocumentoId = pDocumentoId,
                Fecha = pFecha,
                Importe = pIngreso ? Math.Abs(pImporte) : -Math.Abs(pImporte)
            });
        }

        public void AnularMovimiento(double pComprobanteID, int pComprobanteTipo)
        {
            D_Entidades.Ejecutar("update CajaMovimientos set Borrado = 1 where ComprobanteId = @ComprobanteId and ComprobanteTipo = @ComprobanteTipo",
                new { ComprobanteId = pComprobanteID, ComprobanteTipo = pComprobanteTipo });
        }

        /// <summary>
        /// Un egreso en el registro de origen y un ingreso en el de destino, ambos con el tipo de
        /// operación intOpcion. Sin registro de destino (0) se toma, de las cajas abiertas recibidas,
        /// la del usuario de destino; con blnCajaCentral el destino es el registro intCajaCentralRegistroId.
        /// </summary>
        public void Transferir(int CajaRegistroIdOrigen, int CajaRegistroIdDestino, int intUsuarioIdDestino, double Pesos,
            DataTable DTCajasAbiertas, int intOpcion, int intTransferenciaDestino, bool blnCajaCentral, int intCajaCentralRegistroId)
        {
            if (blnCajaCentral)
                CajaRegistroIdDestino = intCajaCentralRegistroId;
            if (CajaRegistroIdDestino == 0 && DTCajasAbiertas != null)
            {
                foreach (DataRow fila in DTCajasAbiertas.Select("UsuarioId = " + intUsuarioIdDestino))
                    CajaRegistroIdDestino = Convert.ToInt32(fila["CajaRegistroId"]);
            }
            if (CajaRegistroIdDestino == 0)
                throw new ArgumentException("No hay una caja abierta de destino.");

            DateTime fecha = DateTime.Now;
            RegistrarMovimiento(CajaRegistroIdDestino, intOpcion, 0, intTransferenciaDestino, fecha, Pesos, false, CajaRegistroIdOrigen);
            RegistrarMovimiento(CajaRegistroIdOrigen, intOpcion, 0, intTransferenciaDestino, fecha, Pesos, true, CajaRegistroIdDestino);
        }
    }
}
