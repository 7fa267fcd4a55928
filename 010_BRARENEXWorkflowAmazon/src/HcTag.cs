/*
 * Holds a read-only name/value tag pair, plus the machine name and current Windows account name,
 * read once when TagConst is first used.
 */
using System;

namespace BRARENEX.Workflow.Amazon
{
    public class HcTag
    {
        private string _mTagName;
        private string _mTagValue;

        public HcTag(string name, string value)
        {
            _mTagName = name;
            _mTagValue = value;
        }

        public string TagName
        {
            get { return _mTagName; }
        }

        public string TagValue
        {
            get { return _mTagValue; }
        }
    }

    public static class TagConst
    {
        public static string MachineName;
        public static string MachineOwner;

        static TagConst()
        {
            MachineName = Environment.MachineName;
            // WindowsIdentity ties this initializer to Windows.
            MachineOwner = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
        }
    }
}
