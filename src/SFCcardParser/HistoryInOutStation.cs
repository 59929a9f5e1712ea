using System;

namespace SFCcardParser
{
    /// <summary>
    /// Decodes one 16-byte block of the ride-history service 090F. Construct it with a 16-byte
    /// array; any other length leaves the init error set and Parse is not attempted.
    /// </summary>
    public class HistoryInOutStation : HistoryBase
    {
        private byte _deviceCode = 0;
        public byte DeviceCode { get { return _deviceCode; } }
        private byte _usage = 0;
        private bool _isAutomaticGate_Usage = false;
        public bool IsAutomaticGate_Usage { get { return _isAutomaticGate_Usage; } }
        private byte[] _yearMonthDate = null;
        private DateTime _useDate;
        public DateTime UseDate { get { return _useDate; } }
        public string UseDate_ShowName { get { return "年月日"; } }
        private byte _stationCodeIn_Line = 0;
        private string _stationCodeIn_Line_Hex = string.Empty;
        public byte StationCodeIn_Line { get { return _stationCodeIn_Line; } }
        public string StationCodeIn_Line_Hex { get { return _stationCodeIn_Line_Hex; } }
        public string StationCodeIn_Line_ShowName { get { return "入場線区コード"; } }
        private byte _stationCodeIn_Station = 0;
        private string _stationCodeIn_Station_Hex = string.Empty;
        public byte StationCodeIn_Station { get { return _stationCodeIn_Station; } }
        public string StationCodeIn_Station_Hex { get { return _stationCodeIn_Station_Hex; } }
        public string StationCodeIn_Station_ShowName { get { return "入場駅コード"; } }
        private byte _stationCodeOut_Line = 0;
        private string _stationCodeOut_Line_Hex = string.Empty;
        public byte StationCodeOut_Line { get { return _stationCodeOut_Line; } }
        public string StationCodeOut_Line_Hex { get { return _stationCodeOut_Line_Hex; } }
        public string StationCodeOut_Line_ShowName { get { return "出場線区コード"; } }
        private byte _stationCodeOut_Station = 0;
        private string _stationCodeOut_Station_Hex = string.Empty;
        public byte StationCodeOut_Station { get { return _stationCodeOut_Station; } }
        public string StationCodeOut_Station_Hex { get { return _stationCodeOut_Station_Hex; } }
        public string StationCodeOut_Station_ShowName { get { return "出場駅コード"; } }
        private byte[] _remainingAmount = null;
        private int _remainingAmountInt = 0;
        public int RemainingAmount { get { return _remainingAmountInt; } }
        public string RemainingAmount_ShowName { get { return "残額"; } }
        private int _historyIndex = 0;
        public int HistoryIndex { get { return _historyIndex; } }
        private byte _areaCodeIn_Raw = 0;
        private string _areaCodeInByte_Hex = string.Empty;
        public byte AreaCodeIn_Raw { get { return _areaCodeIn_Raw; } }
        public string AreaCodeInByte_Hex { get { return _areaCodeInByte_Hex; } }
        public string AreaCodeIn_ShowName { get { return "入場地域コード"; } }
        private byte _areaCodeOut_Raw = 0;
        private string _areaCodeOutByte_Hex = string.Empty;
        public byte AreaCodeOut_Raw { get { return _areaCodeOut_Raw; } }
        public string AreaCodeOutByte_Hex { get { return _areaCodeOutByte_Hex; } }
        public string AreaCodeOut_ShowName { get { return "出場地域コード"; } }
        private ShowData090F _additionalUserData = new ShowData090F();
        public ShowData090F AdditionalUserData { get { return _additionalUserData; } }

        /// <summary>
        /// With parse false, every field keeps its default until Parse is called. The hex strings
        /// stay empty and UseDate is DateTime.MinValue.
        /// </summary>
        public HistoryInOutStation(byte[] data, bool parse = false)
        {
            // As in HistoryInOutGate, the error flag stays set until a 16-byte record is copied.
            SetIniError(true);
            try
            {
                _yearMonthDate = new byte[2];
                _remainingAmount = new byte[2];

                // A null data throws here and lands in the catch, which sets the flag and keeps
                // the message.
                _rawData = (byte[])data.Clone();
                if (_rawData.Length != 16)
                {
                    SetIniError(true);
                    return;
                }
                // The flag is cleared before Parse, so a parse failure leaves IniError false. Its
                // message goes to ErrorMessage and Parse's return value is dropped.
                SetIniError(false);

                if (parse)
                {
                    Parse();
                }
            }
            catch (Exception ex)
            {
                SetIniError_Exp(ex.Message);
            }
        }

