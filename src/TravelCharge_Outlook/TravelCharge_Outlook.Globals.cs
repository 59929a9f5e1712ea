/*
 * Holds the add-in's process-wide static state and provides per-folder path constants with helpers
 * that make sure the data folders exist. Globals exposes the add-in instance and the Office
 * factory through set-once properties, and builds the ribbon and form-region collections lazily on
 * first read from those two values. Because of that, ThisAddIn and Factory must be assigned before
 * Ribbons or FormRegions are first used. ThisFormRegionCollection narrows the form regions to one
 * explorer or inspector window. The folder helpers return a bool instead of throwing, so callers
 * only learn success or failure.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Office.Interop.Outlook;
using Office = Microsoft.Office.Core;
using Microsoft.Office.Tools.Outlook;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace TravelCharge_Outlook
{
        
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "15.0.0.0")]
    internal sealed partial class Globals
    {
        
        #region Private Static Fields

        /// <summary>
        /// Written once through the Factory property and then read by the Ribbons getter when it
        /// builds the ribbon collection.
        /// </summary>
        private static global::Microsoft.Office.Tools.Outlook.Factory _factory;
        
        private static ThisRibbonCollection _ThisRibbonCollection;
        
        private static ThisFormRegionCollection _ThisFormRegionCollection;
        
        #endregion
        
        #region Private Constructors

        private Globals()
        {
        }
        
        #endregion
        
        #region Internal Static Properties

        /// <summary>
        /// The setter accepts a value only while the backing field is still null, and any second
        /// assignment throws NotSupportedException, so the instance stays fixed after startup
        /// assigns it. Reads before that assignment return null.
        /// </summary>
        internal static ThisAddIn ThisAddIn
        {
            get
            {
                return _ThisAddIn;
            }
            set
            {
                if ((_ThisAddIn == null))
                {
                    _ThisAddIn = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Uses the same set-once rule as ThisAddIn. It must be assigned before Ribbons is first
        /// read, because that getter calls GetRibbonFactory on this value and a null factory would
        /// throw NullReferenceException.
        /// </summary>
        internal static global::Microsoft.Office.Tools.Outlook.Factory Factory
        {
            get
            {
                return _factory;
            }
            set
            {
                if ((_factory == null))
                {
                    _factory = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Built on the first read and cached in the static field, so every later read returns the
        /// same collection object.
        /// </summary>
        internal static ThisRibbonCollection Ribbons
        {
            get
            {
                if ((_ThisRibbonCollection == null))
                {
                    _ThisRibbonCollection = new ThisRibbonCollection(_factory.GetRibbonFactory());
                }
                return _ThisRibbonCollection;
            }
        }

        /// <summary>
        /// Also lazy and cached. The first read calls ThisAddIn.GetFormRegions, so it depends on
        /// ThisAddIn having been set.
        /// </summary>
        internal static ThisFormRegionCollection FormRegions
        {
            get
            {
                if ((_ThisFormRegionCollection == null))
                {
                    _ThisFormRegionCollection = new ThisFormRegionCollection(ThisAddIn.GetFormRegions());
                }
                return _ThisFormRegionCollection;
            }
        }
        
        #endregion
    }
    
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class ThisFormRegionCollection : Microsoft.Office.Tools.Outlook.FormRegionCollectionBase
    {
        
        public ThisFormRegionCollection(System.Collections.Generic.IList<Microsoft.Office.Tools.Outlook.IFormRegion> list) : 
                base(list)
        {
        }

        /// <summary>
        /// Asks the add-in for the form regions in the given explorer window, passing
        /// WindowFormRegionCollection as the requested type, and casts the result to that type.
        /// Nothing is cached; each lookup calls GetFormRegions again.
        /// </summary>
        internal WindowFormRegionCollection this[Microsoft.Office.Interop.Outlook.Explorer explorer]
        {
            get
            {
                return ((WindowFormRegionCollection)(Globals.ThisAddIn.GetFormRegions(explorer, typeof(WindowFormRegionCollection))));
            }
        }

        /// <summary>
        /// Works the same way as the explorer indexer, but for an inspector window.
        /// </summary>
        internal WindowFormRegionCollection this[Microsoft.Office.Interop.Outlook.Inspector inspector]
        {
            get
            {
                return ((WindowFormRegionCollection)(Globals.ThisAddIn.GetFormRegions(inspector, typeof(WindowFormRegionCollection))));
            }
        }
    }
    
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class WindowFormRegionCollection : Microsoft.Office.Tools.Outlook.FormRegionCollectionBase
    {
        
        /// <summary>
        /// Only passes the region list to the base collection and adds no members of its own.
        /// </summary>
        public WindowFormRegionCollection(System.Collections.Generic.IList<Microsoft.Office.Tools.Outlook.IFormRegion> list) : 
                base(list)
        {
        }
    }
}

namespace TravelCharge
{
    // パスの定数クラス
    public class TravelCharge_CommonUtility
    {
        /// <summary>
        /// 共通ファイルパス
        /// </summary>
        public const string ProgramDataFolder = @"C:\ProgramData\ZaltaDor\TravelCharge";

        /// <summary>
        /// These three parts are joined only in CheckAndMakeProgramDataFolder to build the parent
        /// of ProgramDataFolder.
        /// </summary>
        public const string ProgramDataFolder_Base = @"C:\ProgramData";
        public const string ProgramDataFolder_ZaltaDor = @"ZaltaDor";
        public const string ProgramDataFolder_TravelCharge = @"TravelCharge";

        /// <summary>
        /// Subfolder names that the *_Full constants append beneath ProgramDataFolder.
        /// </summary>
        public const string SettignFolderName = @"Setting";
        public const string CardDataFolderName = @"CardData";
        public const string StationDataFolderName = @"StationData";

        /// <summary>
        /// Built from ProgramDataFolder rather than from the Base/ZaltaDor/TravelCharge parts. A
        /// change to one set of constants must be made to the other, or folder creation and file
        /// paths will disagree.
        /// </summary>
        public const string SettingFolderPath_Full = ProgramDataFolder + @"\" + SettignFolderName;
        public const string CardDataPath_Full = ProgramDataFolder + @"\" + CardDataFolderName;
        public const string StationDataPath_Full = ProgramDataFolder + @"\" + StationDataFolderName;

        /// <summary>
        /// 共通のファイルパスのチェック
        /// </summary>
        public static bool CheckAndMakeProgramDataFolder()
        {
            // When the folder already exists, the method returns true at once and touches nothing
            // else on disk.
            if (System.IO.Directory.Exists(ProgramDataFolder) == true)
                return true;

            // Equals C:\ProgramData\ZaltaDor, the parent of ProgramDataFolder. It is created
            // first, on its own, before the TravelCharge folder beneath it.
            string baseDataFolder = ProgramDataFolder_Base + @"\" + ProgramDataFolder_ZaltaDor;

            // Creates the parent folder first and then the program data folder. After each
            // creation it checks that the folder exists and returns false if it does not. Any
            // exception, such as being denied access, is caught and turned into false rather than
            // passed to the caller.
            try
            {
                if (System.IO.Directory.Exists(baseDataFolder) == false)
                {
                    System.IO.Directory.CreateDirectory(baseDataFolder);
                    if (System.IO.Directory.Exists(baseDataFolder) == false)
                        return false;
                }
                // Reached whether or not the parent had to be created. CreateDirectory does
                // nothing when the folder already exists.
                System.IO.Directory.CreateDirectory(ProgramDataFolder);
                if (System.IO.Directory.Exists(ProgramDataFolder) == false)
                    return false;
            }
            catch (System.Exception e)
            {
                string str = e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 設定ファイルのフォルダのチェックと生成
        /// </summary>
        public static bool CheckAndMakeSettingDataFolder()
        {
            // Directory.CreateDirectory also creates any missing parent folders, so this works
            // even if CheckAndMakeProgramDataFolder has not run. An exception results in false.
            try
            {
                if (System.IO.Directory.Exists(SettingFolderPath_Full) == false)
                {
                    System.IO.Directory.CreateDirectory(SettingFolderPath_Full);
                    if (System.IO.Directory.Exists(SettingFolderPath_Full) == false)
                        return false;
                }
            }
            catch (System.Exception e)
            {
                string str = e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// カード実績情報のフォルダのチェックと生成
        /// </summary>
        public static bool CheckAndMakeCardDataFolder()
        {
            // Follows the same check, create, recheck pattern as the setting-folder helper,
            // applied to the card data path.
            try
            {
                if (System.IO.Directory.Exists(CardDataPath_Full) == false)
                {
                    System.IO.Directory.CreateDirectory(CardDataPath_Full);
                    if (System.IO.Directory.Exists(CardDataPath_Full) == false)
                        return false;
                }
            }
            catch (System.Exception e)
            {
                string str = e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 路線データのフォルダのチェックと生成
        /// </summary>
        public static bool CheckAndMakeStationFolder()
        {
            // Follows the same pattern for the station data path; returns true when the folder
            // already existed or was created.
            try
            {
                if (System.IO.Directory.Exists(StationDataPath_Full) == false)
                {
                    System.IO.Directory.CreateDirectory(StationDataPath_Full);
                    if (System.IO.Directory.Exists(StationDataPath_Full) == false)
                        return false;
                }
            }
            catch (System.Exception e)
            {
                string str = e.Message;
                return false;
            }
            return true;
        }
    }
}
