/*
 * Six boolean PCA options, each of which raises SettingsChanged only when its value actually
 * changes. AssignFrom copies through the properties, so it raises one event per differing field.
 * Clone applies AssignFrom to a fresh default instance. Equals compares all six values, and
 * GetHashCode sets a separate bit for each true option, so equal settings produce equal hashes.
 */
namespace Algebra.WinForms
{
	using System;

	using EPO.Framework.Objects;

	[ShortTypeName("PCASettings")]
	public class PCACollectionControlSettings
	{
		/// <summary>
		/// Defaults: all three sensors selected, no scaling or centering, and UseRaw false, which
		/// the control shows as Feature.
		/// </summary>
		bool s0 = true;
		bool s1 = true;
		bool s2 = true;
		bool scaled = false;
		bool centered = false;
		bool useRaw = false;

		[Field]
		public bool S0
		{
			get
			{
				return s0;
			}
			set
			{
				if (s0 != value)
				{
					this.s0 = value;
					OnSettingsChanged(EventArgs.Empty);
				}
			}
		}
		[Field]
		public bool S1
		{
			get
			{
				return s1;
			}
			set
			{
				if (s1 != value)
				{
					this.s1 = value;
					OnSettingsChanged(EventArgs.Empty);
				}
			}
		}

		[Field]
		public bool S2
		{
			get
			{
				return s2;
			}
			set
			{
				if (s2 != value)
				{
					this.s2 = value;
					OnSettingsChanged(EventArgs.Empty);
				}
			}
		}

		[Field]
		public bool Scaled
		{
			get
			{
				return scaled;
			}
			set
			{
				if (scaled != value)
				{
					this.scaled = value;
					OnSettingsChanged(EventArgs.Empty);
				}
			}
		}

		[Field]
		public bool Centered
		{
			get
			{
				return this.centered;
			}
			set
			{
				if (centered != value)
				{
					this.centered = value;
					OnSettingsChanged(EventArgs.Empty);
				}
			}
		}

		[Field]
		public bool UseRaw
		{
			get
			{
				return this.useRaw;
			}
			set
			{
				if (useRaw != value)
				{
					this.useRaw = value;
					OnSettingsChanged(EventArgs.Empty);
				}
			}
		}

		private EventHandler realSettingsChanged;

		/// <summary>
		/// The custom accessors only forward to the backing delegate; OnSettingsChanged does the
		/// raising.
		/// </summary>
		public event EventHandler SettingsChanged
		{
			add
			{
				this.realSettingsChanged += value;
			}
			remove
			{
				this.realSettingsChanged -= value;
			}
		}

		protected void OnSettingsChanged(EventArgs e)
		{
			if (realSettingsChanged != null)
			{
				realSettingsChanged(this, e);
			}
		}

		/// <summary>
		/// Example: copying into an attached object that differs only in Scaled and UseRaw raises
		/// two events, the first fired after Scaled alone has changed.
		/// </summary>
		public void AssignFrom(PCACollectionControlSettings source)
		{
			S0 = source.S0;
			S1 = source.S1;
			S2 = source.S2;
			Scaled = source.Scaled;
			Centered = source.Centered;
			UseRaw = source.UseRaw;
		}

		public PCACollectionControlSettings Clone()
		{
			PCACollectionControlSettings result = new PCACollectionControlSettings();
			result.AssignFrom(this);
			return result;
		}

		#region	IEquatable

		public override bool Equals(object obj)
		{
			PCACollectionControlSettings other = obj as PCACollectionControlSettings;
			if ( other == null )
			{
				return false;
			}
			return 
				( ( S0 == other.S0 )
				&& ( S1 == other.S1 )
				&& ( S2 == other.S2 )
				&& ( Scaled == other.Scaled )
				&& ( Centered == other.Centered )
				&& ( UseRaw == other.UseRaw ) );
		}

		/// <summary>
		/// Example: with S0 and Centered true and the rest false, the result is 4096 ^ 128 = 4224.
		/// </summary>
		public override int GetHashCode()
		{
			int result = 0;
			if ( S0 )
			{
				result ^= (1 << 12);
			}
			if ( S1 )
			{
				result ^= (1 << 11);
			}
			if ( S2 )
			{
				result ^= (1 << 10);
			}
			if ( Scaled )
			{
				result ^= (1 << 9);
			}
			if ( Centered )
			{
				result ^= (1 << 7);
			}
			if ( useRaw )
			{
				result ^= 1;
			}
			return result;
		}
		#endregion
	}
}
