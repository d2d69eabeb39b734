// Sustituto de la biblioteca MetroFramework: MetroStyleManager cambia el color de su
// Owner al fijar Style; MetroStyleExtender no hace nada.
using System.ComponentModel;
using System.Windows.Forms;
using MetroFramework.Forms;

namespace MetroFramework.Components
{
    public class MetroStyleManager : Component, ISupportInitialize
    {
        MetroColorStyle estilo;

        public MetroStyleManager(IContainer contenedor)
        {
            contenedor.Add(this);
        }

        public ContainerControl Owner { get; set; }

        public MetroColorStyle Style
        {
            get { return estilo; }
            set
            {
                estilo = value;
                MetroForm form = Owner as MetroForm;
                // Only a MetroForm owner receives the style; unlike MetroFramework, this stub
                // leaves the owner's child controls unchanged.
                if (form != null) form.Style = value;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class MetroStyleExtender : Component
    {
        public MetroStyleExtender(IContainer contenedor)
        {
            contenedor.Add(this);
        }
    }
}
