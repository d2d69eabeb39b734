// Sustituto de la biblioteca MetroFramework: MetroForm es un Form sin marco, de fondo blanco,
// con una franja superior y un borde del color de su estilo.
using System.Drawing;
using System.Windows.Forms;

namespace MetroFramework.Forms
{
    public class MetroForm : Form
    {
        MetroColorStyle estilo = MetroColorStyle.Blue;

        public MetroForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            BackColor = Color.White;
        }

        public MetroColorStyle Style
        {
            get { return estilo; }
            set { estilo = value; Invalidate(); }
        }

        public bool ApplyImageInvert { get; set; }
        public Padding BackImagePadding { get; set; }
        public int BackMaxSize { get; set; }
        public MetroFormBorderStyle BorderStyle { get; set; }
        public bool Resizable { get; set; }
        public MetroFormShadowType ShadowType { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Color color = MetroColores.De(estilo);
            using (SolidBrush franja = new SolidBrush(color))
                e.Graphics.FillRectangle(franja, 0, 0, Width, 5);
            if (BorderStyle == MetroFormBorderStyle.FixedSingle)
                using (Pen borde = new Pen(color, 2))
                    e.Graphics.DrawRectangle(borde, 1, 1, Width - 2, Height - 2);
        }
    }
}
