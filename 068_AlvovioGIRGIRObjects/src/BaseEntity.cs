using System;
using System.Security;
using System.Security.Permissions;
namespace Alvovio.GIR.GIRObjects {
	/// <summary>
	/// Base for the shared data objects. Equals compares references, so only the same instance
	/// counts as equal.
	/// </summary>
	[Serializable()]
	public abstract class BaseEntity : ICloneable {			
		#region ICloneable Members
		public virtual object Clone() {
			return this.MemberwiseClone();
		}
		#endregion

		#region Override .NET Object Methods

		public override string ToString() {
			return base.ToString();
		} // ToString
		public override bool Equals(  object suppliedObject ) {
			// Passing null throws rather than returning false, unlike the usual Equals contract.
			if ( suppliedObject == null )
				throw new NullReferenceException( "Supplied Object is null" );
			return Object.ReferenceEquals( this, suppliedObject );
		} // Equals
		public override int GetHashCode() {
			return base.GetHashCode ();
		} // GetHashCode
		#endregion
	} // class BaseEntity
} // namespace