        /// <summary>
        /// Returns false and records the exception message if any step throws, as for a blank block,
        /// whose date is not a valid date.
        /// </summary>
        public bool Parse()
        {
            try
            {
                _deviceCode = _rawData[0];
                _usage = _rawData[1];
                // Bit 7 of the usage byte is dropped first, so 0x81 is judged as 0x01 and counts
                // as a gate use.
                _isAutomaticGate_Usage = SFCardUtil.IsUsingAutoChicektGate_Usage(SFCardUtil.GetUsageBytes(_usage).Item2);

                // Bytes 4-5 are big-endian, so they are reversed for BitConverter.
                _yearMonthDate[0] = _rawData[5];
                _yearMonthDate[1] = _rawData[4];
                // For example bytes 4-5 of 0x2A, 0x3C are read as 0x2A3C, which is 2021-01-28.
                _useDate = SFCardUtil.GetYearMonthDate(_yearMonthDate);

                _stationCodeIn_Line = _rawData[6];
                _stationCodeIn_Station = _rawData[7];
                _stationCodeOut_Line = _rawData[8];
                _stationCodeOut_Station = _rawData[9];
                _stationCodeIn_Line_Hex = "0x" + _stationCodeIn_Line.ToString("X2");
                _stationCodeIn_Station_Hex = "0x" + _stationCodeIn_Station.ToString("X2");
                _stationCodeOut_Line_Hex = "0x" + _stationCodeOut_Line.ToString("X2");
                _stationCodeOut_Station_Hex = "0x" + _stationCodeOut_Station.ToString("X2");

                // The balance is little-endian, so bytes 10-11 are read as they stand.
                _remainingAmount[0] = _rawData[10];
                _remainingAmount[1] = _rawData[11];
                // For example bytes 0xE8, 0x03 give 0x03E8, a balance of 1000.
                _remainingAmountInt = SFCardUtil.GetUnitByteArray_2Byte(_remainingAmount);

                // Bytes 12-14 form a big-endian value from 0 to 16,777,215. For example 0x00,
                // 0x01, 0x02 give 258. It is the sort key in CalcEachCharge and the duplicate key
                // in MergeListsWithoutOverlapping.
                _historyIndex = (_rawData[12] << 16) | (_rawData[13] << 8) | _rawData[14];

                // Only the upper four bits of byte 15 are used; the lower four are ignored.
                Tuple<byte, byte> areaCode = SFCardUtil.GetAreaCode(_rawData[15]);
                _areaCodeIn_Raw = areaCode.Item1;
                _areaCodeOut_Raw = areaCode.Item2;
                _areaCodeInByte_Hex = "0x" + _areaCodeIn_Raw.ToString("X2");
                _areaCodeOutByte_Hex = "0x" + _areaCodeOut_Raw.ToString("X2");

                // These are set only after every field has parsed. If an earlier step throws, both
                // display strings keep their previous values.
                this.RawDataShow = BitConverter.ToString(_rawData);
                this.RawDataShow_CSVType = SFCardUtil.GetCSVFormatData(_rawData);
            }
            catch (Exception ex)
            {
                SetParsError_ExpMessage(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A block that the card has not written yet is all zero.
        /// </summary>
        public bool IsInitialData()
        {
            // An empty array also counts as initial data.
            return SFCardUtil.AreAllBytesZero(_rawData);
        }

        /// <summary>
        /// The record as it is saved: its raw bytes dash-separated and the two flags of its row.
        /// </summary>
        public CardHistoryElem GetCardHistoryElem()
        {
            CardHistoryElem elem = new CardHistoryElem();
            elem.HistoryIndex = _historyIndex;
            // The saved form is the dash-separated text that GetBytes_ByParsing reads back into 16
            // bytes.
            elem.RawDataForSave_DashType = SFCardUtil.GetParsingString(_rawData);
            // These flags come from AdditionalUserData, not from the raw bytes.
            elem.Application = _additionalUserData.Application;
            elem.Private = _additionalUserData.Private;
            return elem;
        }
    }
}
