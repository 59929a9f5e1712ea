using System;

namespace SFCcardParser
{
    /// <summary>
    /// One row of the history grid. The public properties are the grid's columns in this order
    /// (column 0 Application, column 9 Private); the line names and the index are kept as fields so
    /// that they make no columns.
    /// </summary>
    public class ShowData090F
    {
        private string _inLineName = string.Empty;
        private string _outLineName = string.Empty;
        private int _historyIndex = -1;

        public bool Application { get; set; }
        public string UseDateTime { get; set; }
        public string InCompanyName { get; set; }
        public string InStationName { get; set; }
        public string OutCompanyName { get; set; }
        public string OutStationName { get; set; }
        public bool EnableChargeCalc { get; set; }
        public int Charge { get; set; }
        public int RemainingAmount { get; set; }
        public bool Private { get; set; }

        public ShowData090F()
        {
            UseDateTime = string.Empty;
            InCompanyName = string.Empty;
            InStationName = string.Empty;
            OutCompanyName = string.Empty;
            OutStationName = string.Empty;
        }

        public void SetData(
              string inStation, string inLine, string inCompany
            , string outStation, string outLine, string outCompany
            , int index)
        {
            InStationName = inStation;
            _inLineName = inLine;
            InCompanyName = inCompany;
            OutStationName = outStation;
            _outLineName = outLine;
            OutCompanyName = outCompany;
            _historyIndex = index;
        }

        /// <summary>
        /// Replaces the entry and/or the exit company name by its short name, where the table has one.
        /// </summary>
        public void SetAbbreCompanyName(bool entry, bool exit)
        {
            if (entry)
            {
                Tuple<bool, string> abbrIn = AbbrevationCompany.GetAbbrCompanyName(InCompanyName);
                if (abbrIn.Item1)
                {
                    InCompanyName = abbrIn.Item2;
                }
            }

            if (exit)
            {
                Tuple<bool, string> abbrOut = AbbrevationCompany.GetAbbrCompanyName(OutCompanyName);
                if (abbrOut.Item1)
                {
                    OutCompanyName = abbrOut.Item2;
                }
            }
        }
    }
}
