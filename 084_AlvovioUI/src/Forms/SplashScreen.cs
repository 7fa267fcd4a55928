using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
namespace Alvovio.UI.Forms
{
	
	///---------------------------------------------------------------------------------------
/// <summary>
/// This class provides various methods to show a splash screen
/// while the application is initiallizing.
/// </summary> 
///---------------------------------------------------------------------------------------

	public sealed class SplashScreen
	{

		#region private members
		
		/// <summary>
		/// Shared between the calling thread and the splash thread; ssPadlock guards every access
		/// from this class.
		/// </summary>
		private static SSFrm ssForm = null;
		private static Thread ssThread = null;
		private static readonly object ssPadlock = new object();
		
		// Owner form for the splash screen
		private static Form owner = null;
		
		/// <summary>
		/// Polling interval in milliseconds for the startup and shutdown waits.
		/// </summary>
		private const int BLOCKING_TIME = 50;

		#endregion  

		#region public functions
		
		///-----------------------------------------------------------------
		/// <summary>
		/// Sets the owner form for the splash screen.
		/// </summary>
		///-----------------------------------------------------------------
		
		public static System.Windows.Forms.Form Owner
		{
			get { return owner; }
			set {owner = value;}
		}
		
		///-----------------------------------------------------------------
		/// <summary>
		/// Displays the splash screen form.
		/// </summary>
		///-----------------------------------------------------------------
		
		private static void ShowForm()
		{
			SSFrm form = new SSFrm(SSFrm.initBackgroundImage);
			ssForm = form;
			// Set the owner if supplied.
			if (owner != null)
				form.Owner = owner;
			// ShowDialog runs the message loop for this thread and returns only when the form
			// closes, so the splash thread lives as long as the form.
			form.ShowDialog();
		} 
		
		///-----------------------------------------------------------------
		/// <summary>
		/// Creates the splash screen form.
		/// </summary>
		///-----------------------------------------------------------------
		
		private static void CreateForm(Image backgroundImage, 
										Image companyLogoImage, 
										string applicationName, 									
										int minDisplayTime, 									
										bool useFading, 
										string copyrightInfo)
		{
			// Holding the lock for the whole creation makes ShutDown and the setters wait until
			// the form is fully configured.
			lock(ssPadlock) 
			{
				// Only one splash screen may exist at a time; a second StartUp call while one is
				// showing is ignored, including its new arguments.
				if (ssForm != null)
					return;
			
				// The background image is handed over through a static field because the form is
				// constructed on the splash thread, not here; it must be set before the thread
				// starts.
				SSFrm.initBackgroundImage = backgroundImage;
				ssThread = new Thread(new ThreadStart(ShowForm));
				// A background thread keeps the splash from holding the process open if the
				// application exits without calling ShutDown.
				ssThread.IsBackground = true;
				// Windows Forms needs a single-threaded apartment on the thread that creates and
				// pumps the form.
				ssThread.SetApartmentState(ApartmentState.STA);
				ssThread.Start(); 
				
				// Blocks the caller until ShowForm on the new thread has assigned ssForm; the
				// properties below would otherwise be set on null. Polls every BLOCKING_TIME (50)
				// milliseconds, so startup waits at least one tick.
				while (ssForm == null)
					Thread.Sleep(BLOCKING_TIME);

				if (ssForm != null) 
				{
					// properly set all the properties		
					ssForm.UILogoImage = companyLogoImage;   
					ssForm.UIAppName = applicationName;
					ssForm.UICopyrightInfo = copyrightInfo;
					ssForm.MinDisplayTime = minDisplayTime;
					ssForm.FadeMode = useFading;
					ssForm.FadeIn();
				}
			}
		}  

		///-----------------------------------------------------------------
		/// <summary>
		/// Shows the form with the specified parameters.
		/// </summary>
		/// <param name="backgroundImage"></param>
		/// <param name="companyLogoImage"></param>
		/// <param name="applicationName"></param>
		///-----------------------------------------------------------------
		
		public static void StartUp(Image backgroundImage, 
									Image companyLogoImage, 
									string applicationName)
		{ 
			CreateForm(backgroundImage,companyLogoImage,applicationName,1000,false,""); 
		}

		///-----------------------------------------------------------------
		/// <summary>
		/// Shows the form with the specified parameters.
		/// </summary>
		/// <param name="backgroundImage"></param>
		/// <param name="companyLogoImage"></param>
		/// <param name="applicationName"></param>
		/// <param name="minDisplayTime"></param>
		///-----------------------------------------------------------------
		
		public static void StartUp(Image backgroundImage, 
									Image companyLogoImage, 
									string applicationName, 
									int minDisplayTime)
		{ 
			CreateForm(backgroundImage,companyLogoImage,applicationName,minDisplayTime,false,""); 
		}

		///-----------------------------------------------------------------
		/// <summary>
		/// Shows the form with the specified parameters.
		/// </summary>
		/// <param name="backgroundImage"></param>
		/// <param name="companyLogoImage"></param>
		/// <param name="applicationName"></param>
		/// <param name="minDisplayTime"></param>
		/// <param name="useFading"></param>
		///-----------------------------------------------------------------
		
