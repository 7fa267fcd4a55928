/*
 * Bundles version and path strings with lists of storage groups and volumes, all as public fields.
 */
using System;
using System.Collections.Generic;
namespace Alvovio.GIR.GIRObjects {
	[Serializable ()]
	public sealed class ExchangeInfo:BaseEntity {
		public string _ssrPlatform = string.Empty;
		public string _binaryPath = string.Empty;
		public string _eifVersion = string.Empty;
		public string _exchangeVersion = string.Empty;
		/// <summary>
		/// Clone is a memberwise copy, so a clone shares these two lists with its source.
		/// </summary>
		public List<StorageGroup> _storageGroups = new List<StorageGroup>();
        public List<VolumeInfo> _volumeList = new List<VolumeInfo>();

	} // Class ExchangeInfo
} // Namespace Alvovio.GIR.GIRObjects
