// Stand-in for Syncfusion.Windows.Forms.Grid.GridBaseStyle and GridBaseStylesMap (Syncfusion
// Essential Studio): named styles ("Header", "Standard", ...) that cells take their look from.
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridBaseStyle
    {
        public string Name { get; set; }
        public GridStyleInfo StyleInfo { get; } = new GridStyleInfo();
    }

    public class GridBaseStylesMap
    {
        private readonly Dictionary<string, GridBaseStyle> _styles = new Dictionary<string, GridBaseStyle>();

        public void AddRange(GridBaseStyle[] styles)
        {
            foreach (GridBaseStyle s in styles)
                _styles[s.Name] = s;
        }

        public GridBaseStyle this[string name]
        {
            get { GridBaseStyle s; return _styles.TryGetValue(name ?? "", out s) ? s : null; }
        }
    }
}
