using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Data;
using System.Reflection;
using System.Security.Permissions;
using System.Diagnostics;                   // Debug.Assert.
using System.Windows.Forms;
using System.Text;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Printing;

namespace Infragistics.Win.UltraWinGanttView
{
	/// <summary>
	/// Specifies the settings for the GanttView legend.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// The LegendSettings class provides the following members for controlling legend behavior and appearance:</para>
	/// <list type="table">
	///	<item><description>Properties</description>	<description>Description</description></item>
	///	<item><description><see cref="Infragistics.Win.UltraWinGanttView.LegendSettings.Appearance"/></description>	<description>This property gets an object that allows access to properties that affect the color, pattern, and positioning of an element.</description></item>
	///	<item><description><see cref="Infragistics.Win.UltraWinGanttView.LegendSettings.DetailsAreaSettings"/></description>	<description>This property specifies the settings for the details area.</description></item>
	///	<item><description><see cref="Infragistics.Win.UltraWinGanttView.LegendSettings.DetailsAreaWidth"/></description>	<description>Specifies the ratio of the details area in relation to the width of the entire legend.</description></item>
	///	<item><description><see cref="Infragistics.Win.UltraWinGanttView.LegendSettings.KeyAreaSettings"/></description>	<description>This property specifies the settings for the key area.</description></item>
	///	<item><description><see cref="Infragistics.Win.UltraWinGanttView.LegendSettings.ShowLegend"/></description>	<description>Specifies when the legend is printed.</description></item>
	///	</list>
	/// <para class="note"><B>Note:</B> This class is not intended for standalone use and should only be used within the context
	/// of a UltraGanttViewPrintDocument.</para>
	/// </remarks>
	/// <seealso cref="Infragistics.Win.UltraWinGanttView.UltraGanttViewPrintDocument"/>
	/// <seealso cref="Infragistics.Win.UltraWinGanttView.DetailsAreaSettings"/>
	/// <seealso cref="Infragistics.Win.UltraWinGanttView.KeyAreaSettings"/>
	[Serializable()]
	public class LegendSettings : SubObjectBaseWithAppearanceManager
	{
		#region LegendSettings constructors and deserialization constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="LegendSettings"/> class.
		/// </summary>
		/// <param name="ultraGanttViewPrintDocument">The hosting UltraGanttViewPrintDocument.</param>
		/// <param name="appearances">The owner collection.</param>
		internal LegendSettings( UltraGanttViewPrintDocument ultraGanttViewPrintDocument, AppearancesCollection appearances )
			: base( appearances )
		{
			this.InitializePrintDocument( ultraGanttViewPrintDocument );
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info">Deserialization information.</param>
		/// <param name="context">Streaming context.</param>
		protected LegendSettings( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
			: base( info, context )
		{
			// Only the entries present in the stream are applied; properties written only when
			// they differ from their defaults keep their field initializer values when absent.
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "KeyAreaSettings":
						// Unhook the old instance before replacing it, so the discarded sub-object
						// no longer raises change notifications into this object.
						if ( null != this.keyAreaSettings )
							this.keyAreaSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

						// The current field value is passed as the fallback to the deserialization
						// helper.
						this.keyAreaSettings = (KeyAreaSettings)Utils.DeserializeProperty( entry, typeof( KeyAreaSettings ), this.keyAreaSettings );

						// The new instance is hooked so its property changes bubble up as a
						// KeyAreaSettings change.
						if ( null != this.keyAreaSettings )
							this.keyAreaSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

						break;
					case "DetailsAreaSettings":
						if ( null != this.detailsAreaSettings )
							this.detailsAreaSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

						this.detailsAreaSettings = (DetailsAreaSettings)Utils.DeserializeProperty( entry, typeof( DetailsAreaSettings ), this.detailsAreaSettings );

						// DetailsAreaSettings keeps a back reference to its owner that the
						// formatter does not restore, so it is re-attached here before the handler
						// is wired; without it GetFormattedText would return null because no print
						// document can be reached.
						this.detailsAreaSettings.InitializeLegendSettings( this );

						// This null check comes after the dereference on the line above, so a null
						// result from deserialization fails there first.
						if ( null != this.detailsAreaSettings )
							this.detailsAreaSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

						break;
					case "DetailsAreaWidth":
						this.detailsAreaWidth = (float)Utils.DeserializeProperty( entry, typeof( float ), this.detailsAreaWidth );
						break;
					case "ShowLegend":
						this.showLegend = (ShowLegend)Utils.DeserializeProperty( entry, typeof( ShowLegend ), this.showLegend );
						break;
				}
			}
		}

