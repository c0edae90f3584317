using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	/// <summary>
	/// Represents a Date Selection Button found on <see cref="UltraCalendarCombo"/>.
	/// </summary>
	[TypeConverter( typeof( DateButton.DateButtonTypeConverter ) )]
	[Serializable()]
	public class DateButton : Infragistics.Shared.KeyedSubObjectBase, ISerializable
	{
		#region TypeConverter Classes

		/// <summary>
		/// A custom TypeConverter used for the DateButton class.
		/// </summary>
		public sealed class DateButtonTypeConverter : TypeConverter
		{
			/// <summary>
			/// Determines if the type converter supports converting to the specified destination type.
			/// </summary>
			/// <param name="context">The type descriptor context.</param>
			/// <param name="destinationType">The destination type.</param>
			/// <returns>A boolean indicating whether the destination type is supported.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				// return true for converting to the InstanceDescriptor
				if (destinationType == typeof(InstanceDescriptor))
					return true;
				
				// Any destination other than InstanceDescriptor falls through to the base
				// converter.
				return base.CanConvertTo (context, destinationType);
			}

			/// <summary>
			/// Converts the spec from one type to another.
			/// </summary>
			/// <param name="context">The type descriptor context.</param>
			/// <param name="culture">The culture info.</param>
			/// <param name="value">The value to convert.</param>
			/// <param name="destinationType">The type to which to convert the object.</param>
			/// <returns>The converted object.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				// The null check has to come before the InstanceDescriptor comparison so a null
				// destination fails with a clear argument error.
				if ( destinationType == null )
					throw new ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_28") );

				// convert to instance descriptor by extracting the constructor
				// that initializes the object with all properties specified
				if (destinationType == typeof(InstanceDescriptor) && value is DateButton)
				{
					DateButton db = (DateButton)value;
					// Only the parameterless constructor is described, so code serialization emits
					// just a "new DateButton()"; the remaining properties have to be persisted
					// separately through their ShouldSerialize methods.
					System.Reflection.ConstructorInfo ci = value.GetType().GetConstructor(	new Type[0] );

					// The third argument (false) marks the description as incomplete, which tells
					// the designer to keep serializing the individual properties after the
					// constructor call.
					if (ci != null) 
						return new InstanceDescriptor( ci, new object[0], false );
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}

		}

		#endregion //TypeConverter Classes

		#region Constants

		/// <summary>
		/// A null caption means "use the type's localized default". The Caption getter and
		/// ShouldSerializeCaption both depend on null being the sentinel.
		/// </summary>
		private static readonly string	captionDefault = null;
		/// <summary>
		/// DateTime.Today is read once, when the type is initialized. A process that runs past
		/// midnight keeps the earlier day as the default, so both ShouldSerializeDate and ResetDate
		/// compare against that stored value.
		/// </summary>
		private static readonly DateTime dateDefault = DateTime.Today;
		private static readonly string  toolTipDefault = string.Empty;

		private const DateButtonType	typeDefault = DateButtonType.Today;
		private const DateButtonAction  actionDefault = DateButtonAction.SelectDay;
		private const bool				visibleDefault = true;

		/// <summary>
		/// These names are the keys in the binary serialization stream. Renaming one breaks reading
		/// data that was saved with the old key.
		/// </summary>
		private const string		    serializeCaption    = "Caption";
		private const string		    serializeAction     = "Action";
		private const string		    serializeType       = "Type";
		private const string		    serializeDate       = "Date";
		private const string			serializeToolTip    = "ToolTip";
		private const string			serializeTag		= "Tag";
		private const string			serializeVisible    = "Visible";
		#endregion //Constants

		#region Member Variables

		private DateButtonType			type = typeDefault;
		private string					caption = captionDefault;
		private DateButtonAction		action = actionDefault;
		private DateTime				date = dateDefault;
		private string					toolTip = toolTipDefault;
		/// <summary>
		/// This is null for buttons made with the public parameterless constructor until a
		/// collection calls InitOwningControl.
		/// </summary>
		private	UltraMonthViewMultiBase monthViewControl;
		private	bool					visible = visibleDefault;

		#endregion //Member Variables

		#region Constructors

		/// <summary>
		/// Initializes a new instance of <see cref="DateButton"/>.
		/// </summary>
		public DateButton() : base() {}

		internal DateButton( string key, UltraMonthViewMultiBase owningControl, DateButtonType type ) : 
			base( key )
		{
			// The key-based constructors leave action, date, tooltip and visibility at their field
			// defaults.
			InitControlProps( owningControl, type, captionDefault );
		}

		internal DateButton( string key, UltraMonthViewMultiBase owningControl, DateButtonType type, string caption ) : 
			base( key )
		{
			InitControlProps( owningControl, type, caption );
		}

		internal DateButton( UltraMonthViewMultiBase owningControl, DateButtonType type )  : 
			base( ) 
		{
			InitControlProps( owningControl, type, captionDefault );
		}

		internal DateButton( UltraMonthViewMultiBase owningControl, DateButtonType type, string caption )  : 
			base( ) 
		{
			InitControlProps( owningControl, type, caption );
		}

		/// <summary>
		/// De-serialization constructor.
		/// </summary>
		/// <param name="info">The serialization info holding the stored values.</param>
		/// <param name="context">The streaming context.</param>
		protected DateButton( SerializationInfo info, StreamingContext context )
			: base( )
		{
			// Entries are matched by name rather than read in order, and unknown names are
			// ignored. Any property with no entry keeps its field default.
			SerializationInfoEnumerator siEnum = info.GetEnumerator();

			while ( siEnum.MoveNext() )
			{
				SerializationEntry entry = siEnum.Current;

				switch ( entry.Name )
				{
					case serializeCaption:
						this.caption = (string)Shared.Serialization.Utils.DeserializeProperty( entry,
							typeof( string ), this.caption );
						break;
					case serializeType:
						// The type entry is written as the enum itself, but the action entry is
						// written as an int; DeserializeProperty converts both back to the enum.
						this.type = (DateButtonType)Shared.Serialization.Utils.DeserializeProperty( entry,
							typeof( DateButtonType ), this.type );
						break;
					case serializeAction:
						this.action = (DateButtonAction)Shared.Serialization.Utils.DeserializeProperty( entry,
							typeof( DateButtonAction ), this.action );
						break;
					case serializeDate:
						this.date = (DateTime)Shared.Serialization.Utils.DeserializeProperty( entry,
							typeof( DateTime ), this.date );
						break;
					case serializeToolTip:
						this.toolTip = (string)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( string ), this.toolTip );
						break;
					case serializeTag:
						this.DeserializeTag( entry );
						break;
					case serializeVisible:
						this.visible = (bool)Shared.Serialization.Utils.DeserializeProperty( 
							entry, typeof( bool ), this.visible );
						break;
					case "Key":
						this.Key = (string)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( string ), this.Key );
						break;
				}
			}
		}

		#endregion //Constructors

		#region ISerializable.GetObjectData

		/// <summary>
		/// See <see cref="ISerializable.GetObjectData"/>
		/// </summary>
		/// <param name="info">The serialization info to populate.</param>
		/// <param name="context">The streaming context.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo	info,
			System.Runtime.Serialization.StreamingContext context)
		{   
			// Only properties that differ from their defaults are written, so a default-valued
			// button produces an almost empty entry set.
			if ( this.ShouldSerializeAction() )
				Shared.Serialization.Utils.SerializeProperty( info, serializeAction, (int)this.action );

			if ( this.ShouldSerializeType() )
				Shared.Serialization.Utils.SerializeProperty( info, serializeType, this.type );

			if ( this.ShouldSerializeCaption() )
				Shared.Serialization.Utils.SerializeProperty( info, serializeCaption, this.caption );

			if ( this.ShouldSerializeDate() )
				Shared.Serialization.Utils.SerializeProperty( info, serializeDate, this.date );

			this.SerializeTag( info );

			if ( this.ShouldSerializeToolTip() )
				Shared.Serialization.Utils.SerializeProperty( info, serializeToolTip, this.toolTip );

			if ( this.ShouldSerializeVisible() )
				Shared.Serialization.Utils.SerializeProperty( info, serializeVisible, this.Visible );

			if ( this.ShouldSerializeKey() )
				Shared.Serialization.Utils.SerializeProperty( info, "Key", this.Key );

			// Derived classes add their own members last, through the protected virtual overload.
			this.GetObjectData( info, context );
		}

		#endregion //ISerializable.GetObjectData

		#region InitControlProps

		private void InitControlProps( UltraMonthViewMultiBase owningControl, DateButtonType type, string caption )
		{
			// Only the internal constructors go through this check. InitOwningControl accepts
			// null, and IList.Remove passes null to detach a button.
			if ( owningControl == null )
				throw new ArgumentNullException();

			this.monthViewControl = owningControl;
			this.type = type;
			this.caption = caption;
		}

		#region InitOwningControl

		internal void InitOwningControl( UltraMonthViewMultiBase owningControl )
		{
			this.monthViewControl = owningControl;
		}

		#endregion //InitOwningControl

		#endregion //InitControlProps

		#region ShouldSerialize/Reset

		/// <summary>
		/// Determines whether the item should be serialized.
		/// </summary>
		/// <returns>Boolean indicating if the item is to be serialized</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			return true;
		}

		/// <summary>
		/// Resets this object's properties to their default settings.
		/// </summary>
		public void Reset()
		{
			// Each reset goes through the property setter, so every value that actually changes
			// raises its own property-change notification.
			this.ResetAction();
			this.ResetCaption();
			this.ResetDate();
			this.ResetTag();
			this.ResetToolTip();
			this.ResetVisible();
			// ResetType is called after ResetCaption, and the caption is then null. The displayed
			// caption therefore follows the reset type's default.
			this.ResetType();
			this.ResetKey();
		}

		#endregion ShouldSerialize/Reset

		#region DefaultCaption

		private string DefaultCaption(DateButtonType type)
		{
			switch( type )
			{
				case DateButtonType.Today:
				// Undefined values fall back to the Today caption rather than throwing.
				default:
					return Shared.SR.GetString("LDR_DateButton_DefCaption_Today");
				case DateButtonType.ActiveDay:
					return Shared.SR.GetString("LDR_DateButton_DefCaption_Active");
				case DateButtonType.MinDate:
					return Shared.SR.GetString("LDR_DateButton_DefCaption_Min");
				case DateButtonType.MaxDate:
					return Shared.SR.GetString("LDR_DateButton_DefCaption_Max");
				case DateButtonType.NullDate:
					return Shared.SR.GetString("LDR_DateButton_DefCaption_None");
				case DateButtonType.Custom:
					return Shared.SR.GetString("LDR_DateButton_DefCaption_Custom");
			}
		}
		#endregion //DefaultCaption

		#region Type

		/// <summary>
		/// Returns/sets the Type of Button.
		/// </summary>
		[ LocalizedDescription("LD_DateButton_P_Type") ]
		[ LocalizedCategory("LC_Behavior")]
		public DateButtonType Type
		{			
			get
			{
				return this.type;
			}

			set
			{
				if ( value != this.type )
				{
					// The value is validated only when it differs from the current one. An
					// undefined value throws ArgumentException instead of being stored.
					if ( !Enum.IsDefined( typeof(DateButtonType), value ) )
						throw new ArgumentException();

					this.type = value;
					this.NotifyPropChange( PropertyIds.DateButtonType );
				}
			}
		}

		/// <summary>
		/// Used by the designer to determine if this property should be persisted.
		/// </summary>
		/// <returns>True if the property differs from its default.</returns>
		protected bool ShouldSerializeType()
		{
			return this.type != typeDefault;
		}

		/// <summary>
		/// Resets the Type back to default.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetType()
		{
			this.Type = DateButtonType.Today;
		}

		#endregion //Type

		#region Action

		/// <summary>
		/// Returns/sets the Action taken when the Button is clicked.
		/// </summary>
		[ LocalizedDescription("LD_DateButton_P_Action") ]
		[ LocalizedCategory("LC_Behavior")]
		public DateButtonAction Action
		{
			get
			{
				return this.action;
			}

			set
			{
				if ( value != this.action )
				{
					if ( !Enum.IsDefined( typeof(DateButtonAction), value ) )
						throw new ArgumentException();

					this.action = value;
					this.NotifyPropChange( PropertyIds.DateButtonAction );
				}
			}
		}

		/// <summary>
		/// Used by the designer to determine if this property should be persisted.
		/// </summary>
		/// <returns>True if the property differs from its default.</returns>
		protected bool ShouldSerializeAction()
		{
			return this.action != actionDefault;
		}

		/// <summary>
		/// Resets the Action back to default.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAction()
		{
			this.Action = actionDefault;
		}

		#endregion //Action

		#region Caption

		/// <summary>
		/// Returns/sets the Caption of the Button.
		/// </summary>
		[ LocalizedDescription("LD_DateButton_P_Caption") ]
		[ Localizable( true ) ]
		[ LocalizedCategory("LC_Appearance")]
		public string Caption
		{
			get
			{
				// When the caption is null, the caption shown is always the type's default text.
				// Changing Type therefore changes the displayed caption unless one was set
				// explicitly.
				if( this.caption == captionDefault)
					return this.DefaultCaption( this.Type );
				
				return this.caption;
			}

			set
			{
				if ( this.caption != value )
				{
					this.caption = value;
					this.NotifyPropChange( PropertyIds.DateButtonCaption );
				}
			}
		}

		/// <summary>
		/// Used by the designer to determine if this property should be persisted.
		/// </summary>
		/// <returns>True if the property differs from its default.</returns>
		protected bool ShouldSerializeCaption()
		{
			// An explicit caption equal to the type's default text is not persisted. After a
			// reload it comes back as null, which shows the same text.
			return  this.caption != captionDefault &&
					this.caption != this.DefaultCaption( this.Type );
		}

		/// <summary>
		/// Resets the Caption back to default.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetCaption()
		{
			this.Caption = captionDefault;
		}

		#endregion //Caption
	
		#region Date

		/// <summary>
		/// Returns/sets the Custom Date assigned to the button.
		/// </summary>
		[ LocalizedDescription("LD_DateButton_P_Date") ]
		[ LocalizedCategory("LC_Data")]
		public DateTime Date
		{
			get
			{
				return this.date;
			}

			set
			{
				if ( this.date != value )
				{
					this.date = value;
					this.NotifyPropChange( PropertyIds.Date );
				}
			}
		}

		/// <summary>
		/// Used by the designer to determine if this property should be persisted.
		/// </summary>
		/// <returns>True if the property differs from its default.</returns>
		protected bool ShouldSerializeDate()
		{
			// The comparison includes the time of day. A date of today at 00:00 counts as default,
			// but any other time of day on the same date is persisted.
			return this.date != dateDefault;
		}

		/// <summary>
		/// Resets the Date back to default.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetDate()
		{
			this.Date = dateDefault;
		}

		#endregion //Date

		#region ToolTip

		/// <summary>
		/// Returns/sets the tooltip text that will be displayed for the Button.
		/// </summary>
		[ LocalizedDescription("LD_DateButton_P_ToolTip") ]
		[ LocalizedCategory("LC_Appearance") ]
		public string ToolTip
		{
			get
			{
				return this.toolTip;
			}

			set
			{
				if ( this.toolTip != value )
				{
					this.toolTip = value;
					this.NotifyPropChange( PropertyIds.ToolTip );
				}
			}
		}

		/// <summary>
		/// Used by the designer to determine if this property should be persisted.
		/// </summary>
		/// <returns>True if the property differs from its default.</returns>
		protected bool ShouldSerializeToolTip()
		{
			return 	this.toolTip != toolTipDefault;
		}

		/// <summary>
		/// Resets the tooltip to default (empty).
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetToolTip ()
		{
			this.ToolTip = toolTipDefault;
		}

		#endregion //ToolTip

		#region Visible

		/// <summary>
		/// Returns/sets the visibility of the button.
		/// </summary>
		[ LocalizedDescription("LD_DateButton_P_Visible") ]
		[ LocalizedCategory("LC_Appearance")]
		public bool Visible
		{
			get
			{
				return this.visible;
			}

			set
			{
                // Don't notify prop changes if the value hasn't changed.
                //
                if (value == this.visible)
                    return;

				this.visible = value;
				this.NotifyPropChange( PropertyIds.Visible );
			}
		}

		/// <summary>
		/// Used by the designer to determine if this property should be persisted.
		/// </summary>
		/// <returns>True if the property differs from its default.</returns>
		protected bool ShouldSerializeVisible()
		{
			// Only the non-default value, false, is persisted.
			return !this.visible;
		}

		/// <summary>
		/// Returns the Visible property to default (true).
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetVisible()
		{
			this.Visible = visibleDefault;
		}

		#endregion //Visible

		#region UIElement

		/// <summary>
		/// Returns the <see cref="DateButtonUIElement"/> for this item.
		/// </summary>
		public DateButtonUIElement UIElement
		{
			get
			{
				// This throws when no owning control is set. When the element tree holds no
				// element for this button, the result is null.
				UIElement element = this.monthViewControl.CalendarControlUIElement().GetDescendant( typeof(DateButtonUIElement), this );
				return element as DateButtonUIElement;
			}
		}

		#endregion //UIElement

		#region AccessibilityObject

		internal System.Windows.Forms.AccessibleObject AccessibilityObject
		{
			// This throws NullReferenceException if the button currently has no UI element.
			get { return this.UIElement.AccessibilityInstance; }
		}

		#endregion //AccessibilityObject

		#region MonthViewControl
		/// <summary>
		/// Returns the owning control.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public UltraMonthViewMultiBase OwningControl
		{
			get
			{
				return this.monthViewControl;
			}
		}
		#endregion //MonthViewControl

		#region Clone


		/// <summary>
		/// Returns the shallow clone of this object. 
		/// Invoking this method is same as invoking MemberwiseClone on the object.
		/// </summary>
		/// <returns>A shallow copy of this button.</returns>
		public DateButton Clone()
		{
			// The shallow copy still refers to the original owning control, so callers re-point it
			// with InitOwningControl.
			return (DateButton)this.MemberwiseClone();
		}

		#endregion Clone

		#region ToString

		/// <summary>
		/// Returns the string representation of this object.
		/// </summary>
		/// <returns>A string describing the button's type and action.</returns>
		public override string ToString()
		{
            return String.Format("DateButton Type={0}, Action={1}", this.Type, this.Action);
		}
		#endregion //ToString

		#region GetObjectData

		/// <summary>
		/// This function is called from the ISerializable.GetObjectData method. 
		/// The derived classes must implement this to serialize the members of the derived classes.
		/// </summary>
		/// <param name="info">The serialization info to populate.</param>
		/// <param name="context">The streaming context.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo	info,
			System.Runtime.Serialization.StreamingContext context)
		{
		}
		#endregion //GetObjectData
	}
}
