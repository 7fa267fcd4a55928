/*
 * Holds a branch filter (type, numeric parameter, display name) that is serialized as a data
 * contract and also as a comma-joined string. ToString and the explicit string cast form a round
 * trip. The implicit cast to BranchParameter passes the filter to the service layer. Equals and
 * GetHashCode compare instances by value.
 */
using System;
using System.Windows;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using System.Runtime.Serialization;

namespace ObmeLix.UI.Dashboard.BranchNavigation
{
    [DataContractAttribute]
    public class UIBranchParameter
    {
        [DataMember]
        public BranchParameterType ParameterType { get; set; }

        [DataMember]
        public long Parameter { get; set; }

        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Builds a new instance on every read, with Parameter -1 and type PARENTS under the
        /// localized all-branches name, so callers must compare against it with Equals rather than
        /// by reference.
        /// </summary>
        public static UIBranchParameter DefaultValue
        {
            get
            {
                return new UIBranchParameter()
                {
                    Name = WPFDashboard.BranchAll,
                    Parameter = -1,
                    ParameterType = BranchParameterType.PARENTS
                };
            }
        }

        /// <summary>
        /// Name is not carried over, so two filters that differ only in name become BranchParameter
        /// objects with identical fields; a null filter yields null.
        /// </summary>
        public static implicit operator BranchParameter(UIBranchParameter branchFilter)
        {
            if (branchFilter == null)
            {
                return null;
            }

            return new BranchParameter()
            {
                ParameterType = branchFilter.ParameterType,
                Parameter = branchFilter.Parameter,
            };
        }

        public override string ToString()
        {
            return ParameterType.ToString() + "," + Parameter.ToString() + "," + Name;
        }

        /// <summary>
        /// Inverse of ToString: "PARENTS,-1,X" gives type PARENTS, parameter -1 and name X. A part
        /// count other than three (for example a Name containing a comma), a part that fails to
        /// parse or an empty name returns null instead of throwing.
        /// </summary>
        public static explicit operator UIBranchParameter(string str)
        {
            string[] parts = str.Split(',');
            if (parts.Length != 3)
            {
                return null;
            }

            BranchParameterType type;
            try
            {
                type = (BranchParameterType)Enum.Parse(typeof(BranchParameterType), parts[0]);
            }
            catch (Exception)
            {
                return null;
            }

            long param;
            try
            {
                param = int.Parse(parts[1]);
            }
            catch (Exception)
            {
                return null;
            }

            if (string.IsNullOrEmpty(parts[2]))
            {
                return null;
            }          

            return new UIBranchParameter()
            {
                ParameterType = type,
                Parameter = param,
                Name = parts[2],
            };
        }

        public override bool Equals(object obj)
        {
            UIBranchParameter filter = obj as UIBranchParameter;
            if (filter == null)
            {
                return false;
            }

            return Name == filter.Name && Parameter == filter.Parameter
                    && ParameterType == filter.ParameterType;
        }

        /// <summary>
        /// Hashes the text built from the same three fields that Equals compares, so instances that
        /// are equal always hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }
}
