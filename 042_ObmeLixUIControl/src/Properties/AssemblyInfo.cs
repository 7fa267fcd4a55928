using System.Windows;

// The default styles of Portlet, CommonReport, DrillInControl and VerticalGridSplitter are in
// this assembly's Themes/Generic.xaml.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
