/*
 * Shows a filterable table of per-node operating system details in a dashboard portlet, and can
 * export the same data as CSV, print it or e-mail it. Filter choices (OS name, service pack,
 * branch, node group, name pattern, tier) live in dependency properties that are saved as
 * preferences. Any change to them leads to UpdateView, which copies them into an Args object and
 * runs a BackgroundWorker query through ServiceManager.ASDB. The completion handler turns the
 * result array into a DataTable that backs the list view; GetDataTable later re-sorts and relabels
 * that table for export. InitializeFilters runs a separate unfiltered query to fill the OS and
 * service pack combo boxes, and the IsUpdateViewDisabled flag holds back the reloads that its own
 * combo box edits would otherwise start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.UI.Dashboard.Collaboration.Mail;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Converter;
using ObmeLix.UI.Dashboard.Util;
using System.Windows.Media;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UIControl;

namespace ObmeLix.UI.Dashboard.Dashboard.OSReport
{
    public partial class OSReport : UserControl, IPortlet, INotifyPropertyChanged, IDashboardFilter
    {
        /// <summary>
        /// When true, UpdateView returns without querying; it is set around bulk edits of filter
        /// controls so their change events do not each start a reload.
        /// </summary>
        public bool IsUpdateViewDisabled { get; set; }

        /// <summary>
        /// Last result array written by the data worker's DoWork handler; the list view itself is
        /// fed from nodeDataTable.
        /// </summary>
        private OSR_NodeOSInfo[] nodeListData;

        /// <summary>
        /// Distinct OS names and service pack versions from the most recent unfiltered query, used
        /// to fill the two filter combo boxes.
        /// </summary>
        private string[] osNameFilterData;
        private string[] spVersionFilterData;
        /// <summary>
        /// Table currently shown in the list view, replaced on each successful load; GetDataTable
        /// copies it for export, printing and mail.
        /// </summary>
        private DataTable nodeDataTable;
        /// <summary>
        /// Worker for the filtered node query; UpdateView may replace it with a fresh instance, so
        /// the completion handler compares its sender against this field.
        /// </summary>
        private BackgroundWorker bkWorkerGetData;
        /// <summary>
        /// Guards the one-time setup in This_Loaded and blocks branch selection handling until that
        /// setup has run.
        /// </summary>
        private bool isNeverLoaded = true;

        /// <summary>
        /// Column keys, localized headers and alignments handed to the print and mail template; the
        /// BranchName and BranchID columns of the data table are not listed here.
        /// </summary>
        private static TableColumnDefinition[] columnDefList = new TableColumnDefinition[]
        {
            new TableColumnDefinition("NodeName", WPFDashboard.TableColumn_NodeName, TableColumnDefinition.HorizontalAlignment.Left),
            new TableColumnDefinition("OSName", WPFDashboard.TableColumn_OS, TableColumnDefinition.HorizontalAlignment.Left),
            new TableColumnDefinition("OSVersion", WPFDashboard.TableColumn_OSVersion, TableColumnDefinition.HorizontalAlignment.Center),
            new TableColumnDefinition("OSLanguage", WPFDashboard.TableColumn_OSLanguage, TableColumnDefinition.HorizontalAlignment.Left),
            new TableColumnDefinition("ServicePackVersion", WPFDashboard.TableColumn_ServicePackVersion, TableColumnDefinition.HorizontalAlignment.Center),
            new TableColumnDefinition("SystemDirectory", WPFDashboard.TableColumn_SystemDirectory, TableColumnDefinition.HorizontalAlignment.Left),
            new TableColumnDefinition("SystemDevice", WPFDashboard.TableColumn_SystemDevice, TableColumnDefinition.HorizontalAlignment.Left),
        };

        /// <summary>
        /// Both text filters default to the localized All label, which bkWorkerGetData_DoWork turns
        /// into an empty query string.
        /// </summary>
        public static readonly DependencyProperty OSNameProperty = DependencyProperty.Register("OSName", typeof(string), typeof(OSReport),
            new PropertyMetadata(WPFDashboard.OSR_All));

        public static readonly DependencyProperty SPNameProperty = DependencyProperty.Register("SPName", typeof(string), typeof(OSReport),
            new PropertyMetadata(WPFDashboard.OSR_All));

        public static readonly DependencyProperty IsGroupFilterEnabledProperty = DependencyProperty.Register("IsGroupFilterEnabled", typeof(bool), typeof(OSReport),
            new PropertyMetadata(false));

        public static readonly DependencyProperty SelectedNodeGroupProperty = DependencyProperty.Register("SelectedNodeGroup", typeof(string), typeof(OSReport),
            new PropertyMetadata(null));

        public static readonly DependencyProperty NodeNamePatternProperty = DependencyProperty.Register("NodeNamePattern", typeof(string), typeof(OSReport),
            new PropertyMetadata(""));

        /// <summary>
        /// Defaults to -1 until a tier is chosen or restored from preferences.
        /// </summary>
        public static readonly DependencyProperty NodeTierProperty = DependencyProperty.Register("NodeTier", typeof(int), typeof(OSReport),
            new PropertyMetadata(-1));
        public static readonly DependencyProperty BranchParameterProperty = DependencyProperty.Register("BranchParameter", typeof(UIBranchParameter), typeof(OSReport),
            new PropertyMetadata(UIBranchParameter.DefaultValue));


        /// <summary>
        /// The getter reads the dependency property, while the setter does not call SetValue; it
        /// passes the value to CentralModeUtil.SetBranchParameter together with the branch combo
        /// box.
        /// </summary>
        [PreferenceAttribute]
        public BranchNavigation.UIBranchParameter BranchParameter
        {
            get
            {
                return (BranchNavigation.UIBranchParameter)GetValue(BranchParameterProperty);
            }
            set
            {
                CentralModeUtil.SetBranchParameter(ComboBox_Branch, value);
            }
        }
        /// <summary>
        /// Change notification uses the registered property name OSName rather than this CLR
        /// property's name.
        /// </summary>
        [PreferenceAttribute]
        public string OSNameFilter
        {
            get
            {
                return (string)GetValue(OSNameProperty);
            }
            set
            {
                SetValue(OSNameProperty, value);
                OnPropertyChanged("OSName");
            }
        }

        [PreferenceAttribute]
        public string SPName
        {
            get
            {
                return (string)GetValue(SPNameProperty);
            }
            set
            {
                SetValue(SPNameProperty, value);
                OnPropertyChanged("SPName");
            }
        }

        [PreferenceAttribute]
        public bool IsGroupFilterEnabled
        {
            get
            {
                return (bool)GetValue(IsGroupFilterEnabledProperty);
            }
            set
            {
                SetValue(IsGroupFilterEnabledProperty, value);
            }
        }

        [PreferenceAttribute]
        public string SelectedNodeGroup
        {
            get
            {
                return (string)GetValue(SelectedNodeGroupProperty);
            }
            set
            {
                SetValue(SelectedNodeGroupProperty, value);
            }
        }

        [PreferenceAttribute]
        public string NodeNamePattern
        {
            get
            {
                return (string)GetValue(NodeNamePatternProperty);
            }
            set
            {
                SetValue(NodeNamePatternProperty, value);
                OnPropertyChanged("NodeNamePattern");
            }
        }

        [PreferenceAttribute]
        public int NodeTier
        {
            get
            {
                return (int)GetValue(NodeTierProperty);
            }
            set
            {
                SetValue(NodeTierProperty, value);
                OnPropertyChanged("NodeTier");
            }
        }

        /// <summary>
        /// Built fresh on every read from the group box's current filter plus the pattern and tier
        /// properties, so each caller gets a separate object reflecting the controls at that
        /// moment.
        /// </summary>
        public NodeFilter NodeFilter
        {
            get
            {
                return new NodeFilter
                {
                    Group = this.NodeGroupBox_NodeGroupFilter.GroupFilter,
                    NamePattern = this.NodeNamePattern,
                    Tier = this.NodeTier
                };
            }
        }

        /// <summary>
        /// Raises PropertyChanged only when a handler is attached.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Wires toolbar image clicks and filter control events; group, pattern and tier changes
        /// all go straight to UpdateView, which ignores calls until the control is initialized.
        /// </summary>
        public OSReport()
        {
            InitializeComponent();
            nodeDataTable = new DataTable();

            this.Loaded+=new RoutedEventHandler(This_Loaded);

            this.image_Refresh.MouseLeftButtonDown += new MouseButtonEventHandler(image_Refresh_MouseLeftButtonDown);
            this.image_Save.MouseLeftButtonDown += new MouseButtonEventHandler(image_Save_MouseLeftButtonDown);
            this.image_Print.MouseLeftButtonDown += new MouseButtonEventHandler(image_Print_MouseLeftButtonDown);

            this.NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += delegate(object sender, RoutedEventArgs e)
            {
                this.UpdateView();
            };
            this.nodeNamePatternBox_NodeNamePattern.PatternChanged += new EventHandler<NodeNamePatternBox.PatternChangedEventArgs>(nodeNamePatternBox_NodeNamePattern_PatternChanged);
            this.nodeTierBox_NodeTier.ValueChanged += new EventHandler<NodeTierBox.ValueChangedEventArgs>(nodeTierBox_NodeTier_ValueChanged);

            InitGetDataBackgroundWorker();
        }

        /// <summary>
        /// Cancellation is enabled so UpdateView can call CancelAsync on a worker that is still
        /// running before replacing it.
        /// </summary>
        private void InitGetDataBackgroundWorker()
        {
            bkWorkerGetData = new BackgroundWorker();
            bkWorkerGetData.DoWork += new DoWorkEventHandler(bkWorkerGetData_DoWork);
            bkWorkerGetData.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bkWorkerGetData_RunWorkerCompleted);
            bkWorkerGetData.WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// Queries all nodes of the current branch with empty OS and service pack strings and the
        /// default node filter. It then rebuilds both filter combo boxes from the distinct values
        /// found and keeps a previously chosen OS selected when it is still present. It ends by
        /// calling UpdateView on both the success and the failure path.
        /// </summary>
        private void InitializeFilters()
        {
            BackgroundWorker Worker = new BackgroundWorker();
            Worker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                // Runs off the UI thread, so the branch comes from the WorkerParam argument
                // captured before RunWorkerAsync rather than from the dependency property.
                e.Result = ServiceManager.ASDB.OSR_QueryNodeOSInfo(String.Empty, String.Empty, NodeFilter.DefaultValue, new BranchParameter[] { ((WorkerParam)e.Argument).branchParam });
            };
            Worker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (e.Error == null && !e.Cancelled)
                {
                    OSR_NodeOSInfo[] arrayFilterData = e.Result as OSR_NodeOSInfo[];
                    if (arrayFilterData != null)
                    {
                        // Holds back reloads while the Items.Clear, SelectedIndex and Text
                        // assignments below raise selection and text change events.
                        this.IsUpdateViewDisabled = true;
                        // Hashtables serve as sets of distinct values; for example, OS names A, B,
                        // A yield two keys. Hashtable does not define key order, so the combo box
                        // order may differ from the query order.
                        Hashtable HashTableOSName = new Hashtable();
                        Hashtable HashTableSPVer = new Hashtable();
                        foreach (OSR_NodeOSInfo node in arrayFilterData)
                        {
                            if (!HashTableOSName.ContainsKey(node.OSName))
                                HashTableOSName.Add(node.OSName, null);
                            if (!HashTableSPVer.ContainsKey(node.ServicePackVersion))
                                HashTableSPVer.Add(node.ServicePackVersion, null);
                        }
                        osNameFilterData = new String[HashTableOSName.Keys.Count];
                        spVersionFilterData = new String[HashTableSPVer.Keys.Count];
                        HashTableOSName.Keys.CopyTo(osNameFilterData, 0);
                        HashTableSPVer.Keys.CopyTo(spVersionFilterData, 0);

                        var combobox = this.comboBox_OSNameFilter;
                        // Captured before the list is rebuilt, since
                        // comboBox_OSNameFilter_SelectionChanged rewrites OSNameFilter from
                        // whichever item becomes selected.
                        var preferVal = this.OSNameFilter;
                        combobox.Items.Clear();
                        // The All entry always sits at index 0 and is selected first, so the box
                        // has a valid selection even when no stored value matches.
                        var allItem = new ComboBoxItem();
                        allItem.Content = WPFDashboard.OSR_All;
                        combobox.Items.Add(allItem);
                        combobox.SelectedIndex = 0;
                        bool found = false;
                        foreach (String OSName in osNameFilterData)
                        {
                            var item = new ComboBoxItem();
                            item.Content = OSName;
                            combobox.Items.Add(item);
                            // object.Equals compares without throwing when either the OS name or
                            // the stored preference is null.
                            if (object.Equals(OSName, preferVal))
                            {
                                item.IsSelected = true;
                                found = true;
                            }
                        }
                        combobox.Text = preferVal;
                        // A stored OS name that no longer appears in the data falls back to All,
                        // and the preference is overwritten with that label.
                        if (!found)
                        {
                            combobox.SelectedIndex = 0;
                            this.OSNameFilter = WPFDashboard.OSR_All;
                        }
                        combobox = this.comboBox_SPVersionFilter;
                        // The stored service pack value is restored through the Text property
                        // alone; unlike in the OS box, no item is marked selected here.
                        preferVal = this.SPName;
                        IsUpdateViewDisabled = true;
                        combobox.Items.Clear();
                        var allItem2 = new ComboBoxItem();
                        allItem2.Content = WPFDashboard.OSR_All;
                        combobox.Items.Add(allItem2);
                        combobox.SelectedIndex = 0;
                        foreach (String SPVer in spVersionFilterData)
                        {
                            var item = new ComboBoxItem();
                            item.Content = SPVer;
                            combobox.Items.Add(item);
                        }
                        combobox.Text = preferVal;
                        // Reloads are re-enabled only after both boxes are rebuilt, so the single
                        // UpdateView call below sees both restored filters.
                        IsUpdateViewDisabled = false;
                    }
                }
                else
                {
                    // On query error or cancellation each box only gets an All item added; items
                    // already in the boxes are left in place.
                    var allItem = new ComboBoxItem();
                    allItem.Content = WPFDashboard.OSR_All;
                    this.comboBox_OSNameFilter.Items.Add(allItem);
                    allItem = new ComboBoxItem();
                    allItem.Content = WPFDashboard.OSR_All;
                    this.comboBox_SPVersionFilter.Items.Add(allItem);
                }
                this.UpdateView();
            };
            // WorkerParam carries the branch into DoWork because dependency properties may only be
            // read on the UI thread.
            Worker.RunWorkerAsync(new WorkerParam() { branchParam = this.BranchParameter });
        }

        /// <summary>
        /// InitializeFilters finishes asynchronously and calls UpdateView again when it is done, so
        /// a refresh can start the node query twice; the second call cancels and replaces the first
        /// worker if it is still busy.
        /// </summary>
        void ObmeLix.UIControl.IPortlet.Refresh()
        {
            InitializeFilters();
            this.UpdateView();
        }

        /// <summary>
        /// Clears the list, starts the node query with the current filters and marks both the
        /// status text and the parent portlet as busy. It returns early before initialization or
        /// while IsUpdateViewDisabled is set.
        /// </summary>
        private void UpdateView()
        {
            if (!this.IsInitialized || IsUpdateViewDisabled)
                return;

            listView_NodeList.ItemsSource = null;
            // BackgroundWorker throws if RunWorkerAsync is called while it is busy, so a running
            // query is cancelled and abandoned in favour of a new worker. The sender check in
            // bkWorkerGetData_RunWorkerCompleted then discards its late completion.
            if (bkWorkerGetData.IsBusy)
            {
                bkWorkerGetData.CancelAsync();
                InitGetDataBackgroundWorker();
            }

            // The filters are copied into Args here on the UI thread so DoWork never reads
            // dependency properties from the worker thread.
            bkWorkerGetData.RunWorkerAsync(new Args { NodeFilter = NodeFilter, OSName = OSNameFilter, SPName = SPName, BranchParam = this.BranchParameter });

            this.textBlock_TableStatus.Text = WPFDashboard.TableStatus_RetrievingData;
            this.textBlock_TableStatus.Visibility = Visibility.Visible;
            // The parent Portlet's busy flag set here is reset in
            // bkWorkerGetData_RunWorkerCompleted.
            Portlet p = this.Parent as Portlet;
            p.IsLongWorkInProgressing = true;
        }

        /// <summary>
        /// Runs on the worker thread. The localized All label is replaced by an empty string for
        /// each text filter, the same value InitializeFilters passes to fetch every OS and service
        /// pack. For example, OSName All with SPName SP2 queries with an empty OS name and SP2.
        /// </summary>
        private void bkWorkerGetData_DoWork(object eventSender, DoWorkEventArgs eventArgs)
        {
            Args deliver = (Args)(eventArgs.Argument);

            DBService svc = ServiceManager.ASDB;
            string osNameString = String.Empty;
            if (deliver.OSName != WPFDashboard.OSR_All)
                osNameString = deliver.OSName;
            string spVersionString = String.Empty;
            if (deliver.SPName != WPFDashboard.OSR_All)
                spVersionString = deliver.SPName;
            OSR_NodeOSInfo[] state = svc.OSR_QueryNodeOSInfo(osNameString, spVersionString, deliver.NodeFilter, new BranchParameter[] { deliver.BranchParam });
            eventArgs.Result = state;
            // The array is also returned as the worker result, and that result is what the
            // completion handler displays.
            nodeListData = state;
        }

        /// <summary>
        /// A completion from a worker that UpdateView has already replaced is ignored entirely,
        /// including the busy flag reset, because the replacement raises its own completion.
        /// </summary>
        private void bkWorkerGetData_RunWorkerCompleted(object eventSender, RunWorkerCompletedEventArgs eventArgs)
        {
            if (eventSender != bkWorkerGetData)
                return;
            if (eventArgs.Error == null && !eventArgs.Cancelled)
            {
                OSR_NodeOSInfo[] nodeArray = eventArgs.Result as OSR_NodeOSInfo[];
                UpdateNodeList_AfterGetDataComplete(nodeArray);
            }
            // The progress flag is cleared on every completion of the current worker, including
            // errors and cancellations, so the portlet does not stay stuck in its busy state.
            Portlet p = this.Parent as Portlet;
            p.IsLongWorkInProgressing = false;
        }

        /// <summary>
        /// Builds a new table whose first seven columns match the columnDefList keys, plus
        /// BranchName and the numeric BranchID used by the row context menu. It binds the table's
        /// DefaultView to the list and keeps the table in nodeDataTable for export.
        /// </summary>
        private void UpdateNodeList_AfterGetDataComplete(OSR_NodeOSInfo[] nodeArray)
        {
            DataTable table = new DataTable();
            table.Columns.Add("NodeName", typeof(string));
            table.Columns.Add("OSName", typeof(string));
            table.Columns.Add("OSVersion", typeof(string));
            table.Columns.Add("OSLanguage", typeof(string));
            table.Columns.Add("ServicePackVersion", typeof(string));
            table.Columns.Add("SystemDirectory", typeof(string));
            table.Columns.Add("SystemDevice", typeof(string));
            table.Columns.Add("BranchName", typeof(string));
            table.Columns.Add("BranchID", typeof(long));
            // Only the language column is transformed; every other field is copied as returned.
            foreach (OSR_NodeOSInfo record in nodeArray)
            {
                DataRow row = table.NewRow();
                row["NodeName"] = record.NodeName;
                row["OSName"] = record.OSName;
                row["OSVersion"] = record.OSVersion;
                row["OSLanguage"] = GetOSLanguageString(record.OSLanguage);
                row["ServicePackVersion"] = record.ServicePackVersion;
                row["SystemDirectory"] = record.SystemDirectory;
                row["SystemDevice"] = record.SystemDevice;
                row["BranchName"] = record.BranchName;
                row["BranchID"] = record.BranchID;
                table.Rows.Add(row);
            }
            listView_NodeList.ItemsSource = table.DefaultView;
            // Selects the first row so the list opens with a current item; an empty result instead
            // shows the no-data status text.
            if (listView_NodeList.Items.Count > 0)
            {
                listView_NodeList.SelectedItem = listView_NodeList.Items[0];
            }
            nodeDataTable = table;

            if (this.listView_NodeList.Items.Count == 0)
            {
                this.textBlock_TableStatus.Text = WPFDashboard.TableStatus_NoData;
                this.textBlock_TableStatus.Visibility = Visibility.Visible;
            }
            else
            {
                this.textBlock_TableStatus.Visibility = Visibility.Hidden;
                this.listView_NodeList.VerticalAlignment = VerticalAlignment.Stretch;
            }
        }

        /// <summary>
        /// Treats the input as a numeric Windows locale ID and maps its two-letter ISO language to
        /// a localized name; for example, "1033" gives culture en-US, language "en", and so
        /// Language_EN. Languages outside the list fall back to the culture's DisplayName, and any
        /// parse or culture failure returns the input unchanged.
        /// </summary>
        private string GetOSLanguageString(string strLang)
        {
            try
            {
                int langCode = int.Parse(strLang);
                CultureInfo info = new CultureInfo(langCode);

                switch (info.TwoLetterISOLanguageName)
                {
                    case "de": return WPFDashboard.Language_DE;
                    case "en": return WPFDashboard.Language_EN;
                    case "es": return WPFDashboard.Language_ES;
                    case "fr": return WPFDashboard.Language_FR;
                    case "it": return WPFDashboard.Language_IT;
                    case "ja": return WPFDashboard.Language_JA;
                    case "pt": return WPFDashboard.Language_PT;
                    // Chinese is split by the Windows three-letter name: CHS selects the
                    // simplified label and every other Chinese culture the traditional one.
                    case "zh":
                        {
                            if (info.ThreeLetterWindowsLanguageName == "CHS")
                                return WPFDashboard.Language_ZH_CHS;
                            else
                                return WPFDashboard.Language_ZH_CHT;
                        }
                    default:
                        return info.DisplayName;
                }
            }
            catch (Exception)
            {
                return strLang;
            }
        }


        /// <summary>
        /// Restores saved preferences into the properties and loads node groups for the restored
        /// branch. It also registers a handler so every later PreferenceManager save stores this
        /// control's values too.
        /// </summary>
        private void This_Initialized(object eventSender, EventArgs eventArgs)
        {
            // to initialize the user controll
            PreferUtil.InitPreference(this);
            this.NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);

            PreferenceManager.getInstance().Save += (s, ee) =>
            {
                PreferUtil.SavePreference(this);
            };
        }

        /// <summary>
        /// Filters are rebuilt on every Loaded event, but the width binding and the first
        /// UpdateView run only once, guarded by isNeverLoaded.
        /// </summary>
        private void This_Loaded(object eventSender, RoutedEventArgs eventArgs)
        {
            InitializeFilters();

            if (isNeverLoaded)
            {
                ///NOTE:
                ///scrollViewer_Portlet is the scrollviewer that host the content
                ///grid_Toolba is the toolbar(the set of filters, etc)
                ///grid_Report is the report view
                MultiBinding binding = new MultiBinding();
                // MultiWidthConverter receives the scroll viewer and toolbar widths, with the
                // toolbar grid as its parameter. Its result becomes the report grid's width and is
                // recomputed whenever either width changes.
                binding.Converter = new MultiWidthConverter();
                binding.ConverterParameter = this.grid_Toolbar;
                binding.Bindings.Add(new Binding() { ElementName = "scrollViewer_Portlet", Path = new PropertyPath("ActualWidth") });
                binding.Bindings.Add(new Binding() { ElementName = "grid_Toolbar", Path = new PropertyPath("ActualWidth") });
                this.grid_Report.SetBinding(Grid.WidthProperty, binding);

                UpdateView();

                // Cleared only after the first UpdateView, so ComboBox_Branch_SelectionChanged
                // ignores branch selection changes raised during this setup.
                isNeverLoaded = false;
            }
        }

        /// <summary>
        /// Stores preferences on application exit, in addition to the PreferenceManager save
        /// handler registered in This_Initialized.
        /// </summary>
        private void Application_Exit(object eventSender, ExitEventArgs eventArgs)
        {
            PreferUtil.SavePreference(this);
        }

        private void image_Refresh_MouseLeftButtonDown(object eventSender, MouseButtonEventArgs eventArgs)
        {
            (this as IPortlet).Refresh();
        }

        private void image_Save_MouseLeftButtonDown(object eventSender, MouseButtonEventArgs eventArgs)
        {
            this.Save();
        }

        private void image_Print_MouseLeftButtonDown(object eventSender, MouseButtonEventArgs eventArgs)
        {
            this.Print();
        }

        /// <summary>
        /// Stores the picked item's text as the OS filter and reloads; a null selection, as happens
        /// during Items.Clear, is ignored.
        /// </summary>
        private void comboBox_OSNameFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem item = this.comboBox_OSNameFilter.SelectedItem as ComboBoxItem;
            if (item != null)
            {
                this.OSNameFilter = (string)(item.Content);
                this.UpdateView();
            }
        }

        private void comboBox_SPVersionFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem item = this.comboBox_SPVersionFilter.SelectedItem as ComboBoxItem;
            if (item != null)
            {
                this.SPName = (string)(item.Content);
                this.UpdateView();
            }
        }

        /// <summary>
        /// Text edits in either filter box also start a reload; IsUpdateViewDisabled silences these
        /// events while InitializeFilters assigns Text.
        /// </summary>
        private void comboBox_OSNameFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.UpdateView();
        }

        private void comboBox_SPVersionFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.UpdateView();
        }

        /// <summary>
        /// Asks for a target file until one can be opened or the user gives up, then writes the
        /// header lines followed by the node list into the same stream.
        /// </summary>
        public void Save()
        {
            Stream stream = null;

            System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
            dlg.Filter = "CSV Files|*.csv";
            dlg.DefaultExt = "csv";
            dlg.FileName = DefaultCSVNames.GetName(DefaultCSVNames.Report307_OSReport);
            bool isUserCanceled = false;
            while (true)
            {
                if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    isUserCanceled = true;
                    break;
                }
                try
                {
                    stream = dlg.OpenFile();
                    break;
                }
                catch
                {
                    // When opening fails, for example because another process holds the file, OK
                    // replaces each ".csv" with "-copy.csv" and shows the dialog again, so
                    // report.csv becomes report-copy.csv; Cancel ends the save.
                    MessageBoxResult result = MessageBox.Show(string.Format(WPFDashboard.SavaFile_ErrorMsg, dlg.FileName), WPFDashboard.SaveFile_Title, MessageBoxButton.OKCancel, MessageBoxImage.Error);
                    if (result == MessageBoxResult.OK)
                    {
                        //the file is still used by another thread.
                        dlg.FileName = dlg.FileName.Replace(".csv", "-copy.csv");
                    }
                    else
                    {
                        isUserCanceled = true;
                        break;
                    }
                }
            }
            if (isUserCanceled)
                return;

            // The using block disposes the stream after both writers have finished.
            using (stream)
            {
                SaveHeader(stream);
                SaveNodeList(stream);
            }
        }

        /// <summary>
        /// Writes a timestamp line and one line with the active branch, service pack, OS and node
        /// filters. The writer is flushed but not disposed, so the stream stays open for
        /// SaveNodeList. The flush makes the buffered header reach the stream before the node rows.
        /// </summary>
        private void SaveHeader(Stream stream)
        {
            StreamWriter writer = new StreamWriter(stream, System.Text.Encoding.UTF8);
            writer.WriteLine("OS Report - " + DateTime.Now.ToString("G"));

            string strOSParm = string.Format("{0} {1}", WPFDashboard.Label_OSName, this.OSNameFilter);
            string strSPParm = string.Format("{0} {1}", WPFDashboard.Label_SPVersion, this.SPName);
            string branchName = WPFDashboard.Branch + CentralModeUtil.GetBranchName(BranchParameter);
            // The field order in this row is branch, service pack, OS, then the node filter text.
            writer.WriteLine(string.Format("{0},{1},{2},{3}", CSVGenerator.EscapeToCSV(branchName), CSVGenerator.EscapeToCSV(strSPParm), CSVGenerator.EscapeToCSV(strOSParm), DashboardFilterUtil.GetNodeFilterString(this.NodeFilter)));
            writer.Flush();
        }

        /// <summary>
        /// Exports the sorted, relabelled copy from GetDataTable in the list view's current column
        /// order.
        /// </summary>
        private void SaveNodeList(Stream stream)
        {
            CSVGenerator.Save(stream, GetDataTable().DefaultView, GetColumnOrder());
        }

        /// <summary>
        /// Prints the same template text that the e-mail uses, built with isPrint true.
        /// </summary>
        public void Print()
        {
            PrintUtil.Print(this.CreateReport(true));
        }

        /// <summary>
        /// Linear search of the definitions; an unknown column name yields an empty string.
        /// </summary>
        private string GetColumnDisplayName(TableColumnDefinition[] columnDefList, string columnName)
        {
            foreach (TableColumnDefinition col in columnDefList)
            {
                if (col.columnName == columnName)
                    return col.displayName;
            }
            return "";
        }

        /// <summary>
        /// Turns a sort string such as "OSName DESC" into the display name of the column named by
        /// its first word; an empty sort string gives "None".
        /// </summary>
        private string GetOrderByString(TableColumnDefinition[] columnDefList, string sortString)
        {
            if (sortString == "")
                return "None";
            string[] parts = sortString.Split(' ');
            return this.GetColumnDisplayName(columnDefList, parts[0]);
        }


        /// <summary>
        /// Copies nodeDataTable in the list view's current sort order and renames the columns to
        /// their localized headers; BranchID keeps its internal name. Clone copies only the schema,
        /// so rows are copied value by value, looked up by column name.
        /// </summary>
        public DataTable GetDataTable()
        {
            DataTable dtResult = nodeDataTable.Clone();
            // A null filter selects every row; SortString is used as DataTable sort syntax, for
            // example "NodeName DESC".
            DataRow[] rows = nodeDataTable.Select(null, listView_NodeList.SortString);
            foreach (DataRow sourceRow in rows)
            {
                DataRow newRow = dtResult.NewRow();
                foreach (DataColumn column in dtResult.Columns)
                {
                    newRow[column] = sourceRow[column.ColumnName];
                }
                dtResult.Rows.Add(newRow);
            }

            // Renaming happens after the copy because the copy loop looks up source columns by the
            // original names.
            dtResult.Columns["NodeName"].ColumnName = WPFDashboard.TableColumn_NodeName;
            dtResult.Columns["OSName"].ColumnName = WPFDashboard.TableColumn_OS;
            dtResult.Columns["OSVersion"].ColumnName = WPFDashboard.TableColumn_OSVersion;
            dtResult.Columns["OSLanguage"].ColumnName = WPFDashboard.TableColumn_OSLanguage;
            dtResult.Columns["ServicePackVersion"].ColumnName = WPFDashboard.TableColumn_ServicePackVersion;
            dtResult.Columns["SystemDirectory"].ColumnName = WPFDashboard.TableColumn_SystemDirectory;
            dtResult.Columns["SystemDevice"].ColumnName = WPFDashboard.TableColumn_SystemDevice;
            dtResult.Columns["BranchName"].ColumnName = WPFDashboard.BranchColumnName;

            return dtResult;
        }

        /// <summary>
        /// Returns the header texts in the GridView's current column order, which reflects any
        /// column reordering done in the view.
        /// </summary>
        public IList<string> GetColumnOrder()
        {
            IList<string> columnOrder = new List<string>();
            GridView gridView = (GridView)this.listView_NodeList.View;
            foreach (GridViewColumn column in gridView.Columns)
            {
                columnOrder.Add(column.Header.ToString());
            }
            return columnOrder;
        }

        /// <summary>
        /// Filter values captured on the UI thread and handed to bkWorkerGetData as its argument.
        /// </summary>
        private class Args
        {
            public NodeFilter NodeFilter
            {
                get;
                set;
            }
            public string OSName
            {
                get;
                set;
            }
            public string SPName
            {
                get;
                set;
            }
            public BranchParameter BranchParam
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Passes node groups straight through to the group filter box.
        /// </summary>
        public IEnumerable<string> AllNodeGroups
        {
            get
            {
                return this.NodeGroupBox_NodeGroupFilter.Groups;
            }
            set
            {
                this.NodeGroupBox_NodeGroupFilter.Groups = value;
            }
        }

        public void SetNodeGroupFilter(bool isEnable, string group)
        {
            this.NodeGroupBox_NodeGroupFilter.SetGroupFilter(isEnable, group);
        }

        /// <summary>
        /// Ignored before the control is loaded, before the first load's setup has run, and while
        /// the box is disabled during an ItemsSource swap. Groups are reloaded with reloads held
        /// back, so a change event from the group box does not start a query before the single
        /// Refresh.
        /// </summary>
        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsLoaded==false||this.ComboBox_Branch.IsEnabled == false||isNeverLoaded == true)
                return;
            IsUpdateViewDisabled = true;
            this.NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);
            IsUpdateViewDisabled = false;
            (this as IPortlet).Refresh();
        }

        /// <summary>
        /// Subscribes to branch list changes for as long as the control is loaded, then applies the
        /// currently known branch list at once.
        /// </summary>
        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => this.ComboBox_Branch.ItemsSource);
            BranchNavigationEventDispatcher_BrachParameterSelectionChagned(BranchNavigationEventDispatcher.branchParameters);
        }

        /// <summary>
        /// The box is disabled while its ItemsSource is replaced so that the swap's selection
        /// events are ignored. It is then re-enabled, so selecting the first branch afterwards goes
        /// through the normal selection handler. A null list leaves the box untouched.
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

        private void nodeNamePatternBox_NodeNamePattern_PatternChanged(object eventSender, NodeNamePatternBox.PatternChangedEventArgs eventArgs)
        {
            this.UpdateView();
        }

        private void nodeTierBox_NodeTier_ValueChanged(object eventSender, NodeTierBox.ValueChangedEventArgs eventArgs)
        {
            this.UpdateView();
        }

        /// <summary>
        /// Mails report text built with isPrint false, with the subject taken from the hosting
        /// portlet's title.
        /// </summary>
        private void image_Email_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SendEmailDialog mailWindow = new SendEmailDialog();
            mailWindow.Owner = Application.Current.MainWindow;
            mailWindow.DefaultMailSubject = (this.Parent as Portlet).Title;
            mailWindow.MailContent = this.CreateReport(false);
            mailWindow.ShowDialog();
        }

        /// <summary>
        /// Fills a PrintTemplate with the column definitions, export table, column order, sort
        /// string and all active filters, and returns its string form.
        /// </summary>
        private string CreateReport(bool isPrint)
        {
            PrintTemplate template = new PrintTemplate();

            template.Title = WPFDashboard.ReportName_OSReport;
            template.Description = WPFDashboard.ReportDesc_OSReport;

            template.NodeListColumns = OSReport.columnDefList;
            template.NodeListData = GetDataTable();
            template.ColumnOrder = GetColumnOrder();
            template.NodeListSortString = listView_NodeList.SortString;

            template.NodeFilter = NodeFilter;
            template.OSFilter = OSNameFilter;
            template.SPFilter = SPName;
            template.BranchName = CentralModeUtil.GetBranchName(BranchParameter);

            return template.ToString();
        }

        /// <summary>
        /// Shows a node details dialog. The node name comes from column 0, which is NodeName in the
        /// table built by UpdateNodeList_AfterGetDataComplete, and the branch ID is parsed back
        /// from the row's BranchID value. The cursor position is converted to screen coordinates to
        /// place the dialog.
        /// </summary>
        private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            ListBoxItem item = sender as ListBoxItem;
            DataRow row = ((DataRowView)item.Content).Row;
            string nodeName = (string)row[0];
            var clickPosition = this.PointToScreen(new Point(e.CursorLeft, e.CursorTop));
            var branchID = long.Parse(row["BranchID"].ToString());
            NodeInfoDialog.ShowDialog(clickPosition, nodeName, branchID);
        }
    }
}
