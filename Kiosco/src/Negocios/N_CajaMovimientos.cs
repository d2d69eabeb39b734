/*
 * Forwards cash-register operations to a fresh D_CajaMovimientos on each call. It covers reading
 * the movement detail of a register, opening a register for a user, and recording or cancelling a
 * movement tied to a voucher. No method here keeps state of its own.
 */
using Kiosco.Datos;
using System;
using System.Data.SQLite;

namespace Kiosco.Negocios
{
    public class N_CajaMovimientos
    {
        private D_Manager objBD = new D_Manager();
     

        public System.Data.DataTable GetDetalle(int CajaRegistroId, bool CajaCentral)
        {
            Kiosco.Datos.D_CajaMovimientos datos = new Kiosco.Datos.D_CajaMovimientos();
            return datos.GetDetalle(CajaRegistroId, CajaCentral);

        }
        public void Abrecaja(int CajaId, int Usuarioid)
        {
            Kiosco.Datos.D_CajaMovimientos datos = new Kiosco.Datos.D_CajaMovimientos();

            datos.AbreCaja(CajaId, Usuarioid);


        }

        /// <summary>
        /// Arguments go through in the same order; any exception is thrown again as it is, without
        /// wrapping.
        /// </summary>
        public void RegistrarMovimiento(double pComprobanteId, int pComprobanteTipo, int pDocumentoTipo, int pDocumentoId, DateTime pFecha, double pImporte, bool pIngreso, int pCajaRegistroId)
        {
            try
            {
                Kiosco.Datos.D_CajaMovimientos datos = new Kiosco.Datos.D_CajaMovimientos();
                datos.RegistrarMovimiento(pComprobanteId, pComprobanteTipo, pDocumentoTipo, pDocumentoId, pFecha, pImporte, pIngreso,pCajaRegistroId);
                
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }
        /// <summary>
        /// The movement is identified only by voucher id and voucher type.
        /// </summary>
        public void AnularMovimiento(double pComprobanteID, int pComprobanteTipo)
        {
            try
            {
                Kiosco.Datos.D_CajaMovimientos datos = new Kiosco.Datos.D_CajaMovimientos();
                datos.AnularMovimiento(pComprobanteID, pComprobanteTipo);

            }
            catch (Exception ex)
            {

                throw ex;
            }

        }
    }
}
