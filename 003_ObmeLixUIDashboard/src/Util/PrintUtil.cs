/*
 * Helpers for printing and mailing dashboard reports rendered as HTML, and for taking snapshots of
 * charts. Print hosts a WinForms WebBrowser inside an invisible WPF window, waits for the HTML to
 * load, shows print preview, and tears everything down once the preview window is gone. SendMail
 * sends the same HTML with cached images attached as linked resources. ResolveUrl is what lets one
 * rendering serve both paths: it makes image URLs into full file paths for printing, or into cid
 * references that match those attachments for mail. The chart helpers resize a chart for a moment,
 * render it to a bitmap, restore its sizes, and save the result as a GIF in the temp folder.
 */
using System;
using System.IO;
using System.Net.Mail;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Drawing;
using System.Windows.Controls;
using System.Reflection;
using Panel = System.Windows.Controls.Panel;

namespace ObmeLix.UI.Dashboard.Util
{
    static class PrintUtil
    {
        /// <summary>
        /// These defaults are used when SaveChartImageToFile gets negative dimensions, and by its
        /// three-argument overload.
        /// </summary>
        public static readonly int DefaultChartWidth = 624;
		public static readonly int DefaultChartHeight = 212;
		/// <summary>
		/// The folder sits under the user's roaming application data. SaveChartImageToFile appends
		/// file names to it without adding a separator.
		/// </summary>
		public static readonly string RelativeTempPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\ALROREN\\PellaRa Backup Dashboard\\Temp\\Print";
        /// <summary>
        /// Runs before the first use of PrintUtil, so the temp folder exists before any snapshot is
        /// saved into it.
        /// </summary>
        static PrintUtil()
        {
            // Ensure temp directory exist.
            if(!Directory.Exists(RelativeTempPath))
            {
                Directory.CreateDirectory(RelativeTempPath);
            }
        }
 
        public static void Print(string content)
        {
            if (content == null) throw new ArgumentNullException("source");
             // The window is borderless, transparent and hidden from the taskbar, so it serves
             // only as an invisible host for the browser and its print preview.
             Window win = new Window{
            				Width = 800,
            				Height = 600,
            				AllowsTransparency = true,
            				WindowStyle = WindowStyle.None,
            				Background = System.Windows.Media.Brushes.Transparent,
            				ShowInTaskbar = false
            	};
                // The window is registered as the dialog owner. This is needed because the
                // Activated handler below closes the window only when it owns no windows.
                ObmeLix.CommunicationFoundation.Client.ServiceManager.SetDialogBoxOwner(win);
             WindowsFormsHost host = new WindowsFormsHost{
            				Width = 800,
            				Height = 600
            	};
             win.Content = host;
             System.Windows.Forms.WebBrowser sb = new System.Windows.Forms.WebBrowser();
            	sb.Size = new System.Drawing.Size(800, 600);
            	host.Child = sb;
            	sb.DocumentText = content;
            	// DocumentText loads asynchronously. Pumping WinForms messages here blocks the
            	// caller until the page has finished loading, so the preview never shows an empty
            	// page.
            	while(sb.ReadyState != WebBrowserReadyState.Complete)
            	{
            		System.Windows.Forms.Application.DoEvents();
            	}
            	// The preview is opened only once the window has loaded. When the window is
            	// activated again and owns no windows, the preview has closed, so the browser, the
            	// host and the window are disposed and closed.
            	win.Loaded += delegate(Object sender, RoutedEventArgs e)
            	{
            		sb.ShowPrintPreviewDialog();
            		win.Activated += (sender1, e1) =>
            		{
            			if(win.OwnedWindows.Count == 0)
            			{
            				sb.Dispose();
            				host.Dispose();
            				win.Close();
            			}
            		};
            	};
            	// Modal: the call does not return until the Activated handler closes the window.
            	win.ShowDialog();
        }

