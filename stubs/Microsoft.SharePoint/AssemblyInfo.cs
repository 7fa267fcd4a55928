// Stand-in for SharePoint's object model (Microsoft.SharePoint.dll): the assembly version of SharePoint 2007,
// which the stand-in farm reports as its build version.
using System.Reflection;

[assembly: AssemblyVersion("12.0.0.0")]
