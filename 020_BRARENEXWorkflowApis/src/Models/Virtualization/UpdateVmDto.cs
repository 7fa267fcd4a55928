/*
 * Extends AddVmDto with dynamic-memory and RAM settings, plus a host flag that serializers
 * honoring IgnoreDataMember leave out.
 */
using System;
using System.Runtime.Serialization;
using System.Web;

namespace BRARENEX.Workflow.Apis.Models.Virtualization
{
    public class UpdateVmDto : AddVmDto
    {
        public bool IsDynamicMemoryEnabled { get; set; } = true;
        public Int32 StartUpRam { get; set; } = 0;
        public Int32 MinimumRam { get; set; } = 0;
        /// <summary>
        /// Defaults to true whenever it is not serialized.
        /// </summary>
        [IgnoreDataMember]
        public bool IsHost { get; set; } = true;
    }
}