		#endregion LegendSettings constructors and deserialization constructor

		#region Utilities

		internal static string GetKeyText( KeyType keyType )
		{
			// Builds a resource key from the enum name, for example Milestone gives
			// UltraGanttViewPrintDocument_Legend_Key_Milestone; renaming a KeyType member requires
			// a matching resource entry.
			return SR.GetString( string.Format( "UltraGanttViewPrintDocument_Legend_Key_{0}", keyType.ToString() ) );
		}

		#endregion Utilities

		#region LegendSettings Properties and Methods

		#region Appearance

		/// <summary>
		/// Accesses the <see cref="Infragistics.Win.AppearanceBase"/> associated with this element
		/// </summary>
		[LocalizedDescriptionAttribute( "LD_LegendSettings_P_Appearance" )]
		[LocalizedCategoryAttribute( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase Appearance
		{
			get
			{
				return this.AppearanceManager.GetAppearance( (int)LegendSettingsPropertyIds.Appearance );
			}
			set
			{
				this.AppearanceManager.SetAppearance( (int)LegendSettingsPropertyIds.Appearance, value );
			}
		}


		/// <summary>
		/// Returns true if appearance object has any properties set.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearance
		{
			get
			{
				return this.AppearanceManager.HasAppearance( (int)LegendSettingsPropertyIds.Appearance );
			}
		}


		/// <summary>
		/// Returns true if object needs to be seriaized.
		/// </summary>
		protected internal bool ShouldSerializeAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance( (int)LegendSettingsPropertyIds.Appearance );
		}


		/// <summary>
		/// Resets the property back to its default value. 
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance()
		{
			this.AppearanceManager.ResetAppearance( (int)LegendSettingsPropertyIds.Appearance );
		}

		#endregion Appearance


		#region DetailsAreaSettings

		private DetailsAreaSettings detailsAreaSettings;

		/// <summary>
		/// Gets the settings of the details area of the legend .
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescriptionAttribute( "LD_UltraGanttViewPrintDocument_P_DetailsAreaSettings" )]
		[LocalizedCategoryAttribute( "LC_Behavior" )]
		[TypeConverter( typeof( ExpandableObjectConverter ) )]
		public DetailsAreaSettings DetailsAreaSettings
		{
			get
			{
				// Created on first access so untouched settings stay null, which lets
				// ShouldSerializeDetailsAreaSettings return false without allocating.
				if ( null == this.detailsAreaSettings )
				{
					// Passes this object as owner so the new details area can reach the print
					// document for token formatting.
					this.detailsAreaSettings = new DetailsAreaSettings( this, null );

					this.detailsAreaSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.detailsAreaSettings;
			}
		}


		/// <summary>
		/// Returns true if object needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeDetailsAreaSettings()
		{
			return ( null != this.detailsAreaSettings && this.detailsAreaSettings.ShouldSerialize() );
		}


		/// <summary>
		/// Resets the property back to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDetailsAreaSettings()
		{
			// A details area that was never created is already at its defaults, so there is
			// nothing to reset.
			if ( null != this.detailsAreaSettings )
				this.detailsAreaSettings.Reset();
		}


		internal bool HasDetailsAreaSettings
		{
			get
			{
				return this.ShouldSerializeDetailsAreaSettings();
			}
		}

		#endregion DetailsAreaSettings

		#region KeyAreaSettings

		private KeyAreaSettings keyAreaSettings;

		/// <summary>
		/// Gets the settings that define the key area of the legend.
		/// </summary>
		[LocalizedDescriptionAttribute( "LD_LegendSettings_P_KeyAreaSettings" )]
		[LocalizedCategoryAttribute( "LC_Behavior" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[TypeConverter( typeof( ExpandableObjectConverter ) )]
		public KeyAreaSettings KeyAreaSettings
		{
			get
			{
				// Created on first access, so ShouldSerializeKeyAreaSettings and
				// ResetKeyAreaSettings treat a never-read key area as default.
				if ( null == this.keyAreaSettings )
				{
					this.keyAreaSettings = new KeyAreaSettings( null );

					this.keyAreaSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.keyAreaSettings;
			}
		}


		/// <summary>
		/// Returns true if object needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeKeyAreaSettings()
		{
			return ( null != this.keyAreaSettings && this.keyAreaSettings.ShouldSerialize() );
		}


		/// <summary>
		/// Resets the property back to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetKeyAreaSettings()
		{
			if ( null != this.keyAreaSettings )
				this.keyAreaSettings.Reset();
		}


		internal bool HasKeyAreaSettings
		{
			get
			{
				return this.ShouldSerializeKeyAreaSettings();
			}
		}

		#endregion KeyAreaSettings

		#region ShowLegend

		private const ShowLegend DEFAULT_ShowLegend = ShowLegend.OnEveryPage;
		private ShowLegend showLegend = ShowLegend.OnEveryPage;

		/// <summary>
		/// Gets/sets how often the Legend is printed.
		/// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinGanttView.ShowLegend"/>
		[LocalizedDescription( "LD_LegendSettings_P_ShowLegend" )]
		[LocalizedCategory( "LC_Behaviour" )]
		public ShowLegend ShowLegend
		{
			get
			{
				return this.showLegend;
			}

			set
			{
				// Assigning the current value returns early, so no validation and no notification
				// occur.
				if ( this.showLegend == value )
					return;

				// The debug assert flags an undefined value in debug builds; the validation call
				// that follows applies in all builds.
				Debug.Assert(
					Enum.IsDefined( typeof( ShowLegend ), value ),
					string.Concat( "Enumerator Not Found. (", value, ")" ) );

				Internal.GanttViewUtilities.ValidateEnum( "ShowLegend", typeof( ShowLegend ), value );

				this.showLegend = value;

				this.NotifyPropChange( LegendSettingsPropertyIds.ShowLegend );
			}
		}


		/// <summary>
		/// Returns true if object needs to be serialized.
		/// </summary>
        protected internal bool ShouldSerializeShowLegend()
        {
			// Must stay in step with DEFAULT_ShowLegend and the field initializer; the literal is
			// repeated here and in ResetShowLegend.
			return ( this.showLegend != ShowLegend.OnEveryPage );
        }


		/// <summary>
		/// Resets the property back to its default value.
		/// </summary>
        public void ResetShowLegend()
        {
			this.ShowLegend = ShowLegend.OnEveryPage;
        }

		#endregion ShowLegend

		#region DetailAreaWidth

		private const float DEFAULT_DetailsAreaWidth = 2.0f;
		private float detailsAreaWidth = 2.0f;


		/// <summary>
		/// Gets/sets the how thick the DetailsArea is in the printed Gantt View image on each page.
		/// Expressed as a ratio of the details area and the width of the entire legend.
		/// </summary>
		[LocalizedDescription( "LD_LegendSettings_P_DetailAreaWidth" )]
		[LocalizedCategory( "LC_Behaviour" )]
		public float DetailsAreaWidth
		{
			get
			{
				return this.detailsAreaWidth;
			}

			set
			{
				// An equal value returns before range checking, so reassigning the current width
				// never throws.
				if ( this.detailsAreaWidth == value )
					return;

				// Accepted range is 0 to 5 inclusive; values outside throw and leave the current
				// width unchanged. The comparison is exact, so a NaN passes both tests and is
				// stored.
				if ( value < 0.0f || value > 5.0f )
				{
					throw new ArgumentOutOfRangeException( "DetailAreaWidth", "DetailAreaWidth may not be less than 0 or greater than 5." );
				}

				this.detailsAreaWidth = value;

				this.NotifyPropChange( LegendSettingsPropertyIds.DetailsAreaWidth );
			}
		}


		/// <summary>
		/// Returns true if object needs to be serialized.
		/// </summary>
        protected internal bool ShouldSerializeDetailsAreaWidth()
        {
			// Exact float comparison with the 2.0 default; any other stored value, however close,
			// is serialized.
			return ( this.detailsAreaWidth != 2.0f );
        }


		/// <summary>
		/// Resets the property back to its default value.
		/// </summary>
        public void ResetDetailsAreaWidth()
        {
            // Goes through the setter so listeners are notified when the width actually changes.
            DetailsAreaWidth = 2.0f;
        }

		#endregion DetailAreaWidth

		#region UltraGanttViewPrintDocument

		private UltraGanttViewPrintDocument ultraGanttViewPrintDocument;

		internal void InitializePrintDocument( UltraGanttViewPrintDocument ultraGanttViewPrintDocument )
		{
			this.ultraGanttViewPrintDocument = ultraGanttViewPrintDocument;
		}

		internal UltraGanttViewPrintDocument UltraGanttViewPrintDocument
		{
			get
			{
				return this.ultraGanttViewPrintDocument;
			}
		}

		#endregion UltraGanttViewPrintDocument

		#endregion LegendSettings Properties and Methods

		#region Overrides

		#region GetObjectData

		/// <summary>
		/// Used when serializing an object implementing ISerializable.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		protected override void GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			// The base writes its own state first, then each property is written only when it
			// differs from its default, matching the keys read back by the deserialization
			// constructor.
			base.GetObjectData( info, context );

			if ( this.ShouldSerializeKeyAreaSettings() )
				Utils.SerializeProperty( info, "KeyAreaSettings", this.keyAreaSettings );

			if ( this.ShouldSerializeDetailsAreaSettings() )
				Utils.SerializeProperty( info, "DetailsAreaSettings", this.detailsAreaSettings );

			if ( this.ShouldSerializeDetailsAreaWidth() )
				Utils.SerializeProperty( info, "DetailsAreaWidth", this.detailsAreaWidth );

			if ( this.ShouldSerializeShowLegend() )
				Utils.SerializeProperty( info, "ShowLegend", this.showLegend );
		}

		#endregion GetObjectData

		#region AppearanceManagerPropId

		/// <summary>
		/// Array of appearance categories managed by this appearance manager.
		/// </summary>
		#pragma warning disable 108
        protected override System.Enum[] AppearanceManagerPropIds
		#pragma warning restore 108
        {
            get
            { 
                // A new array is returned on each access; it lists the single appearance category
                // this object manages.
                return new Enum[] 
                { 
                    LegendSettingsPropertyIds.Appearance
                };
            }
        }

		#endregion AppearanceManagerPropId

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a SubObjectBase's property has changed
		/// </summary>
		/// <param name="propChange"></param>
		#pragma warning disable 108
        protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		#pragma warning restore 108
		{
			// Changes from the sub-objects are re-raised under this object's own ids so listeners
			// can tell which area changed; the original change is passed along as the inner
			// change.
			if ( propChange.Source is DetailsAreaSettings )
			{
				NotifyPropChange( LegendSettingsPropertyIds.DetailsAreaSettings, propChange );
				return;
			}

			if ( propChange.Source is KeyAreaSettings )
			{
				NotifyPropChange( LegendSettingsPropertyIds.KeyAreaSettings, propChange );
				return;
			}

			// Any other source, such as an appearance, is left to the base handling.
			base.OnSubObjectPropChanged( propChange );
		}

		#endregion OnSubObjectPropChanged

		#region Reset

		/// <summary>
		/// Resets this instance of LegendSettings.
		/// </summary>
		public override void Reset()
		{
			// The base reset runs first, then each sub-object and property is reset; sub-objects
			// never created stay null.
			base.Reset();

			this.ResetDetailsAreaSettings();
			this.ResetKeyAreaSettings();
			this.ResetShowLegend();
			this.ResetDetailsAreaWidth();
		}

		#endregion Reset

		#region ShouldSerialize

		/// <summary>
		/// Returns true a serializable property has been modified.
		/// </summary>
		/// <returns>Returns true a serializable property has been modified; otherwise false.</returns>
		public override bool ShouldSerialize()
		{
			// Short-circuits at the first property that differs from its default.
			return base.ShouldSerialize()
					|| this.ShouldSerializeDetailsAreaSettings()
					|| this.ShouldSerializeKeyAreaSettings()
					|| this.ShouldSerializeShowLegend()
					|| this.ShouldSerializeDetailsAreaWidth();
		}

		#endregion ShouldSerialize

		#endregion Overrides

		#region KeyType Enum

		internal enum KeyType
		{
			Task,
			Progress,
			Milestone,
			Summary,
			Deadline,
		}

		#endregion KeyType Enum

		#region Key Types Static Field

		/// <summary>
		/// Holds every KeyType in declaration order, so adding a member to the enum adds it here
		/// without other changes.
		/// </summary>
		internal static KeyType[] KeyTypes = (KeyType[])Enum.GetValues( typeof( KeyType ) );

		#endregion Key Types Static Field
	}

	#region DetailsAreaSettings Class

	/// <summary>
	/// Specifies the settings for the details area in the legend.
	/// </summary>
	[Serializable()]
	public class DetailsAreaSettings : SubObjectBaseWithAppearanceManager
	{
		#region DetailsAreaSettings Constructor and Deserialization Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="DetailsAreaSettings"/> class.
		/// </summary>
		/// <param name="legendSettings"></param>
		/// <param name="appearances">The owner collection.</param>
		internal DetailsAreaSettings( LegendSettings legendSettings, AppearancesCollection appearances )
			: base( appearances )
		{
			this.InitializeLegendSettings( legendSettings );
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info">Deserialization information.</param>
		/// <param name="context">Streaming context.</param>
		protected DetailsAreaSettings( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
			: base( info, context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "TextLeft":
						this.textLeft = (string)Utils.DeserializeProperty( entry, typeof( string ), this.textLeft );
						break;
					case "TextCenter":
						this.textCenter = (string)Utils.DeserializeProperty( entry, typeof( string ), this.textCenter );
						break;
					case "TextRight":
						this.textRight = (string)Utils.DeserializeProperty( entry, typeof( string ), this.textRight );
						break;
				}
			}
		}

		#endregion DetailsAreaSettings Constructor and Deserialization Constructor

		#region DetailsAreaSettings Properties and Methods

		#region Appearance

		/// <summary>
		/// Accesses the <see cref="Infragistics.Win.AppearanceBase"/> associated with this element
		/// </summary>
		[LocalizedDescription( "LD_DetailsAreaSettings_P_Appearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase Appearance
		{
			get
			{
				return this.AppearanceManager.GetAppearance( (int)DetailsAreaSettingsPropertyIds.Appearance );
			}
			set
			{
				this.AppearanceManager.SetAppearance( (int)DetailsAreaSettingsPropertyIds.Appearance, value );
			}
		}


		/// <summary>
		/// Returns true if appearance object has any properties set.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearance
		{
			get
			{
				return this.AppearanceManager.HasAppearance( (int)DetailsAreaSettingsPropertyIds.Appearance );
			}
		}


		/// <summary>
		/// Returns true if object needs to be seriaized.
		/// </summary>
		protected internal bool ShouldSerializeAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance( (int)DetailsAreaSettingsPropertyIds.Appearance );
		}


		/// <summary>
		/// Resets the property back to its default value. 
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance()
		{
			this.AppearanceManager.ResetAppearance( (int)DetailsAreaSettingsPropertyIds.Appearance );
		}

		#endregion Appearance

		#region TextLeft

		/// <summary>
		/// Built once per process from a localized format string with the vertical and horizontal
		/// page number tokens filled in, so the default text carries tokens that are later replaced
		/// per page by GetFormattedDetailsString.
		/// </summary>
		private static readonly string DEFAULT_TEXTLEFT = string.Format( SR.GetString( "DetailsArea_Default_TextLeft" ), UltraGanttViewPrintDocument.VerticalPageNumberToken, UltraGanttViewPrintDocument.HorizontalPageNumberToken );
		private string textLeft = DetailsAreaSettings.DEFAULT_TEXTLEFT;

		/// <summary>
		/// Gets/sets the text that is displayed at the left portion of the details area of the legend.
		/// </summary>
		[DefaultValue( null )]
		[LocalizedDescription( "LD_DetailsAreaSettings_P_TextLeft" )]
		[LocalizedCategory( "LC_Appearance" )]
		[Editor( typeof( Infragistics.Win.Design.MultiLineTextEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public string TextLeft
		{
			get
			{
				return this.textLeft;
			}

			set
			{
				if ( value == this.textLeft )
					return;

				this.textLeft = value;

				// The change notification uses an id from UltraPrintDocumentPropertyIds rather
				// than DetailsAreaSettingsPropertyIds; listeners see that id for left text
				// changes.
				this.NotifyPropChange( UltraPrintDocumentPropertyIds.CellReferenceCiteTexes );
			}
		}


		/// <summary>
		/// Returns true if object needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeTextLeft()
        {
			// Compared against the formatted default rather than null, so an unchanged left text
			// is not serialized; a null or empty TextLeft differs from the default and is written.
			return ( string.Compare( this.textLeft, DetailsAreaSettings.DEFAULT_TEXTLEFT ) != 0 );
        }


		/// <summary>
		/// Resets the property back to its default value.
		/// </summary>
		public void ResetTextLeft()
		{
			this.TextLeft = DetailsAreaSettings.DEFAULT_TEXTLEFT;
		}


		private bool HasTextLeft
		{
			get
			{
				return null != this.textLeft && this.textLeft.Length > 0;
			}
		}

		#endregion TextLeft

		#region TextCenter

		private string textCenter;

		/// <summary>
		/// Gets/sets the text that is displayed at the center of the details area of the legend.
		/// </summary>
		[DefaultValue( null )]
		[LocalizedDescription( "LD_DetailsAreaSettings_P_TextCenter" )]
		[LocalizedCategory( "LC_Appearance" )]
		[Editor( typeof( Infragistics.Win.Design.MultiLineTextEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public string TextCenter
		{
			get
			{
				return this.textCenter;
			}

			set
			{
				if ( value == this.textCenter )
					return;

				this.textCenter = value;

				// Center text changes are reported with the Header id of
				// UltraPrintDocumentPropertyIds.
				this.NotifyPropChange( UltraPrintDocumentPropertyIds.Header );
			}
		}


		/// <summary>
		/// Returns true if object needs to be serialized.
		/// </summary>
        protected internal bool ShouldSerializeTextCenter()
        {
			// The default for center text is null, so both null and empty count as default and are
			// not serialized.
			return ( string.IsNullOrEmpty( this.textCenter ) == false );
        }


		/// <summary>
		/// Resets the property back to its default value.
		/// </summary>
        public void ResetTextCenter()
        {
            this.TextCenter = null;
        }


		private bool HasTextCenter
		{
			get
			{
				return null != this.textCenter && this.textCenter.Length > 0;
			}
		}
		
		#endregion TextCenter

		#region TextRight

		private string textRight;

		/// <summary>
		/// Gets/Sets the text that is displayed at the right portion of the details area of the legend. 
		/// </summary>
		[DefaultValue( null )]
		[LocalizedDescription( "LD_DetailsAreaSettings_P_TextRight" )]
		[LocalizedCategory( "LC_Appearance" )]
		[Editor( typeof( Infragistics.Win.Design.MultiLineTextEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public string TextRight
		{
			get
			{
				return this.textRight;
			}

			set
			{
				if ( value == this.textRight )
					return;

				this.textRight = value;

				// Right text changes are reported with the Footer id of
				// UltraPrintDocumentPropertyIds.
				this.NotifyPropChange( UltraPrintDocumentPropertyIds.Footer );
			}
		}


		/// <summary>
		/// Returns true if object needs to be serialized.
		/// </summary>
        protected internal bool ShouldSerializeTextRight()
        {
			// As with the center text, null and empty are treated as the default.
			return ( string.IsNullOrEmpty( this.textRight ) == false );
        }


		/// <summary>
		/// Resets the property back to its default value.
		/// </summary>
        public void ResetTextRight()
        {
            this.TextRight = null;
        }


		private bool HasTextRight
		{
			get
			{
				return null != this.textRight && this.textRight.Length > 0;
			}
		}

		#endregion TextRight

		#region HasText

		private bool HasText
		{
			get
			{
				return this.HasTextLeft
						|| this.HasTextCenter
						|| this.HasTextRight;
			}
		}

		#endregion HasText

		#region HeaderFooterPageSection

		private Infragistics.Win.Printing.HeaderFooterPageSection headerFooterPageSection;

		/// <summary>
		/// Created lazily on first use and reused; it returns null while no owning LegendSettings
		/// has been attached.
		/// </summary>
		private Infragistics.Win.Printing.HeaderFooterPageSection HeaderFooterPageSection
		{
			get
			{
				if ( null == this.headerFooterPageSection )
				{
					if ( null == this.legendSettings )
						return null;

					// The page section is built against the owner's print document, so it is
					// cached only after an owner is known.
					this.headerFooterPageSection = new Infragistics.Win.Printing.HeaderFooterPageSection( this.legendSettings.UltraGanttViewPrintDocument, true );
				}

				return this.headerFooterPageSection;
			}
		}

		#endregion HeaderFooterPageSection

		#region UltraGanttViewPrintDocument

		private UltraGanttViewPrintDocument UltraGanttViewPrintDocument
		{
			get
			{
				if ( null == this.legendSettings )
					return null;

				return this.legendSettings.UltraGanttViewPrintDocument;
			}
		}

		#endregion UltraGanttViewPrintDocument

		#region Utilities

		internal string GetFormattedTextLeft()
		{
			return this.GetFormattedText( this.textLeft );
		}

		internal string GetFormattedTextCenter()
		{
			return this.GetFormattedText( this.textCenter );
		}

		internal string GetFormattedTextRight()
		{
			return this.GetFormattedText( this.textRight );
		}

		/// <summary>
		/// Returns null when there is no owner or print document; otherwise the print document
		/// expands the tokens in the text, which may itself be null, for the current page section.
		/// </summary>
		internal string GetFormattedText( string original )
		{
			UltraGanttViewPrintDocument ultraGanttViewPrintDocument = this.UltraGanttViewPrintDocument;
			if ( null == ultraGanttViewPrintDocument )
				return null;
			
			return ultraGanttViewPrintDocument.GetFormattedDetailsString( this.HeaderFooterPageSection, original );
		}

		#endregion Utilities

		#region LegendSettings

		private LegendSettings legendSettings;

		internal void InitializeLegendSettings( LegendSettings legendSettings )
		{
			// Clearing the cached page section forces it to be rebuilt against the new owner's
			// print document on next use.
			this.headerFooterPageSection = null;
			this.legendSettings = legendSettings;
		}

		#endregion LegendSettings

		#endregion DetailsAreaSettings Properties and Methods

		#region Overrides

		#region AppearanceManagerPropId

		/// <summary>
		/// Array of appearance categories managed by this appearance manager.
		/// </summary>
		#pragma warning disable 108
        protected override System.Enum[] AppearanceManagerPropIds
		#pragma warning restore 108
        {
            get
            { 
                return new Enum[] 
                { 
                    DetailsAreaSettingsPropertyIds.Appearance
                };
            }
        }

		#endregion AppearanceManagerPropId

		#region GetObjectData

		/// <summary>
		/// Used when serializing an object implementing ISerializable.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		protected override void GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			base.GetObjectData( info, context );

			if ( this.ShouldSerializeTextLeft() )
				Utils.SerializeProperty( info, "TextLeft", this.textLeft );

			if ( this.ShouldSerializeTextCenter() )
				Utils.SerializeProperty( info, "TextCenter", this.textCenter );

			if ( this.ShouldSerializeTextRight() )
				Utils.SerializeProperty( info, "TextRight", this.textRight );
		}

		#endregion GetObjectData

		#region Reset

		/// <summary>
		/// Resets this instance of DetailsAreaSettings.
		/// </summary>
		public override void Reset()
		{
			// The texts are reset before the base reset; each reset goes through the setter, so a
			// change notification is raised only for text that actually differed.
			this.ResetTextLeft();
			this.ResetTextCenter();
			this.ResetTextRight();

			base.Reset();
		}

		#endregion Reset

		#region ShouldSerialize

		/// <summary>
		/// Determines if any of the properties have changed from their default value to warrant serialization.
		/// </summary>
		/// <returns>Returns true a serializable property has been modified; otherwise false.</returns>
		public override bool ShouldSerialize()
		{
			return base.ShouldSerialize()
					|| this.ShouldSerializeTextLeft()
					|| this.ShouldSerializeTextCenter()
					|| this.ShouldSerializeTextRight();
		}

		#endregion ShouldSerialize

		#endregion Overrides
	}

	#endregion DetailsAreaSettings Class

	#region KeyAreaSettings Class

	/// <summary>
	/// Specifies the settings for the key area of the legend.
	/// </summary>
	[Serializable()]
	public class KeyAreaSettings : SubObjectBaseWithAppearanceManager
	{
		/// <summary>
		/// Margins are converted from a tenth of an inch to pixels once, when the class is first
		/// used.
		/// </summary>
		internal static readonly int leftRightMargin = DrawUtility.InchesToPixels( 0.1f, true );
		internal static readonly int topBottomMargin = DrawUtility.InchesToPixels( 0.1f, true );

		#region KeyAreaSettings Constructor and Deserialization Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="KeyAreaSettings"/> class
		/// </summary>
		/// <param name="appearances">The owner collection.</param>
		internal KeyAreaSettings( AppearancesCollection appearances )
			: base( appearances )
		{
		}


		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info">Deserialization information.</param>
		/// <param name="context">Streaming context.</param>
		protected KeyAreaSettings( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
			: base( info, context )
		{
		}

		#endregion KeyAreaSettings Constructor and Deserialization Constructor

		#region KeyAreaSettings Properties and Methods

		#region Appearance

		/// <summary>
		/// Accesses the <see cref="Infragistics.Win.AppearanceBase"/> associated with this element
		/// </summary>
		[LocalizedDescription( "LD_KeyAreaSettings_P_Appearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase Appearance
		{
			get
			{
				return this.AppearanceManager.GetAppearance( (int)KeyAreaSettingsPropertyIds.Appearance );
			}
			set
			{
				this.AppearanceManager.SetAppearance( (int)KeyAreaSettingsPropertyIds.Appearance, value );
			}
		}


		/// <summary>
		/// Returns true if appearance object has any properties set.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearance
		{
			get
			{
				return this.AppearanceManager.HasAppearance( (int)KeyAreaSettingsPropertyIds.Appearance );
			}
		}


		/// <summary>
		/// Returns true if object needs to be seriaized.
		/// </summary>
		protected internal bool ShouldSerializeAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance( (int)KeyAreaSettingsPropertyIds.Appearance );
		}


		/// <summary>
		/// Resets the property back to its default value. 
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance()
		{
			this.AppearanceManager.ResetAppearance( (int)KeyAreaSettingsPropertyIds.Appearance );
		}

		#endregion Appearance

		#endregion KeyAreaSettings Properties and Methods

		#region Overrides

		#region AppearanceManagerPropId

		/// <summary>
		/// Array of appearance categories managed by this appearance manager.
		/// </summary>
		#pragma warning disable 108
        protected override System.Enum[] AppearanceManagerPropIds
		#pragma warning restore 108
		{
			// Only the appearance is managed; this class has no other serialized state, so Reset
			// and ShouldSerialize defer entirely to the base.
			get { return new Enum[] { KeyAreaSettingsPropertyIds.Appearance }; }
		}

		#endregion AppearanceManagerPropId

		#region Reset

		/// <summary>
		/// Resets this instance of KeyAreaSettings.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
		}

		#endregion Reset

		#region ShouldSerialize

		/// <summary>
		/// Returns true a serializable property has been modified.
		/// </summary>
		/// <returns>Returns true a serializable property has been modified; otherwise false.</returns>
		public override bool ShouldSerialize()
		{
			return base.ShouldSerialize();
		}

		#endregion ShouldSerialize

		#endregion Overrides
	}

	#endregion KeyAreaSettings Class
}
