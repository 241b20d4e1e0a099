/*
 * These are data shapes for saved grid layouts: a named table holds named grids, and each grid
 * lists its columns with field name, position and width.
 */
using System.Collections.Generic;

namespace ETS_BusinessModel.Classes
{
    public class DTableLayout
    {
        public string Name;
        public List<DGridLayout> GridViews;
    }

    public class DGridLayout
    {
        public string Name;
        public List<DTableColumnLayout> Columns;
    }

    public class DTableColumnLayout
    {
        public string Name;
        public string FieldName;
        public int Position;
        public int Width;
    }
}
