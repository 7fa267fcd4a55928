/*
 * Shows license counts per branch and component as a grouped, sortable table with per-version
 * breakdowns. A BackgroundWorker fetches records for the chosen branch, drops empty or nameless
 * ones and keeps the result in CurrentDataSource. GetDataTableByComboBox then filters that cached
 * array by the component name, type and version combos, so changing those combos re-filters
 * locally while changing the branch fetches again. The filter positions and branch are dependency
 * properties saved and restored through PreferUtil. Print, email and CSV export all go through
 * GetDataViewForUI, which follows the on-screen column order and sort.
 */
#region File using Directives

using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Data;
using System.ComponentModel;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

using ObmeLix.UIControl;
using ObmeLix.UI.Dashboard.Converter;
using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.UI.Dashboard.Collaboration.Mail;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Dashboard.NodesWhoseLastBackupFailedReport;
using ObmeLix.UI.Dashboard.Util;

using WPFResource = ObmeLix.UI.Dashboard.Resource.WPFDashboard;


#endregion


namespace ObmeLix.UI.Dashboard.Dashboard.AgentLicensingReport
{
    /// <summary>
    /// AgentLicensing.xaml 的交互逻辑
    /// </summary>
    public partial class AgentLicensing : UserControl, INotifyPropertyChanged, IPortlet
    {

        /// <summary>
        /// Shared by every instance; maps DataTable column names to localized headers.
        /// GetOrderedColumnList matches these display names against the GridView header text, so a
        /// header whose text differs from its entry here drops out of print and CSV output.
        /// </summary>
        private static List<TableColumnDefinition> nodeListColumnList = new List<TableColumnDefinition>();

        /// <summary>
        /// Any total or unused count at or above this threshold is written as the Unlimited text
        /// instead of a number, both in the sum and in each per-version line, e.g. a sum of 99999
        /// shows Unlimited while 500 shows "500".
        /// </summary>
        private static int UnlimitedLicenceCount = 99999;

        /// <summary>
        /// Product ids, meaning the low 12 bits of a component id, that IsServerOption treats as
        /// server options when the component type combo is at index 1 or 2.
        /// </summary>
        private static readonly int[] options = new int[] { 30, 46, 281, 258, 24, 35, 65, 290, 1032, 512, 513, 514, 515, 516, 257, 133, 517, 518, 519, 1045 };

        /// <summary>
        /// Product ids treated as suites, whose used, unused and minimum needed counts are replaced
        /// by -1 so those cells show NotAvailable; each of these ids also appears in options.
        /// </summary>
        private static readonly int[] suiteids = new int[] { 512, 513, 514, 515, 516, 517, 518, 519 };

        /// <summary>
        /// Runs once per application domain; the order added here is only the default, since export
        /// follows the live GridView column order.
        /// </summary>
        static AgentLicensing()
        {
            nodeListColumnList.Add(new TableColumnDefinition("BranchName", WPFResource.BranchColumnName, TableColumnDefinition.HorizontalAlignment.Left));
            nodeListColumnList.Add(new TableColumnDefinition("ComponentName", WPFResource.ALR_ComponentName, TableColumnDefinition.HorizontalAlignment.Left));
            nodeListColumnList.Add(new TableColumnDefinition("TotalCountStr", WPFResource.ALR_TotalLC, TableColumnDefinition.HorizontalAlignment.Right));
            nodeListColumnList.Add(new TableColumnDefinition("UsedCountStr", WPFResource.ALR_UsedLC, TableColumnDefinition.HorizontalAlignment.Right));
            nodeListColumnList.Add(new TableColumnDefinition("UnusedCountStr", WPFResource.ALR_UnusedLC, TableColumnDefinition.HorizontalAlignment.Right));
            nodeListColumnList.Add(new TableColumnDefinition("MinNeededCountStr", WPFResource.ALR_MinNeededLC, TableColumnDefinition.HorizontalAlignment.Right));

        }

        #region Persistence attributes

        public static readonly DependencyProperty TypeIndexProperty = DependencyProperty.Register(
                    "TypeIndex", typeof(int), typeof(AgentLicensing), new PropertyMetadata(0)); 

