using System;
using System.Runtime.Serialization;
using System.Security;
using System.Drawing;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	#region AppointmentDisplaySettings

	/// <summary>
	/// Represents the settings used to dictate how the appointment is displayed
	/// in the <see cref="UltraTimelineView"/>.
	/// </summary>
    /// <seealso cref="Appointment.DisplaySettings"/>
    /// <seealso cref="AppointmentCollection.DisplaySettings"/>
    [System.ComponentModel.TypeConverter(typeof(ExpandableObjectConverter))]
	[Serializable()]
	public class AppointmentDisplaySettings : SubObjectBase, 
		ISerializable
	{
		#region Private Members

		// Appearance image
		private DefaultableBoolean displayAppearanceImage = DefaultableBoolean.Default;

		// ReminderIndicatorVisible
		private TimelineViewReminderIndicatorVisibility reminderIndicatorVisibility = TimelineViewReminderIndicatorVisibility.None;

		// Subject visibility
		private DefaultableBoolean displaySubject = DefaultableBoolean.Default;

		// Location visibility
		private DefaultableBoolean displayLocation = DefaultableBoolean.Default;

		// Time VIsibility
		private TimelineViewAppointmentTimeVisibility timeVisibility = TimelineViewAppointmentTimeVisibility.None;

		// Bar Color Indicator visibility
		private TimelineViewBarColorIndicatorVisibility barColorIndicatorVisibility = TimelineViewBarColorIndicatorVisibility.ShowOnTop;

		// Color Indicator Height
		private int barColorIndicatorHeight = 0;  // zero represents the default which is 2 pixels.

		// Recurring Indicator visibility
		private TimelineViewRecurrenceIndicatorVisibility recurrenceIndicatorVisibility = TimelineViewRecurrenceIndicatorVisibility.Right;

		// DateTimeContinuationIndicator visibility
		private TimelineViewDateTimeContinuationIndicatorVisibility dateTimeContinuationIndicatorVisibility = TimelineViewDateTimeContinuationIndicatorVisibility.Both;

		#endregion //Private Variables

		#region Constants

		/// <summary>
		/// The size of the image that appears in the upper left corner of the appointment. 
		/// </summary>
		/// <seealso cref="Appointment.Appearance"/>
		/// <seealso cref="Calendar.DisplaySettings"/>
		public static readonly Size AppearanceImageSize = new Size(16, 16);

		/// <summary>
		/// The size of the reminder indicator that appears in the appointment's bottom left corner. 
		/// </summary>
		/// <seealso cref="Appointment.Reminder"/>
		//ReminderIndicatorVisible
		public static readonly Size ReminderIndicatorSize = new Size(16, 13);

		/// <summary>
		/// The size of the recurrence indicator that appears in the upper right corner of the appointment. 
		/// </summary>
		/// <seealso cref="Appointment.RecurrenceInfo"/>
		public static readonly Size RecurrenceIndicatorSize = new Size(14, 13);

		/// <summary>
		/// The size of the date time continuation indicator that appears on the right and/or left of the appointment depending 
		/// on DateContinuationIndicator Visibility
		/// </summary>
		/// <seealso cref="Appointment.TimelineViewDateTimeContinuationIndicatorVisibility"/>
		public static readonly Size DateTimeContinuationIndicatorSize = new Size(9, 9);

		/// <summary>
		/// Height of the bar color indicator used when no height was set.
		/// </summary>
		public const int DefaultBarColorIndicatorHeightActual = 2;
		
		/// <summary>
		/// Default visibility of the bar color indicator.
		/// </summary>
		/// <seealso cref="BarColorIndicatorVisibility"/>
		public const TimelineViewBarColorIndicatorVisibility DefaultBarColorIndicatorVisibility = TimelineViewBarColorIndicatorVisibility.ShowOnTop;

		/// <summary>
		/// Default visibility of the reminder indicator.
		/// </summary>
		/// <seealso cref="ReminderIndicatorVisibility"/>
		public const TimelineViewReminderIndicatorVisibility DefaultReminderIndicatorVisibility = TimelineViewReminderIndicatorVisibility.None;

		/// <summary>
		/// Default visibility of the recurrence indicator.
		/// </summary>
		/// <seealso cref="RecurrenceIndicatorVisibility"/>
		public const TimelineViewRecurrenceIndicatorVisibility DefaultRecurrenceIndicatorVisibility = TimelineViewRecurrenceIndicatorVisibility.Right;
		
		/// <summary>
		/// Default visibility of the datetime continuation indicator.
		/// </summary>
		/// <seealso cref="DateTimeContinuationIndicatorVisibility"/>
		public const TimelineViewDateTimeContinuationIndicatorVisibility DefaultDateTimeContinuationIndicatorVisibility = TimelineViewDateTimeContinuationIndicatorVisibility.Both;

		/// <summary>
		/// Default appointment time visibility.
		/// </summary>
		/// <seealso cref="TimeVisibility"/>
		public const TimelineViewAppointmentTimeVisibility DefaultTimeVisibility = TimelineViewAppointmentTimeVisibility.None;

		#endregion // Constants

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="AppointmentDisplaySettings"/> class.
		/// </summary>
		public AppointmentDisplaySettings()
		{
		}

		#endregion // Constructor

		#region Public Properties

        #region BarColorIndicatorHeight

		/// <summary>
		/// Returns/sets the height of the bar color indicator. Zero represents the default height of 2 pixels. 
		/// </summary>
		/// <remarks>
		/// <p class="body">Negative values are stored as zero. 
		/// <see cref="BarColorIndicatorHeightResolved"/> returns the height that is actually used.</p>
		/// </remarks>
		/// <seealso cref="BarColorIndicatorVisibility"/>
		/// <seealso cref="TimelineViewBarColorIndicatorVisibility"/>
		[LocalizedDescription("LD_AppointmentDisplaySettings_BarColorIndicatorHeight")]
		[LocalizedCategory("LC_Appearance")]
		public int BarColorIndicatorHeight
		{
			get
			{
				// Zero means no explicit height was set; the rendered height comes from
				// BarColorIndicatorHeightResolved, which turns zero into
				// DefaultBarColorIndicatorHeightActual.
				return this.barColorIndicatorHeight;
			}
			set
			{
				// the logic in this class expects the value not to be negative.
				//
				value = Math.Max(value, 0);

				// Clamping comes before the comparison, so setting -5 when the stored value is
				// already 0 raises no change notification.
				if (value != this.barColorIndicatorHeight)
				{
					this.barColorIndicatorHeight = value;

					// The change notification goes out only when the clamped value actually
					// differs, so repeated assignments of the same height stay silent.
					this.NotifyPropChange(TimelineViewPropertyIds.BarColorIndicatorHeight);
				}
			}
		}

		/// <summary>
		/// Determines whether to serializes <see cref="BarColorIndicatorHeight"/>
		/// </summary>
		/// <returns>True if <see cref="BarColorIndicatorHeight"/> is not the default value.</returns>
		/// <seealso cref="BarColorIndicatorHeight"/>
		protected bool ShouldSerializeBarColorIndicatorHeight()
		{
			// Negative values never get stored, so a height above zero is the only case that
			// differs from the default of zero.
			return this.barColorIndicatorHeight > 0;
		}

		/// <summary>
		/// Restores the <see cref="BarColorIndicatorHeight"/> to its default value which is 0 (a height of 2 pixels).
		/// </summary>
		/// <seealso cref="BarColorIndicatorHeight"/>
		public void ResetBarColorIndicatorHeight()
		{
			this.BarColorIndicatorHeight = 0;
		}

		/// <summary>
		/// Returns the BarColorIndicatorHeight resolved to an actual value. Returns
		/// <see cref="DefaultBarColorIndicatorHeightActual"/> when no height was set.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int BarColorIndicatorHeightResolved
		{
			get
			{
				// Reads through the public property, so the value is already clamped to zero or
				// more; the check below still guards against anything below zero.
				int x = this.BarColorIndicatorHeight;

				// if it is 0 then ...
				//
				if (x <= 0)
				{
					// just utilize the default.
					//
					x = DefaultBarColorIndicatorHeightActual;
				}

				// return the value
				//
				return x;
			}
		}

		#endregion // BarColorIndicatorHeight

        #region BarColorIndicatorVisibility

		/// <summary>
		/// Specifies the visibility of the bar color indicator for its owner.
		/// </summary>
		/// <seealso cref="BarColorIndicatorHeight"/>
		/// <seealso cref="TimelineViewBarColorIndicatorVisibility"/>
		[LocalizedDescription("LD_AppointmentDisplaySettings_BarColorIndicatorVisibility")]
		[LocalizedCategory("LC_Appearance")]
		public TimelineViewBarColorIndicatorVisibility BarColorIndicatorVisibility
		{
			get
			{
				return this.barColorIndicatorVisibility;
			}
			set
			{
				if (value != this.barColorIndicatorVisibility)
				{
					this.barColorIndicatorVisibility = value;

					this.NotifyPropChange(TimelineViewPropertyIds.BarColorIndicatorVisibility);
				}
			}
		}

		/// <summary>
		/// Determines whether to serializes <see cref="BarColorIndicatorVisibility"/>
		/// </summary>
		/// <returns>True if <see cref="BarColorIndicatorVisibility"/> is not the default value.</returns>
		/// <seealso cref="BarColorIndicatorVisibility"/>
		protected bool ShouldSerializeBarColorIndicatorVisibility()
		{
			// Compares against the literal ShowOnTop rather than
			// DefaultBarColorIndicatorVisibility; both must stay equal to the field initializer or
			// designer round-trips will drift.
			return this.barColorIndicatorVisibility != TimelineViewBarColorIndicatorVisibility.ShowOnTop;
		}

		/// <summary>
		/// Restores the <see cref="BarColorIndicatorVisibility"/> to its default value which is ShowOnTop.
		/// </summary>
		/// <seealso cref="BarColorIndicatorVisibility"/>
		public void ResetBarColorIndicatorVisibility()
		{
			this.BarColorIndicatorVisibility = TimelineViewBarColorIndicatorVisibility.ShowOnTop;
		}

		#endregion // BarColorIndicatorVisibility

        #region ReminderIndicatorVisibility

		/// <summary>
		/// Specifies the visibility of the reminder indicator for its owner. The reminder indicator appears in the lower 
		/// left corner of the appointment if <b>ReminderInfo</b> is set.
		/// </summary>
		/// <seealso cref="Appointment.Reminder"/>
		[LocalizedDescription("LD_AppointmentDisplaySettings_ReminderIndicatorVisibility")]
		[LocalizedCategory("LC_Appearance")]
		public TimelineViewReminderIndicatorVisibility ReminderIndicatorVisibility
		{
			get
			{
				return this.reminderIndicatorVisibility;
			}
			set
			{
				if (value != this.reminderIndicatorVisibility)
				{
					this.reminderIndicatorVisibility = value;

					this.NotifyPropChange(TimelineViewPropertyIds.ReminderIndicatorVisibility);
				}
			}
		}

		/// <summary>
		/// Determines whether to serializes <see cref="ReminderIndicatorVisibility"/>
		/// </summary>
		/// <returns>True if <see cref="ReminderIndicatorVisibility"/> is not the default value.</returns>
		/// <seealso cref="ReminderIndicatorVisibility"/>
		protected bool ShouldSerializeReminderIndicatorVisibility()
		{
			// Has to match the field initializer and DefaultReminderIndicatorVisibility, both
			// None, or a default value would be written out.
			return this.reminderIndicatorVisibility != TimelineViewReminderIndicatorVisibility.None;
		}

		/// <summary>
		/// Restores the <see cref="ReminderIndicatorVisibility"/> to its default value which is None.
		/// </summary>
		/// <seealso cref="ReminderIndicatorVisibility"/>
		public void ResetReminderIndicatorVisibility()
		{
			this.ReminderIndicatorVisibility = TimelineViewReminderIndicatorVisibility.None;
		}

		#endregion //ReminderIndicatorVisibility

        #region RecurrenceIndicatorVisibility

		/// <summary>
		/// Specifies the visibility of the recurring indicator for its owner. The recurring indicator appears in the upper 
		/// right corner of the appointment if <b>RecurrenceInfo</b> is set.
		/// </summary>
		/// <seealso cref="Appointment.RecurrenceInfo"/>
		[LocalizedDescription("LD_AppointmentDisplaySettings_RecurrenceIndicatorVisibility")]
		[LocalizedCategory("LC_Appearance")]
		public TimelineViewRecurrenceIndicatorVisibility RecurrenceIndicatorVisibility
		{
			get
			{
				return this.recurrenceIndicatorVisibility;
			}
			set
			{
				if (value != this.recurrenceIndicatorVisibility)
				{
					this.recurrenceIndicatorVisibility = value;

					this.NotifyPropChange(TimelineViewPropertyIds.RecurrenceIndicatorVisibility);
				}
			}
		}

		/// <summary>
		/// Determines whether to serializes <see cref="RecurrenceIndicatorVisibility"/>
		/// </summary>
		/// <returns>True if <see cref="RecurrenceIndicatorVisibility"/> is not the default value.</returns>
		/// <seealso cref="RecurrenceIndicatorVisibility"/>
		protected bool ShouldSerializeRecurrenceIndicatorVisibility()
		{
			// Uses the shared constant, so changing DefaultRecurrenceIndicatorVisibility changes
			// both what gets saved and what Reset restores.
			return this.recurrenceIndicatorVisibility != DefaultRecurrenceIndicatorVisibility;
		}

		/// <summary>
		/// Restores the RecurrenceIndicatorVisibility to its default value which is Right.
		/// </summary>
		/// <seealso cref="RecurrenceIndicatorVisibility"/>
		public void ResetRecurrenceIndicatorVisibility()
		{
			this.RecurrenceIndicatorVisibility = DefaultRecurrenceIndicatorVisibility;
		} 

		#endregion // RecurrenceIndicatorVisibility

        #region DateTimeContinuationIndicatorVisibility

		/// <summary>
		/// Specifies the visibility of the date time continuation indicator for its owner. The date time continuation indicator appears on the 
		/// left side, right side, or both as indicated by the <b>DateTimeContinuationIndicatorVisibility</b> if it applies to the owner appointment.
		/// </summary>
		/// <seealso cref="TimelineViewDateTimeContinuationIndicatorVisibility"/>
		/// <seealso cref="Appointment.TimelineViewDateTimeContinuationIndicatorVisibility"/>
		[LocalizedDescription("LD_AppointmentDisplaySettings_DateTimeContinuationIndicatorVisibility")]
		[LocalizedCategory("LC_Appearance")]
		public TimelineViewDateTimeContinuationIndicatorVisibility DateTimeContinuationIndicatorVisibility
		{
			get
			{
				return this.dateTimeContinuationIndicatorVisibility;
			}
			set
			{
				if (value != this.dateTimeContinuationIndicatorVisibility)
				{
					this.dateTimeContinuationIndicatorVisibility = value;

					this.NotifyPropChange(TimelineViewPropertyIds.DateTimeContinuationIndicatorVisibility);
				}
			}
		}

		/// <summary>
		/// Determines whether to serializes <see cref="DateTimeContinuationIndicatorVisibility"/>
		/// </summary>
		/// <returns>True if <see cref="DateTimeContinuationIndicatorVisibility"/> is not the default value.</returns>
		/// <seealso cref="DateTimeContinuationIndicatorVisibility"/>
		protected bool ShouldSerializeDateTimeContinuationIndicatorVisibility()
		{
			// Both is the initial value of the field, so only Left, Right or None-style choices
			// are persisted.
			return this.dateTimeContinuationIndicatorVisibility != DefaultDateTimeContinuationIndicatorVisibility;
		}

		/// <summary>
		/// Restores the DateTimeContinuationIndicatorVisibility to its default value which is Both.
		/// </summary>
		/// <seealso cref="DateTimeContinuationIndicatorVisibility"/>
		public void ResetDateTimeContinuationIndicatorVisibility()
		{
			this.DateTimeContinuationIndicatorVisibility = DefaultDateTimeContinuationIndicatorVisibility;
		} 

		#endregion // DateTimeContinuationIndicatorVisibility

        #region DisplayAppearanceImage

		/// <summary>
		/// Determines whether the image for an appointment's <b>Appearance</b> is displayed in the control. The image appears in the upper left corner of the appointment if it is set.
		/// </summary>
		/// <remarks>
		/// <p class="body">The appearance image is shown unless this property is set to <b>False</b>.</p>
		/// </remarks>
		/// <seealso cref="Appointment.Appearance"/>
		/// <seealso cref="ActivityAppearance.Image"/>
		/// <seealso cref="ImagePosition"/>
		[LocalizedDescription("LD_AppointmentDisplaySettings_DisplayAppearanceImage")]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean DisplayAppearanceImage
		{
			get
			{
				return this.displayAppearanceImage;
			}
			set
			{
				if (value != this.displayAppearanceImage)
				{
					this.displayAppearanceImage = value;
					this.NotifyPropChange(TimelineViewPropertyIds.DisplayAppearanceImage);
				}
			}
		}

		/// <summary>
		/// Determines whether to serializes <see cref="DisplayAppearanceImage"/>
		/// </summary>
		/// <returns>True if <see cref="DisplayAppearanceImage"/> is not the default value.</returns>
		/// <seealso cref="DisplayAppearanceImage"/>
		protected bool ShouldSerializeDisplayAppearanceImage()
		{
			// Default is the unset state; only an explicit True or False is persisted.
			return this.displayAppearanceImage != Infragistics.Win.DefaultableBoolean.Default;
		}

		/// <summary>
		/// Restores the <see cref="DisplayAppearanceImage"/> to its default value which is Default.
		/// </summary>
		/// <seealso cref="DisplayAppearanceImage"/>
		public void ResetDisplayAppearanceImage()
		{
			this.DisplayAppearanceImage = Infragistics.Win.DefaultableBoolean.Default;
		}

		/// <summary>
		/// Calculates whether the appearance image should be visible.
		/// </summary>
		internal bool DisplayAppearanceImageResolved
		{
			get
			{
				DefaultableBoolean result = this.DisplayAppearanceImage;

				// Default and True both show the image; only an explicit False hides it.
				return result != DefaultableBoolean.False;
			}
		}

		#endregion // DisplayAppearanceImage

        #region DisplaySubject

		/// <summary>
		/// Determines whether the <see cref="Appointment.Subject"/> is displayed in the control. 
		/// </summary>
		[LocalizedDescription("LD_AppointmentDisplaySettings_DisplaySubject")]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean DisplaySubject
		{
			get
			{
				return this.displaySubject;
			}
			set
			{
				if (value != this.displaySubject)
				{
					this.displaySubject = value;

					this.NotifyPropChange(TimelineViewPropertyIds.DisplaySubject);
				}
			}
		}

		/// <summary>
		/// Determines whether to serializes <see cref="DisplaySubject"/>
		/// </summary>
		/// <returns>True if <see cref="DisplaySubject"/> is not the default value.</returns>
		/// <seealso cref="DisplaySubject"/>
		protected bool ShouldSerializeDisplaySubject()
		{
			return this.displaySubject != Infragistics.Win.DefaultableBoolean.Default;
		}

		/// <summary>
		/// Restores the <see cref="DisplaySubject"/> to its default value which is Default.
		/// </summary>
		/// <seealso cref="DisplaySubject"/>
		public void ResetDisplaySubject()
		{
			this.DisplaySubject = Infragistics.Win.DefaultableBoolean.Default;
		}

		/// <summary>
		/// Calculates whether the subject should be visible.
		/// </summary>
		internal bool DisplaySubjectResolved
		{
			get
			{
				DefaultableBoolean result = this.DisplaySubject;
				// Same resolution as the image: the subject is hidden only by an explicit False.
				return result != DefaultableBoolean.False;
			}
		}

		#endregion // DisplaySubject

        #region DisplayLocation

		/// <summary>
		/// Determines whether the location is displayed in the control. Will be visible if the appointment has a location specified.
		/// </summary>
		/// <seealso cref="Appointment.Location"/>
		[LocalizedDescription("LD_AppointmentDisplaySettings_DisplayLocation")]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean DisplayLocation
		{
			get
			{
				return this.displayLocation;
			}
			set
			{
				if (value != this.displayLocation)
				{
					this.displayLocation = value;

					this.NotifyPropChange(TimelineViewPropertyIds.DisplayLocation);
				}
			}
		}

		/// <summary>
		/// Determines whether to serializes <see cref="DisplayLocation"/>
		/// </summary>
		/// <returns>True if <see cref="DisplayLocation"/> is not the default value.</returns>
		/// <seealso cref="DisplayLocation"/>
		protected bool ShouldSerializeDisplayLocation()
		{
			return this.displayLocation != Infragistics.Win.DefaultableBoolean.Default;
		}

		/// <summary>
		/// Restores the DisplayLocation to its default value which is Default.
		/// </summary>
		/// <seealso cref="DisplayLocation"/>
		public void ResetDisplayLocation()
		{
			this.DisplayLocation = Infragistics.Win.DefaultableBoolean.Default;
		}

		/// <summary>
		/// Calculates whether the location should be visible.
		/// </summary>
		internal bool DisplayLocationResolved
		{
			get
			{
				DefaultableBoolean result = this.DisplayLocation;
				// The location is hidden only by an explicit False; whether an appointment
				// actually has a location is decided elsewhere.
				return result != DefaultableBoolean.False;
			}
		}

		#endregion // DisplayLocation

        #region TimeVisibility

		/// <summary>
		/// Property: Returns/sets a <see cref="TimelineViewAppointmentTimeVisibility"/> value which determines the visibility of the time in the appointment block for its owner.
		/// </summary>
		/// <seealso cref="TimelineViewAppointmentTimeVisibility"/>
		[LocalizedDescription("LD_AppointmentDisplaySettings_TimeVisibility")]
		[LocalizedCategory("LC_Appearance")]
		public TimelineViewAppointmentTimeVisibility TimeVisibility
		{
			get
			{
				return this.timeVisibility;
			}
			set
			{
				if (value != this.timeVisibility)
				{
					this.timeVisibility = value;

					this.NotifyPropChange(TimelineViewPropertyIds.TimeVisibility);
				}
			}
		}

		/// <summary>
		/// Determines whether to serializes <see cref="TimeVisibility"/>
		/// </summary>
		/// <returns>True if <see cref="TimeVisibility"/> is not the default value.</returns>
		/// <seealso cref="TimeVisibility"/>
		protected bool ShouldSerializeTimeVisibility()
		{
			// Kept in step with DefaultTimeVisibility and the field initializer, which are all
			// None.
			return this.timeVisibility != TimelineViewAppointmentTimeVisibility.None;
		}

		/// <summary>
		/// Restores the <see cref="TimelineViewAppointmentTimeVisibility"/> to its default value which is None.
		/// </summary>
		/// <seealso cref="TimelineViewAppointmentTimeVisibility"/>
		public void ResetTimeVisibility()
		{
			this.TimeVisibility = DefaultTimeVisibility;
		}

		#endregion // TimeVisibility

		#endregion // Public Properties

		#region Protected/Internal Methods
		
		#region ShouldSerialize

            #region ShouldSerialize


		/// <summary>
		/// Determines whether to serialize overall AppointmentDisplaySettings.
		/// </summary>
		/// <returns>True if at least 1 property needs to be serialized.</returns>
		protected internal bool ShouldSerialize()
		{
			// Must list every property that GetObjectData can write, or a settings object with
			// only that property changed would be skipped entirely. Tag is not part of this check.
			return this.ShouldSerializeBarColorIndicatorVisibility()		||
			       this.ShouldSerializeDateTimeContinuationIndicatorVisibility() ||
			       this.ShouldSerializeRecurrenceIndicatorVisibility()  ||
			       this.ShouldSerializeReminderIndicatorVisibility() 	||
			       this.ShouldSerializeDisplayAppearanceImage()	||
			       this.ShouldSerializeDisplayLocation()	||
			       this.ShouldSerializeDisplaySubject()		||
			       this.ShouldSerializeTimeVisibility()		||
				   this.ShouldSerializeBarColorIndicatorHeight();
		}

		#endregion // ShouldSerialize

		#endregion // ShouldSerialize

		#region Reset

		/// <summary>
		/// Resets all the properties to their default values.
		/// </summary>
		public void Reset()
		{
			// Each reset goes through its public setter, so every property that actually changes
			// raises its own notification.
			this.ResetBarColorIndicatorVisibility();
			this.ResetDateTimeContinuationIndicatorVisibility();
			this.ResetRecurrenceIndicatorVisibility();
			this.ResetReminderIndicatorVisibility();
			this.ResetDisplayAppearanceImage();
			this.ResetDisplayLocation();
			this.ResetDisplaySubject();
			this.ResetTimeVisibility();
			this.ResetBarColorIndicatorHeight();
		}

		#endregion // Reset

		#region InitializeFrom

		/// <summary>
		/// Copies values from another instance. Most fields are assigned directly and raise no
		/// notification, while the image, location and subject go through their setters and do
		/// notify on change. The height is copied raw and can be any value the source already
		/// holds, which is never negative.
		/// </summary>
		internal void InitializeFrom(AppointmentDisplaySettings source)
		{
			this.barColorIndicatorHeight = source.BarColorIndicatorHeight;
			this.barColorIndicatorVisibility = source.BarColorIndicatorVisibility;
			this.dateTimeContinuationIndicatorVisibility = source.DateTimeContinuationIndicatorVisibility;
			this.DisplayAppearanceImage = source.DisplayAppearanceImage;
			this.DisplayLocation = source.displayLocation;
			this.DisplaySubject = source.displaySubject;
			this.recurrenceIndicatorVisibility = source.RecurrenceIndicatorVisibility;
			this.reminderIndicatorVisibility = source.ReminderIndicatorVisibility;
			this.timeVisibility = source.TimeVisibility;
		}

		#endregion // InitializeFrom
		
		#region ISerializable Implementation

		/// <summary>
		/// Initializes a new instance of the <see cref="AppointmentDisplaySettings"/> class during deserialization. 
		/// </summary>
		/// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/>.</param>
		/// <param name="context">The <see cref="System.Runtime.Serialization.StreamingContext"/></param>
		protected AppointmentDisplaySettings( SerializationInfo info, StreamingContext context )
		{
			// Only entries that are present override the field initializers; unknown names are
			// ignored, so older or partial data deserializes to defaults for the rest.
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "BarColorIndicatorHeight":
						// The current field value is passed as the fallback for entries that can't
						// be converted.
						this.barColorIndicatorHeight = (int)Utils.DeserializeProperty( entry, typeof ( int  ), this.barColorIndicatorHeight);
						break;
					case "BarColorIndicatorVisibility":
						this.barColorIndicatorVisibility = (TimelineViewBarColorIndicatorVisibility)Utils.DeserializeProperty( entry, typeof ( TimelineViewBarColorIndicatorVisibility ), this.barColorIndicatorVisibility);
						break;
                        // ReminderIndicatorVisible
					case "ReminderIndicatorVisibility":
                        this.reminderIndicatorVisibility = (TimelineViewReminderIndicatorVisibility)Utils.DeserializeProperty(entry, typeof(TimelineViewReminderIndicatorVisibility), this.reminderIndicatorVisibility);
						break;
						// RecurringIndicatorVisibility
					case "RecurrenceIndicatorVisibility":
						this.recurrenceIndicatorVisibility = (TimelineViewRecurrenceIndicatorVisibility)Utils.DeserializeProperty( entry, typeof ( TimelineViewRecurrenceIndicatorVisibility ), this.recurrenceIndicatorVisibility);
						break;

						// DateTimeContinuationIndicatorVisibility
					case "DateTimeContinuationIndicatorVisibility":
						this.dateTimeContinuationIndicatorVisibility = (TimelineViewDateTimeContinuationIndicatorVisibility)Utils.DeserializeProperty( entry, typeof ( TimelineViewDateTimeContinuationIndicatorVisibility ), this.dateTimeContinuationIndicatorVisibility);
						break;
					case "DisplayAppearanceImage":
						this.displayAppearanceImage = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof ( DefaultableBoolean ), this.displayAppearanceImage);
						break;
					case "DisplaySubject":
						this.displaySubject = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof ( DefaultableBoolean ), this.displaySubject);
						break;
					case "DisplayLocation":
						this.displayLocation = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof ( DefaultableBoolean ), this.displayLocation);
						break;
					case "TimeVisibility":
						this.timeVisibility = (TimelineViewAppointmentTimeVisibility)Utils.DeserializeProperty( entry, typeof ( TimelineViewAppointmentTimeVisibility ), this.timeVisibility);
						break;

					// Tag is handled by the base class helpers and is saved only when
					// ShouldSerializeTag allows it.
					case "Tag":
						this.DeserializeTag(entry);
						break;
				}
			}
		}

		/// <summary>
		/// The explicit interface member forwards to the internal virtual method so that derived
		/// classes can extend what is saved.
		/// </summary>
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		#region SerializeProperties

		internal virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Only non-default values are written, and the deserializing constructor relies on the
			// missing entries falling back to the field defaults.
			if ( this.ShouldSerializeBarColorIndicatorHeight() )
				Utils.SerializeProperty( info, "BarColorIndicatorHeight", this.barColorIndicatorHeight );

			if ( this.ShouldSerializeBarColorIndicatorVisibility() )
				Utils.SerializeProperty( info, "BarColorIndicatorVisibility", this.barColorIndicatorVisibility );

			if ( this.ShouldSerializeReminderIndicatorVisibility() )
				Utils.SerializeProperty( info, "ReminderIndicatorVisibility", this.reminderIndicatorVisibility );

			if ( this.ShouldSerializeRecurrenceIndicatorVisibility() )
				Utils.SerializeProperty( info, "RecurrenceIndicatorVisibility", this.recurrenceIndicatorVisibility );

			if ( this.ShouldSerializeDateTimeContinuationIndicatorVisibility() )
				Utils.SerializeProperty( info, "DateTimeContinuationIndicatorVisibility", this.dateTimeContinuationIndicatorVisibility );

			if ( this.ShouldSerializeDisplayAppearanceImage() )
				Utils.SerializeProperty( info, "DisplayAppearanceImage", this.displayAppearanceImage );

			if ( this.ShouldSerializeDisplayLocation() )
				Utils.SerializeProperty( info, "DisplayLocation", this.displayLocation );

			if ( this.ShouldSerializeDisplaySubject() )
				Utils.SerializeProperty( info, "DisplaySubject", this.displaySubject );

			if ( this.ShouldSerializeTimeVisibility() )
				Utils.SerializeProperty( info, "TimeVisibility", this.timeVisibility );

			if ( this.ShouldSerializeTag() )
				this.SerializeTag(info, "Tag");
		}
		#endregion //SerializeProperties
		#endregion //ISerializable Implementation

		#endregion // Protected/Internal Methods
	}
	#endregion //AppointmentDisplaySettings
}
