using System;

namespace SFCcardParser
{
    /// <summary>
    /// Base of the 16-byte record classes: the raw record, its display strings and the error state
    /// that construction and parsing leave.
    /// </summary>
    public class HistoryBase
    {
        protected byte[] _rawData = null;

        private bool _iniError = false;
        private string _errorMessage = string.Empty;

        public string RawDataShow { get; protected set; }
        public string RawDataShow_CSVType { get; protected set; }
        public bool IniError { get { return _iniError; } }
        public string ErrorMessage { get { return _errorMessage; } }

        protected void SetIniError(bool error)
        {
            _iniError = error;
        }

        protected void SetIniError_Exp(string message)
        {
            _iniError = true;
            _errorMessage = message;
        }

        protected void SetParsError_ExpMessage(string message)
        {
            _errorMessage = message;
        }
    }
}