        [PreferenceAttribute]
        public int TypeIndex
        {
           get { return (int)GetValue(TypeIndexProperty); }
           set { SetValue(TypeIndexProperty, value); }
        }

        /// <summary>
        /// Restored into ComboBox_ComponentName only when greater than 0 and inside the list; 0 or
        /// an out-of-range value selects the all-components entry.
        /// </summary>
        public static readonly DependencyProperty NameIndexProperty = DependencyProperty.Register(
                    "NameIndex", typeof(int), typeof(AgentLicensing), new PropertyMetadata(0));

        [PreferenceAttribute]
        public int NameIndex
        {
            get { return (int)GetValue(NameIndexProperty); }
            set { SetValue(NameIndexProperty, value); }
        }

        /// <summary>
        /// Default -1 falls back to index 0 (all versions); unlike NameIndex, a stored 0 is
        /// accepted as is.
        /// </summary>
        public static readonly DependencyProperty VersionIndexProperty = DependencyProperty.Register(
                    "VersionIndex", typeof(int), typeof(AgentLicensing), new PropertyMetadata(-1));

        [PreferenceAttribute]
        public int VersionIndex
        {
            get { return (int)GetValue(VersionIndexProperty); }
            set { SetValue(VersionIndexProperty, value); }
        }

        /// <summary>
        /// The default is one UIBranchParameter instance with Parameter -1 and the ALLRHODCs type,
        /// held in the metadata and so shared by every control that has not set its own value.
        /// </summary>
        public static readonly DependencyProperty BranchParameterProperty = DependencyProperty.Register(
                   "BranchParameter", typeof(UIBranchParameter), typeof(AgentLicensing),
                    new PropertyMetadata(new UIBranchParameter() { Name = WPFResource.BranchAll, Parameter = -1, ParameterType = BranchParameterType.ALLRHODCs }));

