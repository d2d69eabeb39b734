using System.Windows.Forms;

namespace zenviBex
{
    /// <summary>
    /// Ventana de alerta: se abre una a la vez, y Form2 cierra la que esté abierta antes de actualizar.
    /// </summary>
    public class frmAlerta : Form
    {
        public static frmAlerta InstanciaActiva;

        public static bool HayInstancia
        {
            get { return InstanciaActiva != null; }
        }

        public frmAlerta()
        {
            InstanciaActiva = this;
        }

        public void Cerrar()
        {
            InstanciaActiva = null;
            Close();
        }
    }
}
