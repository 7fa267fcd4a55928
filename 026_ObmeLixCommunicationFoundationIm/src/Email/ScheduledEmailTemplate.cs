/*
 * Holds the values for a scheduled report email as WPF dependency properties and, through
 * ToString, renders them into one complete HTML page with inline CSS. Each property setter writes
 * the dependency property and then raises PropertyChanged, so both WPF bindings and
 * INotifyPropertyChanged listeners see updates. ToString reads the properties in page order:
 * header banner, escaped title, a server/time/scheduler table, the comment, links to successful
 * reports, a list of failed reports, the raw report body and a footer. Localized labels come from
 * the WPFDashboard resource class, while user-supplied text is passed through MakeHtmlSafeText
 * before it is written.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.ComponentModel;
using System.Text;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;


namespace ObmeLix.CommunicationFoundation.Impl.Email
{
    /// <summary>
    /// The template for the email 
    /// </summary>    
    public class ScheduledEmailTemplate : DependencyObject, INotifyPropertyChanged
    {
        /// <summary>
        /// HtmlGenerator
        /// </summary>
        public static readonly DependencyProperty HtmlGeneratorProperty =
           DependencyProperty.Register("HtmlGenerator", typeof(HtmlGenerator), typeof(ScheduledEmailTemplate));
        /// <summary>
        /// MailTitle
        /// </summary>
        public static readonly DependencyProperty MailTitleProperty =
            DependencyProperty.Register("MailTitle", typeof(String), typeof(ScheduledEmailTemplate));

        /// <summary>
        /// MailTime
        /// </summary>       
        public static readonly DependencyProperty MailTimeProperty =
            DependencyProperty.Register("MailTime", typeof(DateTime), typeof(ScheduledEmailTemplate));

        /// <summary>
        /// MailComment
        /// </summary>      
        public static readonly DependencyProperty MailCommentProperty =
            DependencyProperty.Register("MailComment", typeof(String), typeof(ScheduledEmailTemplate));

        /// <summary>
        /// Registered without metadata, so an instance that was never assigned reads null here.
        /// ToString reads Count on this list directly, so the list has to be assigned before
        /// rendering.
        /// </summary>
        public static readonly DependencyProperty SuccessfulReportsProperty =
            DependencyProperty.Register("SuccessfulReports", typeof(List<String>), typeof(ScheduledEmailTemplate));

        /// <summary>
        /// Same default and precondition as SuccessfulReports: the list is read with Count in
        /// ToString and must be assigned before rendering.
        /// </summary>
        public static readonly DependencyProperty FailedReportsProperty =
            DependencyProperty.Register("FailedReports", typeof(List<String>), typeof(ScheduledEmailTemplate));

        /// <summary>
        /// Holds markup that ToString appends without escaping, unlike the other text properties.
        /// </summary>
        public static readonly DependencyProperty ReportContentsProperty =
            DependencyProperty.Register("ReportContents", typeof(String), typeof(ScheduledEmailTemplate));

        /// <summary>
        /// Shown in the header table after escaping; a null value renders as an empty cell.
        /// </summary>
        public static readonly DependencyProperty PrimaryServerProperty =
            DependencyProperty.Register("PrimaryServer", typeof(String), typeof(ScheduledEmailTemplate));

        /// <summary>
        /// ToString treats an exactly empty string specially and shows a red fallback message from
        /// the resources in place of the name.
        /// </summary>
        public static readonly DependencyProperty ScheduledByProperty =
            DependencyProperty.Register("ScheduledBy", typeof(String), typeof(ScheduledEmailTemplate));       

        public static readonly DependencyProperty ScheduleNameProperty =
            DependencyProperty.Register("ScheduleName", typeof(String), typeof(ScheduledEmailTemplate));       

        /// <summary>
        /// HtmlGenarator for generating the html content
        /// </summary>
        public virtual HtmlGenerator HtmlGenerator
        {
            get { return (HtmlGenerator)GetValue(HtmlGeneratorProperty); }
            // SetValue runs before the notification, so a PropertyChanged handler that reads the
            // property already sees the new value. The event fires even when the value is
            // unchanged, and, as with any DependencyObject, setting from a thread other than the
            // one that created the instance throws.
            set { SetValue(HtmlGeneratorProperty, value); OnPropertyChanged("HtmlGenerator"); }
        }

        /// <summary>
        /// The title of the mail.
        /// </summary>
        public virtual String MailTitle
        {
            get { return (String)GetValue(MailTitleProperty); }
            set { SetValue(MailTitleProperty, value); OnPropertyChanged("MailTitle"); }
        }

        /// <summary>
        ///  The time the mail was generated.
        /// </summary>
        public virtual DateTime MailTime
        {
            // Registered without metadata, so an instance that was never assigned returns
            // default(DateTime), and ToString prints that minimum date.
            get { return (DateTime)GetValue(MailTimeProperty); }
            set { SetValue(MailTimeProperty, value); OnPropertyChanged("MailTime"); }
        }

        /// <summary>
        ///  The comment of the mail.
        /// </summary>
        public virtual String MailComment
        {
            get { return (String)GetValue(MailCommentProperty); }
            set { SetValue(MailCommentProperty, value); OnPropertyChanged("MailComment"); }
        }

        public virtual List<String> SuccessfulReports
        {
            // The getter returns the stored list itself, so adding items to it changes what
            // ToString renders without raising PropertyChanged.
            get { return (List<String>)GetValue(SuccessfulReportsProperty); }
            set { SetValue(SuccessfulReportsProperty, value); OnPropertyChanged("SuccessfulReports"); }
        }

        public virtual List<String> FailedReports
        {
            get { return (List<String>)GetValue(FailedReportsProperty); }
            set { SetValue(FailedReportsProperty, value); OnPropertyChanged("FailedReports"); }
        }

        public virtual String ReportContents
        {
            get { return (String)GetValue(ReportContentsProperty); }
            set { SetValue(ReportContentsProperty, value); OnPropertyChanged("ReportContents"); }
        }

        public virtual String PrimaryServer
        {
            get { return (String)GetValue(PrimaryServerProperty); }
            set { SetValue(PrimaryServerProperty, value); OnPropertyChanged("PrimaryServer"); }
        }

        public virtual String ScheduledBy
        {
            get { return (String)GetValue(ScheduledByProperty); }
            set { SetValue(ScheduledByProperty, value); OnPropertyChanged("ScheduledBy"); }
        }

        public virtual String ScheduleName
        {
            get { return (String)GetValue(ScheduleNameProperty); }
            set { SetValue(ScheduleNameProperty, value); OnPropertyChanged("ScheduleName"); }
        }

        /// <summary>
        /// Raised by every property setter in this class, carrying the property's name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached; otherwise passes this instance as the sender
        /// and the given name in the event args.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Builds the whole email body in one StringBuilder from the current property values and
        /// returns it; nothing is cached, so each call re-renders.
        /// </summary>
        public override string ToString()
        {
            StringBuilder meta = new StringBuilder();
            // A run of CRLF pairs is written ahead of the doctype, so the returned string starts
            // with blank lines before any markup.
            meta.Append("\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n");
            meta.Append("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">");
            meta.Append("\r\n<html>");
            meta.Append("\r\n\t<head>");
            // Declares UTF-8 in the page; the result is a .NET string, so this declaration matches
            // only if whatever sends the text encodes it as UTF-8.
            meta.Append("\r\n\t\t<META HTTP-EQUIV=\"Content-Type\" CONTENT=\"text/html; charset=utf-8\">");
            meta.Append("\r\n\t\t<title></title>");
            meta.Append("\r\n\t\t<style>");
            meta.Append("\r\n\t\t\t");
            meta.Append("\r\n\t\t\tbody {");
            meta.Append("\r\n\t\t\t\tbackground: #ffffff;");
            meta.Append("\r\n\t\t\t\tmargin: 20 20 20 20;");
            meta.Append("\r\n\t\t\t}");
            meta.Append("\r\n\t\t\t");
            meta.Append("\r\n\t\t\tbody, p, th, td, li, span, a {");
            meta.Append("\r\n\t\t\t\tfont-family: Arial;");
            meta.Append("\r\n\t\t\t}");
            meta.Append("\r\n\t\t\t");
            meta.Append("\r\n\t\t\tp, th, td, li {");
            meta.Append("\r\n\t\t\t\tfont-size: 9pt;");
            meta.Append("\r\n\t\t\t\tline-height: 120%;");
            meta.Append("\r\n\t\t\t\tcolor: #333333;");
            meta.Append("\r\n\t\t\t}");
            meta.Append("\r\n\t\t\t");
            meta.Append("\r\n\t\t\t.top_title {");
            meta.Append("\r\n\t\t\t\tfont-weight: bold;");
            meta.Append("\r\n\t\t\t\tfont-size: 11pt;");
            meta.Append("\r\n\t\t\t\tline-height: 11pt;");
            meta.Append("\r\n\t\t\t}");
            meta.Append("\r\n\t\t\t");
            meta.Append("\r\n\t\t\t.title {");
            meta.Append("\r\n\t\t\t\tfont-weight: bold;");
            meta.Append("\r\n\t\t\t\tfont-size: 16pt;");
            meta.Append("\r\n\t\t\t}");
            meta.Append("\r\n\t\t\t");
            meta.Append("\r\n\t\t\t.report {");
            meta.Append("\r\n\t\t\t\tcolor: #0084c9;");
            meta.Append("\r\n\t\t\t}");
            meta.Append("\r\n\t\t\t");
            // The link colour and underline are set for every link state, so report anchors look
            // the same before and after they are visited.
            meta.Append("\r\n\t\t\ta.report:link, a.report:visited, a.report:active, a.report:hover  {");
            meta.Append("\r\n\t\t\t\tcolor: #0084c9;");
            meta.Append("\r\n\t\t\t\ttext-decoration: underline;");
            meta.Append("\r\n\t\t\t}");
            meta.Append("\r\n\t\t\t");
            meta.Append("\r\n\t\t\t.footer {");
            meta.Append("\r\n\t\t\t\tfont-size: 8pt;");
            meta.Append("\r\n\t\t\t\tline-height: 140%;");
            meta.Append("\r\n\t\t\t\tcolor: #666666;");
            meta.Append("\r\n\t\t\t}");
            meta.Append("\r\n\t\t\t");
            meta.Append("\r\n\t\t\th1 {");
            meta.Append("\r\n\t\t\t\tfont-size: 12pt;");
            meta.Append("\r\n\t\t\t\ttext-align: left;");
            meta.Append("\r\n\t\t\t}\r\n\t\t");
            meta.Append("\r\n\t\t\t.data_table {");
            meta.Append("\r\n\t\t\t\tborder-width: 1px;");
            meta.Append("\r\n\t\t\t\tborder-style: solid;");
            meta.Append("\r\n\t\t\t\tborder-color: #000000;");
            meta.Append("\r\n\t\t\t\tborder-collapse: collapse;");
            meta.Append("\r\n\t\t\t}");
            meta.Append("\r\n\t\t\t");
            meta.Append("\r\n\t\t\t.data_header {");
            meta.Append("\r\n\t\t\t\tborder-width: 1px;");
            meta.Append("\r\n\t\t\t\tborder-style: solid;");
            meta.Append("\r\n\t\t\t\tborder-color: #bbbbbb;");
            meta.Append("\r\n\t\t\t}");
            meta.Append("\r\n\t\t\t");
            meta.Append("\r\n\t\t\t.data_cell {");
            meta.Append("\r\n\t\t\t\tborder-width: 1px;");
            meta.Append("\r\n\t\t\t\tborder-style: solid;");
            meta.Append("\r\n\t\t\t\tborder-color: #bbbbbb;");
            meta.Append("\r\n\t\t\t}");
            meta.Append("\r\n\t\t\t");
            meta.Append("\r\n\t\t</style>");
            meta.Append("\r\n\t</head>");
            meta.Append("\r\n\t<body>");
            meta.Append("\r\n\t");
            meta.Append("\r\n\t    <a name=\"top\"></a>");
            meta.Append("\r\n\t    ");
            // Header banner: the localized top title, then a 6-pixel row split into a 66-wide blue
            // cell and a 34-wide green cell, then 24 pixels of spacing.
            meta.Append("\r\n\t\t<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\" width=\"100%\">");
            meta.Append("\r\n\t        <tr><td><span class=\"top_title\">");
            meta.Append(WPFDashboard.EmailScheduling_EmailTemplate_TopTitle);
            meta.Append("</span></td></tr>");
            meta.Append("\r\n\t\t\t<tr height=\"1\"><td></td></tr>");
            meta.Append("\r\n\t\t\t<tr height=\"6\">");
            meta.Append("\r\n\t\t\t\t<td width=\"66\" bgcolor=\"#0084c9\"></td>");
            meta.Append("\r\n\t\t\t\t<td width=\"34\" bgcolor=\"#339e35\"></td>");
            meta.Append("\r\n\t\t\t</tr>");
            meta.Append("\r\n\t\t\t<tr height=\"24\"><td></td></tr>");
            meta.Append("\r\n\t\t</table>");
            meta.Append("\r\n\t\t");
            meta.Append("\r\n\t\t<span class=\"title\">");
            // A null title is replaced by an empty string before escaping, so the span is then
            // empty.
            meta.Append(HtmlGenerator.MakeHtmlSafeText(MailTitle ?? String.Empty));
            meta.Append("</span>");
            meta.Append("\r\n\t\t");
            // Three-row label/value table; the 15-pixel spacer column is sized only in the first
            // row, and the other rows share that column width.
            meta.Append("\r\n\t\t<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">");
            meta.Append("\r\n\t\t    <tr>");
            meta.Append("\r\n\t\t        <td>");
            meta.Append(WPFDashboard.EmailScheduling_EmailTemplate_Label_PrimaryServer);
            meta.Append("</td>");
            meta.Append("\r\n\t\t        <td width=\"15\"></td>");
            meta.Append("\r\n\t\t        <td>");
            meta.Append(HtmlGenerator.MakeHtmlSafeText(this.PrimaryServer ?? String.Empty)); 
            meta.Append("</td>");
            meta.Append("\r\n\t\t    </tr>");
            meta.Append("\r\n\t\t    <tr>");
            meta.Append("\r\n\t\t        <td>");
            meta.Append(WPFDashboard.EmailScheduling_EmailTemplate_Label_GeneratedTime);
            meta.Append("</td>");
            meta.Append("\r\n\t\t        <td></td>");
            meta.Append("\r\n\t\t        <td>");
            // StringBuilder has no DateTime overload, so this goes through Append(object) and
            // DateTime.ToString(), producing the current thread culture's general date-time format
            // without escaping.
            meta.Append(MailTime);
            meta.Append("</td>");
            meta.Append("\r\n\t\t    </tr>");
            meta.Append("\r\n\t\t    <tr>");
            meta.Append("\r\n\t\t        <td>");
            meta.Append(WPFDashboard.EmailScheduling_EmailTemplate_Label_ScheduledBy);
            meta.Append("</td>");
            meta.Append("\r\n\t\t        <td></td>");
            meta.Append("\r\n\t\t        <td>");
            meta.Append("\r\n\t\t            ");
            // Compares by value: a null ScheduledBy is not equal to the empty string, so it takes
            // this branch and the ?? below renders an empty cell; only an exactly empty string
            // shows the red fallback text.
            if (this.ScheduledBy != String.Empty) 
            {
                meta.Append("\r\n\t\t                ");
                meta.Append(HtmlGenerator.MakeHtmlSafeText(this.ScheduledBy ?? String.Empty));
                meta.Append("\r\n\t\t            ");
            }
            else
            {
                meta.Append("\r\n\t\t                <font color=\"#ff0000\">");
                meta.Append(WPFDashboard.EmailScheduling_EmailTemplate_FailedToGetTheUsername);
                meta.Append("</font>");
                meta.Append("\r\n\t\t            ");
            }
            meta.Append("\r\n\t\t        </td>");
            meta.Append("\r\n\t\t    </tr>");
            meta.Append("\r\n\t\t</table>");
            meta.Append("\r\n\t\t\r\n\t\t");
            // The escaped comment is written directly into the body between the table and the
            // report lists, with no wrapping element around it.
            meta.Append(HtmlGenerator.MakeHtmlSafeText(MailComment ?? String.Empty));
            meta.Append("\r\n\t\t");
            meta.Append("\r\n\t    ");
            // The heading and list are emitted only when there is at least one successful report;
            // an empty list leaves the whole section out.
            if (SuccessfulReports.Count > 0)
            {
                meta.Append("\r\n\t\t<p>");
                meta.Append("\r\n\t\t<b>");
                meta.Append(WPFDashboard.EmailScheduling_EmailTemplate_ReportListTitle);
                meta.Append("</b>");
                meta.Append("\r\n\t\t</p>");
                meta.Append("\r\n\t\t");
                meta.Append("\r\n\t\t<ul>");
                meta.Append("\r\n\t\t    ");
                // i numbers the links from zero in list order: with three titles the hrefs are
                // #report0, #report1 and #report2, so anchors with those names have to exist in
                // the page for the links to jump anywhere.
                int i = 0;
                meta.Append("\r\n\t\t    ");

                foreach (String fullTitle in SuccessfulReports)
                {
                    meta.Append("\r\n\t\t\t    <li class=\"report\"><a href=\"#report");
                    meta.Append(i);
                    meta.Append("\" class=\"report\">");
                    // Each title is escaped; duplicate titles still get separate items, each with
                    // its own index.
                    meta.Append(HtmlGenerator.MakeHtmlSafeText(fullTitle));
                    meta.Append("</a></li>\r\n\t\t\t    ");
                    i++;
                    meta.Append("\r\n\t\t\t");
                }
                meta.Append("\r\n\t\t</ul>");
                meta.Append("\r\n\t\t");
            }

            meta.Append("\r\n\t\t\r\n\t\t");
            // Failed reports are listed as plain escaped text with no link and no index, so they
            // do not shift the #reportN numbering.
            if (FailedReports.Count > 0)
            {

                meta.Append("\r\n\t\t<p>");
                meta.Append("\r\n\t\t<b>");
                meta.Append(WPFDashboard.EmailScheduling_EmailTemplate_FailedReportListTitle);
                meta.Append("</b>");
                meta.Append("\r\n\t\t</p>");
                meta.Append("\r\n\t\t");
                meta.Append("\r\n\t\t<ul>");
                meta.Append("\r\n\t\t    ");
                foreach (String fullTitle in FailedReports)
                {
                    meta.Append("\r\n\t\t\t    <li class=\"report\">");
                    meta.Append(HtmlGenerator.MakeHtmlSafeText(fullTitle));
                    meta.Append("</li>");
                    meta.Append("\r\n\t\t\t");
                }

                meta.Append("\r\n\t\t</ul>");
                meta.Append("\r\n\t\t");
            }
            meta.Append("\r\n\t\t");
            meta.Append("\r\n\t\t<br/>");
            meta.Append("\r\n\t\t\r\n\t\t");
            // Appended as-is, without MakeHtmlSafeText, so any markup it holds becomes part of the
            // body; a null value appends nothing.
            meta.Append(ReportContents);
            meta.Append("\r\n\t\t");
            meta.Append("\r\n\t\t<br/><br/>");
            meta.Append("\r\n\t\t");
            meta.Append("\r\n\t\t<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\" width=\"100%\">");
            // colspan 100 lets the 1-pixel grey divider and the spacer row stretch across the full
            // width of the footer table.
            meta.Append("\r\n\t\t\t<tr height=\"1\" bgcolor=\"#cccccc\"><td colspan=\"100\"></td></tr>");
            meta.Append("\r\n\t\t\t<tr height=\"2\"><td colspan=\"100\"></td></tr>");
            meta.Append("\r\n\t\t\t<tr>");
            meta.Append("\r\n\t\t\t\t<td><span class=\"footer\">");
            meta.Append(WPFDashboard.EmailScheduling_EmailTemplate_Footer);
            meta.Append("</span></td>");
            meta.Append("\r\n\t\t\t</tr>");
            meta.Append("\r\n\t\t</table>");
            meta.Append("\r\n\t\t");
            meta.Append("\r\n\t</body>");
            meta.Append("\r\n</html>");
            return meta.ToString();
        }
    }
}
