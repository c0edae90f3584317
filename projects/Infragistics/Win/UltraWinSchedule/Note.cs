using System;
using System.IO;
using System.Globalization;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

using System.Reflection;
using System.Resources;
using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization.Formatters.Binary;

using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule.Serialization;


namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents a scheduler note for the Scheduler control
	/// </summary>
	/// <remarks>
	/// <para class="body">This class encapsulates a note object which is associated with a specific day, similar to a 
	/// post-it note. Notes are a category of activities. Notes maintain description of the note.</para>
	/// <para class="body">For information on how to add notes to an UltraCalendarInfo object, see the <see cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo.Notes"/> 
	/// in the help documentation.</para>
	/// </remarks>
	/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraCalendarInfo.Notes"/>
	/// <seealso cref="Infragistics.Win.UltraWinSchedule.Task"/>
	/// <seealso cref="Infragistics.Win.UltraWinSchedule.Appointment"/>
	[Serializable, TypeConverter(typeof(Note.NoteTypeConverter))]
	public class Note : 
		ActivityBase,
		ISerializable,
		ISelectableItem,
		IEditableActivity,
		ICloneable,
		IDeserializationCallback,
		IDataBoundItem,
		IActivity
	{
		#region Static members and constants

		/// <summary>
		/// Returns a Note object by deserializing binary data from a stream.
		/// </summary>
		/// <param name="stream">Stream to read the note from</param>
		public static Note FromBinary(Stream stream)
		{
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			binaryFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
			binaryFormatter.Binder = new Serialization.Binder();

			try
			{
				return binaryFormatter.Deserialize(stream) as Note;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Returns a Note object by deserializing XML data from a stream.
		/// </summary>
		/// <param name="stream">Stream containing XML data.</param>
		public static Note FromXML(Stream stream)
		{
			SoapFormatter soapFormatter = new SoapFormatter();
			soapFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
			soapFormatter.Binder = new Serialization.Binder();

			try
			{
				return soapFormatter.Deserialize(stream) as Note;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Returns a Note object from the specified byte array
		/// </summary>
		/// <param name="bytes">Binary data to load the note from.</param>
		public static Note FromBytes(byte[] bytes)
		{
			MemoryStream stream = new MemoryStream(bytes);
			try
			{
				return Note.FromBinary(stream);
			}
			catch
			{
				return null;
			}
			finally
			{
				stream.Close();
			}
		}

		private static DateTime							dateDefault				= DateTime.Today;
		private static string							descriptionDefault		= String.Empty;

		private static readonly bool					lockedDefault			= false;
		internal static readonly int					EDIT_MODE_RECT_WIDTH	= 200;
		internal static readonly int					EDIT_MODE_RECT_HEIGHT	= 100;
		internal static readonly int					MAX_TOOLTIPTEXT_LENGTH	= 1024;
		private static readonly bool					visibleDefault			= true;
		private const string				serializeAppearance		= "Appearance";
		private const string				serializeTag			= "Tag";
		private const string				serializeDescription	= "Description";
		private const string				serializeLocked			= "Locked";
		private const string				serializeVisible		= "Visible";
		private const string				serializeDay			= "Date";

		#endregion Static members and constants	

		#region Private Members

		private UltraCalendarInfo			owningCalendarInfo;
		private DateTime					date					= dateDefault;
		private AppearanceHolder			appearanceHolder;
		private Day							day;
		private string						description				= descriptionDefault;
		private bool						locked					= Note.lockedDefault;
		private bool						visible					= Note.visibleDefault;
		private UltraScheduleControlBase	editModeControl			= null;
		private object						editorContext			= null;
		private string						ownerKey				= null;
		private Owner						owner					= null;
		private int							ownersCollectionVersion	= 0;
		private int							bindingListIndex		= -1;
		private object						bindingListObject		= null;
		private NotePropIds					bindingDirtyProps		= NotePropIds.All;
		private bool						isBeingRemoved			= false;
		private object						dataKey					= null;

		// Used to avoid raising exceptions against the user if they didn't use a
		// required property on a data bound note. Basically, it ignores data errors
		// if the note was created with the AllProperites member.
		private bool usedAllProperties = false;

		private int originalIndex = -1;

		// used to avoid recusive calls to boundpropertyget
		private bool isInBoundPropertyGet = false;

		#endregion Private Members

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Note"/> class using the given date.
		/// </summary>
		public Note( DateTime date) : base()
		{
			this.date = date.Date;
		}

		internal Note(UltraCalendarInfo owningCalendarInfo, DateTime date) : base()
		{
			this.owningCalendarInfo = owningCalendarInfo;
			this.date = UltraCalendarInfo.RemoveTime(date);
		}

		internal Note(UltraCalendarInfo owningCalendarInfo, DateTime date, string description) : base()
		{
			this.owningCalendarInfo = owningCalendarInfo;
			this.date = UltraCalendarInfo.RemoveTime(date);
			this.description = description;
		}

		#endregion Constructors

		#region Overriden Instance Methods

		internal Note( UltraCalendarInfo owningCalendarInfo, int listIndex, object listObject )
		{
			GC.SuppressFinalize(this);
			Reset();
			this.owningCalendarInfo = owningCalendarInfo;
			this.bindingListIndex = listIndex;
			this.bindingListObject = listObject;
		}

		/// <summary>
		/// Resets all properties to their default values
		/// </summary>
		public void Reset()
		{
			ResetAppearance();
			ResetDescription();
			base.ResetTag();
			ResetLocked();		
			ResetVisible();
			ResetDay();
			ResetOwnerKey();
			ResetDataKey();
		}

		/// <summary>
		/// Returns true if any properties are flagged for serialization
		/// </summary>
		public bool ShouldSerialize()
		{
			return ShouldSerializeAppearance() ||
				ShouldSerializeLocked()	||
				ShouldSerializeTag() ||
				ShouldSerializeVisible() ||
				ShouldSerializeDescription()||
				ShouldSerializeDay();
		}

		#endregion Overridden Instance Methods
		#region ISerializeable/Serialization
		/// <summary>
		/// Initializes a new instance of the <see cref="Infragistics.Win.UltraWinSchedule.Note"/> class by deserializing from a SerializationInfo object
		/// </summary>
		protected Note( SerializationInfo info, StreamingContext context ) : base()
		{
			this.Reset();

			SerializationEntry	serEntry;
			SerializationInfoEnumerator	enumerator = info.GetEnumerator();

			while( enumerator.MoveNext() )
			{
				serEntry = enumerator.Current;
				switch( serEntry.Name )
				{
					case "OriginalIndex":
						this.originalIndex = (int)Utils.DeserializeProperty( serEntry, typeof(int), this.OriginalIndex);
						break;
					case serializeAppearance:
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( serEntry, typeof(AppearanceHolder), this.appearanceHolder );
						break;
					case serializeTag:
						this.DeserializeTag( serEntry );
						break;
					case serializeDescription:
						this.description = (string)Utils.DeserializeProperty( serEntry, typeof(string), this.description );
						break;
					case serializeLocked:
						this.locked = (bool)Utils.DeserializeProperty( serEntry, typeof(bool), this.locked );
						break;
					case serializeVisible:
						this.visible = (bool)Utils.DeserializeProperty( serEntry, typeof(bool), this.visible );
						break;
					case serializeDay:
						this.day = null;
						this.date = UltraCalendarInfo.RemoveTime((DateTime)Utils.DeserializeProperty( serEntry, typeof(DateTime), this.date ));
						break;
					case "OwnerKey":
						this.ownerKey = (string)Utils.DeserializeProperty( serEntry, typeof(string), this.ownerKey );
						break;
					case "DataKey":
						this.dataKey = Utils.DeserializeProperty( serEntry, typeof(object), this.dataKey );
						break;
				}
			}
		}

		/// <summary>
		/// Implementation of ISerializable.GetObjectData that is called during serialization to store the object's data
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.ShouldSerializeAppearance() )
				Utils.SerializeProperty( info, serializeAppearance, this.appearanceHolder );

			if ( this.ShouldSerializeLocked() )
				Utils.SerializeProperty( info, serializeLocked, this.locked );

			if ( this.ShouldSerializeVisible() )
				Utils.SerializeProperty( info, serializeVisible, this.visible );

			base.SerializeTag( info );

			if ( this.ShouldSerializeDescription() )
				Utils.SerializeProperty( info, serializeDescription, this.description );

			if ( this.ShouldSerializeDay() )
				Utils.SerializeProperty( info, serializeDay, this.date );

            Utils.SerializeProperty(info, "OriginalIndex", this.OriginalIndex);

			String ownerKeyShallow = this.OwnerKey;
			if (null != ownerKeyShallow && ownerKeyShallow.Length > 0)
            {
				Utils.SerializeProperty( info, "OwnerKey", ownerKeyShallow );
            }

			Utils.SerializeProperty(info, "DataKey", this.dataKey );

			// Call virtual version so subclasses can serialize their members
			this.GetObjectData( info, context );
		}	
		#endregion ISerializeable/Serialization

		#region Public Properties
		/// <summary>
		/// Returns the CalendarInfo owning this Note
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraCalendarInfo CalendarInfo
		{
			get { return this.owningCalendarInfo; }
		}

		/// <summary>
		/// Called when the object has been deserialized. Marks the appearanceobjects to be owned.
		/// </summary>
		void IDeserializationCallback.OnDeserialization( object sender )
		{
			// if this Appearance contains settings, make sure that it passes on
			// its PropChanges to us.
			if ( this.appearanceHolder != null )
				this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		// Initializes CalendarInfo (when it hasn't been set)
		internal void InitCalendarInfo( UltraCalendarInfo calendarInfo )
		{
			this.owningCalendarInfo = calendarInfo;

			if ( this.owningCalendarInfo != null && this.appearanceHolder != null )
				this.appearanceHolder.Collection = this.owningCalendarInfo.Appearances;
		}


		/// <summary>
		/// Called when a sub-object prop changed notification is evoked by a SubObjectPropChanged handler.  This method tests the notified source object to identify the change.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Is this changed event coming from one of our display style owners
            if (null != this.owner &&
                object.ReferenceEquals(propChange.Source, this.owner))
			{
                if (propChange.PropId is SubObjectBase.NotifyId &&
                    (SubObjectBase.NotifyId)propChange.PropId == SubObjectBase.NotifyId.StringOwnerKey)
                {
                    this.ownerKey = owner.Key;
                }
			}
			else if ( this.HasAppearance && this.appearanceHolder.RootAppearance == propChange.Source )
				base.NotifyPropChange( PropertyIds.Appearance, propChange );
		}

		#region BaseAppearance

		/// <summary>
		/// Returns or sets an <see cref="Infragistics.Win.AppearanceBase"/> object that contains display and formatting settings for activity cells
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();

					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.CalendarInfo != null)
					this.appearanceHolder.Collection = this.CalendarInfo.Appearances;

				return this.appearanceHolder.Appearance;
			}

			set
			{
				if (this.appearanceHolder == null || !this.appearanceHolder.HasAppearance ||
					value != this.appearanceHolder.Appearance)
				{
					if (this.appearanceHolder == null)
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if (this.CalendarInfo != null)
						this.appearanceHolder.Collection = this.CalendarInfo.Appearances;

					this.appearanceHolder.Appearance = value;

					base.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}


        /// <summary>
		/// Indicates whether the Note has an <see cref="Infragistics.Win.UltraWinSchedule.Note.Appearance"/> supplied
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get
			{
				return this.appearanceHolder != null &&
						this.appearanceHolder.HasAppearance;
			}
		}

		protected bool ShouldSerializeAppearance()
		{
            return this.HasAppearance &&
					this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="Infragistics.Win.UltraWinSchedule.Note.Appearance"/> to it default values. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAppearance()
		{
			if (this.HasAppearance)
			{
				this.appearanceHolder.Reset();

				base.NotifyPropChange(PropertyIds.Appearance);
			}
		}

		#endregion BaseAppearance

		/// <summary>
		/// Indicates whether the note is locked.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property indicates whether the <see cref="Infragistics.Win.UltraWinSchedule.Note"/> can be modified, moved, or deleted by the end user through the user inteface.</para>
        /// <para class="body">The <see cref="Infragistics.Win.UltraWinSchedule.Note.Locked"/> property pertains only to the Scheduler user interface. You can freely modify or delete 
		/// obsolete or outdated <see cref="Infragistics.Win.UltraWinSchedule.Note"/> objects in code.</para>
        /// <para class="body">The note is treated as locked if at least one of the following conditions are met:</para>
		/// <para class="body">* The <see cref="Infragistics.Win.UltraWinSchedule.Note.Locked"/> property is set to true.</para>
		/// <para class="body">* The <see cref="Infragistics.Win.UltraWinSchedule.Note.Owner">Owner</see> to which the note belongs has its <see cref="Infragistics.Win.UltraWinSchedule.Owner.Locked"/> property set to true.</para>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Locked
		{
			get { return this.locked; }
			set
			{
				if (this.locked != value)
				{
					this.locked = value;
					base.NotifyPropChange( PropertyIds.Locked );
				}
			}
		}

		/// <summary>
		/// Indicates whether Locked property needs to be serialized
		/// </summary>
		protected bool ShouldSerializeLocked()
		{
			return locked;
		}

		/// <summary>
		/// Resets Locked property to its default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetLocked()
		{
			this.Locked = false;
		}

		/// <summary>
		/// Indicates whether the note itself or the owner it belongs to is locked. Read only.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool LockedResolved
		{
			get
			{
				return (this.locked || (null != this.Owner && this.Owner.Locked));
			}
		}

		/// <summary>
		/// Indicates whether the note can be seen by the end user when the scheduler such as <see cref="Infragistics.Win.UltraWinSchedule.UltraSchedule"/>
		/// is displayed. Read/write.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <see cref="Infragistics.Win.UltraWinSchedule.Note.Visible"/> property specifies whether the note be displayed in a <seealso cref="Infragistics.Win.UltraWinSchedule.UltraSchedule"/>
		/// or other scheduler controls. This property can be modified only by code.</para>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override bool Visible 
		{
			get { return this.visible; }
			set
			{
				if (this.visible != value)
				{
					this.visible = value;
					base.NotifyPropChange( PropertyIds.Visible );
				}
			}
		}

		/// <summary>
		/// Indicates whether a Visible property needs to be serialized
		/// </summary>
		protected bool ShouldSerializeVisible()
		{
			return !visible;
		}
		/// <summary>
		/// Resets a Visible property to its default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetVisible()
		{
			this.Visible = true;
		}

		/// <summary>
		/// Gets or sets a string representation of the note
		/// containing additional description.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string Description
		{
			get
			{
				if (this.IsBoundPropertyValueDirty(NotePropIds.Description))
				{
					object propValue;
					if (this.BoundPropertyGet(NotesDataBindingPropertyId.DescriptionMember, typeof(string), out propValue, false))
					{
						this.UndirtyBoundPropertyValue(NotePropIds.Description);
						this.description = (string)propValue;
					}
				}

				return this.description;
			}
			set
			{
				if (null == value)
					value = String.Empty;

				if (value != this.description)
				{
					this.description = value;
					this.BoundPropertySet(NotePropIds.Description, value);

					base.NotifyPropChange(PropertyIds.Description);
				}
			}
		}

		/// <summary>
		/// Indicates whether a Description property needs to be serialized
		/// </summary>
		protected bool ShouldSerializeDescription()
		{
			return this.Description != descriptionDefault;
		}

		/// <summary>
		/// Resets a Description property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDescription()
		{
			this.Description = descriptionDefault;
		}

		/// <summary>
		/// Returns a day on a calendarinfo that is associated with a note
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Day Day
		{
			get
			{
				if (this.day == null)
				{
					if (this.CalendarInfo == null)
						return null;

					this.day = this.CalendarInfo.GetDay(this.date, true);
				}
				return this.day;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_21"), SR.GetString("LE_ArgumentNullException_9"));

				if (this.day != value ||
					(this.day == null && this.date != value.Date))
				{
					this.day = value;
					this.date = value.Date.Date;

					base.NotifyPropChange( PropertyIds.Day );
				}
			}
		}

		/// <summary>
		/// Indicates whether a Day property needs to be serialized
		/// </summary>
		protected bool ShouldSerializeDay()
		{
			// Always serialize to make sure CalendarInfo object is not lost after serialization.
			// Leaving it blank will mean we will serialise a DateTime.Today and lose the original date for the note
			return true;
		}

		/// <summary>
		/// Resets a Day property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDay()
		{
			if (this.Date != Note.dateDefault)
			{
				this.Date = Note.dateDefault;
				this.day = null;

				base.NotifyPropChange( PropertyIds.Day );
			}
		}

		/// <summary>
		/// Indicates whether an activity is selected.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public override bool IsSelected
		{
			get	{ return this.owningCalendarInfo.SelectedNotes.Exists(this); }
		}

		/// <summary>
		/// Returns or sets the date of the note. It is also the start date for 
		/// the note and does not include any time component.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DateTime Date
		{
			get
			{
				if (this.IsBoundPropertyValueDirty(NotePropIds.Date))
				{
					object propValue;
					if (this.BoundPropertyGet(NotesDataBindingPropertyId.DateMember, typeof(DateTime), out propValue, false))
					{
						this.UndirtyBoundPropertyValue(NotePropIds.Date);
						this.date = UltraCalendarInfo.RemoveTime((DateTime)propValue);
					}
				}

				return this.date;
			}
			set
			{
				value = UltraCalendarInfo.RemoveTime(value);
				if (value != this.date)
				{
					this.date = value;
					this.day  = null;
					this.BoundPropertySet(NotePropIds.Date, value);

					base.NotifyPropChange(PropertyIds.Date);
				}
			}
		}

		/// <summary>
		/// Helper method that changes the date indicated by the timeChange parameter.
		/// </summary>
		public void OffsetDate(TimeSpan timeChange)
		{
			try
			{
				this.Date = this.date.AddDays(Math.Round(timeChange.TotalDays));
			}
			catch (ArgumentException e)
			{
				throw new Exception(SR.GetString("LE_Exception_13"), e);
			}
		}
		
		/// <summary>
		/// Returns or sets a boolean value that indicates whether the note is selected in 
		/// the scheduler. Read/write.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool Selected 
		{ 
			get 
			{ 
				return this.CalendarInfo.SelectedNotes.Exists(this);
			}
			set 
			{ 
				if (value)
				{
					if (!this.CalendarInfo.SelectedNotes.Exists(this))
						this.CalendarInfo.SelectedNotes.Add(this);
				}
				else if (this.CalendarInfo.SelectedNotes.Exists(this))
					this.CalendarInfo.SelectedNotes.Remove(this);
			}
		}


		#endregion Public Properties

		#region ISelectableItem

		bool ISelectableItem.IsSelectable
		{
            get
            {
                return !this.LockedResolved && this.Visible;
            }
		}

		bool ISelectableItem.IsTabStop
		{
			get { return true; }
		}

		bool ISelectableItem.IsDraggable
		{
			get{ return true; }
		}

		bool ISelectableItem.IsSelected
		{
			get { return this.Selected; }
		}

		#endregion ISelectableItem

		/// <summary>
		/// Creates a clone of this instance
		/// </summary>
		object ICloneable.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Creates a clone of this instance
		/// </summary>
		internal Note Clone()
		{
			Note clone = new Note(this.CalendarInfo, this.Date, this.Description);

			if (this.appearanceHolder != null)
			{
				clone.appearanceHolder = this.appearanceHolder.Clone();
				clone.appearanceHolder.SubObjectPropChanged += clone.SubObjectPropChangeHandler;
			}

			clone.locked = this.Locked;
			clone.visible = this.Visible;

			clone.tagValue = this.Tag;
			clone.ownerKey = this.OwnerKey;
			clone.dataKey = this.DataKey;

			return clone;
		}

		internal int OriginalIndex
		{
			get { return this.originalIndex; }
			set { this.originalIndex = value; }
		}

		internal bool IsDescriptionMultiline
		{
			get
			{
				string description = this.Description;
				// Check for '\n' instead of Environment.NewLine since the
				// description may contain only \n as the endline character.
				//
				for ( int i = 0; i < description.Length; i++ )
					if ( description[i] == '\n' )
						return true;
				return false;
			}
		}

		ActivityTypeEnum IEditableActivity.ActivityType
		{
			get { return ActivityTypeEnum.Note; }
		}

		bool IEditableActivity.IsInEditMode
		{
			get { return null != this.editModeControl; }
		}

		bool IEditableActivity.IsReadOnly
		{
			get { return this.LockedResolved; }
		}

		void IEditableActivity.ResolveAppearance( IEmbeddableEditorOwner infoProvider, ref AppearanceData resolvedAppearance, ref AppearancePropFlags requestedProps )
		{
			if ( null == infoProvider )
				return;

			bool inEditMode = infoProvider.IsActivityInEditMode( this );

			infoProvider.ResolveEditAppearance( this, inEditMode, ref resolvedAppearance, ref requestedProps );
		}

		UltraScheduleControlBase IEditableActivity.EditModeControl
		{
			get { return this.editModeControl; }
			set { this.editModeControl = value; }
		}

		object IEditableActivity.EditorContext
		{
			set { this.editorContext = value; }
			get { return this.editorContext; }
		}
	

		#region Serialization
		/// <summary>
		/// Called when the item is being serialized to allow derived classes to serialize their members
		/// </summary>
		[SecurityPermission( SecurityAction.LinkDemand, Flags= SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
		}
		#endregion Serialization
		
		#region Owner Properties

		/// <summary>
		/// Indicates the <see cref="Infragistics.Win.UltraWinSchedule.Owner"/> that the note is associated with.
		/// </summary>
		/// <remarks>
		/// <para class="body"><see cref="Infragistics.Win.UltraWinSchedule.Note.Locked"/> and <see cref="Infragistics.Win.UltraWinSchedule.Note.Visible"/> properties of the owner have effects on the resolved values of the these properties of the note.</para>
		/// <para class="body">The <see cref="Infragistics.Win.UltraWinSchedule.Note.Owner"/> property returns the unassigned owner if the <see cref="Infragistics.Win.UltraWinSchedule.Note"/> is not associated with any owner.</para>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.Owner"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.Owner.Locked"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.Owner.Visible"/>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.Note.OwnerKey"/>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Infragistics.Win.UltraWinSchedule.Owner Owner
		{
			get 
			{ 
				this.OwnerKeyGetHelper();

				if (null == this.owner)
				{
					UltraCalendarInfo calendarInfo = this.CalendarInfo;
					if ( null != calendarInfo )
					{
						if ( null != this.ownerKey && this.ownerKey.Length > 0 && calendarInfo.Owners.VersionOwnerKeys != this.ownersCollectionVersion )
						{
							this.ownersCollectionVersion = calendarInfo.Owners.VersionOwnerKeys;

							if ( null != ownerKey && ownerKey.Length > 0 )
							{		
								int index = calendarInfo.Owners.IndexOf( ownerKey );

								if ( index >= 0 )
								{
									this.owner = calendarInfo.Owners[index];

									// Since we may resolve the key, update it to avoid
									// having to do so at each access.
									//
									this.ownerKey = this.owner.Key;

									this.owner.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                                    return this.owner;
								}
							}
						}

						return calendarInfo.Owners.UnassignedOwner;
					}
				}

				return this.owner; } 
			set 
			{
				if ( this.Owner != value )
				{
					UltraCalendarInfo calendarInfo = this.CalendarInfo;

					if (null != calendarInfo &&
						null != value &&
						calendarInfo != value.CalendarInfo)
						throw new ArgumentException("Can't assign an Owner from a different CalendarInfo.");

					this.InternalSetOwner( value );

					this.NotifyPropChange( PropertyIds.Owner );
				}
			}
		}

		internal void InternalSetOwner( Owner newOwner)
		{
			if ( newOwner != this.owner )
			{
				if ( null != this.owner )
					this.owner.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				if ( null == newOwner || newOwner.IsUnassigned )
				{
					this.ownerKey = null;
					this.owner    = null;
				}
				else
				{
					this.ownerKey = newOwner.Key;
					this.owner    = newOwner;
                    this.owner.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}
		}

		/// <summary>
		/// Returns or sets a string key that identifies the <see cref="Infragistics.Win.UltraWinSchedule.Owner"/> that the schedule data element such as a note, appointment, calendar 'section object' is associated with
		/// </summary>
		/// <remarks>
		/// <para class="body">The <see cref="Infragistics.Win.UltraWinSchedule.Note.OwnerKey"/> property will return Empty if the note is not associated with any owner.</para>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UltraWinSchedule.Note.Owner"/>
		public string OwnerKey
		{
            get
            {
                this.OwnerKeyGetHelper();
                return this.owner != null ? this.owner.Key : ((null == this.ownerKey) ? String.Empty : this.ownerKey);
            }
			set 
			{
				if (this.OwnerKey != value)
				{
                    this.ownerKey = value;
                    this.OwnerKeySetHelper();
                    this.BoundPropertySet(NotePropIds.OwnerKey, this.ownerKey);

                    this.NotifyPropChange(PropertyIds.Owner);
				}
			}
		}

		/// <summary>
		/// Resets OwnerKey property to its default value ( Empty string )
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetOwnerKey()
		{
			this.OwnerKey = null;
		}

		/// <summary>
		/// Indicates whether a note is currently visible to the end user and that the Owner (if any) to which the note belongs is also visible.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)]
		public override bool VisibleResolved
		{
			get
			{
				if (this.visible == false)
					return false;

				Owner owner = this.Owner;

				return null != owner ? owner.Visible : true;
			}
		}

		/// <summary>
		/// Returns true if the activitiy is associated with any of the owners in the specified collection.
		/// </summary>
		/// <param name="owners">array of owners whose associations need to be checked</param>
		internal bool IsAssociatedWithOwners( Owner[] owners )
		{
			if ( null == owners )
				return true;
			
			Owner activityOwner = this.Owner;
			for ( int i = 0; i < owners.Length; i++ )
			{
				if ( null == activityOwner )
				{
					if ( null == owners[i] || owners[i].IsUnassigned )
						return true;

					// No need to check if it owns the unassigned owner -- we already did 
					// above.
				}
				else
				{
					if ( null != owners[i] )
					{
						if ( owners[i] == activityOwner )
							return true;

						if ( owners[i].IsUnassigned && activityOwner.IsUnassigned )
							return true;
					}
				}
			}

			return false;
		}

		internal bool IsAssociatedWithOwner( Infragistics.Win.UltraWinSchedule.Owner owner )
		{
			return ( null == owner ) ? this.IsAssociatedWithOwners( null ) : this.IsAssociatedWithOwners( new Infragistics.Win.UltraWinSchedule.Owner[1]{ owner } );
		}

		#endregion Owner Properties

		#region Data Binding

		#region BindingListIndex
		/// <summary>
		/// Returns the index in the bound data list or -1 for unbound activities
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable(false)]
		public int BindingListIndex
		{
			get { return this.bindingListIndex; }
		}
		#endregion BindingListIndex

		#region BindingListObject
		/// <summary>
		/// Returns the object in the bound data list or null for unbound activities
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable(false)]
		public object BindingListObject
		{
			get { return this.bindingListObject; }
		}
		#endregion BindingListObject

		#region DataKey

		/// <summary>
		/// Gets or sets an object that can be used to store an indentifier or other private data.
		/// </summary>
		public object DataKey
		{
			get
			{
				if (this.IsBoundPropertyValueDirty(NotePropIds.DataKey))
				{
					object propValue;
					if (this.BoundPropertyGet(NotesDataBindingPropertyId.DataKeyMember, typeof(object), out propValue, true))
					{
						this.UndirtyBoundPropertyValue(NotePropIds.DataKey);
						this.dataKey = propValue;
					}
				}

				return this.dataKey;
			}
			set
			{
				if (value != this.dataKey)
				{
					this.dataKey = value;
					this.BoundPropertySet(NotePropIds.DataKey, value);

					base.NotifyPropChange(PropertyIds.DataKey);
				}
			}
		}

		/// <summary>
		/// Resets DataKey property to its default value (null)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDataKey()
		{
			this.DataKey = null;
		}

		#endregion DataKey

		internal void OnThisObjectChanged( PropChangeInfo propChange )
		{
			if ( !this.Disposed && null != this.CalendarInfo && null != this.BindingListObject && !this.IsBeingRemoved )
			{
				NotesDataBinding dataBinding = this.CalendarInfo.DataBindingsForNotes;

				// If any sink is interested in our values save them
				PropertyDescriptor pd = dataBinding.PropertyDescriptors[(int)NotesDataBindingPropertyId.AllPropertiesMember];

				if ( null != pd )
				{
					// read each bound property so the cached values are current
					object value = this.Date;
					value = this.Description;
					value = this.OwnerKey;
					value = this.DataKey;

					dataBinding.WireDataSource(false);

					// Call the optional begin edit methods
					DataBindingsBase.BeginEdit( this.BindingListObject );
                    
                    try 
					{
						bool serializeDatesAsUtc = dataBinding.AllPropertiesMemberSerializationMode == DateSerializationMode.SerializeDatesAsUniversalTime;
						pd.SetValue( this.BindingListObject, this.Save(serializeDatesAsUtc) );
                        this.UndirtyBoundPropertyValue(NotePropIds.All);
					}
					finally 
					{
						// Call the optional end edit methods
						DataBindingsBase.EndEdit( this.BindingListObject );
						dataBinding.WireDataSource(true);
                    }
				}
			}
		}

        #region IsBeingRemoved
        internal bool IsBeingRemoved
        {
            get { return this.isBeingRemoved; }
            set { this.isBeingRemoved = value; }
        }
        #endregion IsBeingRemoved

        #region Save/Load

        #region Save

        #region Save(stream)
        /// <summary>
		/// Writes the note to a stream in a proprietary binary format
		/// </summary>
		/// <param name="stream">Stream to write the note to.</param>       
		public void Save(Stream stream)
		{
		    this.Save( stream, false );
		}
		#endregion

		#region Save(stream, serializeDatesAsUniversalTime)
		/// <summary>
		/// Writes the note to a stream in a proprietary binary format
		/// </summary>
		/// <param name="stream">Stream to write the note to.</param>
		/// <param name="serializeDatesAsUniversalTime">True to store dates as universal time.</param>
		public void Save(Stream stream, bool serializeDatesAsUniversalTime)
		{
			BinaryFormatter binaryFormatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Persistence, serializeDatesAsUniversalTime));
			binaryFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
			binaryFormatter.Serialize(stream, this);
		}
		#endregion
		
		#region SaveAsXml(stream)
		/// <summary>
		/// Writes the note to a stream in a proprietary XML format 
		/// </summary>
		/// <param name="stream">Stream to write the note to.</param>
		public void SaveAsXml(Stream stream)
		{
			this.SaveAsXml(stream, false);
		}
		#endregion

		#region SaveAsXml(stream, serializeDatesAsUniversalTime)
		/// <summary>
		/// Writes the note to a stream in a proprietary XML format 
		/// </summary>
		/// <param name="stream">Stream to write the note to.</param>
		/// <param name="serializeDatesAsUniversalTime">True to store dates as universal time.</param>
		public void SaveAsXml(Stream stream, bool serializeDatesAsUniversalTime)
		{
			SoapFormatter soapFormatter = new SoapFormatter(null, new StreamingContext(StreamingContextStates.Persistence, serializeDatesAsUniversalTime));
			soapFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
			soapFormatter.Serialize(stream, this);
		}
		#endregion

		#region Save()
		/// <summary>
		/// Retrieves the note as an array of bytes
		/// </summary>
		public byte[] Save()
		{
			return this.Save(false);
		}
        #endregion

		#region Save(serializeDatesAsUniversalTime)
		/// <summary>
		/// Retrieves the note as an array of bytes
		/// </summary>
		/// <param name="serializeDatesAsUniversalTime">True to store dates as universal time.</param>
		public byte[] Save(bool serializeDatesAsUniversalTime)
		{
			MemoryStream stream = new MemoryStream();
			try
			{
				this.Save(stream, serializeDatesAsUniversalTime);
				return stream.ToArray();
			}
			catch
			{
				return null;
			}
			finally
			{
				stream.Close();
			}
		}
		#endregion

        #endregion Save
        #endregion Save/Load

        internal  bool IsBoundPropertyValueDirty(NotePropIds notePropId)
		{
			return (this.bindingDirtyProps & notePropId) == notePropId;
		}

		internal void UndirtyBoundPropertyValue(NotePropIds notePropId)
		{
			this.bindingDirtyProps &= ~notePropId;
		}

		internal void DirtyBoundPropertyValue(NotesDataBindingPropertyId propId)
		{
			NotePropIds notePropId = ToNotePropIds(propId);

			this.bindingDirtyProps |= notePropId;
		}

		private static NotePropIds ToNotePropIds(NotesDataBindingPropertyId propId)
		{
			switch(propId)
			{
				case NotesDataBindingPropertyId.AllPropertiesMember:
					return NotePropIds.All;
				case NotesDataBindingPropertyId.DataKeyMember:
					return NotePropIds.DataKey;
				case NotesDataBindingPropertyId.DateMember:
					return NotePropIds.Date;
				case NotesDataBindingPropertyId.DescriptionMember:
					return NotePropIds.Description;
				case NotesDataBindingPropertyId.OwnerKeyMember:
					return NotePropIds.OwnerKey;
			}

			return NotePropIds.None;
		}

		#region IDataBoundItem
		void IDataBoundItem.VerifyItem()
		{
		}

		object IDataBoundItem.ListObject 
		{ 
			get { return this.bindingListObject; } 
			set	{ this.bindingListObject = value; }
		}

		int IDataBoundItem.ListIndex 
		{ 
			get { return this.bindingListIndex; } 
			set	{ this.bindingListIndex = value; }
		}

		bool IDataBoundItem.DirtyItem( UltraCalendarInfo calendarInfo, bool checkValidity )
		{
			this.usedAllProperties = false;

			if ( !this.Disposed && null != this.CalendarInfo && null != this.BindingListObject )
			{
				NotesDataBinding dataBinding = this.CalendarInfo.DataBindingsForNotes;

				// If any sink is interested in our values save them
				PropertyDescriptor pd = dataBinding.PropertyDescriptors[(int)NotesDataBindingPropertyId.AllPropertiesMember];

				if ( null != pd )
				{
					object propValue = pd.GetValue( this.BindingListObject );

					if ( propValue != DBNull.Value )
					{
						Note note = Note.FromBytes( (byte[])propValue );

						if ( null != note )
						{
							this.InitializeFrom(note, true, false);

							// Used to avoid raising exceptions against the user if they filled in
							// the binding all at the same time.
							this.usedAllProperties = true;
						}
					}
				}
			}

			this.CalendarInfo.OnNoteDataInitialized(new NoteDataInitializedEventArgs(this));

			this.bindingDirtyProps = NotePropIds.All;

			if ( checkValidity && !this.DirtyItemValidateHelper() )
			{
				// Not valid
				return false;
			}

			this.CalendarInfo.Notes.CollectionChanged();

			this.NotifyPropChange( PropertyIds.Note );

			return true;
		}

		object IDataBoundItem.CloneItem()
		{
			Note activity = this.Clone();
			
			activity.bindingListIndex = this.bindingListIndex;
			activity.bindingListObject = this.bindingListObject;
			
			return activity;
		}

		private bool DirtyItemValidateHelper()
		{
			if ( !this.Disposed && null != this.CalendarInfo && null != this.BindingListObject )
			{
				NotesDataBinding dataBinding = this.CalendarInfo.DataBindingsForNotes;

				PropertyDescriptor pd;
				object propValue;

				pd = dataBinding.PropertyDescriptors[(int)NotesDataBindingPropertyId.DateMember];

				if (null != pd)
				{
					propValue = pd.GetValue( this.BindingListObject );

					if (propValue == DBNull.Value)
						return false;
				}

				pd = dataBinding.PropertyDescriptors[(int)NotesDataBindingPropertyId.DescriptionMember];

				if (null != pd)
				{
					propValue = pd.GetValue( this.BindingListObject );

					if (propValue == DBNull.Value)
						return false;
				}
			}

			return true;
		}

		internal void InitializeFrom(Note source, bool afterSerializationCopy, bool copyBindingInformation)
		{
			//Make sure the owningCalendarInfo is set, since the constructor does not have
			//CalendarInfo parameter
			if (!afterSerializationCopy)
				this.owningCalendarInfo = source.owningCalendarInfo;

			if ( this.appearanceHolder != null )
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
	
			if ( source.appearanceHolder == null )
				this.appearanceHolder = source.appearanceHolder;
			else
			{
				this.appearanceHolder = source.appearanceHolder.Clone();
				this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			this.date = source.Date;
			this.description = source.Description;
			this.day = source.Day;
			this.locked = source.locked;
			this.visible = source.visible;
			this.editModeControl = source.editModeControl;
			this.editorContext = source.editorContext;

			this.ownerKey = source.OwnerKey;
			this.ownersCollectionVersion = 0;
            if (null != this.owner)
            {
                this.owner.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.owner = null;
            }

			//If not a serialization copy then make sure we copy the other 
			//BindingInfo as well 
			if (!afterSerializationCopy)
			{
				if (copyBindingInformation)
				{
					this.bindingListIndex = source.bindingListIndex;
					this.bindingListObject = source.bindingListObject;
					this.bindingDirtyProps = source.bindingDirtyProps;
					this.usedAllProperties = source.usedAllProperties;
				}
			}

			this.dataKey = source.DataKey;

			this.originalIndex = source.originalIndex;
			this.tagValue = source.tagValue;
		}
		#endregion IDataBoundItem
		#region Bound Property Access

		void IDataBoundItem.DirtyPropertyCache()
		{
			this.bindingDirtyProps = NotePropIds.All;
		}
		internal bool BoundPropertyGet(NotesDataBindingPropertyId currentPropertyId, System.Type type, out object boundValue, bool ignoreDBNull)
		{
			boundValue = null;
			
			if (this.isInBoundPropertyGet == true)
				return false;

			try
			{
				this.isInBoundPropertyGet = true;

                if (!this.Disposed && null != this.CalendarInfo && null != this.BindingListObject && !this.IsBeingRemoved)
				{
					NotesDataBinding dataBinding = this.CalendarInfo.DataBindingsForNotes;

					PropertyDescriptor pd = dataBinding.PropertyDescriptors[(int)currentPropertyId];

					// format message in case we need it later
					String msg = SR.GetString("LE_Note_NoteDataError");
					String propName = String.Empty;

					if (null != pd)
					{
						propName = pd.Name;

						object value = null;

						try
						{
							value = pd.GetValue(this.BindingListObject);
						}
						catch
						{
							// for some Exceptions (i.e. OLE 2.0 ) we can't assume the call succeeded
							return false;
						}

						if ( DBNull.Value.Equals(value) == false || ignoreDBNull)
						{
							if ( DBNull.Value.Equals(value) == false )
							{
								if ( type == typeof(System.DateTime) )
                                    boundValue = dataBinding.ConvertDateTimeHelper(value, dataBinding.DateMembersSerializationMode, dataBinding.DateMembersDeserializationMode);
								else
									boundValue = dataBinding.ConvertHelper(value, type);

								return true;
							}
							else
							{
								boundValue = System.DBNull.Value;

								return false;
							}
						}
						else
						{
							if ( ! this.usedAllProperties )
							{
								NoteDataErrorEventArgs e = new NoteDataErrorEventArgs( this, currentPropertyId, dataBinding.ShowErrorMessageBox, propName, boundValue, msg );
								this.CalendarInfo.OnNoteDataError( e );

								if ( e.ShowMessageBox )
								{
									// Only show it once!
									dataBinding.ShowErrorMessageBox = false;

									// Let the user know they hooked up a property incorrectly
									Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( msg, SR.GetString("LE_Note_NoteDataError_MessageBox_Title") );
								}
							}
						}
					}
				}

				return false;
			}
			finally
			{
				// regardless return back to before
				this.isInBoundPropertyGet = false;
			}
		}
		
		internal void BoundPropertySet( NotePropIds propertyId, object newValue )
		{
            if (!this.Disposed && null != this.CalendarInfo && null != this.BindingListObject && !this.IsBeingRemoved)
			{
				NotesDataBinding dataBinding = this.CalendarInfo.DataBindingsForNotes;
				
				NotesDataBindingPropertyId currentPropertyId = GetMemberIdFromNotePropId(propertyId);

				PropertyDescriptor pd = dataBinding.PropertyDescriptors[(int)currentPropertyId];

				if ( null != pd )
				{
					{
						dataBinding.WireDataSource(false);

						// Call the optional begin edit methods
						DataBindingsBase.BeginEdit( this.BindingListObject );

						try 
						{
							if ( dataBinding.DateMembersSerializationMode == DateSerializationMode.SerializeDatesAsUniversalTime &&
							   newValue != null &&
							   newValue is System.DateTime )
							{
								newValue = ((System.DateTime)newValue).ToUniversalTime();
							}
							if ( newValue == null )
								newValue = System.DBNull.Value;
							pd.SetValue( this.BindingListObject, newValue );
							this.UndirtyBoundPropertyValue( propertyId );
						}
						finally 
						{
							// Call the optional end edit methods
							DataBindingsBase.EndEdit( this.BindingListObject );
							dataBinding.WireDataSource(true);
						}
					}
				}
			}
		}

        private static NotesDataBindingPropertyId GetMemberIdFromNotePropId(NotePropIds propertyId)
		{
			switch(propertyId)
			{
				case NotePropIds.DataKey:
					return NotesDataBindingPropertyId.DataKeyMember;
				case NotePropIds.Date:
					return NotesDataBindingPropertyId.DateMember;
				case NotePropIds.Description:
					return NotesDataBindingPropertyId.DescriptionMember;
				case NotePropIds.OwnerKey:
					return NotesDataBindingPropertyId.OwnerKeyMember;
				case NotePropIds.All:
					return NotesDataBindingPropertyId.AllPropertiesMember;
			}

			return NotesDataBindingPropertyId.AllPropertiesMember;
		}

		private void OwnerKeyGetHelper()
		{
			if (this.IsBoundPropertyValueDirty(NotePropIds.OwnerKey))
			{
				object propValue;
				if (this.BoundPropertyGet(NotesDataBindingPropertyId.OwnerKeyMember, typeof(string), out propValue, true) || 
					propValue == System.DBNull.Value)
				{
					this.UndirtyBoundPropertyValue(NotePropIds.OwnerKey);
					if (propValue != System.DBNull.Value)
						this.ownerKey = (string)propValue;
					else
						this.ownerKey = "{unassigned_owner}";
					this.OwnerKeySetHelper();
				}
			}
		}

		private void OwnerKeySetHelper()
		{
			this.ownersCollectionVersion = 0;
            if (null != this.owner)
            {
                this.owner.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.owner = null;
            }
		}
		#endregion

		#endregion Data Binding

        #region IActivity Members

        DateTime IActivity.Start
        {
            get { return this.Date; }
        }

        DateTime IActivity.End
        {
            get { return this.Date.Add(new TimeSpan(23, 59, 59)); }
        }

        bool IActivity.IsMultiDay
        {
            get { return false; }
        }

        Owner IActivity.Owner
        {
            get { return this.Owner; }
        }

        bool IActivity.HasAppearance
        {
            get { return this.HasAppearance; }
        }

        #region End property

        /// <summary>
        /// Returns the end of the note, which is one day after its <see cref="Infragistics.Win.UltraWinSchedule.Note.Start"/>.
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note</b>: The End property is different from <see cref="Infragistics.Win.UltraWinSchedule.Note.Date"/> property that only stores the date component at midnight.</para>
        /// </remarks>
        /// <seealso cref="Infragistics.Win.UltraWinSchedule.Note"/>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Advanced)]
        public override DateTime End
        {
            get
            {
                DateTime activityEnd = this.Start;

                Infragistics.Win.UltraWinSchedule.ActivityBase.Add(ref activityEnd, Infragistics.Win.UltraWinSchedule.ActivityBase.OneDay, true);

                return activityEnd;
            }
        }
        #endregion //End

        #region Start property

        /// <summary>
        /// Returns a <see cref="DateTime"/> value that represents the starting point of the Note, which is
        /// the <see cref="Infragistics.Win.UltraWinSchedule.Note.Date"/> of the note.
        /// </summary>
        /// <seealso cref="Infragistics.Win.UltraWinSchedule.Note.End"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Advanced), Browsable(false)]
        public override DateTime Start
        {
            get
            {
                return this.Date;
            }
        }
        #endregion //Start

		/// <summary>
		/// Gets the description of the note.
		/// </summary>
		public override string Text
		{
			get { return this.Description; }
		}

		internal override int SortWeight
		{
			get { return 2; }
		}

        #endregion // IActivity Members

        #region ActivityBase Overrides

		internal override SelectedActivitiesCollectionBase GetSelectionCollection( UltraCalendarInfo calendarInfo )
		{
            if (calendarInfo != null)
                return calendarInfo.SelectedNotes;
            else
                return null;
		}

        internal override ActivityTypeEnum ActivityType
        {
            get { return ActivityTypeEnum.Note; }
        }
		#endregion //ActivityBase Overrides

		#region NoteTypeConverter

		/// <summary>
		/// Type converter for Note class. Handles instance descriptors needed by the designer.
		/// </summary>
		public sealed class NoteTypeConverter : System.ComponentModel.TypeConverter
		{
			/// <summary>
			/// Returns whether this converter can convert an object to the given type, using the specified context.
			/// </summary>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Converts the given value object to the specified type, using the specified context and culture information.
			/// </summary>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, 
				object value, Type destinationType)
			{
				if (destinationType == null)
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_28"));

				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				{
					if (value is Note)
					{
						Note n = (Note)value;
						Type t = value.GetType();

						ConstructorInfo inf = t.GetConstructor(new Type[] { typeof(DateTime) });

						if (inf != null)
							return new System.ComponentModel.Design.Serialization.InstanceDescriptor(inf, new object[] { n.date }, false);
					}
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		#endregion NoteTypeConverter

	#region NoteAccessibleObject

		/// <summary>
		/// The AccessibleObject implementation for notes.
		/// </summary>
		public class NoteAccessibleObject : Infragistics.Win.AccessibleObjectWrapper
		{
			public NoteAccessibleObject(Note note, System.Windows.Forms.Control marshallingControl, System.Windows.Forms.AccessibleObject parent, int index)
			{
				if (null == note)
					throw new ArgumentNullException("note");

				if (null == marshallingControl)
					throw new ArgumentNullException("marshallingControl");

				if (null == parent)
					throw new ArgumentNullException("parent");

				this.note = note;
				this.marshallingControl = marshallingControl;
				this.parent = parent;
				this.index = index;
			}

			protected override System.Windows.Forms.Control GetMarshallingControl()
			{
				return this.marshallingControl;
			}

			public override string Name
			{
				get
				{
					string name = base.Name;

					if (null != name && name.Length > 0)
						return name;

					return this.note.Description;
				}
				set
				{
					base.Name = value;
				}
			}

			public override System.Windows.Forms.AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation navdir)
			{
				switch (navdir)
				{
					case System.Windows.Forms.AccessibleNavigation.Previous:
						{
							if (this.index > 0)
								return this.parent.GetChild(this.index - 1); 
						}
						break;

					case System.Windows.Forms.AccessibleNavigation.Next:
						{
							if (this.index < this.parent.GetChildCount() - 1)
								return this.parent.GetChild(this.index + 1); 
						}
						break;
				}

				return null;
			}

			public override System.Windows.Forms.AccessibleObject Parent
			{
				get
				{
					return this.parent;
				}
			}

			public override System.Windows.Forms.AccessibleRole Role
			{
				get
				{
					return System.Windows.Forms.AccessibleRole.Text;
				}
			}

			public override System.Windows.Forms.AccessibleStates State
			{
				get
				{
					System.Windows.Forms.AccessibleStates state = System.Windows.Forms.AccessibleStates.None;
					state |= System.Windows.Forms.AccessibleStates.Offscreen;
					
					return state;
				}
			}

			public override string Value
			{
				get
				{
					return this.note.Description;
				}
				set
				{
					this.note.Description = value;
				}
			}

			private System.Windows.Forms.Control marshallingControl;
			private Note note;
			private System.Windows.Forms.AccessibleObject parent;
			private int index = -1;
		}		

	    #endregion NoteAccessibleObject
    }
}
