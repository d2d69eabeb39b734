// Sustituto de la biblioteca MetroFramework: sus controles, hechos sobre los de WinForms,
// con las propiedades que usan Form2 y su diseñador (el estilo de color solo se guarda).
using System.Windows.Forms;

namespace MetroFramework.Controls
{
    public class MetroProgressBar : ProgressBar
    {
        public new MetroColorStyle Style { get; set; }
    }

    public class MetroProgressSpinner : ProgressBar
    {
        public new MetroColorStyle Style { get; set; }
        public bool UseSelectable { get; set; }
    }

    public class MetroTile : Button
    {
        public Control ActiveControl { get; set; }
        public MetroColorStyle Style { get; set; }
        public MetroTileTextSize TileTextFontSize { get; set; }
        public bool UseSelectable { get; set; }
        public bool UseStyleColors { get; set; }
    }

    public class MetroButton : Button
    {
        public MetroButtonSize FontSize { get; set; }
        public bool UseSelectable { get; set; }
        public bool UseStyleColors { get; set; }
    }

    public class MetroLabel : Label
    {
    }

    public class MetroToggle : CheckBox
    {
        public bool UseSelectable { get; set; }
    }
}
