/*
 * Static helpers for decoding card history bytes. They split packed bit fields, map codes to
 * Japanese labels and unpack dates and times. They also convert byte arrays to integers and
 * round-trip 16 bytes through hyphenated hex text. List-level steps work on HistoryInOutStation
 * lists: computing each entry's charge, attaching station names, merging lists by history index,
 * and collecting XML file names that look like card UIDs. Each lookup rebuilds its dictionary on
 * every call and returns unkownName for an unlisted code. The list helpers catch exceptions and
 * report success as a bool, not by throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Globalization;

namespace SFCcardParser
{
    public static class SFCardUtil
    {
        /// <summary>
        /// Returned by every name lookup in this class when a code is not in its table.
        /// </summary>
        public const string unkownName = "Unkown";
        public const string HexOneByteFormat = "0x{0:X2}";
        /// <summary>
        /// Device codes for merchandise and taxi use. SetStationAndLineAndCompayName gives these
        /// entries empty names instead of searching for a station.
        /// </summary>
        public const byte Device_MerchandisingAndTaxi1 = 0xC7;
        public const byte Device_MerchandisingAndTaxi2 = 0xC8;
        /// <summary>
        /// Counts zero bytes across the whole array and compares the count to the length. An empty
        /// array therefore returns true.
        /// </summary>
        public static bool AreAllBytesZero(byte[] data)
        {
            int cntZero = 0;
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] == 0)
                {
                    cntZero++;
                }
            }

            if (cntZero == data.Length)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Each byte becomes "0x" plus two uppercase hex digits followed by a comma, including
        /// after the last one. For example, {0x0A, 0xFF} gives "0x0A,0xFF," and an empty array
        /// gives "".
        /// </summary>
        public static string GetCSVFormatData(byte[] data)
        {
            string ret = string.Empty;

            foreach (byte d in data)
            {
                ret += string.Format(HexOneByteFormat, ((uint)d)); // 16進数1byteの書き方 (1 byte ===> uint で HEX形式に直したい)
                ret += ",";
            }
            return ret;
        }
        public static string GetDeviceName(byte devId)
        {
            // Built fresh on each call. Dictionary.Add throws on a repeated key, so each code may
            // appear only once in the table.
            Dictionary<byte, string> devIdDic = new Dictionary<byte, string>();
            devIdDic.Add(0x03, "のりこし精算機");
            devIdDic.Add(0x05, "バス/路面等");
            devIdDic.Add(0x07, "自動券売機?");
            devIdDic.Add(0x08, "自動券売機");
            devIdDic.Add(0x09, "SMART ICOCA クイックチャージ機、nimocaポイント交換機");
            devIdDic.Add(0x12, "自動券売機");
            devIdDic.Add(0x14, "駅窓口 (窓口でSMART ICOCAを作ると14になる)");
            devIdDic.Add(0x15, "定期券発売機");
            devIdDic.Add(0x16, "自動改札機");
            devIdDic.Add(0x17, "簡易改札機");
            devIdDic.Add(0x18, "駅窓口(再発行など)(指定席券売機も ?)");
            devIdDic.Add(0x19, "窓口処理機(有人改札)");
            devIdDic.Add(0x1A, "窓口処理機(有人改札)");
            devIdDic.Add(0x1B, "パソリ等");
            devIdDic.Add(0x1C, "のりこし精算機");
            devIdDic.Add(0x1D, "他社線のりかえ自動改札機");
            devIdDic.Add(0x1F, "入金機、簡易入金機");
            devIdDic.Add(0x20, "窓口端末(名鉄)");
            devIdDic.Add(0x21, "精算機");
            devIdDic.Add(0x22, "窓口処理機 / 簡易改札機 / バス等(カード種類ごとに異なる用途がある模様)");
            devIdDic.Add(0x23, "新幹線改札機");
            devIdDic.Add(0x24, "車内補充券発行機");
            devIdDic.Add(0x46, "VIEW ALTTE、特典など");
            devIdDic.Add(0x48, "ポイント交換機(nimoca)");
            devIdDic.Add(Device_MerchandisingAndTaxi1, "物販 / タクシー等");
            devIdDic.Add(Device_MerchandisingAndTaxi2, "物販 / タクシー等");

            if (devIdDic.ContainsKey(devId) == false)
            {
                return unkownName;
            }

            return devIdDic[devId];
        }
        /// <summary>
        /// Bit 7 is kept in place (0x80 or 0x00, not shifted down), and the rest is the low 7 bits.
        /// For example, 0x81 gives 0x80 and 0x01.
        /// </summary>
        public static Tuple<byte, byte> GetUsageBytes(byte usage)
        {
            byte upper = (byte)(usage & 0x80);
            byte lower = (byte)(usage & 0x7F);

            return new Tuple<byte, byte>(upper, lower);
        }
        /// <summary>
        /// Expects the low 7-bit part from GetUsageBytes, so a code with bit 7 set must be split
        /// first.
        /// </summary>
        public static string GetUsageName(byte usageLowerByte)
        {
            Dictionary<byte, string> usageNameDic = new Dictionary<byte, string>();
            usageNameDic.Add(0x01, "自動改札機出場 / 有人改札出場");
            usageNameDic.Add(0x02, "SFチャージ");
            usageNameDic.Add(0x03, "乗車券類購入");
            usageNameDic.Add(0x04, "精算(乗り越し等)");
            usageNameDic.Add(0x05, "精算(乗り越し等)");
            usageNameDic.Add(0x06, "窓口出場");
            usageNameDic.Add(0x07, "新規");
            usageNameDic.Add(0x08, "チャージ控除(返金)");
            usageNameDic.Add(0x0C, "バス/ 路面等(均一運賃 ?)");
            usageNameDic.Add(0x0D, "バス / 路面等(均一運賃)");
            usageNameDic.Add(0x0F, "バス / 路面等");
            usageNameDic.Add(0x10, "再発行 ?");
            usageNameDic.Add(0x11, "再発行 ?");
            usageNameDic.Add(0x13, "自動改札機出場 ? (新幹線)");
            usageNameDic.Add(0x14, "オートチャージ");
            usageNameDic.Add(0x17, "オートチャージ(PiTaPa)");
            usageNameDic.Add(0x19, "バスの精算 ?");
            usageNameDic.Add(0x1A, "バスの精算 ?");
            usageNameDic.Add(0x1B, "バスの精算(障害者割引などの精算)");
            usageNameDic.Add(0x1D, "リムジンバス等");
            usageNameDic.Add(0x1F, "チャージ(バス / 窓口)、チャージ機(OKICA)");
            usageNameDic.Add(0x23, "乗車券類購入(都バスIC一日乗車券など)");
            usageNameDic.Add(0x33, "取り消し(残高返金)");
            usageNameDic.Add(0x46, "物販");
            usageNameDic.Add(0x48, "ポイントチャージ");
            usageNameDic.Add(0x49, "SFチャージ(物販扱い)");
            usageNameDic.Add(0x4A, "物販の取消");

            if (usageNameDic.ContainsKey(usageLowerByte) == false)
            {
                return unkownName;
            }

            return usageNameDic[usageLowerByte];
        }
        /// <summary>
        /// Only the first group of cases returns true. The second group falls through to the same
        /// branch as default, so any code not in the first group gives false.
        /// </summary>
        public static bool IsUsingAutoChicektGate_Usage(byte usageByte)
        {
            bool result = false;
            switch (usageByte)
            {
                // 自動改札機の処理
                case 0x01:
                case 0x04:
                case 0x05:
                case 0x06:
                case 0x0C:
                case 0x0D:
                case 0x0F:
                case 0x13:
                    result = true;
                    break;                    

                // 上記以外(窓口処理等々)
                case 0x02:
                case 0x03:
                case 0x07:
                case 0x08:
                case 0x14:
                case 0x17:
                case 0x1F:
                case 0x23:
                case 0x33:
                case 0x46:
                case 0x49:
                case 0x4A:
                default:
                    result = false;
                    break;
            }

            return result;
        }

        public static string GetPaymentName(byte paymentName)
        {
            Dictionary<byte, string> paymentNameDic = new Dictionary<byte, string>();
            paymentNameDic.Add(0x00, "通常決済");
            paymentNameDic.Add(0x02, "VIEWカード");
            paymentNameDic.Add(0x0B, "PiTaPa(物販等)");
            paymentNameDic.Add(0x0C, "一般のクレジットカード?");
            paymentNameDic.Add(0x0D, "パスネット / PASMO");
            paymentNameDic.Add(0x13, "nimoca(nimocaポイント交換機でのクイックチャージ)");
            paymentNameDic.Add(0x1E, "nimoca(チャージ時のSF還元)");
            paymentNameDic.Add(0x3F, "モバイルSuicaアプリ(クレジットカード)");

            if (paymentNameDic.ContainsKey(paymentName) == false)
            {
                return unkownName;
            }

            return paymentNameDic[paymentName];
        }

        public static string GetStationGateName(byte inOutName)
        {
            Dictionary<byte, string> inOutNameDic = new Dictionary<byte, string>();
            inOutNameDic.Add(0x00, "通常出場および精算以外(新規、チャージ、乗車券類購入、物販等)");
            inOutNameDic.Add(0x01, "入場(オートチャージ)");
            inOutNameDic.Add(0x02, "入場 + 出場(SF)");
            inOutNameDic.Add(0x03, "定期入場→乗り越し精算出場(SF)");
            inOutNameDic.Add(0x04, "定期券面前乗車入場(SF)→定期出場");
            inOutNameDic.Add(0x05, "乗継割引(鉄道)");
            inOutNameDic.Add(0x0E, "窓口出場");
            inOutNameDic.Add(0x0F, "バス / 路面等の精算");
            inOutNameDic.Add(0x17, "乗継割引(バス→鉄道 ?)");
            inOutNameDic.Add(0x1D, "乗継割引(バス)");
            inOutNameDic.Add(0x21, "乗継精算(筑豊電鉄 指定駅乗継、熊本市交通局 辛島町電停 A系統 ? B系統など)");
            inOutNameDic.Add(0x22, "券面外乗降 ?");

            if (inOutNameDic.ContainsKey(inOutName) == false)
            {
                return unkownName;
            }

            return inOutNameDic[inOutName];
        }
        /// <summary>
        /// array[0] is the low byte on a little-endian machine. Bits 9–15 hold the year offset from
        /// 2000, bits 5–8 the month and bits 0–4 the day. A month of 0 or above 12, or a day out of
        /// range, makes DateTime throw.
        /// </summary>
        public static DateTime GetYearMonthDate(byte[] array)
        {
            UInt16 ymd = BitConverter.ToUInt16(array, 0);
            int year = (ymd >> 9 & 0x7F) + 2000;
            int month = (ymd >> 5 & 0x0F);
            int day = ymd & 0x1F;
            return new DateTime(year, month, day, 0, 0, 0);
        }
        /// <summary>
        /// The inverse of GetYearMonthDate. The bytes come back in the machine's order, so passing
        /// them straight to GetYearMonthDate round-trips. Records that store the date high byte
        /// first need them swapped.
        /// </summary>
        public static byte[] GetYearMonthDate_FromBuf_ForDummy(DateTime dateTime)
        {
            ushort year = (ushort)(((dateTime.Year - 2000) & 0x7F) << 9);
            ushort month = (ushort)(((dateTime.Month) & 0x7F) << 5);
            ushort day = (ushort)((dateTime.Day) & 0x1F);

            return BitConverter.GetBytes((ushort)(year + month + day));
        }
        /// <summary>
        /// Machine-order unsigned 16-bit read from the first two bytes, widened to int, so the
        /// result is always 0–65535.
        /// </summary>
        public static int GetUnitByteArray_2Byte(byte[] array)
        {
            return BitConverter.ToUInt16(array, 0); // 読み込めるデータ上限は int16 ではあるが、 符号なしなので、マジックナンバーではない。
        }
        /// <summary>
        /// Unsigned 32-bit read from the first four bytes, in the machine's byte order.
        /// </summary>
        public static uint GetUnitByteArray_4Byte(byte[] array)
        {
            return BitConverter.ToUInt32(array, 0);
        }
        /// <summary>
        /// Packed 5/6/5 bits: hour in bits 11–15, minute in bits 5–10, and the low 5 bits passed as
        /// seconds. For example, 0x8C20 gives 17:33:00.
        /// </summary>
        public static TimeSpan GetPaymentTime(byte[] array)
        {
            UInt16 paymentTimeU16 = BitConverter.ToUInt16(array, 0);
            int h = (paymentTimeU16 >> 11) & 0x1F;
            int m = (paymentTimeU16 >> 5) & 0x3F;
            int s = (paymentTimeU16 & 0x1F);
            return new TimeSpan(h, m, s);
        }
        /// <summary>
        /// Bits 6–7 give the in-area and bits 4–5 the out-area, and the low nibble is ignored. For
        /// example, 0x90 gives 2 and 1.
        /// </summary>
        public static Tuple<byte, byte> GetAreaCode(byte areaCode)
        {
            byte inAreaCode = (byte)((areaCode & 0xC0) >> 6);
            byte outAreaCode = (byte)((areaCode & 0x30) >> 4);
            return new Tuple<byte, byte>(inAreaCode, outAreaCode);
        }
        /// <summary>
        /// The inverse of GetAreaCode. Inputs above 3 lose their extra bits to the masks. The masks
        /// do not overlap, so the sum equals a bitwise OR.
        /// </summary>
        public static byte GetAreaCode_buf_ForDummy(byte inAreaCode, byte outAreaCode)
        {
            byte inAreaCode2 = (byte)((inAreaCode << 6) & 0xC0);
            byte outAreaCode2 = (byte)((outAreaCode << 4) & 0x30);
            return (byte)(inAreaCode2 + outAreaCode2); // こいつビット演算のくせに +
        }
        public static string GetAreaCodeName(byte areaCode)
        {
            Dictionary<byte, string> areaCodeDic = new Dictionary<byte, string>();
            areaCodeDic.Add(0x00, "JRと関東私鉄/バス");
            areaCodeDic.Add(0x01, "中部私鉄/バス");
            areaCodeDic.Add(0x02, "関西および沖縄私鉄/バス");
            areaCodeDic.Add(0x03, "その他地域私鉄/バス");

            if (areaCodeDic.ContainsKey(areaCode) == false)
            {
                return unkownName;
            }

            return areaCodeDic[areaCode];
        }
        /// <summary>
        /// Bit 7, bits 4–6 and bits 0–3 are each shifted down to start at bit 0. For example, 0xA2
        /// gives 1, 2 and 2.
        /// </summary>
        public static Tuple<byte, byte, byte> GetInOutInfo_108F(byte inoutInfo)
        {
            byte upper = (byte)((inoutInfo & 0x80) >> 7);
            byte middle = (byte)((inoutInfo & 0x70) >> 4);
            byte lower = (byte)(inoutInfo & 0x0F);
            return new Tuple<byte, byte, byte>(upper, middle, lower);
        }
        public static string GetInOutState(byte inout)
        {
            Dictionary<byte, string> InOutDic = new Dictionary<byte, string>();
            InOutDic.Add(0x00, "出場");
            InOutDic.Add(0x01, "入場 (EX-ICは常に0)");

            if (InOutDic.ContainsKey(inout) == false)
            {
                return unkownName;
            }

            return InOutDic[inout];
        }
        public static string GetInOutCardState(byte inout)
        {
            Dictionary<byte, string> InOutDic = new Dictionary<byte, string>();
            InOutDic.Add(0x00, "精算");
            InOutDic.Add(0x02, "SF");
            InOutDic.Add(0x04, "定期券");

            if (InOutDic.ContainsKey(inout) == false)
            {
                return unkownName;
            }

            return InOutDic[inout];
        }
        public static string GetInOutTypeState(byte inout)
        {
            Dictionary<byte, string> InOutDic = new Dictionary<byte, string>();
            InOutDic.Add(0x00, "通常");
            InOutDic.Add(0x02, "精算");
            InOutDic.Add(0x03, "割引");
            InOutDic.Add(0x04, "???");

            if (InOutDic.ContainsKey(inout) == false)
            {
                return unkownName;
            }

            return InOutDic[inout];
        }
        public static string GetTransit_108F(byte transit)
        {
            Dictionary<byte, string> TransitNameDic = new Dictionary<byte, string>();
            TransitNameDic.Add(0x00, "通常?");
            TransitNameDic.Add(0x04, "乗継割引(バス→電車乗継割引?)");
            TransitNameDic.Add(0x08, "乗継割引(バス→バス乗継割引?)");
            TransitNameDic.Add(0x0C, "乗継割引(電車→バス乗継割引?)");
            TransitNameDic.Add(0x40, "EX-IC入場?");

            if (TransitNameDic.ContainsKey(transit) == false)
            {
                return unkownName;
            }

            return TransitNameDic[transit];
        }
        /// <summary>
        /// The seconds are always zero.
        /// </summary>
        public static TimeSpan GetePayTimeBCD_108F(byte[] timeAndMinute)
        {
            // 前と後ろで一桁ずつ、BCDになってるらしい。こいつ、マジか。
            int hour = Convert_BCD_to_int(timeAndMinute[0]);
            int min = Convert_BCD_to_int(timeAndMinute[1]);

            return new TimeSpan(hour, min, 0);
        }
        /// <summary>
        /// The nibbles are not checked for being 0–9, so 0x1A gives 1*10 + 10 = 20. A valid byte
        /// such as 0x45 gives 45.
        /// </summary>
        private static int Convert_BCD_to_int(byte bcd)
        {
            int b1 = (bcd) & 0x0F;     // 下位4bitを取り出し
            int b10 = (bcd >> 4) & 0x0F;  // 上位4bitを取り出し

            return b10 * 10 + b1;
        }
        /// <summary>
        /// The high nibble is the card type and the low nibble is the area code. For example, 0x23
        /// gives 0x02 and 0x03.
        /// </summary>
        public static Tuple<byte, byte> GetCardType_008B(byte inoutInfo)
        {
            byte upper = (byte)((inoutInfo & 0xF0) >> 4);
            byte lower = (byte)(inoutInfo & 0x0F);
            return new Tuple<byte, byte>(upper, lower);
        }
        public static string GetCardTypeName_008B(byte cardType)
        {
            Dictionary<byte, string> cardTypeNameDic = new Dictionary<byte, string>();
            cardTypeNameDic.Add(0x00, "EX-IC,せたまる,IruCa");
            cardTypeNameDic.Add(0x02, "Suica、PASMO、TOICA、manaca、PiTaPa、nimoca、SUGOCA、はやかけん");
            cardTypeNameDic.Add(0x03, "ICOCA");

            if (cardTypeNameDic.ContainsKey(cardType) == false)
            {
                return unkownName;
            }

            return cardTypeNameDic[cardType];
        }
        /// <summary>
        /// Sorts the caller's list in place, highest HistoryIndex first. Each entry's charge is the
        /// next entry's balance minus its own, only when their indices differ by less than 3. For
        /// example, 1000 then 800 gives a charge of 200, and a rising balance gives a negative
        /// charge. An empty list makes the indexing throw, and the method returns false.
        /// </summary>
        public static bool CalcEachCharge(List<HistoryInOutStation> list)
        {
            bool result = false;
            try
            {
                // ここから、各データ毎の金額を計算する。
                list.Sort((a, b) => b.HistoryIndex - a.HistoryIndex);
                // After sorting, the last entry has the lowest index and no following entry to
                // compare with, so it gets no charge.
                list[(list.Count - 1)].AdditionalUserData.EnableChargeCalc = false;
                list[(list.Count - 1)].AdditionalUserData.Charge = 0;
                list[(list.Count - 1)].AdditionalUserData.RemainingAmount = list[(list.Count - 1)].RemainingAmount;
                list[(list.Count - 1)].AdditionalUserData.UseDateTime = list[(list.Count - 1)].UseDate.ToString("yyyy/MM/dd");


                for (int i = 0; i < list.Count - 1; i++)
                {
                    // マイナスになることも想定して、絶対値で計算
                    if (Math.Abs(list[i].HistoryIndex - list[(i + 1)].HistoryIndex) < 3)
                    {
                        list[i].AdditionalUserData.Charge = ((list[(i + 1)].RemainingAmount) - (list[i].RemainingAmount));
                        list[i].AdditionalUserData.EnableChargeCalc = true;
                    }
                    else
                    {
                        list[i].AdditionalUserData.Charge = 0;
                        list[i].AdditionalUserData.EnableChargeCalc = false;
                    }
                    list[i].AdditionalUserData.UseDateTime = list[i].UseDate.ToString("yyyy/MM/dd");
                    list[i].AdditionalUserData.RemainingAmount = list[i].RemainingAmount;
                }

                result = true;
            }
            catch (Exception ex)
            {
                string str = ex.Message;
                result = false;
            }

            return result;
        }
        /// <summary>
        /// Fills station, line and company names for both ends of each entry from StationsData.
        /// Merchandise and taxi device codes get empty strings. If an exception is thrown, the loop
        /// stops, entries already processed keep their names, and false is returned.
        /// </summary>
        public static bool SetStationAndLineAndCompayName(List<HistoryInOutStation> list, StationsData stations)
        {
            bool result = false;
            try
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if ((list[i].DeviceCode != SFCardUtil.Device_MerchandisingAndTaxi1)
                        && (list[i].DeviceCode != SFCardUtil.Device_MerchandisingAndTaxi2))
                    {
                        byte inArea = list[i].AreaCodeIn_Raw;
                        byte inLine = list[i].StationCodeIn_Line;
                        byte inStation = list[i].StationCodeIn_Station;

                        byte outArea = list[i].AreaCodeOut_Raw;
                        byte outLine = list[i].StationCodeOut_Line;
                        byte outStation = list[i].StationCodeOut_Station;

                        SFStationElem inElem = stations.SearchStation(inArea, inLine, inStation);
                        SFStationElem outElem = stations.SearchStation(outArea, outLine, outStation);

                        // 最後に代入
                        list[i].AdditionalUserData.SetData(
                            inElem.Station, inElem.Line, inElem.Company,
                            outElem.Station, outElem.Line, outElem.Company,
                            index: list[i].HistoryIndex
                            );
                    }
                    else
                    {// 物販等
                        // 最後に代入
                        list[i].AdditionalUserData.SetData(
                            string.Empty, string.Empty, string.Empty,
                            string.Empty, string.Empty, string.Empty,
                            index: list[i].HistoryIndex
                            );
                    }

                }

                result = true;
            }
            catch (Exception ex)
            {
                string str = ex.Message;
                result = false;
            }

            return result;
        }
        /// <summary>
        /// Appends to list the entries of mergedList whose HistoryIndex is not already present.
        /// Repeats within mergedList are also dropped after the first. Returns success, and whether
        /// any entry was skipped as a repeat. Repeats already inside list are left alone.
        /// </summary>
        public static Tuple<bool, bool> MergeListsWithoutOverlapping(List<HistoryInOutStation> list, List<HistoryInOutStation> mergedList)
        {
            bool result = false;
            bool overlapChk = false;
            try
            {
                HashSet<int> hashIndex = new HashSet<int>();
                foreach (HistoryInOutStation item in list)
                {
                    hashIndex.Add(item.HistoryIndex);
                }

                foreach (HistoryInOutStation item in mergedList)
                {
                    bool res = hashIndex.Add(item.HistoryIndex);
                    if (res == true)
                    {
                        list.Add(item);
                    }
                    else
                    {
                        overlapChk = true;
                    }
                }

                result = true;
            }
            catch (Exception ex)
            {
                string str = ex.Message;
                result = false;
            }

            return new Tuple<bool, bool>(result, overlapChk);
        }
        /// <summary>
        /// Expects exactly 16 hyphen-separated hex fields, otherwise it returns null. A field that
        /// fails to parse silently stays 0. A value above 0xFF is cut to its low byte by the cast,
        /// so "1FF" gives 0xFF. A null string throws, which is caught, and null is returned.
        /// </summary>
        public static byte[] GetBytes_ByParsing(string str)
        {
            byte[] parseData = new byte[16];
            try
            {
                string[] strArry = str.Split('-');
                if (strArry.Length != 16)
                {
                    return null;
                }
                for (int i = 0; i < parseData.Length; i++)
                {
                    int tmp = 0;
                    if (int.TryParse(strArry[i], NumberStyles.HexNumber, null, out tmp) == true)
                    {
                        parseData[i] = (byte)tmp;
                    }
                }
            }
            catch (Exception ex)
            {
                string str2 = ex.Message;
                parseData = null;
            }
            return parseData;
        }
        /// <summary>
        /// Formats only the first 16 bytes as hyphenated hex, which GetBytes_ByParsing reads back.
        /// A buffer shorter than 16 throws, which is caught, and an empty string is returned.
        /// </summary>
        public static string GetParsingString(byte[] buff)
        {
            string str = string.Empty;
            try
            {
                str = BitConverter.ToString(buff, 0, 16);
            }
            catch (Exception ex)
            {
                string str2 = ex.Message;
                str = string.Empty;
            }

            return str;
        }
        /// <summary>
        /// Returns null, not an empty list, when nothing matches. Files are searched in subfolders
        /// as well, but each match is checked as a direct child of folderPath. A match missing
        /// there is skipped, and the later files are still collected.
        /// </summary>
        public static List<string> GetFileNames(string folderPath)
        {
            List<string> UIDstrList = null;

            DirectoryInfo dirInfo = new DirectoryInfo(folderPath);

            //格納されているXmlファイル名のリストを取得
            IEnumerable<System.IO.FileInfo> xmlFiles = dirInfo.EnumerateFiles("*.xml", SearchOption.AllDirectories);

            // This first pass only counts matches. The second foreach enumerates the directory
            // again, because EnumerateFiles is lazy.
            int cnt = 0;
            foreach (FileInfo eachFile in xmlFiles)
            {
                cnt += 1;
            }

            if (cnt <= 0)
            {
                //メッセージ 格納データが無い    
                return UIDstrList;
            }

            foreach (FileInfo eachFile in xmlFiles)
            {
                // Removes every lowercase ".xml" in the name. A file ending in ".XML" keeps its
                // extension, fails the UID check and is skipped.
                string filename = eachFile.Name.Replace(".xml", "");
                if (IsValidUID(filename) == true)
                {
                    string filepath = Path.Combine(folderPath, filename + ".xml");
                    if (File.Exists(filepath) == false)
                    {
                        continue;
                    }
                    if (UIDstrList == null)
                    {
                        UIDstrList = new List<string>();
                    }
                    UIDstrList.Add(filename);
                }
            }

            return UIDstrList;
        }
        /* 
        * UIDは2桁、区切り文字を間に入れているか、表記1byteにつき2文字で表現している
        * @params strUID ：確認するUID
        * @return IsValidUID : 整合性（2桁-2桁-2桁-2桁-2桁-2桁-2桁-2桁 16進数）
        */
        public static bool IsValidUID(string strUID)
        {
            // The pattern needs exactly eight hex pairs joined by hyphens, in either letter case.
            // A null string makes Regex throw, and the catch returns false.
            bool IsValidUID = false;

            try
            {
                // UIDが正しい形式に従っているかどうか検証
                IsValidUID = Regex.IsMatch(
                        // 検証文字列
                        strUID,
                        // フィルタ条件
                        @"^[a-fA-F0-9]{2}-[a-fA-F0-9]{2}-[a-fA-F0-9]{2}-[a-fA-F0-9]{2}-[a-fA-F0-9]{2}-[a-fA-F0-9]{2}-[a-fA-F0-9]{2}-[a-fA-F0-9]{2}$"); // 2桁-2桁-2桁-2桁-2桁-2桁-2桁-2桁 16進数
            }
            catch (Exception ex)
            {
                ex.ToString();
                return false;
            }

            return IsValidUID;
        }
    }
}
