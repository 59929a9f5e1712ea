/*
 * Builds, stores and queries a station table split into four area groups. An Excel sheet is read
 * row by row into station records, grouped by area code 0 to 3 and written as four XML files in
 * parallel. Loading reads the same four files back in parallel into one container whose four area
 * slots stay null until then. Lookups pick an area list by code and match stations either by name
 * substrings or by exact line and station codes, and the history display step uses the code lookup
 * to attach names to card history entries. The file also holds the XML helpers, the card history
 * save model and a company name abbreviation table.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using static SFCcardParser.SerializeUtil;

namespace SFCcardParser
{
    /// <summary>
    /// Save, load and delete all work on the same four fixed file names joined to a folder the
    /// caller passes in, so they act on one data set only when they are given the same folder.
    /// </summary>
    public static class SFStationUtil
    {
        /// <summary>
        /// There is one file per area code, 0 to 3. The suffix in each name is the AreaCode value
        /// whose rows are written to it, and on load the same suffix picks the StationsData slot
        /// that the file fills.
        /// </summary>
        private const string _stationAreacode0 = "Stations_AreaCode0.xml";
        private const string _stationAreacode1 = "Stations_AreaCode1.xml";
        private const string _stationAreacode2 = "Stations_AreaCode2.xml";
        private const string _stationAreacode3 = "Stations_AreaCode3.xml";

        // Excelファイルからデータ読み込み。
        public static List<SFStationElem> ConvertStationListFromXLSX(string filePath)
        {
            // Returns the rows of the first worksheet as station records, or null if anything
            // throws; in that case the rows read so far are discarded. Columns are fixed by
            // position: 0 area code, 1 line code, 2 station code, 3 company, 4 line, 5 station, 6
            // memo. Every cell is read as text.
            var list = new List<SFStationElem>();

            // Holds the caught message only inside this method, so callers learn of a failure only
            // through the null result.
            string errorMessage = string.Empty;

            try
            {
                NPOI.SS.UserModel.IWorkbook workbook = null;

                using (FileStream fs = File.OpenRead(filePath))
                {
                    workbook = NPOI.SS.UserModel.WorkbookFactory.Create(fs);
                }

                // Only the first sheet is read; any other sheets in the workbook are ignored.
                var sheet = workbook.GetSheetAt(0);
                // Data rows start at index 2, so the first two rows are treated as headers.
                // LastRowNum is the zero-based index of the last row, which is read too.
                for (int rowCursor = 2; rowCursor <= sheet.LastRowNum; ++rowCursor)
                {
                    // Each row gets a fresh record whose numeric fields all start at zero. A code
                    // is stored only when its cell parses, so a blank or non-numeric code cell
                    // leaves 0 in the record, not the -1 seed used below.
                    var elem = new SFStationElem { };

                    // A row that does not exist in the sheet comes back null, and the cell reads
                    // that follow then throw, which ends the whole import with null.
                    var row = sheet.GetRow(rowCursor);

                    int areaCode = -1;
                    // The area code is parsed as plain decimal, so the text "2" gives 2.
                    if (int.TryParse(
                        row.GetCell(0).StringCellValue,
                        out areaCode))
                    {
                        elem.AreaCode = areaCode;
                    }

                    int lineCode = -1;
                    // Line and station codes are parsed as hexadecimal with no prefix, so "1A"
                    // gives 26 and "10" gives 16, not 10. A "0x" prefix makes the parse fail and
                    // leaves 0.
                    if (int.TryParse(
                        row.GetCell(1).StringCellValue,
                        System.Globalization.NumberStyles.HexNumber,
                        null,
                        out lineCode))
                    {
                        elem.LineCode = lineCode;
                    }

                    int stationCode = -1;
                    if (int.TryParse(
                        row.GetCell(2).StringCellValue,
                        System.Globalization.NumberStyles.HexNumber,
                        null,
                        out stationCode))
                    {
                        elem.StationCode = stationCode;
                    }

                    // Text columns are copied as they are, with no trimming.
                    elem.Company = row.GetCell(3).StringCellValue;
                    elem.Line = row.GetCell(4).StringCellValue;
                    elem.Station = row.GetCell(5).StringCellValue;
                    elem.Memo = row.GetCell(6).StringCellValue;

                    // Rows keep their sheet order. That order becomes the order inside each area
                    // list, and so the index space that the name searches return.
                    list.Add(elem);
                }
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return null;
            }

            return list;
        }

        // 行方式でXml保存。
        public static async Task<bool> SaveXmlsAsync(string xlsxFileName, string savePath)
        {
            // Reads the workbook, splits its rows into four area groups and writes one XML file
            // per group. Returns true only when all four writes finish and every row landed in
            // some group. A null result from the reader returns false before any file is touched.
            var dataList = ConvertStationListFromXLSX(xlsxFileName);

            if (dataList == null)
            {
                return false;
            }

            // The groups are built with the parameterless constructor, so each group's own
            // AreaCode stays 0 in every file, and the area is known only from the file name.
            AreaStations areaStation0 = new AreaStations();
            AreaStations areaStation1 = new AreaStations();
            AreaStations areaStation2 = new AreaStations();
            AreaStations areaStation3 = new AreaStations();

            // Rows with an area code outside 0 to 3 fall to the default case and are written
            // nowhere. For example, 10 rows with one coded 5 give a total of 9, and the method
            // returns false even though all four files were written.
            for (int i = 0; i < dataList.Count; ++i)
            {
                switch (dataList[i].AreaCode)
                {
                    case 0:
                        areaStation0.Stations.Add(dataList[i]);
                        break;
                    case 1:
                        areaStation1.Stations.Add(dataList[i]);
                        break;
                    case 2:
                        areaStation2.Stations.Add(dataList[i]);
                        break;
                    case 3:
                        areaStation3.Stations.Add(dataList[i]);
                        break;
                    default:
                        break;
                }
            }

            // This counts only the rows that landed in one of the four groups; it is compared with
            // the full row count at the end.
            int stationsTotalCount =
                  areaStation0.Stations.Count
                + areaStation1.Stations.Count
                + areaStation2.Stations.Count
                + areaStation3.Stations.Count
                ;

            // One flag per file. Each task sets only its own slot, and only after Serialize
            // returns, so a slot left false marks a write that threw.
            bool[] saveRes = new bool[4];

            bool hasException = false;

            string errorMessage = string.Empty;

            try
            {
                // The four writes run in parallel on the thread pool. They touch different files,
                // different groups and different flag slots, so no mutable state is shared between
                // them.
                var task0 = Task.Run(() =>
                {
                    SerializeUtil.Serialize<AreaStations>(Path.Combine(savePath, _stationAreacode0), areaStation0);
                    saveRes[0] = true;
                });

                var task1 = Task.Run(() =>
                {
                    SerializeUtil.Serialize<AreaStations>(Path.Combine(savePath, _stationAreacode1), areaStation1);
                    saveRes[1] = true;
                });

                var task2 = Task.Run(() =>
                {
                    SerializeUtil.Serialize<AreaStations>(Path.Combine(savePath, _stationAreacode2), areaStation2);
                    saveRes[2] = true;
                });

                var task3 = Task.Run(() =>
                {
                    SerializeUtil.Serialize<AreaStations>(Path.Combine(savePath, _stationAreacode3), areaStation3);
                    saveRes[3] = true;
                });

                // WhenAll waits for all four tasks and rethrows if any of them faulted. The catch
                // turns that into a false result, while the files whose task succeeded stay
                // written.
                await Task.WhenAll(task0, task1, task2, task3);
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                hasException = true;
            }

            // 任意の要素が失敗であれば失敗とする。
            bool bRes = false;
            if (
                   saveRes[0] == true
                && saveRes[1] == true
                && saveRes[2] == true
                && saveRes[3] == true
                && hasException == false)
            {
                bRes = true;
            }
            else
            {
                bRes = false;
            }

            // 格納データ数一致確認。
            if (stationsTotalCount == dataList.Count && bRes)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns (true, filled container) only when all four area files exist and each one
        /// deserializes to a non-null object; otherwise it returns (false, null), never a partly
        /// filled container. The existence of all four files is checked before any reading starts.
        /// </summary>
        public static async Task<Tuple<bool, StationsData>> LoadXmlsAsync(string loadPath)
        {
            bool[] loadRes = new bool[4];
            // Shared by all four tasks below. Each task assigns a different area property, so the
            // parallel reads don't overwrite each other.
            StationsData stations = new StationsData();
            bool hasException = false;

            string errorMessage = string.Empty;

            try
            {
                if (!File.Exists(Path.Combine(loadPath, _stationAreacode0)))
                {
                    return new Tuple<bool, StationsData>(false, null);
                }

                if (!File.Exists(Path.Combine(loadPath, _stationAreacode1)))
                {
                    return new Tuple<bool, StationsData>(false, null);
                }


                if (!File.Exists(Path.Combine(loadPath, _stationAreacode2)))
                {
                    return new Tuple<bool, StationsData>(false, null);
                }
                if (!File.Exists(Path.Combine(loadPath, _stationAreacode3)))
                {
                    return new Tuple<bool, StationsData>(false, null);
                }
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                hasException = true;
                return new Tuple<bool, StationsData>(false, null);
            }

            try
            {
                // A task that throws leaves its flag false, and its exception reaches the catch
                // through WhenAll.
                var task0 = Task.Run(() =>
     {
         stations.Area0 = Deserialize<AreaStations>(Path.Combine(loadPath, _stationAreacode0));

         if (stations.Area0 != null)
             loadRes[0] = true;
         else
             loadRes[0] = false;
     });

                var task1 = Task.Run(() =>
                {
                    stations.Area1 = Deserialize<AreaStations>(Path.Combine(loadPath, _stationAreacode1));

                    if (stations.Area1 != null)
                        loadRes[1] = true;
                    else
                        loadRes[1] = false;
                });

                var task2 = Task.Run(() =>
                {
                    stations.Area2 = Deserialize<AreaStations>(Path.Combine(loadPath, _stationAreacode2));

                    if (stations.Area2 != null)
                        loadRes[2] = true;
                    else
                        loadRes[2] = false;
                });

                var task3 = Task.Run(() =>
                {
                    stations.Area3 = Deserialize<AreaStations>(Path.Combine(loadPath, _stationAreacode3));

                    if (stations.Area3 != null)
                        loadRes[3] = true;
                    else
                        loadRes[3] = false;
                });

                await Task.WhenAll(task0, task1, task2, task3);
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                hasException = true;
            }

            // 任意の要素が失敗であれば失敗とする。
            Tuple<bool, StationsData> bRes = null;

            // Both an exception and a null object fail the whole load, so a true result always
            // comes with all four areas set.
            if (
                   loadRes[0] == true
                && loadRes[1] == true
                && loadRes[2] == true
                && loadRes[3] == true
                && hasException == false)
            {
                bRes = new Tuple<bool, StationsData>(true, stations);
            }
            else
            {
                bRes = new Tuple<bool, StationsData>(false, null);
            }

            return bRes;
        }

        /// <summary>
        /// Deletes whichever of the four files exist in the folder. Files that are not there are
        /// skipped, so calling this on an empty folder returns true. Deletion stops at the first
        /// exception, which returns false and leaves the remaining files in place.
        /// </summary>
        public static bool DeleteStationsDataXml(string loadPath)
        {
            try
            {
                if (File.Exists(Path.Combine(loadPath, _stationAreacode0)))
                {
                    File.Delete(Path.Combine(loadPath, _stationAreacode0));
                }

                if (File.Exists(Path.Combine(loadPath, _stationAreacode1)))
                {
                    File.Delete(Path.Combine(loadPath, _stationAreacode1));
                }

                if (File.Exists(Path.Combine(loadPath, _stationAreacode2)))
                {
                    File.Delete(Path.Combine(loadPath, _stationAreacode2));
                }

                if (File.Exists(Path.Combine(loadPath, _stationAreacode3)))
                {
                    File.Delete(Path.Combine(loadPath, _stationAreacode3));
                }
            }
            catch (Exception e)
            {
                string m = e.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the positions, within the chosen area's list, of stations whose name contains
        /// stationName as an ordinal, case-sensitive substring. It returns null rather than an
        /// empty list when nothing matches. Expects loaded data and an areaCode of 0 to 3. An empty
        /// stationName matches every station.
        /// </summary>
        public static List<int> SearchIndexByName(
              StationsData data
            , int areaCode
            , string stationName)
        {
            // The list is created only on the first hit, which is why the no-match result is null.
            List<int> indexes = null;

            List<SFStationElem> list = null;

            switch (areaCode)
            {
                case 0:
                    list = data.Area0.Stations;
                    break;
                case 1:
                    list = data.Area1.Stations;
                    break;
                case 2:
                    list = data.Area2.Stations;
                    break;
                case 3:
                    list = data.Area3.Stations;
                    break;
                default:
                    break;
            }

            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i].Station.Contains(stationName))
                {
                    if (indexes == null)
                    {
                        indexes = new List<int>();
                    }

                    indexes.Add(i);
                }
            }

            return indexes;
        }

        /// <summary>
        /// Same scan as the name search, but both the station name and the line name must contain
        /// their search text. An empty stationLine turns this into a name-only search. The returned
        /// indexes refer to the area list as loaded.
        /// </summary>
        public static List<int> SearchIndexByStNameAndStLine(
              StationsData data
            , int areaCode
            , string stationName
            , string stationLine)
        {
            List<int> indexes = null;

            List<SFStationElem> list = null;

            switch (areaCode)
            {
                case 0:
                    list = data.Area0.Stations;
                    break;
                case 1:
                    list = data.Area1.Stations;
                    break;
                case 2:
                    list = data.Area2.Stations;
                    break;
                case 3:
                    list = data.Area3.Stations;
                    break;
                default:
                    break;
            }

            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i].Station.Contains(stationName) && list[i].Line.Contains(stationLine))
                {
                    if (indexes == null)
                    {
                        indexes = new List<int>();
                    }

                    indexes.Add(i);
                }
            }

            return indexes;
        }

        /// <summary>
        /// Finds a station by exact station code and line code in the chosen area and returns a
        /// copy of the first match, or null when none matches. The copy lets callers keep or change
        /// the result without touching the loaded lists. Codes are the integers parsed from the
        /// sheet's hex cells, so a line cell "1A" matches stationLine 26.
        /// </summary>
        public static SFStationElem SearchIndexByStIndexAndStLineIndex(
              StationsData data
            , int areaCode
            , int stationCode
            , int stationLine)
        {
            List<SFStationElem> list = null;

            switch (areaCode)
            {
                case 0:
                    list = data.Area0.Stations;
                    break;
                case 1:
                    list = data.Area1.Stations;
                    break;
                case 2:
                    list = data.Area2.Stations;
                    break;
                case 3:
                    list = data.Area3.Stations;
                    break;
                default:
                    break;
            }

            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i].StationCode == stationCode && list[i].LineCode == stationLine)
                {
                    return list[i].Clone();
                }
            }

            return null;
        }

        /// <summary>
        /// Attaches display data to each history entry. With no station data it passes the entry's
        /// own _Hex code properties instead of names. With data it looks up names by area, line and
        /// station code and fills only entries whose lookups succeed, leaving the others unchanged.
        /// Exit values come only from entries flagged as automatic gate use; other entries get
        /// empty exit arguments.
        /// </summary>
        public static void SetShowData090F(StationsData data, List<HistoryInOutStation> list, bool useAbbrCompanyName)
        {
            // A null or empty list returns without doing anything.
            if (list == null)
            {
                return;
            }

            if (list.Count == 0)
            {
                return;
            }

            if (data == null)
            {
                for (int i = 0; i < list.Count; ++i)
                {
                    // In this no-data branch, null entries are skipped.
                    if (list[i] != null)
                    {
                        if (list[i].IsAutomaticGate_Usage)
                        {
                            // The hex strings go into the same argument slots that the station,
                            // line and company names fill in the lookup branch below, followed by
                            // the history index.
                            list[i].AdditionalUserData.SetData(
                                  list[i].StationCodeIn_Station_Hex
                                , list[i].StationCodeIn_Line_Hex
                                , list[i].AreaCodeInByte_Hex
                                , list[i].StationCodeOut_Station_Hex
                                , list[i].StationCodeOut_Line_Hex
                                , list[i].AreaCodeOutByte_Hex
                                , list[i].HistoryIndex);
                        }
                        else
                        {
                            list[i].AdditionalUserData.SetData(
                                  list[i].StationCodeIn_Station_Hex
                                , list[i].StationCodeIn_Line_Hex
                                , list[i].AreaCodeInByte_Hex
                                , string.Empty
                                , string.Empty
                                , string.Empty
                                , list[i].HistoryIndex
                                );
                        }
                    }
                }

                return;
            }

            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i].IsAutomaticGate_Usage)
                {
                    // For gate use both lookups must succeed. If either the entry code or the exit
                    // code is not in the data, this entry is left unchanged.
                    var inSt = SFStationUtil.SearchIndexByStIndexAndStLineIndex(
                          data
                        , list[i].AreaCodeIn_Raw
                        , list[i].StationCodeIn_Station
                        , list[i].StationCodeIn_Line
                        );

                    var outSt = SFStationUtil.SearchIndexByStIndexAndStLineIndex(
                          data
                        , list[i].AreaCodeOut_Raw
                        , list[i].StationCodeOut_Station
                        , list[i].StationCodeOut_Line
                        );

                    if (inSt != null && outSt != null)
                    {
                        list[i].AdditionalUserData.SetData(
                              inSt.Station
                            , inSt.Line
                            , inSt.Company
                            , outSt.Station
                            , outSt.Line
                            , outSt.Company
                            , list[i].HistoryIndex
                            );

                        // The caller's abbreviation choice is passed in both positions here, while
                        // the single-station case below passes false in the second position.
                        list[i].AdditionalUserData.SetAbbreCompanyName(useAbbrCompanyName, useAbbrCompanyName);
                    }
                }
                else
                {
                    // Non-gate entries are filled only when HistoryIndex is greater than 1;
                    // entries with index 1 or lower keep whatever display data they already had.
                    if (list[i].HistoryIndex > 1)
                    {
                        var inSt = SFStationUtil.SearchIndexByStIndexAndStLineIndex(
                          data
                        , list[i].AreaCodeIn_Raw
                        , list[i].StationCodeIn_Station
                        , list[i].StationCodeIn_Line
                        );

                        if (inSt != null)
                        {
                            list[i].AdditionalUserData.SetData(
                                  inSt.Station
                                , inSt.Line
                                , inSt.Company
                                , string.Empty
                                , string.Empty
                                , string.Empty
                                , list[i].HistoryIndex
                                );

                            list[i].AdditionalUserData.SetAbbreCompanyName(useAbbrCompanyName, false);
                        }
                    }


                }
            }
        }
    }

    // Xml Serializing / Deserializing
    public static class SerializeUtil
    {
        /// <summary>
        /// Writes T as XML to savePath, replacing any existing file, in UTF-8; Encoding.UTF8 writes
        /// a byte order mark. Exceptions from opening the file or from serializing reach the
        /// caller, and the save methods turn them into false.
        /// </summary>
        public static void Serialize<T>(string savePath, T typeClass)
        {
            using (var sw = new StreamWriter(savePath, false, System.Text.Encoding.UTF8))
            {
                var xsNamespaces = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding
                // xsi and xsd namespace declarations to the root element.
                xsNamespaces.Add(string.Empty, string.Empty);
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                serializer.Serialize(sw, typeClass, xsNamespaces);
                sw.Flush();
            }
        }

        /// <summary>
        /// Reads an XML file back into T. A file that cannot be opened, or XML that does not fit T,
        /// throws to the caller.
        /// </summary>
        public static T Deserialize<T>(string loadPath)
        {
            // StreamReader detects the UTF-8 byte order mark, so files written by Serialize read
            // back in the same encoding.
            using (var sr = new StreamReader(loadPath))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                return (T)serializer.Deserialize(sr);
            }
        }
    }

    /// <summary>
    /// The element names below form the on-disk layout of the area files; renaming one stops files
    /// that were already saved from reading back the same way.
    /// </summary>
    [XmlRoot("SFStationElem")]
    public class SFStationElem
    {
        [XmlElement("AreaCode")]
        public int AreaCode { get; set; }

        [XmlElement("LineCode")]
        public int LineCode { get; set; }

        [XmlIgnore]
        private string _lineCodeHex = string.Empty;
        /// <summary>
        /// Formats LineCode once with SFCardUtil.HexOneByteFormat and caches the text. The cache is
        /// never cleared, so a LineCode set after the first read is not reflected. If formatting
        /// throws, the exception message is cached and returned as the value.
        /// </summary>
        [XmlIgnore]
        public string LineCodeHex
        {
            get
            {
                if (string.Empty == _lineCodeHex)
                {
                    try
                    {
                        _lineCodeHex = string.Format(SFCardUtil.HexOneByteFormat, LineCode);
                    }
                    catch (Exception e)
                    {
                        _lineCodeHex = e.Message;
                    }
                }

                return _lineCodeHex;
            }
        }

        [XmlElement("StationCode")]
        public int StationCode { get; set; }

        [XmlIgnore]
        private string _stationCodeHex = string.Empty;
        /// <summary>
        /// Uses the same one-time cache as LineCodeHex, applied to StationCode.
        /// </summary>
        [XmlIgnore]
        public string StationCodeHex
        {
            get
            {
                if (string.Empty == _stationCodeHex)
                {
                    try
                    {
                        _stationCodeHex = string.Format(SFCardUtil.HexOneByteFormat, StationCode);
                    }
                    catch (Exception e)
                    {
                        _stationCodeHex = e.Message;
                    }
                }

                return _stationCodeHex;
            }
        }

        [XmlElement("Company")]
        public string Company { get; set; }

        [XmlElement("Line")]
        public string Line { get; set; }

        [XmlElement("Station")]
        public string Station { get; set; }

        [XmlElement("Memo")]
        public string Memo { get; set; }

        /// <summary>
        /// The sheet import never sets the coordinates, so records it builds carry 0 here.
        /// </summary>
        [XmlElement("Longtitude")]
        public double Longtitude { get; set; }

        [XmlElement("Latitude")]
        public double Latitude { get; set; }


        /// <summary>
        /// Copies the codes and the company, line and station names into a new record. Memo,
        /// Longtitude and Latitude keep their defaults in the copy, and its hex caches start empty,
        /// so they are computed from the copied codes.
        /// </summary>
        public SFStationElem Clone()
        {
            SFStationElem ret = new SFStationElem();
            ret.AreaCode = this.AreaCode;
            ret.LineCode = this.LineCode;
            ret.StationCode = this.StationCode;
            ret.Company = this.Company;
            ret.Line = this.Line;
            ret.Station = this.Station;
            ret.Company = this.Company;
            return ret;
        }
    }


    /// <summary>
    /// The root element name is fixed as written here, and saved area files carry exactly this
    /// name.
    /// </summary>
    [XmlRoot(ElementName = "AreaStaions")]
    public class AreaStations
    {
        /// <summary>
        /// XmlElement on a list writes each station as its own repeated Stations element directly
        /// under the root, with no wrapping element.
        /// </summary>
        [XmlElement("Stations")]
        public List<SFStationElem> Stations { get; set; }

        [XmlElement("AreaCode")]
        public int AreaCode { get; set; }  // 本来この項目は本クラスでは必要は無い。

        /// <summary>
        /// XmlSerializer needs this parameterless constructor. It also creates the list, so Add
        /// works right after construction, as the import grouping relies on.
        /// </summary>
        public AreaStations()
        {
            Stations = new List<SFStationElem>();
        }

        public AreaStations(int areaCode)
        {
            Stations = new List<SFStationElem>();
            AreaCode = areaCode;
        }
    }

    /// <summary>
    /// Holds one group per area code. All four stay null until a load assigns them, so the searches
    /// need a successful load first.
    /// </summary>
    public class StationsData
    {
        public AreaStations Area0 { get; set; }
        public AreaStations Area1 { get; set; }
        public AreaStations Area2 { get; set; }
        public AreaStations Area3 { get; set; }

        public StationsData()
        {
            Area0 = null;
            Area1 = null;
            Area2 = null;
            Area3 = null;
        }

        /// <summary>
        /// Returns a copy of the first station in the given area whose line and station codes are
        /// equal to the arguments. Returns null when none matches or when the area code is not 0 to
        /// 3. The byte arguments compare with the int codes, so lineCode 0x1A equals a LineCode
        /// parsed from "1A".
        /// </summary>
        public SFStationElem SearchStation(
              byte areaCode
            , byte lineCode
            , byte stationCode
            )
        {

            SFStationElem result = null;

            switch (areaCode)
            {
                case 0:
                    foreach (var st in Area0.Stations)
                    {
                        if (lineCode == st.LineCode && stationCode == st.StationCode)
                        {
                            result = st.Clone();
                            // This break leaves only the foreach; the break after the loop then
                            // leaves the switch.
                            break;
                        }
                    }
                    break;

                case 1:
                    foreach (var st in Area1.Stations)
                    {
                        if (lineCode == st.LineCode && stationCode == st.StationCode)
                        {
                            result = st.Clone();
                            break;
                        }
                    }

                    break;

                case 2:
                    foreach (var st in Area2.Stations)
                    {
                        if (lineCode == st.LineCode && stationCode == st.StationCode)
                        {
                            result = st.Clone();
                            break;
                        }
                    }
                    break;


                case 3:
                    foreach (var st in Area3.Stations)
                    {
                        if (lineCode == st.LineCode && stationCode == st.StationCode)
                        {
                            result = st.Clone();
                            break;
                        }
                    }
                    break;

                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Builds a record with fixed placeholder station and line names and zero codes.
        /// </summary>
        private SFStationElem GetUndifinedStationAndLine()
        {
            var result = new SFStationElem();

            result.Station = "未定義駅";
            result.Line = "未定義線";

            return result;
        }
    }

    [XmlRoot("CardHistroyElem")]
    public class CardHistoryElem
    {
        [XmlElement("HistoryIndex")]
        public int HistoryIndex { get; set; }

        /// <summary>
        /// Even without an XmlElement attribute this property is serialized, as an element named
        /// after the property.
        /// </summary>
        public string RawDataForSave_DashType { get; set; }

        [XmlElement("Private")]
        public bool Private { get; set; }

        [XmlElement("Application")]
        public bool Application { get; set; }

        public CardHistoryElem()
        {
            HistoryIndex = -1;
            RawDataForSave_DashType = string.Empty;
            Private = false;
            Application = false;
        }
    }

    /// <summary>
    /// Save model for one card: identity strings plus up to a user-set number of history elements,
    /// all written to a single XML file by Save.
    /// </summary>
    [XmlRoot(ElementName = "CardHistory")]
    public class CardHistory
    {
        /// <summary>
        /// Constants are never serialized, so only the user-set limit reaches the file. A new
        /// object starts at 100, and ValidateLimitHistoryNum applies the minimum and maximum.
        /// </summary>
        [XmlIgnore] private const int _limitFileHistory_Ini = 100;
        [XmlIgnore] private const int _limitFileHistory_Minimum = 20;
        [XmlIgnore] private const int _limitFileHistory_Maximum = 1000;

        [XmlElement("IconName")]
        public string IconName { get; set; }

        [XmlElement("NickName")]
        public string NickName { get; set; }

        [XmlElement("IDm")]
        public string IDm { get; set; }

        [XmlElement("HistoryList")]
        public List<CardHistoryElem> HistoryList { get; set; }

        /// <summary>
        /// The element name differs from the property name, and files use the element name.
        /// </summary>
        [XmlElement("LimitOfFileHistory_UserSet")]
        public int LimitNumOfFileHistory_UserSet { get; set; }

        public CardHistory()
        {
            IconName = string.Empty;
            NickName = string.Empty;
            IDm = string.Empty;
            // Stays null until GetCardHistoryForSave fills it.
            HistoryList = null;
            LimitNumOfFileHistory_UserSet = _limitFileHistory_Ini;
        }

        /// <summary>
        /// Adjusts the stored limit: values below 20 become 20, values above 1000 also become 20,
        /// and values from 20 to 1000 stay. For example, 5 becomes 20, 500 stays 500 and 1500
        /// becomes 20.
        /// </summary>
        public void ValidateLimitHistoryNum()
        {
            if (LimitNumOfFileHistory_UserSet < _limitFileHistory_Minimum)
            {
                LimitNumOfFileHistory_UserSet = _limitFileHistory_Minimum;
            }
            else if (LimitNumOfFileHistory_UserSet > _limitFileHistory_Maximum)
            {
                LimitNumOfFileHistory_UserSet = _limitFileHistory_Minimum; // Limit 未満、かつ、保存件数未満にする。
            }
        }

        /// <summary>
        /// Fills this object from a history list before Save. It takes the first min(list.Count,
        /// limit) entries in list order, so 150 entries with a limit of 100 keep indexes 0 to 99.
        /// Returns false on any exception, such as a null list. The identity fields are set before
        /// the try, so they change even when the call fails.
        /// </summary>
        public bool GetCardHistoryForSave(
              string iconName
            , string nickName
            , string iDm
            , List<HistoryInOutStation> list
        )
        {
            IconName = iconName;
            NickName = nickName;
            IDm = iDm;

            bool bRes = false;
            try
            {
                // Reusing and clearing the existing list makes repeated calls replace the contents
                // rather than append to them.
                if (HistoryList == null)
                {
                    HistoryList = new List<CardHistoryElem>();
                }
                else
                {
                    HistoryList.Clear();
                }

                // The limit is not adjusted here. A limit of 0 or less adds nothing, and a list
                // shorter than the limit is copied whole.
                if (list.Count < LimitNumOfFileHistory_UserSet)
                {
                    for (int i = 0; i < list.Count; ++i)
                    {
                        HistoryList.Add(list[i].GetCardHistoryElem());
                    }
                }
                else
                {
                    for (int i = 0; i < LimitNumOfFileHistory_UserSet; ++i)
                    {
                        HistoryList.Add(list[i].GetCardHistoryElem());
                    }
                }

                bRes = true;
            }
            catch (Exception e)
            {
                string em = e.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Serializes the whole object, including the current HistoryList, over the file at path.
        /// Returns false if opening or writing the file throws.
        /// </summary>
        public bool Save(string path)
        {
            try
            {
                SerializeUtil.Serialize<CardHistory>(path, this);
            }
            catch (Exception e)
            {
                string m = e.Message;

                return false;
            }

            return true;
        }
    }

    public static class AbbrevationCompany
    {
        /// <summary>
        /// Each entry is a full name, optionally followed by abbreviations in ASCII or full-width
        /// parentheses and separated by commas. Order matters, because the lookup returns the first
        /// entry that contains the input.
        /// </summary>
        static string[] companyList = {
              "北海道旅客鉄道(JR北海道）"
            , "東日本旅客鉄道(JR東日本）"
            , "東海旅客鉄道（JR東海）"
            , "西日本旅客鉄道（JR西日本）"
            , "四国旅客鉄道（JR四国）"
            , "九州旅客鉄道（JR九州）"
            , "東武鉄道(東武)"
            , "京成電鉄(京成)"
            , "西武鉄道(西武)"
            , "京王電鉄西武()"
            , "小田急電鉄（小田急）"
            , "東京急行電鉄（東急）"
            , "京浜急行電鉄（京急）"
            , "東京地下鉄（東京メトロ）"
            , "相模鉄道（相鉄）"
            , "名古屋鉄道（名鉄）"
            , "近畿日本鉄道（近鉄）"
            , "京阪電気鉄道(京阪)"
            , "阪急電鉄(阪急)"
            , "阪神電気鉄道(阪神)"
            , "南海電気鉄道(南海)"
            , "西日本鉄道（西鉄）"
            , "新京成電鉄(新京成)"
            , "北大阪急行電鉄(北大阪急行,北急)"
            , "泉北高速鉄道(泉北高速,泉北)"
            , "山陽電気鉄道(山陽,山電,山陽電鉄,山陽電車)"
            , "神戸高速鉄道(神戸高速)"
            , "札幌市交通局(札幌市)"
            , "道南いさりび鉄道(いさりび)"
            , "弘南鉄道"
            , "津軽鉄道"
            , "青い森鉄道(青い森,青鉄)"
            , "三陸鉄道(三鉄)"
            , "アイジーアールいわて銀河鉄道(IGR)"
            , "仙台市交通局 (仙台市地下鉄)"
            , "仙台空港鉄道(SAT)"
            , "由利高原鉄道(由利鉄)"
            , "秋田内陸縦貫鉄道(秋田内陸)"
            , "山形鉄道"
            , "阿武隈急行（阿武急）"
            , "福島交通(福交)"
            , "会津鉄道"
            , "ひたちなか海浜鉄道"
            , "関東鉄道（関鉄）"
            , "鹿島臨海鉄道（KRT）"
            , "野岩鉄道"
            , "真岡鐵道"
            , "上信電鉄(上信)"
            , "上毛電気鉄道(上電)"
            , "わたらせ渓谷鐵道(わ鐵)"
            , "秩父鉄道(秩父)"
            , "埼玉新都市交通(SSK)"
            , "埼玉高速鉄道(SR)"
            , "流鉄"
            , "銚子電気鉄道（銚電）"
            , "小湊鐵道"
            , "北総鉄道"
            , "山万"
            , "いすみ鉄道(いすみ)"
            , "東葉高速鉄道"
            , "芝山鉄道(芝鉄)"
            , "千葉都市モノレール(千葉モノレール)"
            , "舞浜リゾートライン(舞浜リゾート)"
            , "千葉ニュータウン鉄道 (千葉ニュータウン)"
            , "成田空港高速鉄道 (NKT)"
            , "成田高速鉄道アクセス(NRA)"
            , "東京都交通局 (都電)"
            , "高尾登山電鉄"
            , "御岳登山鉄道"
            , "東京モノレール"
            , "ゆりかもめ"
            , "東京臨海高速鉄道（りんかい線,TWR）"
            , "多摩都市モノレール(多摩モノレール)"
            , "首都圏新都市鉄道（つくばエクスプレス,MIR,TX）"
            , "箱根登山鉄道 (箱根登山)"
            , "伊豆箱根鉄道"
            , "江ノ島電鉄（江ノ電）"
            , "大山観光電鉄"
            , "横浜高速鉄道（みなとみらい線・こどもの国線）"
            , "湘南モノレール"
            , "横浜市交通局"
            , "横浜シーサイドライン"
            , "北越急行"
            , "えちごトキめき鉄道 (トキ鉄)"
            , "富山地方鉄道（地鉄）"
            , "あいの風とやま鉄道 (あい鉄)"
            , "黒部峡谷鉄道 (黒鉄)"
            , "万葉線"
            , "富山ライトレール"
            , "立山黒部貫光 (TKK)"
            , "北陸鉄道 (北鉄)"
            , "IRいしかわ鉄道 (IR,いしてつ)"
            , "のと鉄道 (のと鉄)"
            , "福井鉄道 (福鉄)"
            , "えちぜん鉄道 (えち鉄)"
            , "富士急行（富士急）"
            , "アルピコ交通（アルピコ）"
            , "長野電鉄（長電）"
            , "上田電鉄 (上交)"
            , "しなの鉄道 (しな鉄)"
            , "樽見鉄道 (樽鉄)"
            , "明知鉄道 (明鉄)"
            , "長良川鉄道 (長鉄)"
            , "養老鉄道"
            , "養老線管理機構（養老鉄道養老線）"
            , "伊豆箱根鉄道（駿豆線）"
            , "静岡鉄道（静鉄）"
            , "大井川鐵道（大鉄）"
            , "遠州鉄道（遠鉄）"
            , "岳南電車（岳鉄）"
            , "伊豆急行（伊豆急）"
            , "天竜浜名湖鉄道（天浜線,THR）"
            , "豊橋鉄道 (豊鉄)"
            , "名古屋市交通局 (名市交)"
            , "名古屋臨海高速鉄道（あおなみ線）"
            , "愛知環状鉄道 (愛環)"
            , "東海交通事業 (TKJ)"
            , "名古屋ガイドウェイバス（ゆとりーとライン）"
            , "愛知高速交通（リニモ） "
            , "上飯田連絡線"
            , "中部国際空港連絡鉄道"
            , "三岐鉄道"
            , "四日市あすなろう鉄道"
            , "四日市市（四日市あすなろう鉄道内部線・八王子線） "
            , "伊勢鉄道"
            , "伊賀鉄道"
            , "伊賀市"
            , "近江鉄道"
            , "比叡山鉄道"
            , "信楽高原鐵道 (SKR)"
            , "京福電気鉄道（嵐電）"
            , "丹後海陸交通"
            , "鞍馬寺"
            , "京都市交通局 (京交,京市)"
            , "叡山電鉄（叡電）"
            , "WILLER TRAINS（京都丹後鉄道,丹鉄）"
            , "北近畿タンゴ鉄道 (KTR)"
            , "嵯峨野観光鉄道"
            , "水間鉄道(水鉄)"
            , "大阪市高速電気軌道 (Osaka Metro)"
            , "阪堺電気軌道 (阪堺)"
            , "大阪高速鉄道（大阪モノレール）"
            , "関西高速鉄道（JR東西線,KRR）"
            , "新関西国際空港（JR関西空港線・南海空港線）"
            , "大阪港トランスポートシステム(OTS)"
            , "大阪外環状鉄道（おおさか東線）"
            , "中之島高速鉄道（京阪中之島線）"
            , "西大阪高速鉄道（阪神なんば線）"
            , "六甲山観光"
            , "神戸すまいまちづくり公社"
            , "神戸市交通局 (神交,神市)"
            , "能勢電鉄（能勢電）"
            , "神戸新交通 (新神交,KNT)"
            , "北条鉄道"
            , "神戸電鉄（神鉄）"
            , "北神急行電鉄 (北神)"
            , "奈良生駒高速鉄道（近鉄けいはんな線）"
            , "紀州鉄道 (紀鉄)"
            , "和歌山電鐵"
            , "和歌山県（南海和歌山港線）"
            , "若桜鉄道 (若鉄)"
            , "智頭急行 (CKK)"
            , "一畑電車 (一畑)"
            , "水島臨海鉄道 (MR)"
            , "井原鉄道"
            , "岡山電気軌道 (岡電)"
            , "広島電鉄（広電）"
            , "広島高速交通（アストラムライン）"
            , "スカイレールサービス"
            , "錦川鉄道"
            , "阿佐海岸鉄道"
            , "高松琴平電気鉄道（琴電）"
            , "四国ケーブル"
            , "伊予鉄道（伊予鉄,いよてつ）"
            , "土佐くろしお鉄道 (くろ鉄)"
            , "とさでん交通"
            , "筑豊電気鉄道（筑鉄）"
            , "皿倉登山鉄道（皿倉山ケーブルカー）"

            , "福岡市交通局 (福交,福市)"
            , "甘木鉄道"
            , "平成筑豊鉄道（平筑）"
            , "北九州高速鉄道（北九州モノレール）"
            , "北九州市（平成筑豊鉄道門司港レトロ観光線・皿倉山ケーブルカー）"
            , "松浦鉄道"
            , "島原鉄道"
            , "長崎電気軌道"
            , "熊本電気鉄道"
            , "南阿蘇鉄道"
            , "くま川鉄道"
            , "熊本市交通局"
            , "肥薩おれんじ鉄道"
            , "ラクテンチ（別府ラクテンチケーブル線）"
            , "鹿児島市交通局"
            , "沖縄都市モノレール（ゆいレール）"
        };

        // "(" を検索し、略称を抽出
        // ただし、略称が抽出できない場合も存在する。
        public static Tuple<bool, string> GetAbbrCompanyName(string fullName)
        {
            // An entry matches when it contains fullName as a substring, not when it is equal to
            // it. A partial name therefore returns the first entry that includes it, and an empty
            // fullName matches the first entry.
            foreach (var line in companyList)
            {
                if (line.Contains(fullName))
                {
                    var str = line;
                    // Closing parentheses of both widths are removed before splitting, so the
                    // abbreviation part simply runs to the end of the string.
                    str = str.Replace("）", "");
                    str = str.Replace(")", "");

                    var parenthesis = new string[] { "(", "（", "," };

                    // Splits on both opening parentheses and the comma, dropping empty pieces. For
                    // example, "Name(Abbr,Alt)" becomes "Name(Abbr,Alt" and then the pieces Name,
                    // Abbr and Alt, and the second piece, Abbr, is returned. A space before the
                    // parenthesis stays in the first piece only.
                    var arr = str.Split(
                        parenthesis,
                        StringSplitOptions.RemoveEmptyEntries
                        );

                    // A single piece means there is no abbreviation. An entry without parentheses,
                    // or with empty ones, returns false together with the entry text minus its
                    // closing parentheses.
                    if (arr.Length >= 2)
                    {
                        return new Tuple<bool, string>(true, arr[1]);
                    }
                    else
                    {
                        return new Tuple<bool, string>(false, str);
                    }
                }
            }

            // No entry contains the input, so the result is false with an empty string.
            return new Tuple<bool, string>(false, string.Empty);
        }
    }
}
