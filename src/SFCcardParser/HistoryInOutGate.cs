/*
 * Decodes one 16-byte gate entry/exit history record into typed fields, hex strings and Japanese
 * labels. The constructor copies and length-checks the data, and it can run Parse straight away
 * when asked. Parse splits byte 0 into three bit fields and byte 1 into a transit label. It reads
 * station, gate, date, time, balance and a trailing 4-byte area, each with its own byte order.
 * Bytes 12–15 are read twice, once as a 32-bit value and once as two 16-bit values. Parse reports
 * failure through its return value and the base class's parse-error message.
 */
using System;

namespace SFCcardParser
{
    public class HistoryInOutGate : HistoryBase
    {
        private byte _inOut = 0;
        private byte _inoutInfo = 0;
        private byte _inoutCardInfo = 0;
        private byte _inoutTypeInfo = 0;
        private string _inoutInfoStr = string.Empty;
        private string _inoutCardInfoStr = string.Empty;
        private string _inoutTypeInfoStr = string.Empty;
        private string _inoutStateStr = string.Empty;
        private string _inoutCardStateStr = string.Empty;
        private string _inoutTypeStateStr = string.Empty;
        public string InOut { get { return _inoutInfoStr; } }
        public string InOut_ShowName { get { return "入出場"; } }
        public string InOutCard { get { return _inoutCardInfoStr; } }
        public string InOutCard_ShowName { get { return "入出場種類"; } }
        public string InOutType { get { return _inoutTypeInfoStr; } }
        public string InOutTypte_ShowName { get { return "入出場種類 "; } }
        public string InOutState { get { return _inoutStateStr; } }
        public string InOutCardState { get { return _inoutCardStateStr; } }
        public string InOutTypeState { get { return _inoutTypeStateStr; } }
        private byte _transit = 0;
        private string _transitStr = string.Empty;
        public string Transit { get { return _transitStr; } }
        public string Transit_ShowName { get { return "乗継割引情報"; } }
        private byte[] _stationCode = null;
        private ushort _stationCodeUInt16 = 0;      // 配列からデータ型に変換したもの。何かに使うかも？
        public int StationCodeUnit { get { return _stationCodeUInt16; } }
        private byte _stationCodeOnly = 0;
        private string _stationCodeOnly_Hex;
        public int StationCodeOnly { get { return _stationCodeOnly; } }
        public string StationCodeOnly_ShowName { get { return "駅コード"; } }
        public string StationCodeOnly_Hex { get { return _stationCodeOnly_Hex; } }
        private byte _stationCodeLine = 0;
        private string _stationCodeLine_Hex = string.Empty;
        public int StationCodeLine { get { return _stationCodeLine; } }
        public string StationCodeLine_ShowName { get { return "線区コード"; } }
        public string StationCodeLine_Hex { get { return _stationCodeLine_Hex; } }
        private byte[] _gateDeviceCode = null;
        private ushort _gateDeviceCodeUInt16 = 0;   // 配列からデータ型に変換したもの。何かに使いそう
        public int GateDeviceCode { get { return _gateDeviceCodeUInt16; } }
        public string GateDeviceCode_ShowName { get { return "改札情報"; } }
        private byte[] _yearMonthDate = null;
        private DateTime _useDate;   // 上記の値を切り出し、DateTime構造体に変換したもの。
        public DateTime UseDate { get { return _useDate; } }
        public string UseDate_ShowName { get { return "年月日"; } }
        private byte[] _timeAndMinute = null;
        private TimeSpan _payTime;  // 上記の値を切り出し、TimeSpan構造体に変換したもの
        public TimeSpan PayTime { get { return _payTime; } }
        public string PayTime_ShowName { get { return "決済時刻"; } }
        private byte[] _remainingAmount = null;
        private int _remainingAmountInt = 0;
        public int RemainingAmount { get { return _remainingAmountInt; } }
        public string RemainingAmount_ShowName { get { return "残額"; } }
        private byte[] _stationOrTrain = null;
        private uint _stationOrTrainUint = 0;
        public uint StationOrTarin { get { return _stationOrTrainUint; } }
        public string StationOrTarin_ShowName { get { return "鉄道・バス情報"; } }
        private byte[] _unknownForBus = null; // 参考までに、バスのときに使われそうな領域
        private ushort _unkownForBusUInt16 = 0;
        public int UnknownForBus { get { return _unkownForBusUInt16; } }
        private byte[] _stationOrBusStopForBus = null; // 参考までに、バスのときに使われそうな領域
        private ushort _stationOrBusStopForBusUInt16 = 0;
        public int StationOrBusStopForBus { get { return _stationOrBusStopForBusUInt16; } }
        public string StationOrBusStopForBus_ShowName { get { return "バス: 駅コード/停留所コード"; } }
        private bool _parseResult = false;
        public bool ParseResult { get { return _parseResult; } }
        /// <summary>
        /// With parse set to true, the record is decoded during construction and the outcome is
        /// exposed through ParseResult. Otherwise the caller must call Parse.
        /// </summary>
        public HistoryInOutGate(byte[] data, bool parse = false)
        {
            // Marked failed until the length check passes, so an early return or an exception
            // leaves the error flag set.
            SetIniError(true);
            try
            {
                // The scratch buffers are allocated before anything can fail, because Parse writes
                // into them instead of creating new arrays.
                _yearMonthDate = new byte[2];
                _stationCode = new byte[2];
                _gateDeviceCode = new byte[2];
                _timeAndMinute = new byte[2];
                _remainingAmount = new byte[2];
                _stationOrTrain = new byte[4];
                _unknownForBus = new byte[2];       // 参考までに、バスのときに使われそうな領域
                _stationOrBusStopForBus = new byte[2];

                _inOut = 0x00;
                _transit = 0x00;

                _rawData = (byte[])data.Clone();
                if (_rawData == null)
                {
                    SetIniError(true);
                    return;
                }
                if (_rawData.Length != 16)
                {
                    SetIniError(true);
                    return;
                }
                // The init flag is cleared before the optional parse. A parse failure is then
                // reported separately, through ParseResult and the parse-error message, not as an
                // init error.
                SetIniError(false);

                if (parse)
                {
                    // ParseResult stays false when parsing was not requested during construction.
                    _parseResult = false;
                    _parseResult = Parse();
                }
            }
            catch (Exception ex)
            {
                SetIniError_Exp(ex.Message);
            }
        }
        public bool Parse()
        {
            try
            {
                _inOut = _rawData[0];
                // Bit 7, bits 4–6 and bits 0–3 become three values. For example, 0xA2 gives 1, 2
                // and 2, and each is then formatted and looked up separately.
                Tuple<byte, byte, byte> tupleInOut = SFCardUtil.GetInOutInfo_108F(_inOut);
                _inoutInfo = tupleInOut.Item1;
                _inoutCardInfo = tupleInOut.Item2;
                _inoutTypeInfo = tupleInOut.Item3;
                _inoutInfoStr = "0x" + _inoutInfo.ToString("X2");
                _inoutCardInfoStr = "0x" + _inoutCardInfo.ToString("X2");
                _inoutTypeInfoStr = "0x" + _inoutTypeInfo.ToString("X2");
                _inoutStateStr = SFCardUtil.GetInOutState(_inoutInfo);
                _inoutCardStateStr = SFCardUtil.GetInOutCardState(_inoutCardInfo);
                _inoutTypeStateStr = SFCardUtil.GetInOutTypeState(_inoutTypeInfo);

                _transit = _rawData[1]; // Wikiの乗継割引に反応
                _transitStr = SFCardUtil.GetTransit_108F(_transit);

                // The two bytes are swapped so that the little-endian 16-bit read puts byte 2 in
                // the high half. For example, bytes 2 = 0x12 and 3 = 0x34 give 0x1234. The single
                // bytes are also kept on their own.
                _stationCode[0] = _rawData[3]; // 駅
                _stationCode[1] = _rawData[2]; // 線区
                // Swapped in the same way as the station bytes, so byte 4 becomes the high byte of
                // GateDeviceCode.
                _gateDeviceCode[0] = _rawData[5]; // 改札機
                _gateDeviceCode[1] = _rawData[4]; // 事業者

                _stationCodeUInt16 = (ushort)SFCardUtil.GetUnitByteArray_2Byte(_stationCode);
                _gateDeviceCodeUInt16 = (ushort)SFCardUtil.GetUnitByteArray_2Byte(_gateDeviceCode);

                _stationCodeOnly = _stationCode[0];
                _stationCodeLine = _stationCode[1];

                _stationCodeOnly_Hex = "0x" + _stationCodeOnly.ToString("X2");
                _stationCodeLine_Hex = "0x" + _stationCodeLine.ToString("X2");

                // Byte 6 becomes the high byte of the packed date. A month or day field of zero
                // makes the DateTime constructor throw, which ends up in the catch below.
                _yearMonthDate[0] = _rawData[7];
                _yearMonthDate[1] = _rawData[6];
                _useDate = SFCardUtil.GetYearMonthDate(_yearMonthDate);

                // No swap here, because each byte is its own BCD field: hour first, then minute.
                _timeAndMinute[0] = _rawData[8];
                _timeAndMinute[1] = _rawData[9];
                _payTime = SFCardUtil.GetePayTimeBCD_108F(_timeAndMinute);

                // Stored order with no swap, so byte 10 is the low byte of the balance.
                _remainingAmount[0] = _rawData[10];
                _remainingAmount[1] = _rawData[11];

                _remainingAmountInt = SFCardUtil.GetUnitByteArray_2Byte(_remainingAmount);

                // Fully reversed so that byte 12 becomes the most significant byte. For example,
                // bytes 12–15 = 01 02 03 04 give 0x01020304.
                _stationOrTrain[0] = _rawData[15];
                _stationOrTrain[1] = _rawData[14];
                _stationOrTrain[2] = _rawData[13];
                _stationOrTrain[3] = _rawData[12];
                _stationOrTrainUint = SFCardUtil.GetUnitByteArray_4Byte(_stationOrTrain);

                // The same four bytes are read again as two 16-bit values, 12–13 and 14–15. Each
                // is swapped so that the lower-numbered byte is the high byte.
                _unknownForBus[0] = _rawData[13]; // 参考までに、バスのときに使われそうな領域
                _unknownForBus[1] = _rawData[12];
                _stationOrBusStopForBus[0] = _rawData[15];
                _stationOrBusStopForBus[1] = _rawData[14];

                _unkownForBusUInt16 = (ushort)SFCardUtil.GetUnitByteArray_2Byte(_unknownForBus);
                _stationOrBusStopForBusUInt16 = (ushort)SFCardUtil.GetUnitByteArray_2Byte(_stationOrBusStopForBus);

                // Shows the bytes as hyphen-separated hex, for example "0A-1B-...". That string
                // can be turned back into bytes with SFCardUtil.GetBytes_ByParsing.
                this.RawDataShow = BitConverter.ToString(_rawData);
                this.RawDataShow_CSVType = SFCardUtil.GetCSVFormatData(_rawData);
            }
            catch (Exception ex)
            {
                // Fields assigned before the exception keep their new values. Only the return
                // value and the stored message report the failure.
                SetParsError_ExpMessage(ex.Message);
                return false;
            }
            return true;
        }
    }
}
