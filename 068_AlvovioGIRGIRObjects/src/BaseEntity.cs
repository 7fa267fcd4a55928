using System;
using System.Security;
using System.Security.Permissions;
namespace Alvovio.GIR.GIRObjects {
	/// <summary>
	/// Base for the shared data objects. Equals compares only runtime types, so any two instances
	/// of the same class count as equal.
	/// </summary>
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
			return this.GetType().Equals( suppliedObject.GetType() );
		} // Equals
		public override int GetHashCode() {
			return base.GetHashCode ();
		} // GetHashCode
		#endregion
	} // class BaseEntity
} // namespace
