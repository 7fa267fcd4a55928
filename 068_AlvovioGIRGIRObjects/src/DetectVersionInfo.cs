/*
 * Holds descriptive data about one product as settable properties, and gathers such records in a
 * list type built on SortableBindingList. Every string starts empty rather than null, so readers
 * can use the values without a null check until someone assigns null.
 */
using System;
using System.ComponentModel;
namespace Alvovio.GIR.GIRObjects {
	#region Product Info
	public sealed class ProductInfo:BaseEntity {
		#region Fields
		private string name=string.Empty;
		private string version=string.Empty;
		private string company=string.Empty;
		private string license=string.Empty;
		/// <summary>
		/// This defaults to the moment the object is constructed, not to any real install time,
		/// until InstallationDate is assigned.
		/// </summary>
		private DateTime installDate=DateTime.Now;
		private string installPath=string.Empty;
		private string description=string.Empty;
		#endregion
		#region Properties
		public string Name {
			get { return name; }
			set { name = value; }
		}
		public string Version {
			get { return version; }
			set { version = value; }
		}
		public string Company {
			get { return company; }
			set { company = value; }
		}
		public string License {
			get { return license; }
			set { license = value; }
		}
		public DateTime InstallationDate {
			get { return this.installDate; }
			set { this.installDate = value; }
		}
		public string InstallPath {
			get { return this.installPath; }
			set { this.installPath = value; }
		}
		public string Description {
			get { return this.description; }
			set { this.description = value; }
		}
		#endregion
	}
	/// <summary>
	/// It adds only a parameterless constructor, so its sorting and binding behaviour come from
	/// SortableBindingList of ProductInfo.
	/// </summary>
	public class ProductInfoCollection:SortableBindingList<ProductInfo> {
		#region Constructors
		public ProductInfoCollection(): base() {
		}
		#endregion
	} // class ProductInfoCollection
	#endregion
} // namespace
