/*
 * Renders a report as a standalone HTML 4.0 page with a heading, a timestamp, a description, a
 * branch line, up to three optional lists of text lines and a closing image. Callers set the
 * title, description, branch name, print flag and lists through properties, then call ToString to
 * get the markup. Each property is stored as a WPF dependency property and also raises
 * PropertyChanged, so both binding systems see every assignment. ToString reads the current values
 * in one pass. EncodeText escapes the branch name before it is written.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.Dashboard.DedupePromotionReport
{
    /// <summary>
    /// Holds the inputs for one report page; as with any DependencyObject, its properties must be
    /// read and written on the thread that created the instance.
    /// </summary>
    public class DedupePromotionReportHtmlTemplate : DependencyObject, System.ComponentModel.INotifyPropertyChanged
    {
        #region DependencyProperties

        /// <summary>
        /// Registered without metadata, so the defaults are null for the string and list properties
        /// and false for IsPrint until a caller assigns them.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(DedupePromotionReportHtmlTemplate));
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(DedupePromotionReportHtmlTemplate));
        public static readonly DependencyProperty IsPrintProperty = DependencyProperty.Register("IsPrint", typeof(bool), typeof(DedupePromotionReportHtmlTemplate));
        /// <summary>
        /// A null or empty list leaves its paragraph empty in the output, because ToString skips
        /// the heading and items in that case.
        /// </summary>
        public static readonly DependencyProperty BkpDataInYourEnvListProperty = DependencyProperty.Register("BkpDataInYourEnvList", typeof(List<string>), typeof(DedupePromotionReportHtmlTemplate));
        public static readonly DependencyProperty DescWithHWCompressListProperty = DependencyProperty.Register("DescWithHWCompressList", typeof(List<string>), typeof(DedupePromotionReportHtmlTemplate));
        public static readonly DependencyProperty DescWithDedupeEnabledListProperty = DependencyProperty.Register("DescWithDedupeEnabledList", typeof(List<string>), typeof(DedupePromotionReportHtmlTemplate));
        public static readonly DependencyProperty BranchNameProperty = DependencyProperty.Register("BranchName", typeof(string), typeof(DedupePromotionReportHtmlTemplate));
        
        #endregion

        #region Properties

        public virtual string Title
        {
            get { return (string)this.GetValue(TitleProperty); }
            // Raises PropertyChanged after every assignment, even when the new value equals the
            // old one, because the setter does no comparison.
            set
            {
                this.SetValue(TitleProperty, value);
                this.OnPropertyChanged("Title");
            }
        }
        public virtual string Description
        {
            get { return (string)this.GetValue(DescriptionProperty); }
            set
            {
                this.SetValue(DescriptionProperty, value);
                this.OnPropertyChanged("Description");
            }
        }
        public virtual bool IsPrint
        {
            get { return (bool)this.GetValue(IsPrintProperty); }
            set
            {
                this.SetValue(IsPrintProperty, value);
                this.OnPropertyChanged("IsPrint");
            }
        }
        public virtual List<string> BkpDataInYourEnvList
        {
            // Returns the stored list itself, so adding items to it in place changes the next
            // ToString output but raises no notification.
            get { return (List<string>)this.GetValue(BkpDataInYourEnvListProperty); }
            set
            {
                this.SetValue(BkpDataInYourEnvListProperty, value);
                this.OnPropertyChanged("BkpDataInYourEnvList");
            }
        }
        public virtual List<string> DescWithHWCompressList
        {
            get { return (List<string>)this.GetValue(DescWithHWCompressListProperty); }
            set
            {
                this.SetValue(DescWithHWCompressListProperty, value);
                this.OnPropertyChanged("DescWithHWCompressList");
            }
        }
        public virtual List<string> DescWithDedupeEnabledList
        {
            get { return (List<string>)this.GetValue(DescWithDedupeEnabledListProperty); }
            set
            {
                this.SetValue(DescWithDedupeEnabledListProperty, value);
                this.OnPropertyChanged("DescWithDedupeEnabledList");
            }
        }
        public virtual string BranchName
        {
            get { return (string)this.GetValue(BranchNameProperty); }
            set
            {
                this.SetValue(BranchNameProperty, value);
                this.OnPropertyChanged("BranchName");
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Only raises the event when at least one handler is attached, and passes this instance as
        /// the sender.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Override

        /// <summary>
        /// Builds the complete HTML document from scratch on each call, so changing a property and
        /// calling again yields fresh markup.
        /// </summary>
        public override string ToString()
        {
            StringBuilder html = new StringBuilder();

            html.Append(@"



  
  
 
 
 
 
 
 
<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN"">
<html>
	<head>
		<title></title>
		 <style type=""text/css"">		
			body, p, th, td, h1 {
				font-family: Verdana, Arial;
				font-size: 8.5pt;
				line-height: 140%;
			}
			
			h1 {
				font-size: 14pt;
			}
		</style>
	</head>
	<body>
	    <h1 align=""center"">");
            html.Append(this.Title);
            html.Append(@"</h1>
	    <p align=""right"">");
            // Uses the current culture's default date format, and each call stamps the moment of
            // rendering, so two calls give two different times.
            html.Append(DateTime.Now);
            html.Append(@"</p>
	    <p>");
            html.Append(this.Description);
            html.Append(@"</p>	
	    <p>
	        ");
            // Writes the resource text for the branch label, a non-breaking space, then the branch
            // name with HTML special characters escaped.
            html.Append(WPFDashboard.Branch);
            html.Append("&nbsp;");
            html.Append(EncodeText(this.BranchName));
            html.Append(@"
	    <p>
	       ");
            // Emits the localized heading and its lines only when the list has at least one entry.
            if (this.BkpDataInYourEnvList != null && this.BkpDataInYourEnvList.Count > 0)
            {
                html.Append(@"
	            ");
                html.Append(WPFDashboard.DedupePromotion_BkpDataInYourEnv);
                html.Append(@"<br/>
                ");

                // Writes the entries in list order, each followed by a line break.
                foreach (string data in this.BkpDataInYourEnvList)
                {
                    html.Append(@"          
                        ");
                    html.Append(data);
                    html.Append(@"<br/>
            ");
                }
            }
            html.Append(@"
        </p>
	    
	    <p>
	       ");
            if (this.DescWithHWCompressList != null && this.DescWithHWCompressList.Count > 0)
            {
                html.Append(@"
	            ");
                html.Append(WPFDashboard.DedupePromotion_DescWithHWCompress);
                html.Append(@"<br/>
                ");

                foreach (string data in this.DescWithHWCompressList)
                {
                    html.Append(@"          
                        ");
                    html.Append(data);
                    html.Append(@"<br/>
            ");
                }
            }
            html.Append(@"
        </p>
	    
	    <p>
	       ");
            if (this.DescWithDedupeEnabledList != null && this.DescWithDedupeEnabledList.Count > 0)
            {
                html.Append(@"
	            ");
                html.Append(WPFDashboard.DedupePromotion_DescWithDedupeEnabled);
                html.Append(@"<br/>
                ");

                foreach (string data in this.DescWithDedupeEnabledList)
                {
                    html.Append(@"          
                        ");
                    html.Append(data);
                    html.Append(@"<br/>
            ");
                }
            }
            html.Append(@"
        </p>
		<br />
		<img src=""");
            // Builds the image path by appending a fixed file name to PrintUtil.RelativeTempPath
            // and passes IsPrint to PrintUtil.ResolveUrl, so the print flag can affect the src
            // value.
            html.Append(PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + @"\DedupePromotionReport.gif", IsPrint));
            html.Append(@""" alt="""" />
        <br /> 
	</body>
</html>");

            return html.ToString();
        }

        /// <summary>
        /// Turns any value into HTML text: null, or a value whose ToString is null or empty,
        /// becomes an empty string.
        /// </summary>
        private static string EncodeText(object value)
        {
            string text = value == null ? null : value.ToString();
            if (string.IsNullOrEmpty(text))
                return string.Empty;

            // Ampersands are replaced first so the entities added by later replacements are not
            // escaped again; for example A&B<"C" becomes A&amp;B&lt;&quot;C&quot;.
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }

        #endregion
    }
}
