/*
 * Holds one row of the business-view node link table in typed backing fields and exposes each one
 * as an overriding property whose setter records edits. Every setter compares the new value with
 * the stored one and does nothing when they are equal. Otherwise it stores the value and calls
 * SetDirty. For the colour and font properties it then runs a Changed hook, and finally it raises
 * NotifyPropertyChanged with the property name. The column-access classes write the _DBField_
 * members directly when loading from a reader, which skips the dirty flag and the notifications.
 * Their SetValue goes through these setters instead.
 */
using System;
using EPO.Interfaces.Database;
using EPO.Database.Sql.Objects;
using EPO.Framework.Objects;

namespace DBObject.Impl_DatabaseSchema
{
	/// <copydoc cref="DatabaseSchema.BV_BusinessViewNodeLink">
	/// </copydoc>
	[Serializable()]
	[ShortTypeName("DatabaseSchema.BV_BusinessViewNodeLink")]
	public sealed partial class BV_BusinessViewNodeLink : DatabaseSchema.BV_BusinessViewNodeLink
	{
		/// <summary>
		/// The backing fields are internal rather than private, so the accessor classes in this
		/// assembly can fill them while reading rows without going through the setters.
		/// </summary>
		internal int _DBField_Id;
		internal int _DBField_BusinessViewId;
		internal int _DBField_NodeId;
		internal string _DBField_NodeSubPath;
		internal int _DBField_X;
		internal int _DBField_Y;
		internal int _DBField_FillColorRGB;
		internal bool _DBField_UseBorder;
		internal int _DBField_BorderColorRGB;
		internal int _DBField_ToleranceRGB;
		internal bool _DBField_DontColorNormal;
		internal int _DBField_Opacity;
		internal string _DBField_DataKey;
		internal bool _DBField_IsVirtual;
		internal string _DBField_DisplayAs;
		internal string _DBField_NFontName;
		internal int _DBField_NFontSize;
		internal int _DBField_NFontStyle;
		/// <summary>
		/// Round is nullable, so null here means no value is stored.
		/// </summary>
		internal int? _DBField_Round;

		/// <copydoc cref="DatabaseSchema.BV_BusinessViewNodeLink.Id">
		/// </copydoc>
		[Field]
		public override int Id
		{
			get { return _DBField_Id; }
			set
			{
				// The equality guard keeps a repeated assignment of the same value from marking
				// the object dirty or raising events. For example, setting Id to 5 when it is
				// already 5 does nothing.
				if (_DBField_Id != value)
				{
					_DBField_Id=value;
					// SetDirty runs before the notification, so handlers reacting to the event
					// already see the object as modified.
					SetDirty();
					NotifyPropertyChanged("Id");
				}
			}
		}

		/// <copydoc cref="DatabaseSchema.BV_BusinessViewNodeLink.BusinessViewId">
		/// </copydoc>
		[Field]
		public override int BusinessViewId
		{
			get { return _DBField_BusinessViewId; }
			set
			{
				if (_DBField_BusinessViewId != value)
				{
					_DBField_BusinessViewId=value;
					SetDirty();
					NotifyPropertyChanged("BusinessViewId");
				}
			}
		}

		/// <copydoc cref="DatabaseSchema.BV_BusinessViewNodeLink.NodeId">
		/// </copydoc>
		[Field]
		public override int NodeId
		{
			get { return _DBField_NodeId; }
			set
			{
				if (_DBField_NodeId != value)
				{
					_DBField_NodeId=value;
					SetDirty();
					NotifyPropertyChanged("NodeId");
				}
			}
		}

