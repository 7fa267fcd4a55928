/*
 * Keeps two flags for each application type except Unknown: whether the type is enabled, meaning
 * available according to the last Load, and whether the user has selected it. Reset builds both
 * dictionaries from AllApplicationTyps, and later calls only change their values, never their
 * keys. SelectedApplications, IsAllSelected and GetUIItems combine the two flags and count a type
 * only when it is enabled. Update and the Preference string touch the selection flags alone, so a
 * type keeps its selection while it is unavailable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.Dashboard.ApplicationDataTrendReport
{
    internal class ApplicationFilters
    {
        private Dictionary<ApplicationType, bool> _appEnables;
        private Dictionary<ApplicationType, bool> _appSelection;


        public static readonly ApplicationType[] AllApplicationTyps;
        /// <summary>
        /// Collects every ApplicationType value except Unknown; this array fixes the keys both
        /// dictionaries hold.
        /// </summary>
        static ApplicationFilters()
        {
            List<ApplicationType> appTypes = new List<ApplicationType>();
            foreach (ApplicationType appType in Enum.GetValues(typeof(ApplicationType)))
            {
                if (appType != ApplicationType.Unknown)
                {
                    appTypes.Add(appType);
                }
            }

            AllApplicationTyps = appTypes.ToArray();
        }

        public ApplicationFilters()
        {
            this.Reset();
        }

        public void Reset()
        {
            // Starts every type as not enabled but selected, so a type counts as selected as soon
            // as Load enables it.
            _appEnables = new Dictionary<ApplicationType, bool>();
            _appSelection = new Dictionary<ApplicationType, bool>();

            foreach (ApplicationType type in ApplicationFilters.AllApplicationTyps)
            {
                _appEnables.Add(type, false);
                _appSelection.Add(type, true);
            }
        }

        /// <summary>
        /// If all enabled Applications are selected
        /// </summary>
        public bool IsAllSelected
        {
            get
            {
                // enables is empty
                if (_appEnables.All(item=> !item.Value))
                {
                    return false;
                }

                //Any enables is not selected
                return _appSelection.Where(item => _appEnables[item.Key]).All(item => item.Value);
            }
           
        }


        /// <summary>
        /// Gets the selected applications
        /// </summary>
        public IEnumerable<ApplicationType> SelectedApplications
        {
            get
            {
                // Returns a deferred query, so it reflects the dictionaries at the time it is
                // enumerated, not when the property was read.
                return _appSelection.Keys.Where(item => _appEnables[item] && _appSelection[item]);
            }
        }

        /// <summary>
        /// Load available applications.
        /// </summary>
        /// <param name="types"></param>
        public void Load(ApplicationType[] types)
        {
            // reset enables detault value
            foreach (ApplicationType type in new List<ApplicationType>(_appEnables.Keys))
            {
                // The keys are copied into a list first, so the loop does not enumerate the
                // collection it writes to. Every type is disabled, then only the listed types are
                // re-enabled. Types outside the keys, such as Unknown, are ignored.
                _appEnables[type] = false;
            }

            // load available applications
            if (types != null)
            {
                foreach (ApplicationType type in types)
                {
                    if (_appEnables.ContainsKey(type))
                    {
                        _appEnables[type] = true;
                    }
                }
            }
        }

        /// <summary>
        /// Update application selections.
        /// </summary>
        /// <param name="selection"></param>
        public void Update(IEnumerable<KeyValuePair<ApplicationType, bool>> selection)
        {
            if (selection == null)
            {
                return;
            }

            foreach (var item in selection)
            {
                // Types missing from the argument keep their selection, and the enabled flags are
                // not touched.
                if (_appSelection.ContainsKey(item.Key))
                {
                    _appSelection[item.Key] = item.Value;
                }
            }
        }

        /// <summary>
        /// Gets ui selectable items
        /// </summary>
        /// <returns></returns>
        public IEnumerable<UISelectableDataItem> GetUIItems()
        {
            // Includes disabled types as well, ordered by their display text. It passes each type,
            // its text, its selection flag and its enabled flag, and like SelectedApplications it
            // is evaluated lazily.
            return _appEnables
                .OrderBy(enablePair => ApplicationUtil.TypeToString(enablePair.Key))
                .Select( enablePair => new UISelectableDataItem(enablePair.Key, ApplicationUtil.TypeToString(enablePair.Key), _appSelection[enablePair.Key], _appEnables[enablePair.Key]));
        }

        /// <summary>
        /// Gets or sets option preference.
        /// </summary>
        public string Preference
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<ApplicationType, bool> pair in _appSelection)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(",");
                    }
                    // Example: X selected and Y not gives X:True,Y:False, with type names as
                    // produced by the enum's ToString.
                    sb.Append(string.Format("{0}:{1}", pair.Key.ToString(), pair.Value.ToString()));
                }

                return sb.ToString();
            }

            set
            {
                // A null or empty string leaves the selection unchanged.
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                string[] items = value.Split(new char[] { ',' });
                Dictionary<ApplicationType, bool> newAppSelection = new Dictionary<ApplicationType, bool>();
                // Stays true only while every item parses. An item without exactly one colon, with
                // an unknown type name, with a non-boolean value or with a repeated type stops the
                // loop, and the setter then changes nothing.
                bool hasError = true;
                foreach (string item in items)
                {
                    try
                    {
                        string[] keyValues = item.Split(new char[] { ':' });
                        if (keyValues.Length != 2)
                        {
                            hasError = false;
                            break;
                        }

                        var key = (ApplicationType)Enum.Parse(typeof(ApplicationType), keyValues[0]);
                        var val = Boolean.Parse(keyValues[1]);

                        newAppSelection.Add(key, val);

                    }
                    catch (Exception)
                    {
                        hasError = false;
                        break;
                    }
                }

                if (hasError)
                {
                    foreach (var pair in newAppSelection)
                    {
                        // Parsed types outside the known keys are skipped, and types absent from
                        // the string keep their current selection.
                        if (_appSelection.ContainsKey(pair.Key))
                        {
                            _appSelection[pair.Key] = pair.Value;
                        }
                    }
                }
            }

        }
    }
}
