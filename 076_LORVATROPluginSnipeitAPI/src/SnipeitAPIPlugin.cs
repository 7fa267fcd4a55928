/*
 * Fetches Snipe-IT hardware assets for each configured category, adds those that have an IP
 * address to an ICMP ping probe in the probe service settings of a target device, then returns
 * path strings for the fetched assets that no database label node refers to by id. A failure in
 * one category is logged and that category skipped. Any other exception is logged and an empty
 * array is returned. The settings object and the cancellation source come from the factory, and
 * the source's token is passed to every Get call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DatabaseSchema;
using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Framework;
using EPO.Framework.Objects;
using EPO.Framework.Plugins;
using EPO.Framework.Probes;
using EPO.Interfaces.Snipeit;
using EPO.Interfaces.SettingsManager;
using EPO.Probes.Common.Settings;
using SnipeitAPI;
using SIObjects = SnipeitAPI.SIObjects;

namespace EPO.Plugin.SnipeitAPI
{
    public class SnipeitAPIPlugin : EPOMBRObject, ISnipeitAPIPlugin
    {
        private readonly SnipeitPluginSettings settings;
        private readonly CancellationTokenSource cancelationTokenSource;

        public SnipeitAPIPlugin(SnipeitPluginSettings settings, CancellationTokenSource cancelationTokenSource)
        {
            this.settings = settings;
            this.cancelationTokenSource = cancelationTokenSource;
        }

        public string[] GetAssetsNotInTree() {
            List<SIObjects.SIAsset> assetsNotInTree = new List<SIObjects.SIAsset>();
            try
            {
                SIAPIManager api = new SIAPIManager(settings.APIVersion, settings.APIHost, settings.APIPort, settings.APIKey);
                foreach (int categoryId in this.settings.CategoryIds)
                {
                    try
                    {
                        Task<SIObjects.SIHardwareList> taskAssets = api.Hardware.Get(cancelationTokenSource.Token, -1, new { category_id = categoryId });
                        // Wait blocks until the request ends and rethrows a fault or cancellation
                        // as an AggregateException, which the catch below handles.
                        taskAssets.Wait();
                        if (!taskAssets.IsFaulted && taskAssets.IsCompleted)
                        {
                            // A null result or a Total of 0 adds nothing.
                            if (taskAssets.Result?.Total > 0)
                            {
                                assetsNotInTree.AddRange(taskAssets.Result.Rows);
                            }
                        }
                    }
                    catch (Exception ex)
                    {

                        // The inner exception message is logged because an AggregateException's
                        // own message is generic.
                        EPOApp.LogE($"Error gettings assets from category {categoryId} - {ex.Message} - {ex.InnerException?.Message}");
                    }

                }

                ISettingsManager settingsManager = (ISettingsManager)EPOApp.FindPlugin(typeof(ISettingsManager));
                ISettingFile probeServiceSettingFile = settingsManager.GetSettingFile(new SettingFileName(this.settings.ProbeTargetDevice, "LORVATROProbeSvc", "LORVATROProbeSvc"));
                ProbeServiceSettings probeServiceSettings = (ProbeServiceSettings)probeServiceSettingFile?.Current?.GetSettings();
                if (probeServiceSettings != null)
                {
                    bool changed = false;
                    // The probe is found by its Comment matching the configured identifier, and
                    // the first match wins; when none exists, a new one is appended and the file
                    // is marked for rewrite even if no devices are added.
                    var pingSettings = probeServiceSettings.Probes!.Where(p => p.Comment == this.settings.TargetICMPPingProbeIdentifier).FirstOrDefault();
                    if (pingSettings == null)
                    {
                        pingSettings = new IcmpPingProbeSettings();
                        pingSettings.Comment = this.settings.TargetICMPPingProbeIdentifier;
                        
                        probeServiceSettings.Probes = probeServiceSettings.Probes!.Append(pingSettings).ToArray();
                        changed = true;
                    }

                    // If the matching probe is of another type, the cast yields null and its
                    // devices are left untouched.
                    IcmpPingProbeSettings? pingProbeSettings = pingSettings as IcmpPingProbeSettings;

                    if (pingProbeSettings != null) { 
                        var deviceCount= pingProbeSettings.Devices!.Length;
                        // Keeps the existing devices in order and appends one enabled device per
                        // fetched asset with a non-null IP that no existing device already has.
                        pingProbeSettings.Devices = pingProbeSettings.Devices!.Concat(assetsNotInTree.FindAll(
                            s => !pingProbeSettings.Devices!.Any(d=>d.IPAddress.Equals(s.GetIPAddress())))
                            .Where(w=> w.GetIPAddress()!=null)
                            .Select(p => new IcmpPingDevice(p.Name, p.GetIPAddress()!, true)))
                            .ToArray();
                        // The list only grows, so a longer array means at least one device was
                        // added.
                        if (deviceCount < pingProbeSettings.Devices.Length)
                        {
                            changed = true;
                        }
                    }
                    if(changed)
                    {
                        probeServiceSettingFile!.Write(probeServiceSettingFile.Current!, probeServiceSettings!.GetSettingsAsString());
                    }
                }


                using (SqlConnection sqlConnection = SqlConnection.CreateFromServer())
                {
                    sqlConnection.Open();
                    // Only label nodes whose Name equals the configured label name are read.
                    List<ST_LabelNodes> labelList = new List<ST_LabelNodes>(
                     
                        DBObject<ST_LabelNodes>.Read(sqlConnection, DBObject<ST_LabelNodes>.CreateSelectQuery()
                             .AddWhere(ST_LabelNodes.DBSchema.Name, MatchType.Exact, settings.LabelName), Array.Empty<object>())

                        );

                    // Assets whose Id equals some label's Text are dropped; for example, label
                    // "Assets", category "Laptops", asset "PC-7" with Id 42 gives
                    // "Assets/Laptops/PC-7/42". A Text that is not an integer makes Int32.Parse
                    // throw, so the outer catch returns an empty array.
                    return assetsNotInTree.FindAll(
                        s => !labelList.Where(
                            ll => Int32.Parse(ll.Text) == s.Id).Any()
                    ).Select(a => $"{settings.LabelName}/{a.Category.Name}/{a.Name}/{a.Id}").ToArray();

                }
            }
            catch (Exception ex)
            {
                EPOApp.LogE("Error getting assets from Snipe-IT: " + ex.Message + " - " +ex.StackTrace);
            }
            // Reached only after an exception.
            return new string[0];

            
        }
    }
}