		/// <copydoc cref="DatabaseSchema.BV_BusinessViewNodeLink.NodeSubPath">
		/// </copydoc>
		[Field]
		public override string NodeSubPath
		{
			get { return _DBField_NodeSubPath; }
			set
			{
				// object.Equals treats two nulls as equal and otherwise uses the string's own
				// value comparison. Assigning null over null, or equal text over equal text, is
				// therefore no change.
				if (!object.Equals(_DBField_NodeSubPath, value))
				{
					// HasNodeSubPath is read before the field is overwritten, because the old
					// answer cannot be computed afterwards. Comparing the before and after
					// readings lets its notice fire only when its value differs.
					bool oldHasNodeSubPath=HasNodeSubPath;
					_DBField_NodeSubPath=value;
					SetDirty();
					NotifyPropertyChanged("NodeSubPath");
					if (oldHasNodeSubPath != HasNodeSubPath)
					{
						NotifyPropertyChanged("HasNodeSubPath");
					}
				}
			}
		}

		/// <copydoc cref="DatabaseSchema.BV_BusinessViewNodeLink.X">
		/// </copydoc>
		[Field]
		public override int X
		{
			get { return _DBField_X; }
			set
			{
				if (_DBField_X != value)
				{
					_DBField_X=value;
					SetDirty();
					NotifyPropertyChanged("X");
				}
			}
		}

		/// <copydoc cref="DatabaseSchema.BV_BusinessViewNodeLink.Y">
		/// </copydoc>
		[Field]
		public override int Y
		{
			get { return _DBField_Y; }
			set
			{
				if (_DBField_Y != value)
				{
					_DBField_Y=value;
					SetDirty();
					NotifyPropertyChanged("Y");
				}
			}
		}

		/// <copydoc cref="DatabaseSchema.BV_BusinessViewNodeLink.FillColorRGB">
		/// </copydoc>
		[Field]
		public override int FillColorRGB
		{
			get { return _DBField_FillColorRGB; }
			set
			{
				if (_DBField_FillColorRGB != value)
				{
					_DBField_FillColorRGB=value;
					SetDirty();
					// The Changed hook runs after the new value is stored and marked dirty, but
					// before listeners hear of FillColorRGB, so anything the hook updates is
					// already current when they react.
					ChangedFillColorRGB();
					NotifyPropertyChanged("FillColorRGB");
				}
			}
		}

		/// <copydoc cref="DatabaseSchema.BV_BusinessViewNodeLink.UseBorder">
		/// </copydoc>
		[Field]
		public override bool UseBorder
		{
			get { return _DBField_UseBorder; }
			set
			{
				if (_DBField_UseBorder != value)
				{
					_DBField_UseBorder=value;
					SetDirty();
					NotifyPropertyChanged("UseBorder");
				}
			}
		}

		/// <copydoc cref="DatabaseSchema.BV_BusinessViewNodeLink.BorderColorRGB">
		/// </copydoc>
		[Field]
		public override int BorderColorRGB
		{
			get { return _DBField_BorderColorRGB; }
			set
			{
				if (_DBField_BorderColorRGB != value)
				{
					_DBField_BorderColorRGB=value;
					SetDirty();
					ChangedBorderColorRGB();
					NotifyPropertyChanged("BorderColorRGB");
				}
			}
		}

		/// <copydoc cref="DatabaseSchema.BV_BusinessViewNodeLink.ToleranceRGB">
		/// </copydoc>
		[Field]
		public override int ToleranceRGB
		{
			get { return _DBField_ToleranceRGB; }
			set
			{
				if (_DBField_ToleranceRGB != value)
				{
					_DBField_ToleranceRGB=value;
					SetDirty();
					ChangedToleranceRGB();
					NotifyPropertyChanged("ToleranceRGB");
				}
			}
		}

		/// <copydoc cref="DatabaseSchema.BV_BusinessViewNodeLink.DontColorNormal">
		/// </copydoc>
		[Field]
		public override bool DontColorNormal
		{
			get { return _DBField_DontColorNormal; }
			set
			{
				if (_DBField_DontColorNormal != value)
				{
					_DBField_DontColorNormal=value;
					SetDirty();
					NotifyPropertyChanged("DontColorNormal");
				}
			}
		}