        [PreferenceAttribute]
        public UIBranchParameter BranchParameter
        {
            get 
            {
                return (UIBranchParameter)GetValue(BranchParameterProperty);
            }
            // The setter does not call SetValue; it passes the value to
            // CentralModeUtil.SetBranchParameter together with the branch combo, while the getter
            // reads the dependency property.
            set
            {
                CentralModeUtil.SetBranchParameter(this.ComboBox_Branch, value);
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(String propertyName)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Lets only the first Loaded event fetch data and set up the width binding; later Loaded
        /// events, such as after re-adding the control to the visual tree, do nothing.
        /// </summary>
        private bool isLoadedFirstTime = true;

        /// <summary>
        /// Replaced with a new instance rather than reused while busy; bw_RunWorkerCompleted
        /// compares its sender with this field to discard stale results.
        /// </summary>
        private BackgroundWorker bgworker;

        /// <summary>
        /// Records from the last successful fetch with nameless components removed; null until
        /// then. Every combo filter works on this array without going back to the service.
        /// </summary>
        private AgentLicensingData[] CurrentDataSource;

        #endregion

        #region Constructor

        public AgentLicensing()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// When true, UpdateView returns at once without clearing the view or fetching.
        /// </summary>
        public bool IsUpdateViewDisabled { get; set; }

        /// <summary>
        /// Visible when any cached record has UsedCount greater than TotalCount; it checks the
        /// unfiltered cache, not the rows the combos leave, and is only re-raised after a fetch. A
        /// record kept with TotalCount -1 and UsedCount 0 also counts, since -1 &lt; 0.
        /// </summary>
        public Visibility WarningVisibility
        {
            get
            {
                if (CurrentDataSource == null)
                {
                    return Visibility.Collapsed;
                }

                var tempDS = from item in CurrentDataSource
                             where item.TotalCount < item.UsedCount
                             select item;


                return tempDS.ToArray().Length > 0 ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        #endregion

        #region Private and Protected Methods

        private bool IsServerOption(int componentId)
        {
            return options.Contains(GetProductId(componentId));
        }

        private bool IsSuite(int componentId)
        {
           return suiteids.Contains(GetProductId(componentId));
        }

        /// <summary>
        /// Masking keeps the low 12 bits, e.g. 0x1200 &amp; 0xFFF = 0x200 = 512, which is in
        /// suiteids.
        /// </summary>
        private int GetProductId(int componentId)
        {
            var low12 = 0xFFF;
            return componentId & low12;
        }

        /// <summary>
        /// Restores the persisted properties before Loaded runs its first fetch, so that fetch uses
        /// the saved branch, and registers to save them whenever the preference manager raises
        /// Save.
        /// </summary>
        private void UserControl_Initialized(object sender, EventArgs e)
        {
            PreferUtil.InitPreference(this);
            PreferenceManager.getInstance().Save +=
                new EventHandler((s, ee) =>
                {
                    PreferUtil.SavePreference(this);
                });
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The fetch starts before the binding below is created; the worker's results arrive
            // later on the UI thread.
            if (isLoadedFirstTime)
            {
                this.UpdateView();
                isLoadedFirstTime = false;

                // Binds the ListView width to the widths of ScrollViewer_Portal and Grid_ToolBar
                // through MultiWidthConverter, with the toolbar grid passed as the converter
                // parameter; it is set up only once.
                MultiBinding mBind = new MultiBinding();
                mBind.Converter = new MultiWidthConverter();
                mBind.ConverterParameter = this.Grid_ToolBar;
                mBind.Bindings.Add(new Binding() { ElementName = "ScrollViewer_Portal", Path = new PropertyPath("ActualWidth") });
                mBind.Bindings.Add(new Binding() { ElementName = "Grid_ToolBar", Path = new PropertyPath("ActualWidth") });
                this.lv.SetBinding(ListView.WidthProperty, mBind);
            }
        }

        /// <summary>
        /// Clears the view and sorting, marks the parent busy and starts a fetch for the current
        /// branch. Parent must be a Portlet: a different parent throws InvalidCastException and a
        /// null parent throws NullReferenceException.
        /// </summary>
        private void UpdateView()
        {
            if (!this.IsInitialized || IsUpdateViewDisabled)
            {
                return;
            }
            this.DataContext = null;
            this.lv.Items.SortDescriptions.Clear();
            this.lv.ItemsSource = null;
            ((Portlet)this.Parent).IsLongWorkInProgressing = true;
            TextBlock_TableStatus.Text = WPFResource.TableStatus_RetrievingData;
            // Created lazily on the first fetch.
            if (bgworker == null)
            {
                CreateBGWorker();
            }
            // A busy worker is told to cancel and replaced; its later completion is ignored by the
            // sender check in bw_RunWorkerCompleted, so only the newest request fills the table.
            if (bgworker.IsBusy)
            {
                bgworker.CancelAsync();
                CreateBGWorker();
            }
            // The service call receives a one-element array holding the selected branch parameter.
            bgworker.RunWorkerAsync(new BranchParameter[]{this.BranchParameter});
        }

        private void CreateBGWorker()
        {
            bgworker = new BackgroundWorker();
            bgworker.DoWork += new DoWorkEventHandler(bw_DoWork);
            bgworker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
            bgworker.WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// Runs on the UI thread because the worker was started from it. It rebuilds the cache, the
        /// name and version lists and the table, and always clears the busy flag in finally.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Results from a worker that has since been replaced are ignored, so only the latest
            // request updates the lists and the busy flag.
            if (sender != bgworker)
            {
                return;
            }
            try
            {
                // On error, cancellation or a null result the earlier cache and lists stay as they
                // were, but finally still clears the busy flag and resets the status text.
                if (e.Error != null || e.Cancelled || e.Result == null)
                {
                    return;
                }

                // Records whose component id has no name are left out of the cache and therefore
                // out of every list, filter and count.
                CurrentDataSource = ((AgentLicensingData[])e.Result).Where(item => GetComponentNameById(item.ComponentId).Length > 0).ToArray();

                // The all-components entry is at index 0, followed by the distinct names in
                // ascending string order; index 0 therefore means no name filter.
                List <string> NameList = new List<string>();
                NameList.Add(WPFResource.ALR_AllComponent);
                foreach (string str in
                    ( from i in CurrentDataSource 
                      select GetComponentNameById(i.ComponentId)).Distinct().OrderBy(j => j ) 
                      )
                {
                    NameList.Add(str);
                }

                // Versions are formatted as "major.minor" and sorted as strings, so "10.0" comes
                // before "9.1"; CheckVersion splits this same format back into numbers.
                List<string> VersionList = new List<string>();
                VersionList.Add(WPFResource.ALR_AllVersion);
                foreach (string str in (from i in CurrentDataSource
                                        select string.Format("{0}.{1}", i.MajorVersion, i.MinorVersion)).Distinct().OrderBy(j => j))
                {
                    VersionList.Add(str);
                }

                var nameIdx = 0;
                var versionIdx = 0;
                // The table is built from the combo selections as they stand before the lists
                // below are replaced; the SelectionChanged handlers rebuild it through
                // SetDataSource when those selections change.
                var dt = GetDataTableByComboBox();
                this.DataContext =  dt.Table;
                this.lv.Items.SortDescriptions.Clear();
                this.lv.ItemsSource = dt;
                ComboBox_ComponentName.ItemsSource = NameList;
                // A stored NameIndex of 0 or one beyond the new list both end at nameIdx 0.
                ComboBox_ComponentName.SelectedIndex = this.NameIndex < NameList.Count && this.NameIndex > 0 ? this.NameIndex : nameIdx;
                ComboBox_Version.ItemsSource = VersionList;
                // Accepts 0 up to Count - 1; the default -1 or an index past a shorter list gives
                // 0.
                ComboBox_Version.SelectedIndex = this.VersionIndex < VersionList.Count && this.VersionIndex >= 0 ? this.VersionIndex : versionIdx;
                // WarningVisibility depends on CurrentDataSource, so bindings are told to read it
                // again after each new fetch.
                OnPropertyChanged("WarningVisibility");
            }
            finally
            {
                ((Portlet)this.Parent).IsLongWorkInProgressing = false;
                // Set in every case, including after a successful fill.
                TextBlock_TableStatus.Text = WPFResource.TableStatus_NoData;
            }
        }

        /// <summary>
        /// Runs on a worker thread and so reads only its argument, not the UI. It keeps records
        /// with any positive count or a TotalCount of exactly -1, e.g. a record with all four
        /// counts 0 is dropped.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            var para = (BranchParameter[])e.Argument;
            var tempDS = (from i in ServiceManager.ASDB.GetAgentLicesingData(para)
                          where i.TotalCount > 0
                          || i.UsedCount > 0
                          || i.UnusedCount > 0
                          || i.MinNeededCount > 0
                          || i.TotalCount == -1
                          select i).ToArray();
            e.Result = tempDS;
        }

        /// <summary>
        /// Builds ten columns in fixed order, four int counts and then four display strings,
        /// because the row filling below writes by position 0 to 9. With no cache it returns an
        /// empty table that still has every column.
        /// </summary>
        private DataView GetDataTableByComboBox()
        {
            var t = new DataTable() ;
            var dc = t.Columns.Add();
            dc.ColumnName = "BranchName";
            dc.DataType = typeof(string);


            dc = t.Columns.Add();
            dc.ColumnName = "ComponentName";
            dc.DataType = typeof(string);

            dc = t.Columns.Add();
            dc.ColumnName = "TotalCount";
            dc.DataType = typeof(int);

            dc = t.Columns.Add();
            dc.ColumnName = "UsedCount";
            dc.DataType = typeof(int);

            dc = t.Columns.Add();
            dc.ColumnName = "UnusedCount";
            dc.DataType = typeof(int);

            dc = t.Columns.Add();
            dc.ColumnName = "MinNeededCount";
            dc.DataType = typeof(int);

            dc = t.Columns.Add();
            dc.ColumnName = "TotalCountStr";
            dc.DataType = typeof(string);

            dc = t.Columns.Add();
            dc.ColumnName = "UsedCountStr";
            dc.DataType = typeof(string);

            dc = t.Columns.Add();
            dc.ColumnName = "UnusedCountStr";
            dc.DataType = typeof(string);

            dc = t.Columns.Add();
            dc.ColumnName = "MinNeededCountStr";
            dc.DataType = typeof(string);

            if (CurrentDataSource != null)
            {
                AgentLicensingData[] result = null;

                // A null selection or the all-components text means no name filter; otherwise it
                // compares the localized component name with the selected text.
                if (ComboBox_ComponentName.SelectedItem == null || (string)ComboBox_ComponentName.SelectedItem == WPFResource.ALR_AllComponent)
                {
                    result = CurrentDataSource;
                }
                else
                {
                    result = CurrentDataSource.Where(item => GetComponentNameById(item.ComponentId) == (string)ComboBox_ComponentName.SelectedItem).ToArray(); ;
                }
                // Index 1 keeps server options, index 2 keeps the rest, and any other index,
                // including 0, applies no type filter.
                if (ComboBox_ComponentType.SelectedIndex == 1) //Server Options
                {
                     result = result.Where(item => IsServerOption(item.ComponentId)).ToArray();
                }
                else if (ComboBox_ComponentType.SelectedIndex == 2) //Agent Options
                {
                    result = result.Where(item => !IsServerOption(item.ComponentId)).ToArray(); ;
                }

                // Skipped for the all-versions entry or when nothing is left; a null selection
                // still reaches CheckVersion, which then keeps every record.
                if((string)ComboBox_Version.SelectedItem != WPFResource.ALR_AllVersion && result.Length>0)
                {
                    result = result.Where(item => CheckVersion(item)).ToArray();
                }
                

                // Groups by branch, then within each branch by component name, summing over the
                // versions. For versions 1.0 with total 5 and 2.0 with total 3, TotalCount is 8
                // and TotalCountStr is the Total label, "8", then one line per version: the
                // version label, "1.0: 5" and "2.0: 3".
                var query = from item in result
                            group item by item.BranchName into EmpGroup
                            select new
                            {
                                BranchName = EmpGroup.Key,
                                ComponentGroup = from item in EmpGroup
                                                 select new
                                                 {
                                                     // Suites get -1 for used, unused and minimum needed
                                                     // counts, so their sums are negative and those cells
                                                     // show NotAvailable; the Version text becomes the
                                                     // prefix of each breakdown line.
                                                     BranchName = EmpGroup.Key,
                                                     ComponentName = GetComponentNameById(item.ComponentId),
                                                     TotalCount = item.TotalCount,
                                                     UsedCount = IsSuite(item.ComponentId) ? -1 : item.UsedCount,
                                                     UnusedCount = IsSuite(item.ComponentId) ? -1 : item.UnusedCount,  //Suite should not show UnusedCount
                                                     MinNeededCount = IsSuite(item.ComponentId) ? -1 : item.MinNeededCount, //Suite should not show MinNeededCount
                                                     Version = string.Format("{2} {0}.{1}: ", item.MajorVersion, item.MinorVersion, WPFResource.LicenseReport_Version),
                                                 } into LogGroup
                                                 orderby LogGroup.ComponentName
                                                 group LogGroup by LogGroup.ComponentName into LevelGroup
                                                 select new
                                                 {
                                                     // A negative sum shows NotAvailable instead of a
                                                     // total. For example, a single record with
                                                     // TotalCount -1 kept by bw_DoWork shows NotAvailable
                                                     // in the total column.
                                                     BranchName = EmpGroup.Key,
                                                     ComponentName = LevelGroup.Key,
                                                     TotalCount = LevelGroup.Sum(i => i.TotalCount),
                                                     UsedCount = LevelGroup.Sum(i => i.UsedCount),
                                                     UnusedCount = LevelGroup.Sum(i => i.UnusedCount),
                                                     MinNeededCount = LevelGroup.Sum(i => i.MinNeededCount),
                                                     TotalCountStr = LevelGroup.Sum(i => i.TotalCount) < 0 ?  WPFResource.NotAvailable :
                                                                    string.Format("{0}{1}{2}{3}",
                                                                                  WPFResource.LicenseReport_Total,
                                                                                  LevelGroup.Sum(i => i.TotalCount)>=UnlimitedLicenceCount ? WPFResource.Unlimited : LevelGroup.Sum(i => i.TotalCount).ToString(),
                                                                                  Environment.NewLine,
                                                                                  string.Join(Environment.NewLine, LevelGroup.Select(i => i.Version + (i.TotalCount >= UnlimitedLicenceCount? WPFResource.Unlimited : i.TotalCount.ToString())).ToArray())
                                                                                  ),
                                                     UsedCountStr = LevelGroup.Sum(i => i.UsedCount) < 0 ? WPFResource.NotAvailable :
                                                                    string.Format("{0}{1}{2}{3}",
                                                                                  WPFResource.LicenseReport_Total,
                                                                                  LevelGroup.Sum(i => i.UsedCount),
                                                                                  Environment.NewLine,
                                                                                  string.Join(Environment.NewLine, LevelGroup.Select(i => i.Version + i.UsedCount).ToArray())
                                                                                  ),

                                                     UnusedCountStr = LevelGroup.Sum(i => i.UnusedCount) < 0 ? WPFResource.NotAvailable : LevelGroup.Sum(i => i.UnusedCount) < 0 ? WPFResource.NotAvailable :
                                                                        string.Format("{0}{1}{2}{3}",
                                                                                  WPFResource.LicenseReport_Total,
                                                                                  LevelGroup.Sum(i => i.UnusedCount) >= UnlimitedLicenceCount ? WPFResource.Unlimited : LevelGroup.Sum(i => i.UnusedCount).ToString(),
                                                                                  Environment.NewLine,
                                                                                  string.Join(Environment.NewLine, LevelGroup.Select(i => i.Version + (i.UnusedCount >= UnlimitedLicenceCount ? WPFResource.Unlimited : i.UnusedCount.ToString())).ToArray())
                                                                                  ),
                                                     MinNeededCountStr = LevelGroup.Sum(i => i.MinNeededCount) < 0 ? WPFResource.NotAvailable :
                                                                    string.Format("{0}{1}{2}{3}",
                                                                                  WPFResource.LicenseReport_Total,
                                                                                  LevelGroup.Sum(i => i.MinNeededCount),
                                                                                  Environment.NewLine,
                                                                                  string.Join(Environment.NewLine, LevelGroup.Select(i => i.Version + i.MinNeededCount).ToArray())
                                                                                  ),
                                                 }
                            };
                                                 

                // Writes by column position, so the order here must match the order of the
                // Columns.Add calls above.
                foreach (var branchGroup in query)
                {
                    foreach (var levelGroup in branchGroup.ComponentGroup)
                    {
                        var row = t.NewRow();
                        row[0] = levelGroup.BranchName;
                        row[1] = levelGroup.ComponentName;
                        row[2] = levelGroup.TotalCount;
                        row[3] = levelGroup.UsedCount;
                        row[4] = levelGroup.UnusedCount;
                        row[5] = levelGroup.MinNeededCount;
                        row[6] = levelGroup.TotalCountStr;
                        row[7] = levelGroup.UsedCountStr;
                        row[8] = levelGroup.UnusedCountStr;
                        row[9] = levelGroup.MinNeededCountStr;
                        t.Rows.Add(row);
                    }
                }
            }

            // This sort applies only to the returned DataView; GetDataViewForUI reads the
            // underlying table and sorts by lv.SortString instead.
            t.DefaultView.Sort = "BranchName,ComponentName";
            return t.DefaultView;
        }

        /// <summary>
        /// Splits the selected "major.minor" text on '.' and compares both parts as integers, e.g.
        /// "3.2" keeps only records with MajorVersion 3 and MinorVersion 2.
        /// </summary>
        private bool CheckVersion(AgentLicensingData item)
        {
            if (ComboBox_Version.SelectedItem == null)
            {
                return true;
            }

            string[] str = ((string)ComboBox_Version.SelectedItem).Split('.');
            if (item.MajorVersion == int.Parse(str[0]) && item.MinorVersion == int.Parse(str[1]))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// An empty result here is what removes a record in bw_RunWorkerCompleted.
        /// </summary>
        private string GetComponentNameById(int id)
        {
            return global::Common.Utilities.AgentLicensingUtil.GetComponentNameById(id);
        }

        private void print_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            PrintUtil.Print(GetPrintString());
            // Marking the click handled stops it from bubbling to parent elements.
            e.Handled = true;
        }

        /// <summary>
        /// The same text is used as the email body, and it carries the current filter texts and the
        /// on-screen table.
        /// </summary>
        private string GetPrintString()
        {
            PrintTemplate pt = new PrintTemplate()
                {                    
                    Title = WPFResource.ALR_Title,
                    Description = WPFResource.ALR_Description,
                    BranchName = CentralModeUtil.GetBranchName(this.BranchParameter),
                    ComponentName = ComboBox_ComponentName.Text,
                    ComponentType = ComboBox_ComponentType.Text,
                    Version = ComboBox_Version.Text,
                    Columns = GetOrderedColumnList(nodeListColumnList, lv),
                    Data = GetDataViewForUI(),
                };
            return pt.ToString();
        }

        /// <summary>
        /// Produces an all-string table headed by the localized names in on-screen column order.
        /// Select(null, sort) returns every row of the underlying table in the ListView's sort
        /// order, and each cell is copied with ToString.
        /// </summary>
        private DataTable GetDataViewForUI()
        {
            DataTable dt = new DataTable();
            List<TableColumnDefinition> cols = GetOrderedColumnList(nodeListColumnList, lv);                        
            foreach (TableColumnDefinition definition in cols)
            {
                dt.Columns.Add(new DataColumn(definition.displayName, typeof(string)));
            }

            if (this.lv.ItemsSource as DataView != null)
            {
                foreach (DataRow  row in (lv.ItemsSource as DataView).Table.Select(null, this.lv.SortString))
                {
                    DataRow dr = dt.NewRow();
                    foreach (TableColumnDefinition definition in cols)
                    {
                        dr[definition.displayName] = row[definition.columnName].ToString();
                    }
                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }

        /// <summary>
        /// Walks the GridView columns in their current order and keeps the definition whose display
        /// name equals the header text; columns with no match are skipped. The ListView's view must
        /// be a GridView, or gv is null and the loop throws.
        /// </summary>
        private List<TableColumnDefinition> GetOrderedColumnList(List<TableColumnDefinition> rawColumnList, ListView listView)
        {
            GridView gv = listView.View as GridView;
            List<TableColumnDefinition> ts = new List<TableColumnDefinition>();
            foreach (GridViewColumn column in gv.Columns)
            {
                foreach (TableColumnDefinition definition in rawColumnList)
                {
                    if (definition.displayName == (string)column.Header)
                    {
                        ts.Add(definition);
                        break;
                    }
                }
            }
            return ts;
        }

        private void save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog()
            {
                Filter = "CSV File|*.csv",
                DefaultExt = "csv",
                FileName = DefaultCSVNames.GetName(DefaultCSVNames.Report212_AgentLicensingReport),
            };

            Stream stream = null;
            // Shows the dialog until a file opens or the user gives up. If opening fails and the
            // user picks OK, "-copy" is inserted before ".csv" and the dialog opens again, e.g.
            // "a.csv" becomes "a-copy.csv", then "a-copy-copy.csv".
            while (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                stream = null;
                try
                {
                    stream = dlg.OpenFile();
                }
                catch (Exception)
                {
                    MessageBoxResult res = MessageBox.Show(
                                        string.Format(WPFResource.SavaFile_ErrorMsg, dlg.FileName),
                                        WPFResource.SaveFile_Title,
                                        MessageBoxButton.OKCancel,
                                        MessageBoxImage.Hand);
                    if (MessageBoxResult.OK == res)
                    {
                        dlg.FileName = dlg.FileName.Replace(".csv", "-copy.csv");
                        continue;
                    }
                }
                break;
            }

            // A using block accepts a null stream, so Cancel just skips the writing below while an
            // opened stream is still disposed.
            using (stream)
            {
                if (stream != null)
                {
                    // The writer is not disposed on its own; the stream's using block closes the
                    // file.
                    StreamWriter sw = new StreamWriter(stream, Encoding.UTF8);

                    // The "G" format uses the current culture's general date and time pattern.
                    var titleString = string.Format("{0} - {1}", WPFResource.ALR_Title, DateTime.Now.ToString("G"));
                    sw.WriteLine(CSVGenerator.EscapeToCSV(titleString));

                    var branchString = string.Format("{0} {1}", WPFResource.Branch, CentralModeUtil.GetBranchName(this.BranchParameter, false));

                    sw.WriteLine(
                        branchString + "," +
                        WPFResource.ALR_ComponentType + ": " + ComboBox_ComponentType.Text + "," +
                        WPFResource.ALR_ComponentName + ": " + ComboBox_ComponentName.Text + "," +
                        WPFResource.ALR_Version + ": " + ComboBox_Version.Text);

                    // The flush pushes the title and filter lines into the stream before
                    // CSVGenerator writes the table to the same stream; without it, buffered lines
                    // could land after the table or be lost.
                    sw.Flush();

                    CSVGenerator.Save(stream, GetDataViewForUI());
                }
            }

        }

        /// <summary>
        /// Always fetches again from the service, unlike the filter combos.
        /// </summary>
        private void Refresh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.UpdateView();
        }

        private void image_Email_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The email dialog is modal and owned by the main window, with the print text as its
            // body.
            var win = new SendEmailDialog()
            {
                Owner = Application.Current.MainWindow,
                DefaultMailSubject = WPFResource.ALR_Title,
                MailContent = GetPrintString()
            };
            win.ShowDialog();

        }

        /// <summary>
        /// Called through the portlet interface and runs the same fetch as the refresh button.
        /// </summary>
        void IPortlet.Refresh()
        {
            this.UpdateView();
        }

        private void ComboBox_ComponentName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.SetDataSource();
        }

        /// <summary>
        /// Rebuilds the table from the cache without fetching. It returns while the control is
        /// still initializing, when SelectionChanged can fire before the other combos used by
        /// GetDataTableByComboBox are assigned.
        /// </summary>
        private void SetDataSource()
        {
            if (!this.IsInitialized)
                return;
            var dv = GetDataTableByComboBox();
            this.DataContext =  dv.Table;
            this.lv.Items.SortDescriptions.Clear();
            this.lv.ItemsSource = dv;

        }
        private void ComboBox_Version_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.SetDataSource();
        }