        public static void Print<T>(IPrintable<T> source, T dataContext)
        {
            if(source == null) throw new ArgumentNullException("source");
            // IsPrinting is set before Render so the source can build print-mode output. For
            // example, image URLs resolved through ResolveUrl(url, true) become full paths.
            source.IsPrinting = true;
            Window win = new Window{
            				Width = 800,
            				Height = 600,
            				AllowsTransparency = true,
            				WindowStyle = WindowStyle.None,
            				Background = System.Windows.Media.Brushes.Transparent,
            				ShowInTaskbar = false,
                            Owner = System.Windows.Application.Current.MainWindow
            	};
             WindowsFormsHost host = new WindowsFormsHost{
            				Width = 800,
            				Height = 600
            	};
             win.Content = host;
             System.Windows.Forms.WebBrowser sb = new System.Windows.Forms.WebBrowser();
            	sb.Size = new System.Drawing.Size(800, 600);
            	host.Child = sb;
            	sb.DocumentText = source.Render(dataContext);
            	while(sb.ReadyState != WebBrowserReadyState.Complete)
            	{
            		System.Windows.Forms.Application.DoEvents();
            	}
            	win.Loaded += delegate(Object sender, RoutedEventArgs e)
            	{
            		sb.ShowPrintPreviewDialog();
            		win.Activated += (sender1, e1) =>
            		{
            			if(win.OwnedWindows.Count == 0)
            			{
            				sb.Dispose();
            				host.Dispose();
            				win.Close();
            			}
            		};
            	};
            	win.ShowDialog();
        }
            
        /// <summary>
        /// Builds the report as HTML with IsPrinting false, so images are referenced by cid, and
        /// mails it to the current user from that same address.
        /// </summary>
        public static void SendMail<T>(IPrintable<T> source, T dataContext)
        {
            source.IsPrinting = false;
        	System.Windows.MessageBox.Show("This temporary implementation is only for demo. It will send the email to yourself.");
    		System.Security.Principal.WindowsIdentity identity = System.Security.Principal.WindowsIdentity.GetCurrent();
            // Sending goes on only when the current Windows identity's authentication type is
            // Kerberos. In any other case the user sees a message and nothing is sent.
            if(identity.AuthenticationType != "Kerberos")
        	{
        		System.Windows.MessageBox.Show("Please ensure you have already logged on the domain.");
        		return;
        	}
            string mailAddress = identity.Name.Split('\\')[1] 
            		+ "@corp.example";
            SmtpClient client = new SmtpClient("mail.corp.example", 25);
            client.EnableSsl = false;
            // windows authentication
            client.UseDefaultCredentials = true;
            MailMessage mm =  new MailMessage(mailAddress, mailAddress);
            mm.Subject = source.Description;
    		string content = source.Render(dataContext);
    		AlternateView alternate = AlternateView.CreateAlternateViewFromString(
    			content, null, "text/html");
           	// The cache folder path is relative to the current directory and is named after the
           	// concrete source type. If it is missing, the mail goes out with no images.
           	string resourceDir = "Cache\\" + source.GetType().Name;
            if(Directory.Exists(resourceDir))
            {
                string[] files = Directory.GetFiles(resourceDir);
                foreach(string file in files)
                {
                    LinkedResource img = new LinkedResource(file);
                    // Each file's ContentId is its bare file name, which matches the "cid:" plus
                    // file name that ResolveUrl produces when isPrint is false.
                    img.ContentId = Path.GetFileName(file);
                    alternate.LinkedResources.Add(img);
                }
            }
    		mm.AlternateViews.Add(alternate);
            client.Send(mm);
        }
        
        /// <summary>
        /// Only strings are escaped, and only for &lt; and &gt;. Any other object is returned
        /// through ToString() without escaping.
        /// </summary>
        public static string EscapeStr(object obj)
        {
           string str = obj as string;
           if(str == null)
           {
               return obj.ToString();
           }
        	str = str.Replace("<", "&lt;");
        	str = str.Replace(">", "&gt;");
        	return str;
        }
        
        /// <summary>
        /// For example, "img\\a.gif" becomes an absolute path under the current directory when
        /// printing, or "cid:a.gif" for mail.
        /// </summary>
        public static string ResolveUrl(string url, bool isPrint)
        {
            if(isPrint)
            {
                return Path.GetFullPath(url);
            }
            else
            {
                return "cid:" + Path.GetFileName(url);
            }
        }

        /// <summary>
        /// Looks up an embedded resource named "ObmeLix.UI.Dashboard." plus imageName.
        /// </summary>
        public static BitmapImage GetImageBrush(string imageName)
        {
            string resourceName = "ObmeLix.UI.Dashboard." + imageName;
            Stream imgStream = null;
            try
            {
                imgStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
               
                BitmapImage backgroundImage = new BitmapImage();
                backgroundImage.BeginInit();
                // With OnLoad the bitmap is fully decoded during EndInit, so the stream can be
                // closed in finally without losing the image.
                backgroundImage.CacheOption = BitmapCacheOption.OnLoad;
                backgroundImage.StreamSource = imgStream;
                backgroundImage.EndInit();

                return backgroundImage;
            }
            finally
            {
                if (imgStream != null)
                {
                    imgStream.Close();
                }
            }
        }

