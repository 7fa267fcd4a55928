/*
 * Builds an installer wizard page that gathers prerequisite results, shows them as a grouped tree
 * with colored leaves, and sets the overall pass flag and status line from the same checks. The
 * AllPrerequisites getter calls get_prerequisites, which queries the Business object's packages
 * and helper checks and returns (group, message) pairs. AddPrerequisitesNodes turns those pairs
 * into group and leaf nodes, UpdateAllNodesStatus colors the leaves by the status suffix in their
 * text, and UpdatePrerequisitesPanel reruns the boolean checks to set AllPrerequisitePassed, the
 * icon, the message and the two buttons. Clicking a failed leaf shows a detailed explanation,
 * sometimes with a clickable link, and "Ignore All" lets the host form move on after warnings.
 */
namespace Installer.UIL
{
    using Installer.BLL;
    using Installer.Properties;
    using Installer.Resources;
    using Microsoft.Deployment.WindowsInstaller;
    using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    /// <summary>
    /// The group constants below are both tree text and match keys, so renaming one changes which
    /// leaves the click handler recognizes.
    /// </summary>
    public class PrerequisiteChecks : UserControl
    {
        /// <summary>
        /// Written only by the AllPrerequisites setter; the getter never reads it and returns a
        /// fresh list instead.
        /// </summary>
        private List<KeyValuePair<string, string>> _prerequisites;
        private Business businessObj;
        private IContainer components = null;
        /// <summary>
        /// Backing flag for AllPrerequisitePassed; it starts true and is reset to true at the start
        /// of every panel update.
        /// </summary>
        private bool prerequisite = true;
        private PictureBox pbCheckresult;
        private Label lblPrerequisiteChecks;
        private TreeView tvPrerequiste;
        /// <summary>
        /// Receives the failing component type from CheckPackageComponentDependency; when several
        /// components fail, the one met last in package and prerequisite order is kept.
        /// </summary>
        private ComponentPrerequistes ComponentType = ComponentPrerequistes.None;
        /// <summary>
        /// Group keys: get_prerequisites uses them as pair keys, AddPrerequisitesNodes uses them as
        /// node names and text, and the click handler compares a leaf's parent text with them.
        /// </summary>
        private static string PackageDependency = "Mutual exclusive package";
        private static string ComponentDependency = "The Third party component dependency";
        private static string SystemDiskSpace = "System disk space";
        private static string RequestedExecutionLevel = "Requested execution level";
        /// <summary>
        /// Leaf-text prefixes: each is joined to a status suffix from strings, and the click
        /// handler searches for that same joined text.
        /// </summary>
        private static string RequiredAdminPermisson = "Require Built-in Administrator";
        private static string DotNetFramework471 = "Microsoft .NET Framework 4.7.1";
        private static string VCRedist2015 = "Microsoft Visual C++ 2015 Redistributable";
        private static string VCRedist2017 = "Microsoft Visual C++ 2017 Redistributable";
        private static string UniversalCRuntime = "Universal C Runtime";
        private static string Oracle32bitClient = "Oracle 32-bit Client";
        private static string Oracle64bitClient = "Oracle 64-bit Client";
        private Button btncheckagain;
        private Button btnIgnoreall;
        private LinkLabel txbCheckResults;
        private int ieVersion;
        private string rootFolder;

        public int IEVersion
        {
            get => 
                this.ieVersion;
            set => 
                this.ieVersion = value;
        }

        public string RootFolder
        {
            get => 
                this.rootFolder;
            set => 
                this.rootFolder = value;
        }

        public bool AllPrerequisitePassed
        {
            get => 
                this.prerequisite;
            private set => 
                this.prerequisite = value;
        }

        /// <summary>
        /// Every read runs the full check set again, including disk, admin and component probes and
        /// their log lines, so a read is not cheap and yields a new list each time.
        /// </summary>
        public List<KeyValuePair<string, string>> AllPrerequisites
        {
            get => 
                this.get_prerequisites();
            set => 
                this._prerequisites = value;
        }

        /// <summary>
        /// Only creates the controls; the tree keeps its designer nodes and no check runs.
        /// </summary>
        public PrerequisiteChecks()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// A call with one argument binds here, not to the overload with an optional directory,
        /// because C# prefers the candidate that needs no default arguments; so this path never
        /// fills the tree.
        /// </summary>
        public PrerequisiteChecks(Business businessObject) : this()
        {
            this.businessObj = businessObject;
            base.ActiveControl = this.lblPrerequisiteChecks;
        }

        /// <summary>
        /// The order matters: businessObj must be set before AllPrerequisites is read, and
        /// RootFolder before UpdatePrerequisitesPanel, because the disk check measures free space
        /// on that folder's drive.
        /// </summary>
        public PrerequisiteChecks(Business BuinessObj, string directory = null) : this()
        {
            this.businessObj = BuinessObj;
            this.AllPrerequisitePassed = true;
            base.ActiveControl = this.lblPrerequisiteChecks;
            this.RootFolder = directory;
            this.SetNoLinkArea();
            // Removes the designer nodes so that only real check results stay in the tree.
            this.tvPrerequiste.Nodes.Clear();
            this.AllPrerequisites.Clear();
            // AllPrerequisites is read twice inside this call (null test and loop), so the checks
            // run twice here.
            this.AddPrerequisitesNodes();
            this.tvPrerequiste.ExpandAll();
            // Leaves are colored before the panel update so that the selection lands on the last
            // failing leaf.
            this.UpdateAllNodesStatus();
            this.UpdatePrerequisitesPanel();
        }

