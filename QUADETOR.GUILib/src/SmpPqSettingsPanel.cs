using System.Windows.Forms;
using DevExpress.XtraEditors;
using QUADETOR.Structures.SMP;

namespace QUADETOR.GUILib
{
    /// <summary>
    /// Power quality evaluation settings, edited field by field in a property grid.
    /// </summary>
    public class SmpPqSettingsPanel : XtraUserControl
    {
        private PropertyGrid grid;

        public SmpPqSettingsPanel(SmpPqSettings pqSettings, bool readOnly)
        {
            grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            grid.ToolbarVisible = false;
            // The grid is disabled rather than made read-only: it has no read-only mode.
            grid.Enabled = !readOnly;
            this.Size = new System.Drawing.Size(700, 450);
            this.Controls.Add(grid);
            this.pqSettings = pqSettings;
        }

        public SmpPqSettings pqSettings
        {
            get { return grid.SelectedObject as SmpPqSettings; }
            set { grid.SelectedObject = value; }
        }
    }
}