		public static void StartUp(Image backgroundImage, 
									Image companyLogoImage, 
									string applicationName, 
									int minDisplayTime, 
									bool useFading)
		{
			CreateForm(backgroundImage,companyLogoImage,applicationName,minDisplayTime,useFading,""); 
		}

		///-----------------------------------------------------------------
		/// <summary>
		/// Shows the form with the specified parameters.
		/// </summary>
		/// <param name="backgroundImage"></param>
		/// <param name="companyLogoImage"></param>
		/// <param name="applicationName"></param>
		/// <param name="minDisplayTime"></param>
		/// <param name="useFading"></param>
		/// <param name="copyrightInfo"></param>
		///-----------------------------------------------------------------
		
		public static void StartUp(Image backgroundImage, 
									Image companyLogoImage, 
									string applicationName, 
									int minDisplayTime, 
									bool useFading, 
									string copyrightInfo)
		{
			CreateForm(backgroundImage,companyLogoImage,applicationName,minDisplayTime,useFading,copyrightInfo); 
		}

		///-----------------------------------------------------------------
		/// <summary>
		/// Shuts the splash screen down.
		/// </summary>
		/// <param name="parent"></param>
		///-----------------------------------------------------------------
		
		public static void ShutDown(Form parent)
		{ 
			// The parent argument is not used; the owner set through Owner receives focus instead.
			ShutDown(); 
		}

		///-----------------------------------------------------------------
		/// <summary>
		/// Shuts the splash screen down.
		/// </summary>
		///-----------------------------------------------------------------
		
		public static void ShutDown()
		{
			lock(ssPadlock) 
			{
				if (ssForm!=null) 
				{
					// Fading out is started only after fading in ends, so the two never overlap.
					while (ssForm.IsFadingIn)
						Thread.Sleep(BLOCKING_TIME);
					ssForm.FadeOut();
					// Waits until the fade-out finishes or the form is hidden before dropping the
					// references, so a later StartUp cannot start a second form while this one is
					// still on screen.
					while (ssForm.Visible && ssForm.IsFadingOut)
						Thread.Sleep(BLOCKING_TIME);
					// Clearing both fields lets StartUp create a new splash screen afterwards;
					// ShutDown with no splash showing still refocuses the owner.
					ssForm = null;
					ssThread = null;
				}
			}

			if (owner != null)
			{
				// Reading Handle forces the owner's window handle to exist before TopMost and
				// Focus act on it; without a handle those calls would not reach a real window.
				IntPtr h = owner.Handle; //Create Handle First!
				bool topMost = owner.TopMost;
				// Toggling TopMost on and back to its saved value raises the owner above other
				// windows without leaving it permanently topmost, so focus returns to the main
				// window after the splash closes.
				owner.TopMost = true;
				owner.TopMost = topMost;
				owner.Focus();
			}
		}  

		///-----------------------------------------------------------------
		/// <summary>
		/// Sets the text of the detail line exposed by SSFrm form.
		/// The detail line shows the details of the operation being
		/// performed.
		/// </summary>
		/// <param name="detailLine"> Message String to show in the detail line.</param>
		///-----------------------------------------------------------------
		
		public static void SetDetailLine(string detailLine)
		{
			lock(ssPadlock) 
			{
				// Every setter does nothing when no splash screen is showing, so calls before
				// StartUp or after ShutDown are silently dropped.
				if (ssForm != null) 
				{
					ssForm.UIDetailLine = detailLine;
				}
			}
		}  

		///-----------------------------------------------------------------
		/// <summary>
		/// Allows you to set the location of the product name on a per
		/// screen basis.
		/// </summary>
		/// <param name="location"> Point location of where to position the line.</param>
		///-----------------------------------------------------------------
		
		public static void SetProductNameLocation(Point location)
		{
			lock(ssPadlock) 
			{
				if (ssForm != null) 
				{
					ssForm.ProductNameLocation = location;
				}
			}
		} 

		///-----------------------------------------------------------------
		/// <summary>
		/// Allows you to set the location of the detail text (the message
		/// that shows the activity the user is doing) on a per screen basis.
		/// </summary>
		/// <param name="location"> Point location of where to position the line.</param>
		///-----------------------------------------------------------------
		
		public static void SetDetailLineLocation(Point location)
		{
			lock(ssPadlock) 
			{
				if (ssForm != null) 
				{
					ssForm.DetailLocation = location;
				}
			}
		} 

		///-----------------------------------------------------------------
		/// <summary>
		/// Allows you to set the location of the copyright information on a
		/// per screen basis.
		/// </summary>
		/// <param name="location"> Point location of where to position the line.</param>
		///-----------------------------------------------------------------
		
		public static void SetCopyrightInfoLocation(Point location)
		{
			lock(ssPadlock) 
			{
				if (ssForm != null) 
				{
					ssForm.CopyrightInfoLocation = location;
				}
			}
		} 

		///-----------------------------------------------------------------
		/// <summary>
		/// Provide the ability to turn onCloseOnClick of the splash screen.
		/// </summary>
		/// <param name="allowClose"> True if allow; false otherwise.</param>
		///-----------------------------------------------------------------
		
		public static void SetAllowCloseOnClick(bool allowClose)
		{
			lock(ssPadlock) 
			{
				if (ssForm != null) 
				{
					ssForm.AllowCloseOnClick = allowClose;
				}
			}
		} 

		#endregion
  }
  
}