		/// <copydoc cref="DatabaseSchema.BV_BusinessViewNodeLink.Opacity">
		/// </copydoc>
		[Field]
		public override int Opacity
		{
			get { return _DBField_Opacity; }
			set
			{
				if (_DBField_Opacity != value)
				{
					_DBField_Opacity=value;
					SetDirty();
					NotifyPropertyChanged("Opacity");
				}
			}
		}

		/// <copydoc cref="DatabaseSchema.BV_BusinessViewNodeLink.DataKey">
		/// </copydoc>
		[Field]
		public override string DataKey
		{
			get { return _DBField_DataKey; }
			set
			{
				if (!object.Equals(_DBField_DataKey, value))
				{
					_DBField_DataKey=value;
					SetDirty();
					NotifyPropertyChanged("DataKey");
				}
			}
		}

		/// <copydoc cref="DatabaseSchema.BV_BusinessViewNodeLink.IsVirtual">
		/// </copydoc>
		[Field]
		public override bool IsVirtual
		{
			get { return _DBField_IsVirtual; }
			set
			{
				if (_DBField_IsVirtual != value)
				{
					_DBField_IsVirtual=value;
					SetDirty();
					NotifyPropertyChanged("IsVirtual");
				}
			}
		}

		/// <copydoc cref="DatabaseSchema.BV_BusinessViewNodeLink.DisplayAs">
		/// </copydoc>
		[Field]
		public override string DisplayAs
		{
			get { return _DBField_DisplayAs; }
			set
			{
				if (!object.Equals(_DBField_DisplayAs, value))
				{
					_DBField_DisplayAs=value;
					SetDirty();
					NotifyPropertyChanged("DisplayAs");
				}
			}
		}

		/// <copydoc cref="DatabaseSchema.BV_BusinessViewNodeLink.NFontName">
		/// </copydoc>
		[Field]
		public override string NFontName
		{
			get { return _DBField_NFontName; }
			set
			{
				if (!object.Equals(_DBField_NFontName, value))
				{
					_DBField_NFontName=value;
					SetDirty();
					// The font setters call their Changed hook at the same point as the colour
					// setters: between SetDirty and the notification.
					ChangedNFontName();
					NotifyPropertyChanged("NFontName");
				}
			}
		}

		/// <copydoc cref="DatabaseSchema.BV_BusinessViewNodeLink.NFontSize">
		/// </copydoc>
		[Field]
		public override int NFontSize
		{
			get { return _DBField_NFontSize; }
			set
			{
				if (_DBField_NFontSize != value)
				{
					_DBField_NFontSize=value;
					SetDirty();
					ChangedNFontSize();
					NotifyPropertyChanged("NFontSize");
				}
			}
		}

		/// <copydoc cref="DatabaseSchema.BV_BusinessViewNodeLink.NFontStyle">
		/// </copydoc>
		[Field]
		public override int NFontStyle
		{
			get { return _DBField_NFontStyle; }
			set
			{
				if (_DBField_NFontStyle != value)
				{
					_DBField_NFontStyle=value;
					SetDirty();
					ChangedNFontStyle();
					NotifyPropertyChanged("NFontStyle");
				}
			}
		}

		/// <copydoc cref="DatabaseSchema.BV_BusinessViewNodeLink.Round">
		/// </copydoc>
		[Field]
		public override int? Round
		{
			get { return _DBField_Round; }
			set
			{
				// Boxing turns each int? into either null or a boxed int. object.Equals therefore
				// treats null against 3 as a change and 3 against 3 as no change.
				if (!object.Equals(_DBField_Round, value))
				{
					// The same before-and-after sampling as NodeSubPath, so HasRound is announced
					// only when its reading differs.
					bool oldHasRound=HasRound;
					_DBField_Round=value;
					SetDirty();
					NotifyPropertyChanged("Round");
					if (oldHasRound != HasRound)
					{
						NotifyPropertyChanged("HasRound");
					}
				}
			}
		}
	}
}
