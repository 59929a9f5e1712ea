// Stand-in for Microsoft.Office.Interop.Excel: Excel is a host program that can't run here. Only the
// members that the add-in calls; the sheet keeps the values written to it, and a range's Select
// makes it the application's selection.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Application()
        {
            Caption = "Book1 - Excel";
            ActiveSheet = new Worksheet(this);
            Selection = new Range(ActiveSheet, 1, 1);
        }

        public string Caption { get; set; }
        public Worksheet ActiveSheet { get; private set; }
        public Range Selection { get; set; }
    }

    public class Worksheet
    {
        internal Worksheet(Application application)
        {
            Application = application;
            Cells = new Range(this, 1, 1);
        }

        public Application Application { get; private set; }
        public Range Cells { get; private set; }

        /// <summary>The cells written so far, keyed by (row, column).</summary>
        public Dictionary<Tuple<int, int>, object> Values { get; } = new Dictionary<Tuple<int, int>, object>();
    }

    public class Range
    {
        private readonly Worksheet _sheet;
        internal Range(Worksheet sheet, int row, int column)
        {
            _sheet = sheet;
            Row = row;
            Column = column;
        }

        public int Row { get; private set; }
        public int Column { get; private set; }

        /// <summary>Reading gives the cell at (row, column) counted from this range's corner; writing sets its value.</summary>
        public dynamic this[object row, object column]
        {
            get { return new Range(_sheet, Row + Convert.ToInt32(row) - 1, Column + Convert.ToInt32(column) - 1); }
            set { _sheet.Values[Tuple.Create(Row + Convert.ToInt32(row) - 1, Column + Convert.ToInt32(column) - 1)] = value; }
        }

        public Areas Areas { get { return new Areas(new[] { this }); } }

        public object Select()
        {
            _sheet.Application.Selection = this;
            return true;
        }
    }

    public class Areas : IEnumerable
    {
        private readonly IList<Range> _areas;

        internal Areas(IList<Range> areas) { _areas = areas; }

        public IEnumerator GetEnumerator() { return _areas.GetEnumerator(); }
    }
}
