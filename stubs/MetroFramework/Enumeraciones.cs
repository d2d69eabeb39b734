// Sustituto de la biblioteca MetroFramework: los estilos de color y tamaños que nombran
// Form2 y su diseñador, y el color con que se pinta cada estilo.
using System.Drawing;

namespace MetroFramework
{
    public enum MetroColorStyle
    {
        Default, Black, White, Silver, Blue, Green, Lime, Teal, Orange, Brown, Pink, Magenta, Purple, Red, Yellow
    }

    public enum MetroTileTextSize { Small, Medium, Tall }

    public enum MetroButtonSize { Small, Medium, Tall }

    internal static class MetroColores
    {
        static readonly Color[] colores =
        {
            Color.FromArgb(0, 174, 219), Color.FromArgb(0, 0, 0), Color.FromArgb(255, 255, 255), Color.FromArgb(85, 85, 85),
            Color.FromArgb(0, 174, 219), Color.FromArgb(0, 177, 89), Color.FromArgb(142, 188, 0), Color.FromArgb(0, 170, 173),
            Color.FromArgb(243, 119, 53), Color.FromArgb(165, 81, 0), Color.FromArgb(231, 113, 189), Color.FromArgb(255, 0, 148),
            Color.FromArgb(124, 65, 153), Color.FromArgb(209, 17, 65), Color.FromArgb(255, 196, 37)
        };

        public static Color De(MetroColorStyle estilo)
        {
            return colores[(int)estilo];
        }
    }
}

namespace MetroFramework.Forms
{
    public enum MetroFormBorderStyle { None, FixedSingle }

    public enum MetroFormShadowType { None, Flat, DropShadow, SystemShadow, AeroShadow }
}
