#region NAMESPACES

using System;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

#endregion

namespace Installer.BLL
{
    /// <summary>
    /// This class present a userfriendly information for each errorcode
    /// </summary>
    class Error
    {
        #region FIELDS AND PROPERTIES

        /// <summary>
        /// BusinessObject
        /// </summary>
        private Business businessobj;

        /// <summary>
        /// Gets or sets the error args.
        /// </summary>
        /// <value>The error args.</value>
        public string ErrorArgs { get; set; }

        /// <summary>
        /// Gets or sets the error code.
        /// </summary>
        /// <value>The error code.</value>
        public string ErrorCode { get; set; }

        /// <summary>
        /// Gets or sets the error summary.
        /// </summary>
        /// <value>The error summary.</value>
        public string ErrorSummary { get; set; }

        /// <summary>
        /// Gets or sets the error reason.
        /// </summary>
        /// <value>The error reason.</value>
        public string ErrorReason { get; set; }

        /// <summary>
        /// Gets or sets the error solution.
        /// </summary>
        /// <value>The error solution.</value>
        public string ErrorSolution { get; set; }

        /// <summary>
        /// Gets or sets the more information.
        /// </summary>
        /// <value>The more information.</value>
        public string MoreInformation { get; set; }

        #endregion
        #region CONSTRUCTORS
        /// <summary>
        /// Initializes a new instance of the <see cref="Error" /> class.
        /// </summary>
        public Error()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Error" /> class.
        /// </summary>
        /// <param name="BusinessObject">The business object.</param>
        public Error(Business BusinessObject)
        {
            // Only this constructor sets the business object. The final-page methods and
            // AddNewErrorEvent read its EventStatuses and Packages, so on instances made with the
            // other constructors they throw NullReferenceException.
            businessobj = BusinessObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Error" /> class.
        /// </summary>
        /// <param name="errorargs">The errorargs.</param>
        /// <param name="errorcode">The errorcode.</param>
        public Error(string errorargs, string errorcode)
        {
            ErrorArgs = errorargs;
            ErrorCode = errorcode;
        }
        #endregion
        #region METHODS

        /// <summary>
        /// Catch all events on final page
        /// </summary>
        public void CatchAllEventErrorsOnFinal()
        {
            // Hit an unknown error event.
            ErrorSummary = String.Format("\n{0}\r\n", Installer.Resources.strings.rsUnkownError);
            // These generic texts stay in place when there are no event statuses, or when the
            // matching case leaves them unchanged.
            ErrorReason = String.Format("\n{0}\r\n", Installer.Resources.strings.rsWhatImpacttoYou);
            ErrorSolution = String.Format("\n\r{0}\r\n", Installer.Resources.strings.rsGeneralSolution);

            foreach (var eventStatusItem in businessobj.EventStatuses)
            {
                // Detect error type and create the error description
                switch (eventStatusItem.Name.ToUpper())
                {
                    // Names are upper-cased before matching, so the case labels must stay
                    // upper-case. A status with a null Name throws here.
                    case "REGISTERCOMPLETE":
                        // Status codes are compared as upper-case hexadecimal text with no 0x
                        // prefix. A status of 0x80070002 formats as "80070002", and any new
                        // literal must be written the same way.
                        if (eventStatusItem.Status.ToString("X") == "80070002" ||
                            eventStatusItem.Status.ToString("X") == "80070005" ||
                            eventStatusItem.Status.ToString("X") == "80072EFD" ||
                            eventStatusItem.Status.ToString("X") == "80072EFE")
                        {
                            // Erorr code found.
                            ErrorSummary = String.Format("\n{0}\r\n", Installer.Resources.strings.rsSecureCacheError);
                            ErrorReason = String.Format("\n{0}\r\n", Installer.Resources.strings.rsWhatImpacttoYou);
                            ErrorSolution = String.Format("\n\r{0}\r\n", Installer.Resources.strings.rsSecureCacheSolution);
                        }
                        break;

                    // A status of 80070642 gets the secure cache texts here but the interrupted
                    // download texts under CACHEPACKAGECOMPLETE.
                    case "APPLYCOMPLETE":
                        if (eventStatusItem.Status.ToString("X") == "80070642")
                        {
                            // Erorr code found.
                            ErrorSummary = String.Format("\n{0}\r\n", Installer.Resources.strings.rsSecureCacheError);
                            ErrorReason = String.Format("\n{0}\r\n", Installer.Resources.strings.rsWhatImpacttoYou);
                            ErrorSolution = String.Format("{0}\r\n", Installer.Resources.strings.rsSecureCacheSolution);
                        }
                        break;

                    case "CACHEPACKAGECOMPLETE":
                        if (eventStatusItem.Status.ToString("X") == "80070642" ||
                            eventStatusItem.Status.ToString("X") == "80072EFF" ||
                            eventStatusItem.Status.ToString("X") == "8007051B" ||
                           eventStatusItem.Status.ToString("X") == "80072EE2" ||
                           eventStatusItem.Status.ToString("X") == "80072EFE" ||
                            eventStatusItem.Status.ToString("X") == "80070002")
                        {
                            // Erorr code found.
                            ErrorSummary = String.Format("\n{0}\r\n", Installer.Resources.strings.rsHTTPInterruptedError);
                            ErrorReason = String.Format("\n{0}\r\n", Installer.Resources.strings.rsWhatImpacttoYou);
                            ErrorSolution = String.Format("{0}\r\n", Installer.Resources.strings.rsHTTPSolution);
                        }
                        break;

                    // This case and EXECUTECOMPLETE set the generic texts whatever the status code
                    // is, including zero.
                    case "CACHECOMPLETE":
                        ErrorSummary = String.Format("\n{0}\r\n", Installer.Resources.strings.rsUnkownError);
                        ErrorReason = String.Format("\n{0}\r\n", Installer.Resources.strings.rsWhatImpacttoYou);
                        ErrorSolution = String.Format("{0}\r\n", Installer.Resources.strings.rsGeneralSolution);
                        break;

                    case "CACHEVERIFYCOMPLETE":
                        if (eventStatusItem.Status.ToString("X") == "80091007")
                        {
                            // Erorr code found.
                            ErrorSummary = String.Format("\n{0}\r\n", Installer.Resources.strings.rsHttpsError);
                            ErrorReason = String.Format("\n{0}\r\n", Installer.Resources.strings.rsWhatImpacttoYou);
                            ErrorSolution = String.Format("{0}\r\n", Installer.Resources.strings.rsHTTPSolution);
                        }
                        break;

                    case "EXECUTEPACKAGECOMPLETE":
                        if (eventStatusItem.Status.ToString("X") == "80070643" ||
                            eventStatusItem.Status.ToString("X") == "80070652")
                        {
                            // Erorr code found.
                            ErrorSummary = String.Format("\n{0}\r\n", Installer.Resources.strings.rsPackageError);
                            ErrorReason = String.Format("\n{0}\r\n", Installer.Resources.strings.rsWhatImpacttoYou);
                            ErrorSolution = String.Format("{0}\r\n", Installer.Resources.strings.rsPackageErrorSolution);
                        }
                        else if(eventStatusItem.Status.ToString("X") == "80070666")
                        {
                            // Erorr code found.
                            ErrorSummary = String.Format("\n{0}\r\n", Installer.Resources.strings.rsPackageConflitError);
                            ErrorReason = String.Format("\n{0}\r\n", Installer.Resources.strings.rsWhatImpacttoYou);
                            ErrorSolution = String.Format("{0}\r\n", Installer.Resources.strings.rsPackageConflictSolution);
                        }
                        break;

                    case "EXECUTECOMPLETE":
                        ErrorSummary = String.Format("\n{0}\r\n", Installer.Resources.strings.rsUnkownError);
                        ErrorReason = String.Format("\n{0}\r\n", Installer.Resources.strings.rsWhatImpacttoYou);
                        ErrorSolution = String.Format("{0}\r\n", Installer.Resources.strings.rsGeneralSolution);
                        break;

                    // For 80070002 this writes the same generic texts as the defaults, so the
                    // shown texts do not change.
                    case "RESOLVESOURCE":
                        if (eventStatusItem.Status.ToString("X") == "80070002")
                        {
                            // Erorr code found.
                            ErrorSummary = String.Format("\n{0}\r\n", Installer.Resources.strings.rsUnkownError);
                            ErrorReason = String.Format("\n{0}\r\n", Installer.Resources.strings.rsWhatImpacttoYou);
                            ErrorSolution = String.Format("{0}\r\n", Installer.Resources.strings.rsGeneralSolution);
                        }
                        break;

                    // Any event name not listed above gets the generic texts.
                    default:
                        ErrorSummary = String.Format("\n{0}\r\n", Installer.Resources.strings.rsUnkownError);
                        ErrorReason = String.Format("\n{0}\r\n", Installer.Resources.strings.rsWhatImpacttoYou);
                        ErrorSolution = String.Format("{0}\r\n", Installer.Resources.strings.rsGeneralSolution);
                        break;
                }

                // Appending to a null string starts from an empty one. MoreInformation is never
                // cleared here, so calling this method twice on one instance repeats the lines.
                MoreInformation += String.Format(
                    "{0} returned event status code: [0x{1}].\r\n",
                    eventStatusItem.Name,
                    eventStatusItem.Status.ToString("X"));

                // Detect any first error events
                if (ErrorSummary != String.Format("\n{0}\r\n", Installer.Resources.strings.rsUnkownError))
                {
                    break;
                }
            }
            // Package details always follow the event lines, whether or not a known code was
            // found.
            CatchAllPackagesErrorsOnFinal();
        }

        /// <summary>
        /// Catch all package errors on final page
        /// </summary>
        public void CatchAllPackagesErrorsOnFinal()
        {
            // Packages with error code zero are left out. A code of 1603 would be listed as
            // [0x643].
            foreach (var packageItem in businessobj.Packages)
            {
                // Collect the more information text
                if (packageItem.ErrorCode != 0)
                {
                    // String.Format writes a null ErrorMessage as an empty string, giving "[]".
                    MoreInformation += String.Format("{0} returned error code: [0x{1}], Package returned error message: [{2}].\r\n", packageItem.Id, packageItem.ErrorCode.ToString("X"), packageItem.ErrorMessage);
                }
            }
        }

        /// <summary>
        /// Catch any error on complete Event
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Microsoft.Tools.WindowsInstallerXml.Bootstrapper.ErrorEventArgs" /> instance containing the event data.</param>
        public void CatchErrorOnEventComplete(Object sender, Microsoft.Tools.WindowsInstallerXml.Bootstrapper.ErrorEventArgs e)
        {
            // Detect an execute complete error
            if (e.ErrorCode != 0)
            {
                // Only the package id of the incoming event is kept. The new event always carries
                // code 203 and the message "Unknown Error", so the package shows [0xCB] on the
                // final page whatever e.ErrorCode was.
                String[] args = {};
                var message = "Unknown Error";

                AddNewErrorEvent(sender, new Microsoft.Tools.WindowsInstallerXml.Bootstrapper.ErrorEventArgs(ErrorType.WindowsInstaller, e.PackageId, 203, message, 0, args, 0));
            }
        }

        /// <summary>
        /// Add the new Error to the Package list
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Microsoft.Tools.WindowsInstallerXml.Bootstrapper.ErrorEventArgs" /> instance containing the event data.</param>
        private void AddNewErrorEvent(Object sender, Microsoft.Tools.WindowsInstallerXml.Bootstrapper.ErrorEventArgs e)
        {
            // Calls on the same Error instance update packages one at a time.
            lock (this)
            {
                // Log for last error event
                businessobj.LogEvent("Error");

                // List.Find returns null when no package has this id, and such an error is then
                // not recorded on any package. Only the first matching package is updated.
                Package errPackage = businessobj.Packages.Find((Package p) => p.Id == e.PackageId);
                if (errPackage != null)
                {
                    errPackage.ErrorCode = e.ErrorCode;
                    errPackage.ErrorMessage = e.ErrorMessage;
                }
            }
        }

        #endregion
    }
}
