// Stand-in for Microsoft.Office.Interop.Outlook: Outlook is a host program that can't run here. Only the
// members that the add-in calls; the application keeps what was saved and displayed, and Display writes
// the item to standard output.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0, olAppointmentItem = 1 }
    public enum OlImportance { olImportanceLow = 0, olImportanceNormal = 1, olImportanceHigh = 2 }

    public interface Explorer { }
    public interface Inspector { }

    public interface _AppointmentItem
    {
        DateTime Start { get; set; }
        DateTime End { get; set; }
        string Location { get; set; }
        string Body { get; set; }
        bool AllDayEvent { get; set; }
        string Subject { get; set; }
        void Save();
        void Display(object Modal);
    }

    public interface _MailItem
    {
        string Subject { get; set; }
        string HTMLBody { get; set; }
        OlImportance Importance { get; set; }
        void Display(object Modal);
    }

    public class Application
    {
        public List<object> SavedItems { get; } = new List<object>();
        public List<object> DisplayedItems { get; } = new List<object>();

        public object CreateItem(OlItemType itemType)
        {
            // Other item types give a mail item here; Outlook creates the type asked for.
            if (itemType == OlItemType.olAppointmentItem) return new AppointmentItem(this);
            return new MailItem(this);
        }

        internal void Display(object item, string text)
        {
            DisplayedItems.Add(item);
            Console.WriteLine(text);
        }
    }

    public class AppointmentItem : _AppointmentItem
    {
        private readonly Application _application;

        internal AppointmentItem(Application application) { _application = application; }

        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string Location { get; set; }
        public string Body { get; set; }
        public bool AllDayEvent { get; set; }
        public string Subject { get; set; }

        public void Save() { _application.SavedItems.Add(this); }

        /// <summary>
        /// Modal is ignored here; Outlook opens the item in an inspector window.
        /// </summary>
        public void Display(object Modal)
        {
            _application.Display(this, "[Outlook] Appointment: " + Subject + " | " + Start.ToString("yyyy/MM/dd HH:mm") + " | " + Location + " | " + Body);
        }
    }

    public class MailItem : _MailItem
    {
        private readonly Application _application;

        internal MailItem(Application application) { _application = application; }

        public string Subject { get; set; }
        public string HTMLBody { get; set; }
        public OlImportance Importance { get; set; }

        public void Display(object Modal)
        {
            _application.Display(this, "[Outlook] Mail: " + Subject + " (" + Importance + ")\n" + HTMLBody);
        }
    }
}