        /// <summary>
        /// Saves the current sizes and background and sets new ones. It then lays out and renders
        /// the chart, and restores the saved values so the on-screen chart goes back to how it was.
        /// </summary>
        public static BitmapSource GetChartBitmapForPrint(Panel chartElement, FrameworkElement parentElement, double idealWidth, double idealHeight)
        {
            DependencyPropertyValueKeeper storeKeeper = new DependencyPropertyValueKeeper();
            storeKeeper.BackupValue(parentElement, FrameworkElement.WidthProperty);
            storeKeeper.BackupValue(parentElement, FrameworkElement.HeightProperty);
            storeKeeper.BackupValue(chartElement, FrameworkElement.WidthProperty);
            storeKeeper.BackupValue(chartElement, FrameworkElement.HeightProperty);
            storeKeeper.BackupValue(chartElement, Panel.BackgroundProperty);

            // The height is changed only to grow it. For example, with an actual height of 150 and
            // an ideal of 212 both heights become 212, while at 300 they stay as they are. The
            // width is always set.
            bool settingParentHeight = parentElement.ActualHeight < idealHeight;

            parentElement.Width = idealWidth;
            if (settingParentHeight)
                parentElement.Height = idealHeight;
            chartElement.Width = idealWidth;
            if (settingParentHeight)
                chartElement.Height = idealHeight;

            // A white background is set so the bitmap, which would otherwise be transparent, has a
            // solid background.
            chartElement.Background = System.Windows.Media.Brushes.White;

            // The forced layout pass applies the new sizes before the layout slot is read and the
            // chart is rendered.
            parentElement.UpdateLayout();

            Rect layoutInfo = System.Windows.Controls.Primitives.LayoutInformation.GetLayoutSlot(chartElement);

            // The layout slot size is truncated to whole pixels at 96 DPI, so one
            // device-independent unit equals one pixel.
            RenderTargetBitmap pichShotBitmap = new RenderTargetBitmap((int)layoutInfo.Width, (int)layoutInfo.Height,
                96, 96, PixelFormats.Pbgra32);

            pichShotBitmap.Render(chartElement);

            storeKeeper.RestoreValue(parentElement, FrameworkElement.WidthProperty);
            storeKeeper.RestoreValue(parentElement, FrameworkElement.HeightProperty);
            storeKeeper.RestoreValue(chartElement, FrameworkElement.WidthProperty);
            storeKeeper.RestoreValue(chartElement, FrameworkElement.HeightProperty);
            storeKeeper.RestoreValue(chartElement, Panel.BackgroundProperty);

            // A second layout pass puts the restored sizes back on screen.
            parentElement.UpdateLayout();

            return pichShotBitmap;
        }

        public static void SaveChartImageToFile(string filename, Panel chartElement, FrameworkElement parentElement, double idealWidth, double idealHeight)
        {
            // Only negative values fall back to the defaults. For example, -1 becomes 624 wide or
            // 212 high, while 0 is passed through.
            if (idealWidth < 0)
                idealWidth = DefaultChartWidth;
            if (idealHeight < 0)
                idealHeight = DefaultChartHeight;

            BitmapSource bitmap = GetChartBitmapForPrint(chartElement, parentElement, idealWidth, idealHeight);

            // The file name is appended directly to the temp folder path, and the result is made
            // absolute. FileMode.Create overwrites a file that already exists.
            using (FileStream snapshotTargetFile = new FileStream(PrintUtil.ResolveUrl(RelativeTempPath + filename, true) , FileMode.Create, FileAccess.Write ))
            {
                BitmapEncoder encoder = new GifBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bitmap));
                encoder.Save(snapshotTargetFile);
                snapshotTargetFile.Flush();
                snapshotTargetFile.Close();
            }
        }

        public static void SaveChartImageToFile(string filename, Panel chartElement, FrameworkElement parentElement)
        {
            SaveChartImageToFile(filename, chartElement, parentElement, DefaultChartWidth, DefaultChartHeight);            
        }
    }
}
