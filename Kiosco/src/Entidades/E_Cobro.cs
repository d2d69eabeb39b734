using System;

namespace Kiosco.Negocios
{
    /// <summary>
    /// Fila de la tabla Cobros: el recibo con lo pagado en pesos y las percepciones.
    /// </summary>
    public class E_Cobro
    {
        public int Id { get; set; }
        public long Numero { get; set; }
        public int ClienteId { get; set; }
        public int UsuarioId { get; set; }
        public int CajaRegistroId { get; set; }
        public DateTime FechaComprobante { get; set; }
        public DateTime FechaRegistro { get; set; }
        public DateTime FechaVencimiento { get; set; }
        public string FechaBorrado { get; set; }
        public double Importe { get; set; }
        public double Pesos { get; set; }
        public double Percepciones { get; set; }
        public double Saldo { get; set; }
        public string Observaciones { get; set; }
    }
}
