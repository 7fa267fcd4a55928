/*
 * Wraps LicenseUtility so the dashboard service can check, remove and rename branch licenses,
 * always passing Environment.MachineName as the primary server. The Ex variants pick one product
 * code from a branch version. The plain ones check against GlobalDashboard15 and remove under
 * every dashboard product type. A check that returns Expired or UserLimitReached has a side
 * effect: the branch is removed and then re-added through an AddInvalidBranchWithoutCheck call
 * before the result is returned. Counts and branch lists are gathered across all dashboard product
 * types.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Resources;
using System.Collections;

namespace ObmeLix.CentralDashboard.RemotingService
{
    public static class DashboardLicenseManager
    {
        /// <summary>
        /// Remove License
        /// </summary>
        /// <returns></returns>
        public static LicenseCheckResults RemoveLicense(string branchName)
        {
            // RemoveBranch tries the removal under each dashboard product type and reports true if
            // at least one succeeded, so UnknonwError here means no removal succeeded, including a
            // branch that was not registered at all.
            if (!LicenseUtility.RemoveBranch(Environment.MachineName, branchName))
                return LicenseCheckResults.UnknonwError;
            else
                return LicenseCheckResults.Success;
        }

        /// <summary>
        /// Remove License
        /// </summary>
        /// <returns></returns>
        public static LicenseCheckResults RemoveLicenseEx(string branchName, BranchVersionInfo version)
        {
            // Only the product chosen from the version is touched: major 16 with minor 5 gives
            // GlobalDashboard16_5, any other 16.x gives GlobalDashboard16, and any other major,
            // e.g. 17, gives GlobalDashboard15.
            if (!LicenseUtility.RemoveBranchEx(Environment.MachineName, branchName, LicenseUtility.GetProductCodeByVersion(version)))
                return LicenseCheckResults.UnknonwError;
            else
                return LicenseCheckResults.Success;
        }

        /// <summary>
        /// Update License
        /// </summary>
        /// <param name="oldBranchName"></param>
        /// <param name="newBranchName"></param>
        /// <returns></returns>
        public static LicenseCheckResults UpdateLicense(string oldBranchName, string newBranchName)
        {
            // IsLicenseExpired checks the current dashboard product for this machine and treats
            // any result other than Success or UserLimitReached as expired, so a server error also
            // returns Expired here.
            if (DashboardLicenseManager.IsLicenseExpired)
                return LicenseCheckResults.Expired;

            LicenseCheckResults checkResult = LicenseCheckResults.Success;
            // Only branches registered under GlobalDashboard15 are listed and renamed here.
            IList<string> branchList = LicenseUtility.GetValidBranches(Environment.MachineName);

            // Every listed branch is removed before any is re-added, so an early return from
            // either loop leaves the branches already removed unregistered.
            foreach (string branch in branchList)
            {
                checkResult = DashboardLicenseManager.RemoveLicense(branch);
                if (checkResult != LicenseCheckResults.Success)
                    return checkResult;
            }

            foreach (string branch in branchList)
            {
                // Example: branches A and B, with A renamed to C, are removed and then re-added as
                // C and B.
                string branchNameInvalid =
                    (branch == oldBranchName)
                    ? newBranchName
                    : branch;

                // AddInvalidBranch reruns the server and count checks, then registers the name
                // through check3 if the count check passes or check4 if it fails; it returns
                // CheckServerError only when the first check call fails.
                checkResult = LicenseUtility.AddInvalidBranch(branchNameInvalid);
                if (checkResult != LicenseCheckResults.Success)
                    return checkResult;
            }

            return LicenseCheckResults.Success;

        }

        /// <summary>
        /// Update License
        /// </summary>
        /// <param name="oldBranchName"></param>
        /// <param name="newBranchName"></param>
        /// <returns></returns>
        public static LicenseCheckResults UpdateLicenseEx(string oldBranchName, string newBranchName, BranchVersionInfo version)
        {
            if (DashboardLicenseManager.IsLicenseExpired)
                return LicenseCheckResults.Expired;
            LicenseCheckResults checkResult = LicenseCheckResults.Success;

            // This product is used only for the renamed branch; the other branches are re-added
            // under the product type they were listed under.
            LicenseUtility.ProductType product = LicenseUtility.GetProductCodeByVersion(version);

            // Each dashboard product type gets its own remove pass and re-add pass.
            foreach (LicenseUtility.ProductType item in LicenseUtility.AllGDBProductTypes)
            {
                IList<string> branchList = LicenseUtility.GetValidBranchesEx(Environment.MachineName, item);

                foreach (string branch in branchList)
                {
                    // RemoveLicense clears the branch under every dashboard product type, not only
                    // under item.
                    checkResult = DashboardLicenseManager.RemoveLicense(branch);
                    if (checkResult != LicenseCheckResults.Success)
                        return checkResult;
                }

                foreach (string branch in branchList)
                {
                    string branchNameInvalid =
                        (branch == oldBranchName)
                        ? newBranchName
                        : branch;

                    checkResult = LicenseUtility.AddInvalidBranchEx(branchNameInvalid, (branch == oldBranchName) ? product : item);
                    if (checkResult != LicenseCheckResults.Success)
                        return checkResult;
                }
            }
            return LicenseCheckResults.Success;

        }

        /// <summary>
        /// Check License
        /// </summary>
        /// <returns></returns>
        public static LicenseCheckResults CheckLicense(string branchName)
        {
            // Check uses GlobalDashboard15 and registers the branch when it passes; it can return
            // Success, Expired, NoProduct, UserLimitReached, CheckServerError or UnknonwError.
            LicenseCheckResults checkResult = LicenseUtility.CheckBranchValid(Environment.MachineName, branchName);
            if (
                checkResult == LicenseCheckResults.Expired
                || checkResult == LicenseCheckResults.UserLimitReached)
            {
                // The removal result is ignored, and the original check result is still returned,
                // so callers see why the branch failed.
                DashboardLicenseManager.RemoveLicense(branchName);
                LicenseUtility.AddInvalidBranchWithoutCheck(branchName);
            }
            return checkResult;
        }

        /// <summary>
        /// Check License
        /// </summary>
        /// <returns></returns>
        public static LicenseCheckResults CheckLicenseEx(string branchName, BranchVersionInfo version)
        {
            // The product for the version is used both for the check and for the re-add, but the
            // removal still spans every dashboard product type.
            LicenseCheckResults checkResult = LicenseUtility.CheckBranchValidEx(Environment.MachineName, branchName, version);
            if (
                checkResult == LicenseCheckResults.Expired
                || checkResult == LicenseCheckResults.UserLimitReached)
            {
                DashboardLicenseManager.RemoveLicense(branchName);
                LicenseUtility.AddInvalidBranchWithoutCheckEx(branchName, LicenseUtility.GetProductCodeByVersion(version));
            }
            return checkResult;
        }


        /// <summary>
        /// Check License
        /// </summary>
        /// <param name="branchName"></param>
        /// <param name="product"></param>
        /// <returns></returns>
        public static LicenseCheckResults CheckProductLicense(string branchName, LicenseUtility.ProductType product)
        {
            // LicensedBranches calls this for each listed branch, so building that list can
            // register, remove or re-add branches as a side effect.
            LicenseCheckResults checkResult = LicenseUtility.CheckBranchProductValid(Environment.MachineName, branchName, product);
            if (
                checkResult == LicenseCheckResults.Expired
                || checkResult == LicenseCheckResults.UserLimitReached)
            {
                DashboardLicenseManager.RemoveLicense(branchName);
                LicenseUtility.AddInvalidBranchWithoutCheckEx(branchName, product);
            }
            return checkResult;
        }

        /// <summary>
        /// Expire time
        /// </summary>
        public static DateTime ExpireDate
        {
            get
            {
                // Returns the default DateTime, midnight on 1 January of year 1, without reading
                // any license data.
                return new DateTime();
            }
        }


        public static bool IsLicenseExpired
        {
            get
            {
                return LicenseUtility.IsLicenseExpired();
            }
        }

        public static int TotalCount
        {
            get
            {
                // Products whose status lookup fails add nothing. Example: totals of 10 and 5 give
                // 15. Convert.ToInt32 throws OverflowException if the sum exceeds int.MaxValue.
                uint totalCount = 0;
                uint productTotal;
                uint usedCount;

                foreach (LicenseUtility.ProductType product in LicenseUtility.AllGDBProductTypes)
                {
                    if (LicenseUtility.GetLicenseStatus(Environment.MachineName, product, out productTotal, out usedCount))
                    {
                        totalCount = (totalCount + productTotal);
                    }
                }


                return Convert.ToInt32(totalCount);
            }
        }

        public static int UsedCount
        {
            get
            {
                // Mirrors TotalCount but sums used counts; the total out value is discarded.
                uint totalCount;
                uint usedCount = 0;
                uint productUsed;

                foreach (LicenseUtility.ProductType product in LicenseUtility.AllGDBProductTypes)
                {
                    if (LicenseUtility.GetLicenseStatus(Environment.MachineName, product, out totalCount, out productUsed))
                    {
                        usedCount = (usedCount + productUsed);
                    }
                }

                return Convert.ToInt32(usedCount);
            }
        }

        /// <summary>
        /// Get licensed branches that dashboard could manage
        /// </summary>
        public static IEnumerable<string> LicensedBranches
        {
            get
            {
                // A branch that passes under more than one product is added once for each product,
                // so the list can hold duplicates.
                List<string> list = new List<string>();

                foreach (LicenseUtility.ProductType product in LicenseUtility.AllGDBProductTypes)
                {
                    foreach (string branch in LicenseUtility.GetValidBranchesEx(Environment.MachineName, product))
                    {
                        // Only Success counts; Expired, UserLimitReached, NoProduct and errors
                        // leave the branch out.
                        if (LicenseCheckResults.Success == DashboardLicenseManager.CheckProductLicense(branch, product))
                        {
                            list.Add(branch);
                        }
                    }
                }

                return list;
            }
        }

        public static string ResultToString(LicenseCheckResults result)
        {
            // Success maps to an empty string; CheckServerError, UnknonwError and any unlisted
            // value share the server error message.
            switch (result)
            {
                case LicenseCheckResults.Success:
                    return string.Empty;
                case LicenseCheckResults.NoProduct:
                    return BranchDBLogMessage.LicenseCheck_NoProduct;
                case LicenseCheckResults.Expired:
                    return BranchDBLogMessage.LicenseCheck_Expired;
                case LicenseCheckResults.UserLimitReached:
                    return BranchDBLogMessage.LicenseCheck_ReachCountLimitation;
                case LicenseCheckResults.CheckServerError:
                case LicenseCheckResults.UnknonwError:
                default:
                    return BranchDBLogMessage.LicenseCheck_CheckServerError;
            }
        }
    }
}
