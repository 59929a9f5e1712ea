/*
 * Hides the host application behind ApplicationBase, whose subclasses cast a stored host handle to
 * the host's own type. ApplicationOutlook treats the handle as an Outlook Application and uses it
 * to create calendar entries and mail. It leaves the Excel output empty and returns an empty
 * caption. SetHandle must be called before any Outlook method, because those methods cast
 * _appHandle.
 */
using System;
using System.Collections.Generic;

using SFCcardParser;

using Microsoft.Office.Interop.Outlook;

using NPOI.SS.Util;


namespace TravelCharge_AppSelect
{
    public abstract class ApplicationBase
    {
        /// <summary>
        /// This field is typed as object so that each subclass decides which host type to cast it
        /// to.
        /// </summary>
        public object _appHandle;

        //  Outlook

        public abstract void Outlook_OutputToSchdule(DateTime useDate, string textInOutStation, string textBody, string textIndex);
        public abstract void Outlook_MakeMailItem(string htmlRes);

        //  Excel

        public abstract void Excel_OutputToSelcetedCell(List<ShowData090F> listShowdata);

        public abstract string GetCaption();
        
        public ApplicationBase()
        {
        }

        public void SetHandle(object appHandle)
        {
            _appHandle = appHandle;
        }
    }

    public class ApplicationOutlook : ApplicationBase
    {
        public ApplicationOutlook()
            : base()
        {
        }

        public override void Outlook_OutputToSchdule(DateTime useDate, string textInOutStation, string textBody, string textIndex)
        {
            // A handle that is not an Outlook Application throws InvalidCastException here. A null
            // handle fails at the CreateItem call that follows.
            Microsoft.Office.Interop.Outlook.Application myapp = (Microsoft.Office.Interop.Outlook.Application)_appHandle;
            Microsoft.Office.Interop.Outlook._AppointmentItem appointment = (Microsoft.Office.Interop.Outlook._AppointmentItem)
                                myapp.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olAppointmentItem);

            appointment.Start = useDate; //使用開始日
            // Start and End are both set to useDate, so the entry has zero length at the card's
            // use time. AllDayEvent false keeps it a timed entry.
            appointment.End = useDate;
            appointment.Location = textInOutStation;   //場所として書き込み
            appointment.Body = textBody;
            appointment.AllDayEvent = false;    // １日イベントかどうか
            appointment.Subject = "旅費清算 交通系カード [" + textIndex + "]";
            //スケジュールに追加
            appointment.Save();
            //予定表の表示
            appointment.Display(true);
        }

        public override void Outlook_MakeMailItem(string htmlRes)
        {
            Microsoft.Office.Interop.Outlook.Application myapp = (Microsoft.Office.Interop.Outlook.Application)_appHandle;
            _MailItem _oMailItem = (_MailItem)myapp.CreateItem(OlItemType.olMailItem);

            _oMailItem.Subject = "旅費精算";
            _oMailItem.HTMLBody = htmlRes;
            _oMailItem.Importance = OlImportance.olImportanceLow;
            // The mail is only shown to the user with Display(true), which opens it modally.
            // Nothing here sends it.
            _oMailItem.Display(true);
        }

        public override void Excel_OutputToSelcetedCell(List<ShowData090F> listShowdata)
        {
            // Outlook has no cell selection, so this Excel action does nothing.
            return;
        }

        public override string GetCaption()
        {
            // Because the caption is empty, the ribbon's window binding check compares empty with
            // empty and always passes for Outlook.
            return string.Empty;
        }
    }
}