        private void ComboBox_ComponentType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.SetDataSource();
        }

        /// <summary>
        /// Ignored before the control is loaded and while the combo is disabled, so replacing its
        /// items in the dispatcher handler does not start fetches; only a selection change made
        /// while enabled fetches again.
        /// </summary>
        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!this.IsLoaded || !this.ComboBox_Branch.IsEnabled)
                return;
            this.UpdateView();
        }

        /// <summary>
        /// Subscribes for as long as the control is loaded, then applies the branch list the
        /// dispatcher already holds, so the combo is filled without waiting for the next navigation
        /// event.
        /// </summary>
        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => this.ComboBox_Branch.ItemsSource);
            BranchNavigationEventDispatcher_BrachParameterSelectionChagned(BranchNavigationEventDispatcher.branchParameters);
        }

        /// <summary>
        /// A null list leaves the combo unchanged. Items are swapped while the combo is disabled,
        /// and selecting index 0 after re-enabling is the step that can trigger a fetch.
        /// </summary>
        void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(UIBranchParameter[] branchParameters)
        {
            if (branchParameters == null)
                return;
            this.ComboBox_Branch.IsEnabled = false;
            this.ComboBox_Branch.ItemsSource = branchParameters;
            this.ComboBox_Branch.IsEnabled = true;
            this.ComboBox_Branch.SelectedIndex = 0;
        }
        #endregion
    }
}
