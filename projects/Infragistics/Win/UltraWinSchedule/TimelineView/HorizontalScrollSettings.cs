#region Using directives

using System;
using System.ComponentModel;
using System.Drawing.Design;

using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	/// <summary>
	/// Settings that determine how far the visible range is scrolled horizontally for small and large changes.
	/// </summary>
	[Serializable]
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class HorizontalScrollSettings : SubObjectBase
	{
		#region Constants

		/// <summary>
		/// Default number of months scrolled for a large change.
		/// </summary>
		public const int DefaultLargeChangeMonth = 6;

		/// <summary>
		/// Default number of years scrolled for a large change.
		/// </summary>
		public const int DefaultLargeChangeYear = 5;

		#endregion // Constants

		#region Member Variables

		/// <summary>
		/// For all six settings, zero or TimeSpan.Zero is the default and is not serialized. The
		/// Default* constants are not used as defaults here.
		/// </summary>
		private int smallChangeMonth;
		private int smallChangeYear;
		private int largeChangeMonth;
		private int largeChangeYear;
		/// <summary>
		/// Declared with an explicit Zero initializer so that it matches ShouldSerializeSmallChange
		/// and ResetSmallChange.
		/// </summary>
		private TimeSpan smallChange = TimeSpan.Zero;
		private TimeSpan largeChange = TimeSpan.Zero;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// The constructor is internal, so instances are created only by the owning control and not
		/// directly by user code.
		/// </summary>
		internal HorizontalScrollSettings( )
		{
		}

		#endregion // Constructor

		#region Properties

			#region SmallChange

		/// <summary>
		/// Returns or sets the amount of time scrolled for a small change.
		/// </summary>
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription( "LD_HorizontalScrollSettings_SmallChange" )]
		[Editor( "Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeEditor, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
		[TypeConverter( "Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeConverter, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb" )]
		public TimeSpan SmallChange
		{
			get { return this.smallChange; }
			set
			{
				// Change notification fires only on a real change, so setting the same value again
				// raises nothing.
				if ( value != this.smallChange )
				{
					this.smallChange = value;
					this.NotifyPropChange( TimelineViewPropertyIds.SmallChange );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="SmallChange"/> differs from its default value.
		/// </summary>
		protected bool ShouldSerializeSmallChange( )
		{
			// Whether the value is written out depends only on comparison with zero; a negative
			// TimeSpan is also treated as non-default and is persisted.
			return this.smallChange != TimeSpan.Zero;
		}

		/// <summary>
		/// Resets the <see cref="SmallChange"/> to its default value.
		/// </summary>
		protected void ResetSmallChange( )
		{
			// Goes through the property setter so that a change notification is raised; Reset, by
			// contrast, writes the fields directly.
			this.SmallChange = TimeSpan.Zero;
		}

			#endregion // SmallChange

			#region LargeChange

		/// <summary>
		/// Returns or sets the amount of time scrolled for a large change.
		/// </summary>
		[LocalizedCategory( "LC_Behavior" )]
		[Editor( "Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeEditor, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
		[TypeConverter( "Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeConverter, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb" )]
		[LocalizedDescription( "LD_HorizontalScrollSettings_LargeChange" )]
		public TimeSpan LargeChange
		{
			get { return this.largeChange; }
			set
			{
				if ( value != this.largeChange )
				{
					this.largeChange = value;
					this.NotifyPropChange( TimelineViewPropertyIds.LargeChange );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="LargeChange"/> differs from its default value.
		/// </summary>
		protected bool ShouldSerializeLargeChange( )
		{
			return this.largeChange != TimeSpan.Zero;
		}

		/// <summary>
		/// Resets the <see cref="LargeChange"/> to its default value.
		/// </summary>
		protected void ResetLargeChange( )
		{
			this.LargeChange = TimeSpan.Zero;
		}

			#endregion // LargeChange

			#region SmallChangeMonth

		/// <summary>
		/// Returns or sets the number of months scrolled for a small change.
		/// </summary>
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription( "LD_HorizontalScrollSettings_SmallChangeMonth" )]
		public int SmallChangeMonth
		{
			get { return this.smallChangeMonth; }
			set
			{
				// No range check is applied; negative month counts are stored and serialized like
				// any other non-zero value.
				if ( value != this.smallChangeMonth )
				{
					this.smallChangeMonth = value;
					this.NotifyPropChange( TimelineViewPropertyIds.SmallChangeMonth );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="SmallChangeMonth"/> differs from its default value.
		/// </summary>
		protected bool ShouldSerializeSmallChangeMonth( )
		{
			return this.smallChangeMonth != 0;
		}

		/// <summary>
		/// Resets the <see cref="SmallChangeMonth"/> to its default value.
		/// </summary>
		protected void ResetSmallChangeMonth( )
		{
			this.SmallChangeMonth = 0;
		}

			#endregion // SmallChangeMonth

			#region LargeChangeMonth

		/// <summary>
		/// Returns or sets the number of months scrolled for a large change.
		/// </summary>
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription( "LD_HorizontalScrollSettings_LargeChangeMonth" )]
		public int LargeChangeMonth
		{
			get { return this.largeChangeMonth; }
			set
			{
				if ( value != this.largeChangeMonth )
				{
					this.largeChangeMonth = value;
					this.NotifyPropChange( TimelineViewPropertyIds.LargeChangeMonth );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="LargeChangeMonth"/> differs from its default value.
		/// </summary>
		protected bool ShouldSerializeLargeChangeMonth( )
		{
			return this.largeChangeMonth != 0;
		}

		/// <summary>
		/// Resets the <see cref="LargeChangeMonth"/> to its default value.
		/// </summary>
		protected void ResetLargeChangeMonth( )
		{
			this.LargeChangeMonth = 0;
		}

			#endregion // LargeChangeMonth

			#region SmallChangeYear

		/// <summary>
		/// Returns or sets the number of years scrolled for a small change.
		/// </summary>
		[LocalizedDescription( "LD_HorizontalScrollSettings_SmallChangeYear" )]
		[LocalizedCategory( "LC_Behavior" )]
		public int SmallChangeYear
		{
			get { return this.smallChangeYear; }
			set
			{
				if ( value != this.smallChangeYear )
				{
					this.smallChangeYear = value;
					this.NotifyPropChange( TimelineViewPropertyIds.SmallChangeYear );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="SmallChangeYear"/> differs from its default value.
		/// </summary>
		protected bool ShouldSerializeSmallChangeYear( )
		{
			return this.smallChangeYear != 0;
		}

		/// <summary>
		/// Resets the <see cref="SmallChangeYear"/> to its default value.
		/// </summary>
		protected void ResetSmallChangeYear( )
		{
			this.SmallChangeYear = 0;
		}

			#endregion // SmallChangeYear

			#region LargeChangeYear

		/// <summary>
		/// Returns or sets the number of years scrolled for a large change.
		/// </summary>
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription( "LD_HorizontalScrollSettings_LargeChangeYear" )]
		public int LargeChangeYear
		{
			get { return this.largeChangeYear; }
			set
			{
				if ( value != this.largeChangeYear )
				{
					this.largeChangeYear = value;
					this.NotifyPropChange( TimelineViewPropertyIds.LargeChangeYear );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="LargeChangeYear"/> differs from its default value.
		/// </summary>
		protected bool ShouldSerializeLargeChangeYear( )
		{
			return this.largeChangeYear != 0;
		}

		/// <summary>
		/// Resets the <see cref="LargeChangeYear"/> to its default value.
		/// </summary>
		protected void ResetLargeChangeYear( )
		{
			this.LargeChangeYear = 0;
		}

			#endregion // LargeChangeYear

		#endregion // Properties

		#region Methods

			#region ShouldSerialize

		/// <summary>
		/// Returns true if any property differs from its default value.
		/// </summary>
		public bool ShouldSerialize( )
		{
			// Also includes the Tag from the base, so a settings object with only a Tag set is
			// still persisted.
			return this.ShouldSerializeSmallChange( ) ||
				this.ShouldSerializeLargeChange( ) ||
				this.ShouldSerializeSmallChangeMonth( ) ||
				this.ShouldSerializeLargeChangeMonth( ) ||
				this.ShouldSerializeSmallChangeYear( ) ||
				this.ShouldSerializeLargeChangeYear( ) ||
				this.ShouldSerializeTag( );
		}

			#endregion // ShouldSerialize

			#region Reset

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public void Reset( )
		{
			// Writes the fields directly, bypassing the setters, so no per-property notifications
			// are sent.
			this.smallChange      = TimeSpan.Zero;
			this.largeChange      = TimeSpan.Zero;
			this.smallChangeMonth = 0;
			this.largeChangeMonth = 0;
			this.smallChangeYear  = 0;
			this.largeChangeYear  = 0;
			// Clears the Tag from the base so that ShouldSerialize returns false after a reset.
			this.tagValue         = null;

			// A single HorizontalScrollSettings notification replaces the six individual ones. It
			// is raised even when nothing actually changed.
			this.NotifyPropChange( TimelineViewPropertyIds.HorizontalScrollSettings );
		}

			#endregion // Reset

		#endregion // Methods
	}
}