        /// <summary>
        /// Groups pairs by key: the first pair with a given key creates a top-level node whose name
        /// and text are the key, and each pair adds its value as a child leaf. A pair with an empty
        /// value adds nothing, so a group with only empty values gets no node at all.
        /// </summary>
        private void AddPrerequisitesNodes()
        {
            if (this.AllPrerequisites != null)
            {
                foreach (KeyValuePair<string, string> pair in this.AllPrerequisites)
                {
                    this.tvPrerequiste.BeginUpdate();
                    new TreeNode(pair.Key);
                    if (pair.Value != string.Empty)
                    {
                        // Find looks up node Name, not Text, and searches top level only; the Add
                        // below sets both to the key so the Nodes[pair.Key] indexer can find the
                        // group again.
                        TreeNode[] nodeArray = this.tvPrerequiste.Nodes.Find(pair.Key, false);
                        if (nodeArray.Length == 0)
                        {
                            this.tvPrerequiste.Nodes.Add(pair.Key, pair.Key);
                        }
                        this.tvPrerequiste.Nodes[pair.Key].Nodes.Add(pair.Value);
                    }
                    this.tvPrerequiste.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Builds the result list in a fixed group order: package conflicts, then component checks,
        /// then disk space, then execution level. Each message is a label followed by a status
        /// suffix resource, and UpdateAllNodesStatus and the click handler later read that suffix.
        /// </summary>
        private List<KeyValuePair<string, string>> get_prerequisites()
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            string str = string.Empty;
            foreach (Package package in this.businessObj.Packages)
            {
                // A package is listed when it is not the NetFx45Redist package and is either not
                // present or carries a MutualExclusive conflict; only packages whose action is
                // Install are then reported.
                if ((package.Id != "NetFx45Redist") && ((package.State != PackageState.Present) || (((package.State == PackageState.Present) && (package.State == PackageState.Present)) && package.ConflictList.Contains(ConflictType.MutualExclusive))))
                {
                    if (package.Install == BLL.InstallAction.Install)
                    {
                        object[] objArray1;
                        // Conflict priority: any per-user, revision-only or previous-installation
                        // conflict gives the error suffix even if MutualExclusive is also set;
                        // MutualExclusive alone gives the coexistence suffix, and no listed
                        // conflict gives the passed suffix.
                        if ((package.ConflictList.Contains(ConflictType.CurrentPerUserInstallation) || package.ConflictList.Contains(ConflictType.DiffersOnlyByRevision)) || (package.ConflictList.Contains(ConflictType.PreviousPerMachineInstallation) || package.ConflictList.Contains(ConflictType.PreviousPerUserInstallation)))
                        {
                            // Message shape is ProductName_Architecture_Version followed by the
                            // status text.
                            objArray1 = new object[] { package.ProductName.ToString(), "_", package.Architecture, "_", package.Version, strings.rsPrerequisiteFailedWithError };
                            str = string.Concat(objArray1);
                        }
                        else if (package.ConflictList.Contains(ConflictType.MutualExclusive))
                        {
                            objArray1 = new object[] { package.ProductName.ToString(), "_", package.Architecture, "_", package.Version, strings.rsPrerequisiteFailedVersionNotCoexist };
                            str = string.Concat(objArray1);
                        }
                        else
                        {
                            objArray1 = new object[] { package.ProductName.ToString(), "_", package.Architecture, "_", package.Version, strings.rsPrerequisitePassed };
                            str = string.Concat(objArray1);
                        }
                        if (package.Detail != string.Empty)
                        {
                            // Puts Detail after the architecture field. With a three-character
                            // architecture such as x86, IndexOf + 4 skips "x86_", so
                            // "Prod_x86_1.0…" becomes "Prod_x86_Detail_1.0…".
                            str = str.Insert(str.IndexOf(package.Architecture) + 4, package.Detail + "_");
                        }
                        list.Add(new KeyValuePair<string, string>(PackageDependency, str));
                    }
                }
            }
            // Component checks run only for packages that are not present, are set to Install and
            // are not NetFx45Redist; each entry in a package's PrerequisiteList adds one line
            // under the component group.
            foreach (Package package in this.businessObj.Packages)
            {
                string item = string.Empty;
                if ((package.State != PackageState.Present) && ((package.Install == BLL.InstallAction.Install) && (package.Id != "NetFx45Redist")))
                {
                    foreach (ComponentPrerequistes prerequistes in package.PrerequisiteList)
                    {
                        switch (prerequistes)
                        {
                            case ComponentPrerequistes.MicrosoftDotNetFramework471:
                                // .NET failure uses the error suffix, the runtime libraries use
                                // "not installed", and the database clients only warn; the panel
                                // and the click handler tell these cases apart by those suffixes.
                                item = this.businessObj.CheckDotNetFramework471Component() ? (DotNetFramework471 + strings.rsPrerequisitePassed) : (DotNetFramework471 + strings.rsPrerequisiteFailedWithError);
                                break;

                            case ComponentPrerequistes.MicrosoftVisualCRedistributable2017:
                                item = this.businessObj.CheckVSRedist2017Component(package.Architecture) ? (VCRedist2017 + strings.rsPrerequisitePassed) : (VCRedist2017 + strings.rsPrerequisiteFailedNotInstalled);
                                break;

                            case ComponentPrerequistes.UniversalCRuntimeBaseDll:
                                item = this.businessObj.CheckUniversalCRuntimeDLL(package.Architecture) ? (UniversalCRuntime + strings.rsPrerequisitePassed) : (UniversalCRuntime + strings.rsPrerequisiteFailedNotInstalled);
                                break;

                            case ComponentPrerequistes.Oracle32bitClient:
                                item = this.CheckCompatiableDatabaseClient(DBClient.Oracle) ? (Oracle32bitClient + strings.rsPrerequisitePassed) : (Oracle32bitClient + strings.rsPrerequisiteFailedWithWarning);
                                break;

                            case ComponentPrerequistes.Oracle64bitClient:
                                item = this.CheckCompatiableDatabaseClient(DBClient.Oracle) ? (Oracle64bitClient + strings.rsPrerequisitePassed) : (Oracle64bitClient + strings.rsPrerequisiteFailedWithWarning);
                                break;
                        }
                        list.Add(new KeyValuePair<string, string>(ComponentDependency, item));
                    }
                }
            }
            // This string is only for display; an empty result is shown as "0", while the pass or
            // fail decision comes from CheckPackagesRequiredSpace's own MB figures.
            Disk disk = new Disk(this.businessObj);
            string requiredMBytes = disk.CalculateRequiredSpaceforSelectedPackages();
            if (requiredMBytes == string.Empty)
            {
                requiredMBytes = "0";
            }
            if (this.CheckPackagesRequiredSpace())
            {
                list.Add(new KeyValuePair<string, string>(SystemDiskSpace, string.Format(strings.rsPackageRequiredSpace, requiredMBytes, strings.rsPrerequisitePassed)));
            }
            else
            {
                list.Add(new KeyValuePair<string, string>(SystemDiskSpace, string.Format(strings.rsPackageRequiredSpace, requiredMBytes, strings.rsPrerequisiteFailedWithError)));
            }
            // Missing admin rights are reported as a warning, not an error, so they can be ignored
            // later.
            if (this.CheckIsAdmin())
            {
                list.Add(new KeyValuePair<string, string>(RequestedExecutionLevel, RequiredAdminPermisson + strings.rsPrerequisitePassed));
            }
            else
            {
                list.Add(new KeyValuePair<string, string>(RequestedExecutionLevel, RequiredAdminPermisson + strings.rsPrerequisiteFailedWithWarning));
            }
            return list;
        }

        /// <summary>
        /// Gives the direct children of the node just expanded a regular-weight font, then assigns
        /// each node's text back to itself.
        /// </summary>
        private void tvRerequisites_AfterExpand(object sender, TreeViewEventArgs e)
        {
            Font nodeFont = new Font(this.tvPrerequiste.Font, FontStyle.Regular);
            if (e.Node.Nodes != null)
            {
                foreach (TreeNode node in e.Node.Nodes)
                {
                    node.NodeFont = nodeFont;
                    node.Text = node.Text;
                }
            }
        }

        /// <summary>
        /// Runs the panel update on the UI thread. Any exception is discarded so the caller
        /// continues.
        /// </summary>
        public async Task UpdatePrerequisitesDetails()
        {
            try
            {
                await Task.Run(() => this.Invoke(new Action(this.UpdatePrerequisitesPanel)));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Works out the overall state in two passes. The first pass runs each check, clears
        /// AllPrerequisitePassed on any failure and writes an interim message. The second pass
        /// reruns the checks to choose the final icon, message and whether Ignore All is enabled.
        /// Errors (mutual exclusion or disk space) win over everything; a failing component is an
        /// error unless the last recorded failure is a database client, which is a warning;
        /// otherwise the failure came from the admin check and is a warning.
        /// </summary>
        private void UpdatePrerequisitesPanel()
        {
            this.businessObj.LogEvent("UpdatePrerequisitesPanel");
            this.AllPrerequisitePassed = true;
            if (this.CheckIncompatiblePackage())
            {
                this.txbCheckResults.Text = strings.rsPrerequisitesFailedOnError;
                this.AllPrerequisitePassed = false;
            }
            try
            {
                // An exception here is logged and the flag stays as it was, so the other checks
                // still run; the finally block logs the component type and flag either way.
                if (!this.CheckPackageComponentDependency(out this.ComponentType))
                {
                    this.txbCheckResults.Text = strings.rsPrerequisitesFailedOnWarning;
                    this.AllPrerequisitePassed = false;
                }
            }
            catch (Exception exception)
            {
                this.businessObj.Engine.Log(LogLevel.Standard, string.Format("Exception: {0}", exception.Message));
            }
            finally
            {
                this.businessObj.Engine.Log(LogLevel.Standard, string.Format("CheckPackageComponentDependency=[{0}], allprerequisitepassed: [{1}]", this.ComponentType, this.AllPrerequisitePassed.ToString()));
            }
            // Equal free and required space counts as a failure, because
            // CheckPackagesRequiredSpace requires strictly more free space.
            if (!this.CheckPackagesRequiredSpace())
            {
                this.txbCheckResults.Text = strings.rsPrerequisitesFailedOnError;
                this.AllPrerequisitePassed = false;
            }
            if (!this.CheckIsAdmin())
            {
                this.txbCheckResults.Text = strings.rsPrerequisitesFailedOnWarning;
                this.AllPrerequisitePassed = false;
            }
            CancellationTokenSource source = new CancellationTokenSource();
            source.Cancel();
            this.businessObj.Engine.Log(LogLevel.Standard, string.Format("allprerequisitepassed: [{0}]", this.AllPrerequisitePassed.ToString()));
            // Check Again is re-enabled in every outcome, since DoChecking disables it while a
            // check runs.
            if (this.AllPrerequisitePassed)
            {
                this.txbCheckResults.Text = strings.rsPrerequisitesPassed;
                this.pbCheckresult.Image = Resources.check_ok;
                this.btnIgnoreall.Enabled = false;
                this.btncheckagain.Enabled = true;
            }
            else
            {
                this.btncheckagain.Enabled = true;
                this.pbCheckresult.Visible = true;
                if (this.CheckIncompatiblePackage() || !this.CheckPackagesRequiredSpace())
                {
                    this.txbCheckResults.Text = strings.rsPrerequisitesFailedOnError;
                    this.pbCheckresult.Image = Resources.check_fail;
                    this.btnIgnoreall.Enabled = false;
                }
                else if (!this.CheckPackageComponentDependency(out this.ComponentType))
                {
                    switch (this.ComponentType)
                    {
                        case ComponentPrerequistes.Oracle32bitClient:
                        case ComponentPrerequistes.Oracle64bitClient:
                            this.txbCheckResults.Text = strings.rsPrerequisitesFailedOnWarning;
                            this.pbCheckresult.Image = Resources.warning;
                            this.btnIgnoreall.Enabled = true;
                            break;

                        default:
                            this.txbCheckResults.Text = strings.rsPrerequisitesFailedOnError;
                            this.pbCheckresult.Image = Resources.check_fail;
                            this.btnIgnoreall.Enabled = false;
                            break;
                    }
                }
                else
                {
                    this.txbCheckResults.Text = strings.rsPrerequisitesFailedOnWarning;
                    this.pbCheckresult.Image = Resources.warning;
                    this.btnIgnoreall.Enabled = true;
                }
            }
            this.txbCheckResults.Refresh();
        }

        public bool CheckIsAdmin() => 
            this.businessObj.IsAdmin();

        /// <summary>
        /// Builds a DatabaseClient named after the enum member and returns the client flag that
        /// matches the installer's own architecture: the 32-bit result when Architecture reads
        /// "X86" (case-insensitive), otherwise the 64-bit result. Both flags are logged first. A
        /// value outside the two enum members returns false.
        /// </summary>
        public bool CheckCompatiableDatabaseClient(DBClient dbclient)
        {
            DatabaseClient client = null;
            switch (dbclient)
            {
                case DBClient.Oracle:
                    client = new DatabaseClient(this.businessObj, DBClient.Oracle.ToString());
                    break;

                case DBClient.DB2:
                    client = new DatabaseClient(this.businessObj, DBClient.DB2.ToString());
                    break;

                default:
                    break;
            }
            if (client == null)
            {
                return false;
            }
            this.businessObj.Engine.Log(LogLevel.Standard, string.Format("[PreCheckOracleClient] 32-bit Oracle Client:[{0}];64-bit Client: [{1}]", client.Get32bitOracleClient().ToString(), client.Get64bitOracleClient().ToString()));
            if (this.businessObj.InstallerDetails.Architecture.ToString().ToUpperInvariant() == "X86")
            {
                return client.Get32bitOracleClient();
            }
            return client.Get64bitOracleClient();
        }

        /// <summary>
        /// Compares free space on RootFolder's drive with the MB needed by the selected packages
        /// and passes only when free space is strictly larger; for example 500 free against 500
        /// required fails.
        /// </summary>
        public bool CheckPackagesRequiredSpace()
        {
            long requiredSpace = 0L;
            long freeSpace = 0L;
            Disk disk = new Disk(this.RootFolder);
            freeSpace = disk.GetTotalFreeSpaceInMByte();
            disk = new Disk(this.businessObj);
            requiredSpace = Convert.ToInt64(disk.CalculateRequiredSpaceforSelectedPackagesInMByte());
            this.businessObj.Engine.Log(LogLevel.Standard, string.Format("TotalFreeSpace=[{0}], totoalRequired=[{1}]", freeSpace.ToString(), requiredSpace.ToString()));
            return (freeSpace > requiredSpace);
        }

        /// <summary>
        /// True as soon as any package set to Install has a MutualExclusive conflict; packages not
        /// being installed are ignored.
        /// </summary>
        public bool CheckIncompatiblePackage()
        {
            foreach (Package package in this.businessObj.Packages)
            {
                if (package.ConflictList.Contains(ConflictType.MutualExclusive) && (package.Install == BLL.InstallAction.Install))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Colors each leaf by the suffix in its text: error, not-installed and coexistence
        /// suffixes give red, the warning suffix gives orange, anything else gives green. Error
        /// suffixes are tested first, so a leaf with both kinds counts as an error. Each failing
        /// leaf becomes the selected node in turn, so the last one in tree order stays selected.
        /// </summary>
        private void UpdateAllNodesStatus()
        {
            foreach (TreeNode node in this.tvPrerequiste.Nodes)
            {
                int groupIndex = this.tvPrerequiste.Nodes.IndexOf(node);
                foreach (TreeNode leaf in this.tvPrerequiste.Nodes[groupIndex].Nodes)
                {
                    if ((leaf.Text.Contains(strings.rsPrerequisiteFailedWithError) || leaf.Text.Contains(strings.rsPrerequisiteFailedNotInstalled)) || leaf.Text.Contains(strings.rsPrerequisiteFailedVersionNotCoexist))
                    {
                        leaf.ForeColor = Color.FromArgb(0xd3, 0x2f, 0x2f);
                        this.tvPrerequiste.SelectedNode = leaf;
                        continue;
                    }
                    if (leaf.Text.Contains(strings.rsPrerequisiteFailedWithWarning))
                    {
                        leaf.ForeColor = Color.FromArgb(0xff, 150, 0);
                        this.tvPrerequiste.SelectedNode = leaf;
                        continue;
                    }
                    leaf.ForeColor = Color.FromArgb(0x4c, 0xaf, 80);
                }
            }
        }

        /// <summary>
        /// Visits every package's prerequisite list and tests only packages set to Install,
        /// returning false if any required component is missing. Unlike get_prerequisites it does
        /// not skip present or NetFx45Redist packages, so the tree and this result can disagree.
        /// Prerequisite kinds not in the switch are ignored.
        /// </summary>
        public bool CheckPackageComponentDependency(out ComponentPrerequistes ComponentType)
        {
            ComponentType = ComponentPrerequistes.None;
            bool allPassed = true;
            foreach (Package package in this.businessObj.Packages)
            {
                foreach (ComponentPrerequistes prerequistes in package.PrerequisiteList)
                {
                    switch (prerequistes)
                    {
                        case ComponentPrerequistes.MicrosoftDotNetFramework471:
                            if ((package.Install == BLL.InstallAction.Install) && !this.businessObj.CheckDotNetFramework471Component())
                            {
                                ComponentType = ComponentPrerequistes.MicrosoftDotNetFramework471;
                                allPassed = false;
                            }
                            break;

                        case ComponentPrerequistes.MicrosoftVisualCRedistributable2017:
                            if ((package.Install == BLL.InstallAction.Install) && !this.businessObj.CheckVSRedist2017Component(package.Architecture))
                            {
                                ComponentType = ComponentPrerequistes.MicrosoftVisualCRedistributable2017;
                                allPassed = false;
                            }
                            break;

                        case ComponentPrerequistes.UniversalCRuntimeBaseDll:
                            if ((package.Install == BLL.InstallAction.Install) && !this.businessObj.CheckUniversalCRuntimeDLL(package.Architecture))
                            {
                                ComponentType = ComponentPrerequistes.UniversalCRuntimeBaseDll;
                                allPassed = false;
                            }
                            break;

                        case ComponentPrerequistes.Oracle32bitClient:
                            if ((package.Install == BLL.InstallAction.Install) && !this.CheckCompatiableDatabaseClient(DBClient.Oracle))
                            {
                                ComponentType = ComponentPrerequistes.Oracle32bitClient;
                                allPassed = false;
                            }
                            break;

                        case ComponentPrerequistes.Oracle64bitClient:
                            if ((package.Install == BLL.InstallAction.Install) && !this.CheckCompatiableDatabaseClient(DBClient.Oracle))
                            {
                                ComponentType = ComponentPrerequistes.Oracle64bitClient;
                                allPassed = false;
                            }
                            break;
                    }
                }
            }
            return allPassed;
        }

        /// <summary>
        /// Returns true when any recorded installation matches a package on both ProductCode and
        /// AdvertisedPackageName versus Id. An exception while reading one installation skips only
        /// that entry, and a null AllInstallations gives false.
        /// </summary>
        public bool CheckInstalledPackage()
        {
            string advertisedPackageName = string.Empty;
            string productCode = string.Empty;
            if (this.businessObj.AllInstallations != null)
            {
                foreach (var installation in this.businessObj.AllInstallations)
                {
                    if (installation != null)
                    {
                        try
                        {
                            advertisedPackageName = installation.AdvertisedPackageName.ToString();
                            productCode = installation.ProductCode.ToString();
                            using (List<Package>.Enumerator enumerator2 = this.businessObj.Packages.GetEnumerator())
                            {
                                while (enumerator2.MoveNext())
                                {
                                    Package current = enumerator2.Current;
                                    if ((productCode == current.ProductCode) && (advertisedPackageName == current.Id))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Explains the clicked leaf in the status area. Only leaves (no child nodes) are matched,
        /// and branches are tried in order: disk space, admin warning, database client warning,
        /// mutual exclusion, .NET, then the runtime libraries. Anything else clears the message and
        /// hides the icon. Each branch clears old links so a link from an earlier message does not
        /// stay on new text.
        /// </summary>
        private void tvRerequisites_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The default pair is for a 32-bit installer; an installer architecture of X64 swaps
            // them, so the mutual-exclusion text names the opposite build.
            string currentArchitecture = "32-bit";
            string otherArchitecture = "64-bit";
            if (this.businessObj.InstallerDetails.Architecture.ToString().ToUpperInvariant() == "X64")
            {
                currentArchitecture = "64-bit";
                otherArchitecture = "32-bit";
            }
            if (sender is TreeView)
            {
                if (((e.Node.GetNodeCount(false) == 0) && (e.Node.Parent.Text.Trim().Equals(SystemDiskSpace) && e.Node.Text.Contains(strings.rsPrerequisiteFailedWithError))))
                {
                    this.pbCheckresult.Visible = true;
                    this.pbCheckresult.Image = Resources.check_fail;
                    this.txbCheckResults.Text = strings.rsInsufficientDiskSpace;
                    this.SetNoLinkArea();
                }
                else if (((e.Node.GetNodeCount(false) == 0) && e.Node.Text.Contains(RequiredAdminPermisson + strings.rsPrerequisiteFailedWithWarning)))
                {
                    this.pbCheckresult.Visible = true;
                    this.pbCheckresult.Image = Resources.warning;
                    this.txbCheckResults.Text = strings.rsSystemSecurityFailure;
                    this.SetNoLinkArea();
                }
                else if (((e.Node.GetNodeCount(false) == 0) && (e.Node.Text.Contains(Oracle32bitClient + strings.rsPrerequisiteFailedWithWarning) || e.Node.Text.Contains(Oracle64bitClient + strings.rsPrerequisiteFailedWithWarning))))
                {
                    this.pbCheckresult.Visible = true;
                    this.pbCheckresult.Image = Resources.warning;
                    this.txbCheckResults.Text = string.Format(strings.rsNoOracleClientExists, currentArchitecture);
                    this.SetNoLinkArea();
                }
                else if (((e.Node.GetNodeCount(false) == 0) && (e.Node.Parent.Text.Trim().Equals(PackageDependency) && e.Node.Text.Contains(strings.rsPrerequisiteFailedVersionNotCoexist))))
                {
                    this.pbCheckresult.Visible = true;
                    this.pbCheckresult.Image = Resources.check_fail;
                    this.txbCheckResults.Text = string.Format(strings.rsConflictMutualExclusive, otherArchitecture, otherArchitecture);
                    this.SetNoLinkArea();
                }
                else if (((e.Node.GetNodeCount(false) == 0) && (e.Node.Parent.Text.Trim().Equals(ComponentDependency) && e.Node.Text.Contains(DotNetFramework471 + strings.rsPrerequisiteFailedWithError))))
                {
                    this.pbCheckresult.Visible = true;
                    this.pbCheckresult.Image = Resources.check_fail;
                    this.txbCheckResults.Text = strings.rsConflictMissingDotNet45PlusPrerequisite;
                    // The link runs from "https:" to the last character of the message.
                    // SetUrlForLinkLabel derives the length as end − start + 1; for a 60-character
                    // message with "https:" at index 40, that gives 20 characters.
                    int urlStartPos = strings.rsConflictMissingDotNet45PlusPrerequisite.IndexOf("https:");
                    int urlEndPos = strings.rsConflictMissingDotNet45PlusPrerequisite.Length - 1;
                    this.SetNoLinkArea();
                    this.SetUrlForLinkLabel(urlStartPos, urlEndPos, strings.rsConflictMissingDotNet45PlusPrerequisite);
                }
                else if (((e.Node.GetNodeCount(false) == 0) && (e.Node.Parent.Text.Trim().Equals(ComponentDependency) && (e.Node.Text.Contains(VCRedist2017 + strings.rsPrerequisiteFailedNotInstalled) || e.Node.Text.Contains(UniversalCRuntime + strings.rsPrerequisiteFailedNotInstalled)))))
                {
                    this.pbCheckresult.Visible = true;
                    this.pbCheckresult.Image = Resources.check_fail;
                    this.txbCheckResults.Text = strings.rsVCredistPrerequisite;
                    // Only the URL-name text inside the message is made clickable, and its link
                    // data is the separate URL resource, not the visible words.
                    int start = strings.rsVCredistPrerequisite.IndexOf(strings.rsVCredist2017URLName);
                    int length = strings.rsVCredist2017URLName.Length;
                    this.SetNoLinkArea();
                    this.txbCheckResults.Links.Add(start, length, strings.rsVCredist2017URL);
                    // Removing before adding keeps exactly one LinkClicked subscription however
                    // many times leaves are clicked.
                    this.txbCheckResults.LinkClicked -= new LinkLabelLinkClickedEventHandler(this.LinkedLabelClicked);
                    this.txbCheckResults.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkedLabelClicked);
                }
                else
                {
                    this.txbCheckResults.Text = string.Empty;
                    this.pbCheckresult.Visible = false;
                }
            }
        }

        private void SetNoLinkArea()
        {
            this.txbCheckResults.Links.Clear();
        }

        /// <summary>
        /// urlEndPos is inclusive, which is why one is added to get the length; the link data is
        /// the covered substring itself, and LinkedLabelClicked later opens it.
        /// </summary>
        private void SetUrlForLinkLabel(int urlStartPos, int urlEndPos, string fullMessage)
        {
            int length = (urlEndPos - urlStartPos) + 1;
            this.txbCheckResults.Links.Add(urlStartPos, length, fullMessage.Substring(urlStartPos, length));
            this.txbCheckResults.LinkClicked -= new LinkLabelLinkClickedEventHandler(this.LinkedLabelClicked);
            this.txbCheckResults.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkedLabelClicked);
        }

        /// <summary>
        /// Opens the link's data string through Process.Start; if that throws, the URL and the
        /// error are logged and the page stays as it is.
        /// </summary>
        private void LinkedLabelClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(e.Link.LinkData as string);
            }
            catch (Exception exception)
            {
                this.businessObj.Engine.Log(LogLevel.Standard, string.Format("Prerequisite failed to open URL: {0}. [{1}]", e.Link.LinkData as string, exception.Message));
            }
        }

        /// <summary>
        /// Clears the page and shows the loading state, waits 4000 ms, then rebuilds the tree
        /// (which reruns every check), updates the panel and recolors the leaves. Exceptions in
        /// that sequence are swallowed, so a failure can leave the loading state on screen with
        /// both buttons disabled.
        /// </summary>
        private async void btnCheckagain_Click(object sender, EventArgs e)
        {
            base.ActiveControl = this.lblPrerequisiteChecks;
            this.DoChecking();
            try
            {
                await Task.Delay(0xfa0);
                this.AddPrerequisitesNodes();
                this.tvPrerequiste.ExpandAll();
                // Coloring runs after the panel update so that the selected failing leaf stays
                // selected.
                await this.UpdatePrerequisitesDetails();
                this.UpdateAllNodesStatus();
                this.tvPrerequiste.Refresh();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Both buttons stay disabled until UpdatePrerequisitesPanel sets them again.
        /// </summary>
        private void DoChecking()
        {
            this.tvPrerequiste.Nodes.Clear();
            this.AllPrerequisites.Clear();
            this.SetNoLinkArea();
            this.btncheckagain.Enabled = false;
            this.btnIgnoreall.Enabled = false;
            this.pbCheckresult.Visible = true;
            this.pbCheckresult.Image = Resources.loading_tdt;
            this.txbCheckResults.Text = strings.rsCheckingInProgress;
        }

        private void ShowStatusPictureBox(bool show)
        {
            this.pbCheckresult.Visible = show;
        }

        /// <summary>
        /// Marks everything as passed and enables the host form's Next button. The button is
        /// enabled only in warning states, so errors cannot be skipped this way.
        /// </summary>
        private void btnIgnoreAll_Click(object sender, EventArgs e)
        {
            base.ActiveControl = this.lblPrerequisiteChecks;
            if (sender is Button)
            {
                this.AllPrerequisitePassed = true;
                this.businessObj.mainForm.SetNextEnabled(true);
            }
        }

        private void tvPrerequiste_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            e.Cancel = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The sample nodes added here appear only in design view; the populating constructor and
        /// DoChecking clear them before real results are added.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPrerequisiteChecks = new Label();
            this.tvPrerequiste = new TreeView();
            this.pbCheckresult = new PictureBox();
            this.btncheckagain = new Button();
            this.btnIgnoreall = new Button();
            this.txbCheckResults = new LinkLabel();
            ((ISupportInitialize) this.pbCheckresult).BeginInit();
            base.SuspendLayout();
            this.lblPrerequisiteChecks.AutoSize = true;
            this.lblPrerequisiteChecks.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblPrerequisiteChecks.Location = new Point(8, 9);
            this.lblPrerequisiteChecks.Name = "lblPrerequisiteChecks";
            this.lblPrerequisiteChecks.Size = new Size(0xcd, 0x19);
            this.lblPrerequisiteChecks.TabIndex = 0;
            this.lblPrerequisiteChecks.Text = "Prerequisite Checks";
            this.tvPrerequiste.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tvPrerequiste.ForeColor = Color.Black;
            this.tvPrerequiste.Indent = 20;
            this.tvPrerequiste.Location = new Point(13, 0x2b);
            this.tvPrerequiste.Name = "tvPrerequiste";
            TreeNode node = new TreeNode("Toad for SQL Server 32-bit");
            node.BackColor = Color.White;
            node.Name = "Node0";
            node.Text = "Toad for SQL Server 32-bit";
            TreeNode node2 = new TreeNode("Node0") {
                Name = "Node0",
                Text = "Node0"
            };
            TreeNode node3 = new TreeNode("Node1") {
                Name = "Node1",
                Text = "Node1"
            };
            TreeNode node4 = new TreeNode("Node2") {
                Name = "Node2",
                Text = "Node2"
            };
            TreeNode node5 = new TreeNode("Node2") {
                Name = "Node2",
                Text = "Node2"
            };
            TreeNode node6 = new TreeNode("Node3") {
                Name = "Node3",
                Text = "Node3"
            };
            TreeNode[] children = new TreeNode[] { node, node2, node3, node4, node5, node6 };
            TreeNode node7 = new TreeNode("Package dependency", children);
            node7.Name = "1";
            node7.Text = "Package dependency";
            TreeNode node8 = new TreeNode("Microsoft Redist 2015") {
                Name = "Node1",
                Text = "Microsoft Redist 2015"
            };
            TreeNode node9 = new TreeNode("Node4") {
                Name = "Node4",
                Text = "Node4"
            };
            TreeNode node10 = new TreeNode("Node5") {
                Name = "Node5",
                Text = "Node5"
            };
            TreeNode node11 = new TreeNode("Node6") {
                Name = "Node6",
                Text = "Node6"
            };
            children = new TreeNode[] { node8, node9, node10, node11 };
            TreeNode node12 = new TreeNode("Component dependency", children);
            node12.Name = "2";
            node12.Text = "Component dependency";
            TreeNode node13 = new TreeNode("64-bit IBM DB2 client") {
                Name = "Node1",
                Text = "64-bit IBM DB2 client"
            };
            children = new TreeNode[] { node13 };
            TreeNode node14 = new TreeNode("Compatible database client", children);
            node14.Name = "5";
            node14.Text = "Compatible database client";
            TreeNode node15 = new TreeNode("Required space:") {
                Name = "Requiredspace",
                Text = "Required space:"
            };
            children = new TreeNode[] { node15 };
            TreeNode node16 = new TreeNode("System disk space", children);
            node16.Name = "3";
            node16.Text = "System disk space";
            TreeNode node17 = new TreeNode("Administrator permisson") {
                Name = "Administrator",
                Text = "Administrator permisson"
            };
            children = new TreeNode[] { node17 };
            TreeNode node18 = new TreeNode("System execution level", children);
            node18.Name = "4";
            node18.Text = "System execution level";
            children = new TreeNode[] { node7, node12, node14, node16, node18 };
            this.tvPrerequiste.Nodes.AddRange(children);
            this.tvPrerequiste.Size = new Size(0x26d, 0x115);
            this.tvPrerequiste.TabIndex = 4;
            this.tvPrerequiste.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.tvRerequisites_NodeMouseClick);
            this.pbCheckresult.Image = Resources.check_ok;
            this.pbCheckresult.Location = new Point(14, 0x143);
            this.pbCheckresult.Name = "pbCheckresult";
            this.pbCheckresult.Size = new Size(0x12, 0x12);
            this.pbCheckresult.TabIndex = 5;
            this.pbCheckresult.TabStop = false;
            this.btncheckagain.FlatAppearance.BorderColor = Color.DarkGray;
            this.btncheckagain.FlatStyle = FlatStyle.Flat;
            this.btncheckagain.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btncheckagain.ForeColor = Color.Black;
            this.btncheckagain.Location = new Point(0x1bc, 6);
            this.btncheckagain.Name = "btncheckagain";
            this.btncheckagain.Size = new Size(0x5c, 0x1e);
            this.btncheckagain.TabIndex = 9;
            this.btncheckagain.Text = "Check Again";
            this.btncheckagain.UseVisualStyleBackColor = true;
            this.btncheckagain.Click += new EventHandler(this.btnCheckagain_Click);
            this.btnIgnoreall.FlatAppearance.BorderColor = Color.DarkGray;
            this.btnIgnoreall.FlatStyle = FlatStyle.Flat;
            this.btnIgnoreall.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnIgnoreall.ForeColor = Color.Black;
            this.btnIgnoreall.Location = new Point(0x21e, 6);
            this.btnIgnoreall.Name = "btnIgnoreall";
            this.btnIgnoreall.Size = new Size(0x5c, 0x1e);
            this.btnIgnoreall.TabIndex = 10;
            this.btnIgnoreall.Text = "Ignore All";
            this.btnIgnoreall.UseVisualStyleBackColor = true;
            this.btnIgnoreall.Click += new EventHandler(this.btnIgnoreAll_Click);
            this.txbCheckResults.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txbCheckResults.LinkArea = new LinkArea(0x30, 0);
            this.txbCheckResults.Location = new Point(0x20, 0x143);
            this.txbCheckResults.Name = "txbCheckResults";
            this.txbCheckResults.Size = new Size(0x256, 0x43);
            this.txbCheckResults.TabIndex = 11;
            this.txbCheckResults.Text = "All prerequisite checks are passed successfully.";
            this.txbCheckResults.UseCompatibleTextRendering = true;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.BackColor = Color.White;
            base.Controls.Add(this.txbCheckResults);
            base.Controls.Add(this.btnIgnoreall);
            base.Controls.Add(this.btncheckagain);
            base.Controls.Add(this.pbCheckresult);
            base.Controls.Add(this.tvPrerequiste);
            base.Controls.Add(this.lblPrerequisiteChecks);
            base.Name = "PrerequisiteChecks";
            base.Size = new Size(0x28e, 390);
            ((ISupportInitialize) this.pbCheckresult).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Picks the client name passed to DatabaseClient in CheckCompatiableDatabaseClient; only
        /// Oracle is requested in this class.
        /// </summary>
        public enum DBClient
        {
            Oracle,
            DB2
        }
    }
}
