/*
 * Holds one 16-byte card block and decodes it in Parse. The constructor copies the input and
 * clears the inherited init-error flag only when the copy is exactly 16 bytes long. Parse splits
 * byte 8 into a card-type nibble and an area-code nibble, giving each a name and a hex string. It
 * reads bytes 11–12 as the remaining balance and fills the inherited raw-data display strings.
 * Parse does not check the flag, so it depends on a successful construction.
 */
using System;

namespace SFCcardParser
{
    public class CardType : HistoryBase
    {
        /// <summary>
        /// Keeps the whole of byte 8 before it is split. CardTypeData shows this undivided value.
        /// </summary>
        private byte _cardType;

        private byte _cardTypePure = 0;
        private string _cardTypeStr = string.Empty;
        public string CardTypeData { get { return _cardTypeStr; } }
        public string CardTypeName_ShowName { get { return "カードタイプ(全体)"; } }
        private string _cardTypePureStr = string.Empty;
        public string CardTypePureData { get { return _cardTypePureStr; } }
        public string CardTypePureData_ShowName { get { return "カードタイプ"; } }
        private string _cardTypePure_Hex_Str = string.Empty;
        public string CardTypePureData_Hex { get { return _cardTypePure_Hex_Str; } }

        private byte _lastPaymentArea = 0;
        private string _lastPaymentAreaStr = string.Empty;
        public string LastPaymentArea { get { return _lastPaymentAreaStr; } }
        public string LastPaymentArea_ShowName { get { return "最終決済地域コード(随時書き換わる)"; } }
        private string _lastPaymentArea_Hex_Str = string.Empty;
        public string LastPaymentArea_Hex { get { return _lastPaymentArea_Hex_Str; } }

        private byte[] _remainingAmount = null;
        private int _remainingAmountInt = 0;
        public int RemainingAmount { get { return _remainingAmountInt; } }
        public string RemainingAmount_ShowName { get { return "残額"; } }
        public CardType(byte[] data)
        {
            // The flag starts as failed, so any early return or caught exception leaves the object
            // marked failed. Only reaching the end of the constructor clears it.
            SetIniError(true);
            try
            {
                _cardType = 0x00;

                _cardTypePure = 0x00;
                _lastPaymentArea = 0x00;
                _remainingAmount = new byte[2];

                // Working on a copy means later changes to the caller's array cannot alter what
                // Parse reads.
                _rawData = (byte[])data.Clone();
                if (_rawData == null)
                {
                    SetIniError(true);
                    return;
                }
                // Parse indexes up to byte 12. Only a full 16-byte block is accepted.
                if (_rawData.Length != 16)
                {
                    SetIniError(true);
                    return;
                }
            }
            catch (Exception ex)
            {
                // The exception text goes to the base class, and the method returns before the
                // flag is cleared.
                SetIniError_Exp(ex.Message);
                return;
            }
            SetIniError(false);
        }
        public bool Parse()
        {
            _cardType = _rawData[8];
            // The high nibble is the card type and the low nibble is the area code. For example,
            // 0x23 gives type 0x02 and area 0x03.
            Tuple<byte, byte> cardType = SFCardUtil.GetCardType_008B(_cardType);
            _cardTypePure = cardType.Item1;
            _lastPaymentArea = cardType.Item2;
            _cardTypePureStr = SFCardUtil.GetCardTypeName_008B(_cardTypePure);
            _lastPaymentAreaStr = SFCardUtil.GetAreaCodeName(_lastPaymentArea);
            _cardTypeStr = "0x" + _cardType.ToString("X2");
            _cardTypePure_Hex_Str = "0x" + _cardTypePure.ToString("X2");
            _lastPaymentArea_Hex_Str = "0x" + _lastPaymentArea.ToString("X2");
            // Bytes are copied in stored order. On a little-endian machine byte 11 is the low
            // byte, so 0x10, 0x27 gives 10000.
            _remainingAmount[0] = _rawData[11];
            _remainingAmount[1] = _rawData[12];
            _remainingAmountInt = SFCardUtil.GetUnitByteArray_2Byte(_remainingAmount);

            this.RawDataShow = BitConverter.ToString(_rawData);
            this.RawDataShow_CSVType = SFCardUtil.GetCSVFormatData(_rawData);

            return true;
        }
    }
}
