/*
 * Builds and tears down the calendar-info component, and provides date lookups, a selectable-date
 * search, change-notification routing and loading from a stream. Every constructor ends in Reset,
 * which restores each setting and sub-collection to its default. Sub-collections are hooked to
 * SubObjectPropChangeHandler. OnSubObjectPropChanged may move the active day, then maps the
 * change's source to a PropertyIds value and passes it to FireCalendarInfoChangedEventHelper,
 * which bumps version counters before raising CalendarInfoChanged. GetYear creates Year objects on
 * demand, caches them and hooks them the same way, and GetDay, GetMonth and GetWeek all go through
 * it. Dispose saves settings when enabled, then unhooks and releases the sub-objects.
 */
using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Configuration;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Globalization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	public partial class UltraCalendarInfo: Component, IUltraLicensedComponent, System.Configuration.IPersistComponentSettings, IProvideCustomColumns, IUltraComponent
	{
		#region Constructors
        /// <summary>
        /// Public constructor used by code and by the designer. If the licensing assembly cannot be
        /// found, the FileNotFoundException is swallowed, so construction still succeeds with a
        /// null license, and Reset then sets up all defaults.
        /// </summary>
        public UltraCalendarInfo()
		{
			try
			{
				// The "as" cast leaves the field null when Validate returns a License of some
				// other type.
				this.license = LicenseManager.Validate(typeof(UltraCalendarInfo), this) as Infragistics.Shared.UltraLicense;
			}
			catch (FileNotFoundException)
			{
				//This will be thrown if the licensing System can not find the 
				//licensing dll
			}
			// Reset runs whether or not license validation succeeded.
			this.Reset();
		}

		/// <summary>
		/// Chains to the parameterless constructor, so license validation and Reset finish before
		/// the component joins the container. A null container is allowed and simply skips the Add.
		/// </summary>
		public UltraCalendarInfo(System.ComponentModel.IContainer container) : this()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			this.container = container;
			if (this.container != null)
			{
				// Once added, the container owns the component, so disposing the container also
				// disposes this instance.
				this.container.Add(this);
			}
		}

		/// <summary>
		/// Internal constructor that skips LicenseManager. It accepts the owner only if the owner's
		/// type, or one of its Component-derived base types, passes
		/// DisposableObject.HasSamePublicKey. The license field stays null on this path.
		/// </summary>
		internal UltraCalendarInfo(object owner)
		{
			if (owner == null)
			{
				throw new System.ArgumentException(Infragistics.Shared.SR.GetString("LE_ArgumentException_38"), Infragistics.Shared.SR.GetString("LE_V2_Exception_136"));
			}
			Type ownerType = owner.GetType();
			// Walks up the owner's type chain one base type at a time. For example, an owner of
			// type X : Component that fails the check moves to Component, and Component itself is
			// never tested, so the loop throws there. An owner that does not derive from Component
			// at all throws on the first failing step.
			while (!DisposableObject.HasSamePublicKey(ownerType))
			{
				if (ownerType != typeof(Component) && ownerType.IsSubclassOf(typeof(Component)))
				{
					ownerType = ownerType.BaseType;
				}
				else
				{
					throw new System.ArgumentException(Infragistics.Shared.SR.GetString("LE_ArgumentException_38"), Infragistics.Shared.SR.GetString("LE_V2_Exception_136"));
				}
			}
			this.Reset();
		}
		#endregion

		#region Static Constructor
		/// <summary>
		/// Runs once, before the type is first used, and loads the embedded calendar.ico as a 16x16
		/// icon. The icon is converted to a bitmap that all instances share as their default
		/// reminder image.
		/// </summary>
		static UltraCalendarInfo()
		{
			Type type = typeof(UltraCalendarInfo);
			Stream stream = type.Module.Assembly.GetManifestResourceStream(type, "calendar.ico");
			Icon icon = new Icon(stream, 16, 16);
			reminderImageDefault = icon.ToBitmap();
			// The stream is closed only after ToBitmap has produced the bitmap.
			stream.Close();
		}

		#endregion //Static Constructor
		#region Variables

		/// <summary>
		/// Default cap on how many days may be selected at once. The alternate selection has its
		/// own cap of the same value.
		/// </summary>
		private int maxSelectedDays = 500;
		private System.Globalization.CalendarWeekRule weekRule = System.Globalization.CalendarWeekRule.FirstFourDayWeek;
		private SelectType selectTypeActivity = SelectType.ExtendedAutoDrag;
		private SelectType selectTypeDay = SelectType.Extended;
		private bool allowAllDayEvents = true;
		private bool appointmentActionsEnabled = true;
		private SelectType alternateSelectTypeDay = SelectType.Extended;
		private int maxAlternateSelectedDays = 500;
		private string settingsKey = "";
		/// <summary>
		/// Flags of the categories written when component settings are saved. By default this
		/// combines General, the appearances collection and the five day, week and month
		/// collections.
		/// </summary>
		private CalendarInfoCategories saveSettingsCatagories
			=  CalendarInfoCategories.General 
			|  CalendarInfoCategories.AppearancesCollection 
			|  CalendarInfoCategories.DaysOfWeek 
			|  CalendarInfoCategories.DaysOfMonth 
			|  CalendarInfoCategories.DaysOfYear 
			|  CalendarInfoCategories.MonthsOfYear 
			|  CalendarInfoCategories.WeeksOfYear ;

		/// <summary>
		/// 60 * 24 = 1440 minutes, so the default logical day is exactly 24 hours long.
		/// </summary>
		internal static readonly System.TimeSpan defaultLogicalDayDuration = System.TimeSpan.FromMinutes(60*24);
		/// <summary>
		/// A zero offset and the one-day duration together make a logical day run from midnight to
		/// midnight, the same as a calendar day.
		/// </summary>
		private System.TimeSpan					logicalDayOffset = System.TimeSpan.Zero;
		private System.TimeSpan					logicalDayDuration = defaultLogicalDayDuration;

		private string							styleSetName	= String.Empty;
		private bool							useAppStyling	= true;
		private string							styleLibraryName= String.Empty;

		/// <summary>
		/// Version counters start at int.MinValue. FireCalendarInfoChangedEventHelper wraps the
		/// visible-activity counter back to int.MinValue rather than letting it reach zero.
		/// </summary>
		private int								visibleActivityVersion = int.MinValue;
		private int								minDateMaxDateVersion = int.MinValue;

		/// <summary>
		/// Default bounds for the minimum and maximum dates. Both are far inside the range DateTime
		/// allows.
		/// </summary>
		internal static readonly DateTime minDateDefault = new DateTime(1753,1,1);
		internal static readonly DateTime maxDateDefault = new DateTime(9998,12,31);

		private TimeSpan taskDurationWorkingTimePerDay = System.TimeSpan.Zero;
		/// <summary>
		/// Null means no working-days-per-week value has been set.
		/// </summary>
		private Nullable<int> workDaysPerWeek = null;

		/// <summary>
		/// Default start and end of the working day, 8:00 and 17:00. They sit on the same fixed
		/// carrier date that RemoveDate uses, so only their time of day matters when they are
		/// compared.
		/// </summary>
		internal static readonly DateTime workDayStartTimeDefault = new DateTime(2001,12,31,8,0, 0);
		internal static readonly DateTime workDayEndTimeDefault = new DateTime(2001,12,31,17,0, 0);

		/// <summary>
		/// Shared by all instances and filled once by the static constructor.
		/// </summary>
		static Bitmap reminderImageDefault = null;

		#endregion // Variables

        private bool designerChangeNotificationsEnabled = true;

		#region Events

		#region ProjectDataInitialized

			/// <summary>
			/// Occurs when the data of a project has been initialized.
			/// </summary>
			[LocalizedDescription("LD_UltraCalendarInfo_E_ProjectDataInitialized")]
			public event Infragistics.Win.UltraWinSchedule.ProjectDataInitializedHandler ProjectDataInitialized
		{
			// Lock-free add. The accessor reads the current delegate, combines the new handler
			// into it, and uses CompareExchange to store the result only if the field still holds
			// the delegate it read. If another thread changed the field in between, it retries
			// with the newer value, so no concurrent subscription is lost.
			add
			{
				Infragistics.Win.UltraWinSchedule.ProjectDataInitializedHandler initializedHandler = this.projectDataInitialized;
				Infragistics.Win.UltraWinSchedule.ProjectDataInitializedHandler prior;
				do
				{
					prior = initializedHandler;
					Infragistics.Win.UltraWinSchedule.ProjectDataInitializedHandler newHandler = (Infragistics.Win.UltraWinSchedule.ProjectDataInitializedHandler)System.Delegate.Combine(prior, value);
					// CompareExchange returns the value it found in the field. That value equals
					// prior only when the swap actually happened, and that is the test that ends
					// the loop.
					initializedHandler = System.Threading.Interlocked.CompareExchange(ref this.projectDataInitialized, newHandler, prior);
				}
				while ((object)initializedHandler != (object)prior);
			}
			// The same compare-and-retry loop, using Delegate.Remove. Removing a handler that was
			// never added leaves the delegate unchanged, and the first exchange still succeeds.
			remove
			{
				Infragistics.Win.UltraWinSchedule.ProjectDataInitializedHandler initializedHandler = this.projectDataInitialized;
				Infragistics.Win.UltraWinSchedule.ProjectDataInitializedHandler prior;
				do
				{
					prior = initializedHandler;
					Infragistics.Win.UltraWinSchedule.ProjectDataInitializedHandler newHandler = (Infragistics.Win.UltraWinSchedule.ProjectDataInitializedHandler)System.Delegate.Remove(prior, value);
					initializedHandler = System.Threading.Interlocked.CompareExchange(ref this.projectDataInitialized, newHandler, prior);
				}
				while ((object)initializedHandler != (object)prior);
			}
		}
		#endregion

		#region ProjectDataError

			/// <summary>
			/// Occurs when an error is encountered while loading the data of a project.
			/// </summary>
			[LocalizedDescription("LD_UltraCalendarInfo_E_ProjectDataError")]
			public event Infragistics.Win.UltraWinSchedule.ProjectDataErrorHandler ProjectDataError
		{
			// Subscribes to ProjectDataError with the same lock-free compare-and-retry pattern
			// used by ProjectDataInitialized.
			add
			{
				Infragistics.Win.UltraWinSchedule.ProjectDataErrorHandler initializedHandler = this.projectDataError;
				Infragistics.Win.UltraWinSchedule.ProjectDataErrorHandler prior;
				do
				{
					prior = initializedHandler;
					Infragistics.Win.UltraWinSchedule.ProjectDataErrorHandler newHandler = (Infragistics.Win.UltraWinSchedule.ProjectDataErrorHandler)System.Delegate.Combine(prior, value);
					initializedHandler = System.Threading.Interlocked.CompareExchange(ref this.projectDataError, newHandler, prior);
				}
				while ((object)initializedHandler != (object)prior);
			}
			remove
			{
				Infragistics.Win.UltraWinSchedule.ProjectDataErrorHandler initializedHandler = this.projectDataError;
				Infragistics.Win.UltraWinSchedule.ProjectDataErrorHandler prior;
				do
				{
					prior = initializedHandler;
					Infragistics.Win.UltraWinSchedule.ProjectDataErrorHandler newHandler = (Infragistics.Win.UltraWinSchedule.ProjectDataErrorHandler)System.Delegate.Remove(prior, value);
					initializedHandler = System.Threading.Interlocked.CompareExchange(ref this.projectDataError, newHandler, prior);
				}
				while ((object)initializedHandler != (object)prior);
			}
		}
		#endregion

		#region TaskConstraintViolation

			/// <summary>
			/// Occurs when the constraint of a task cannot be honored.
			/// </summary>
			[LocalizedDescription("LD_UltraCalendarInfo_E_TaskConstraintViolation")]
			public event Infragistics.Win.UltraWinSchedule.TaskConstraintViolationHandler TaskConstraintViolation
		{
			// Same lock-free add pattern, applied to the taskConstraintViolation field.
			add
			{
				Infragistics.Win.UltraWinSchedule.TaskConstraintViolationHandler taskConstraintViolationHandler = this.taskConstraintViolation;
				Infragistics.Win.UltraWinSchedule.TaskConstraintViolationHandler prior;
				do
				{
					prior = taskConstraintViolationHandler;
					Infragistics.Win.UltraWinSchedule.TaskConstraintViolationHandler newHandler = (Infragistics.Win.UltraWinSchedule.TaskConstraintViolationHandler)System.Delegate.Combine(prior, value);
					taskConstraintViolationHandler = System.Threading.Interlocked.CompareExchange(ref this.taskConstraintViolation, newHandler, prior);
				}
				while ((object)taskConstraintViolationHandler != (object)prior);
			}
			remove
			{
				Infragistics.Win.UltraWinSchedule.TaskConstraintViolationHandler taskConstraintViolationHandler = this.taskConstraintViolation;
				Infragistics.Win.UltraWinSchedule.TaskConstraintViolationHandler prior;
				do
				{
					prior = taskConstraintViolationHandler;
					Infragistics.Win.UltraWinSchedule.TaskConstraintViolationHandler newHandler = (Infragistics.Win.UltraWinSchedule.TaskConstraintViolationHandler)System.Delegate.Remove(prior, value);
					taskConstraintViolationHandler = System.Threading.Interlocked.CompareExchange(ref this.taskConstraintViolation, newHandler, prior);
				}
				while ((object)taskConstraintViolationHandler != (object)prior);
			}
		}
		#endregion

		#region TaskWorkingHourViolation

			/// <summary>
			/// Occurs when a task cannot be placed within working hours.
			/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_E_TaskWorkingHourViolation")]
			public event Infragistics.Win.UltraWinSchedule.TaskWorkingHourViolationHandler TaskWorkingHourViolation
		{
			// Same lock-free add pattern, applied to the taskWorkingHourViolation field. The
			// remove accessor below mirrors it with Delegate.Remove.
			add
			{
				Infragistics.Win.UltraWinSchedule.TaskWorkingHourViolationHandler taskWorkingHourViolationHandler = this.taskWorkingHourViolation;
				Infragistics.Win.UltraWinSchedule.TaskWorkingHourViolationHandler prior;
				do
				{
					prior = taskWorkingHourViolationHandler;
					Infragistics.Win.UltraWinSchedule.TaskWorkingHourViolationHandler newHandler = (Infragistics.Win.UltraWinSchedule.TaskWorkingHourViolationHandler)System.Delegate.Combine(prior, value);
					taskWorkingHourViolationHandler = System.Threading.Interlocked.CompareExchange(ref this.taskWorkingHourViolation, newHandler, prior);
				}
				while ((object)taskWorkingHourViolationHandler != (object)prior);
			}
			remove
			{
				Infragistics.Win.UltraWinSchedule.TaskWorkingHourViolationHandler taskWorkingHourViolationHandler = this.taskWorkingHourViolation;
				Infragistics.Win.UltraWinSchedule.TaskWorkingHourViolationHandler prior;
				do
				{
					prior = taskWorkingHourViolationHandler;
					Infragistics.Win.UltraWinSchedule.TaskWorkingHourViolationHandler newHandler = (Infragistics.Win.UltraWinSchedule.TaskWorkingHourViolationHandler)System.Delegate.Remove(prior, value);
					taskWorkingHourViolationHandler = System.Threading.Interlocked.CompareExchange(ref this.taskWorkingHourViolation, newHandler, prior);
				}
				while ((object)taskWorkingHourViolationHandler != (object)prior);
			}
		}
		#endregion

		#endregion // Events
		
		#region Base Class Overrides

		/// <summary>
		/// Teardown order matters. Settings are saved first, while every sub-object still exists.
		/// Each collection is unhooked from the change handler before it is cleared or dropped, so
		/// notifications raised during Clear do not reach this component. isDisposing stays true
		/// for the whole teardown.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				// Set before any teardown, so code that runs during teardown sees
				// IsDisposedOrDisposing as true.
				this.isDisposing = true;

				if (disposing)
				{
					// SaveComponentSettings must run before the collections below are set to null.
					if (this.saveSettings)
					{
						this.SaveComponentSettings();
					}

					if (this.license != null)
					{
						((System.ComponentModel.License)(this.license)).Dispose();
						this.license = null;
					}
				
					if (this.dataBindingsForAppointments != null)
					{
						this.dataBindingsForAppointments.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						// Detaches the binding from its data source before the reference is
						// dropped.
						this.dataBindingsForAppointments.SetDataBinding(null, null);
						this.dataBindingsForAppointments.BindingContext = null;
						this.dataBindingsForAppointments = null;
					}
								
					if (this.dataBindingsForOwners != null)
					{
						this.dataBindingsForOwners.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.dataBindingsForOwners.SetDataBinding(null, null);
						this.dataBindingsForOwners.BindingContext = null;
						this.dataBindingsForOwners = null;
					}

					if (this.dataBindingsForTasks != null)
					{
						this.dataBindingsForTasks.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.dataBindingsForTasks.SetDataBinding(null, null);
						this.dataBindingsForTasks.BindingContext = null;
						this.dataBindingsForTasks = null;
					}

					if (this.reminderDialog != null )
					{
						this.reminderDialog.Dispose();
						this.reminderDialog = null;
					}   

					if (this.appointments != null)
					{
						this.appointments.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						// Appointments, notes and holidays are cleared. The appearances and day,
						// week and month collections below are only unhooked and set to null.
						this.appointments.Clear();
						this.appointments = null;
					}

					if (this.notes != null)
					{
						this.notes.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.notes.Clear();
						this.notes = null;
					}

					if (this.holidays != null)
					{
						this.holidays.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.holidays.Clear();
						this.holidays = null;
					}

					if (this.appearances != null)
					{
						this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.appearances = null;
					}

					if (this.daysOfMonth != null)
					{
						this.daysOfMonth.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.daysOfMonth = null;
					}

					if (this.daysOfWeek != null)
					{
						this.daysOfWeek.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.daysOfWeek = null;
					}

					if (this.daysOfYear != null)
					{
						this.daysOfYear.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.daysOfYear = null;
					}

					if (this.monthsOfYear != null)
					{
						this.monthsOfYear.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.monthsOfYear = null;
					}

					if (this.weeksOfYear != null)
					{
						this.weeksOfYear.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.weeksOfYear = null;
					}

					if (this.selectedDateRanges != null)
					{
						this.selectedDateRanges.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.selectedDateRanges = null;
					}

					if (this.alternateSelectedDateRanges != null)
					{
						this.alternateSelectedDateRanges.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.alternateSelectedDateRanges = null;
					}

					if (this.selectedAppointments != null)
					{
						this.selectedAppointments.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.selectedAppointments = null;
					}
					
					if (this.selectedHolidays != null)
					{
						this.selectedHolidays.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.selectedHolidays = null;
					}

					if (this.selectedNotes != null)
					{
						this.selectedNotes.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.selectedNotes = null;
					}

					if (this.owners != null)
					{
						this.owners.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.owners = null;
					}

					if (this.visibleOwners != null)
					{
						//delete not dispose
						this.visibleOwners = null;
					}

					if (this.taskContraintValueList != null)
					{
						this.taskContraintValueList.Dispose();
						this.taskContraintValueList = null;
					}

					if (this.taskContraintValueListSummary != null)
					{
						this.taskContraintValueListSummary.Dispose();
						this.taskContraintValueListSummary = null;
					}

					if (this.taskDependencyTypeValueList != null)
					{
						this.taskDependencyTypeValueList.Dispose();
						this.taskDependencyTypeValueList = null;
					}

					if (this.dateSettings != null)
					{
						// Explicitly constructing the delegate removes the same handler as the
						// shorter form used elsewhere. dateSettings is also disposed.
						this.dateSettings.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
						this.dateSettings.Dispose();
						this.dateSettings = null;
					}

					this.activeDay = null;

					if (this.customTaskColumns != null)
					{
						this.customTaskColumns.SubObjectPropChanged -= this.subObjectPropChangeHandler;
						this.customTaskColumns.Dispose( );
						this.customTaskColumns = null;
					}

					// The cached Year objects are reset last, after the collections they might
					// refer to have been released.
					this.ResetYears();
				}

				base.Dispose( disposing );
			}
			finally
			{
				// Cleared even if an exception escapes. isDisposed, set after the finally block,
				// only becomes true when disposal completes without throwing.
				this.isDisposing = false;
			}

			this.isDisposed = true;
		}
		internal bool IsDisposed
		{
			get
			{
				return this.isDisposed;
			}
		}
		/// <summary>
		/// True while Dispose is running and after it has finished, so callers can skip work with a
		/// single check.
		/// </summary>
		internal bool IsDisposedOrDisposing
		{
			get
			{
				return this.isDisposed || this.isDisposing;
			}
		}
		#endregion // Base Class Overrides

		#region Properties

		#region Misc.

		/// <summary>
		/// Design-time only property. Its getter always returns null, and its value only serves to
		/// open the about dialog through the attached editor. It is hidden from IntelliSense and
		/// never serialized.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarInfo_P_About")]
		[LocalizedCategory("LC_Design")]
		[Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(UITypeEditor))]
		[ParenthesizePropertyName(true)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignOnly( true )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public object About
		{
			get
			{
				return null;
			}
		}

		#endregion Misc.

		#region LicenseHelper's ILicensedComponent properties

		/// <summary>
		/// Explicit interface implementation. It returns null when license validation threw
		/// FileNotFoundException, and when the internal owner constructor was used.
		/// </summary>
		Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion LicenseHelper's ILicensedComponent properties

		#endregion //Properties

        /// <summary>
        /// Resets the CalendarInfo.
        /// </summary>
        public void Reset()
        {
			// Restores every setting and collection to its default. appointmentActionsEnabled is
			// assigned directly here instead of through a Reset method.
			this.ResetActiveDay();
			this.ResetAppearances();
			this.ResetAppointments();
			this.ResetFirstDayOfWeek();
			this.ResetHolidays();
			this.ResetMaxDate();
			this.ResetMaxSelectedDays();
			this.ResetMinDate();
			this.ResetNotes();
			this.ResetSelectTypeActivity();
			this.ResetSelectTypeDay();
			this.ResetTag();
			this.ResetWeekRule();
			this.ResetReminderImage();
			this.ResetDaysOfMonth();
			this.ResetDaysOfWeek();
			this.ResetDaysOfYear();
			this.ResetMonthsOfYear();
			this.ResetWeeksOfYear();
			this.ResetYears();
			this.ResetAllowAllDayEvents();
			this.appointmentActionsEnabled = true;
			this.ResetAllowRecurringAppointments();
            this.ResetLogicalDayOffset();
            this.ResetLogicalDayDuration();
			this.ResetTasks();
			this.ResetProjects();
			this.ResetTaskWorkingHourMode();
			this.ResetTaskDurationWorkingTimePerDay();
			this.ResetCustomTaskColumns();
        }

        /// <summary>
        /// Used internally to determine if the object needs to be serialized
        /// </summary>
        protected bool ShouldSerialize()
        {
			// Returns true as soon as any part differs from its default; the || chain stops at the
			// first true. appointmentActionsEnabled is tested directly because it has no
			// ShouldSerialize method of its own.
			if ((this.appointmentActionsEnabled != true ) || this.ShouldSerializeAppearances() || this.ShouldSerializeAppointments()
					|| this.ShouldSerializeCalendarInfoStreamer() || this.ShouldSerializeDaysOfWeek() || this.ShouldSerializeDaysOfMonth() ||
					this.ShouldSerializeDaysOfYear() || this.ShouldSerializeMonthsOfYear() || this.ShouldSerializeWeeksOfYear() 
					||this.ShouldSerializeFirstDayOfWeek() || this.ShouldSerializeHolidays() || this.ShouldSerializeMaxDate() 
					||this.ShouldSerializeMaxSelectedDays() || this.ShouldSerializeMinDate() || this.ShouldSerializeNotes() 
					||this.ShouldSerializeSelectTypeActivity() || this.ShouldSerializeSelectTypeDay() || this.ShouldSerializeTag() 
					||this.ShouldSerializeWeekRule() || this.ShouldSerializeReminderImage() || this.ShouldSerializeAllowAllDayEvents()
					||this.ShouldSerializeAllowRecurringAppointments() || this.ShouldSerializeLogicalDayOffset() || this.ShouldSerializeLogicalDayDuration()
					||this.ShouldSerializeTasks() || this.ShouldSerializeProjects() || this.ShouldSerializeTaskWorkingHourMode()
					||this.ShouldSerializeTaskDurationWorkingTimePerDay() || this.ShouldSerializeCustomTaskColumns())
                return true;
            else
                return false;
        }

		#region OnSubObjectPropChanged
		/// <summary>
		/// Handles a change reported by a sub-object. It notifies the design environment, moves the
		/// active day off a day that has become disabled or hidden, and then maps the change's
		/// source to a PropertyIds value for CalendarInfoChanged. Only the first matching source
		/// branch runs.
		/// </summary>
		protected virtual void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChangeInfo) 
		{
            // While the Year objects are being reset, their change notifications are ignored, so
            // rebuilding them neither notifies the designer nor moves the active day.
            if (this.isResettingYears)
                return;

			this.NotifyDesignEnvironmentOfChange();
		
			// If the active day is disabled, then find the next day that
			// is enabled for selection and make it the new activeDay
			if (propChangeInfo.Source is DaysOfWeekCollection)
			{
				// FindSource searches the change chain, so a change nested inside a DayOfWeek
				// still finds it.
				DayOfWeek dayOfWeek = propChangeInfo.FindSource(typeof(DayOfWeek)) as DayOfWeek;
				if (dayOfWeek != null)
				{
					// If not visible or disabled, then see if the activeDay is for that day.
					// If it is, then we have to find a new activeDay because the current one
					// is being invalidated
					//
					if (!dayOfWeek.Visible || !dayOfWeek.Enabled)
					{
						if (this.activeDay != null)
						{
							// The two day-of-week enums are compared as integers, so their
							// numbering must line up.
							if ((int)this.activeDay.Date.DayOfWeek == (int)dayOfWeek.DayOfTheWeek)
							{
								DateTime minDate = this.activeDay.Date;
								// The bool result is ignored. If nothing later is selectable,
								// minDate keeps the active day's own date and GetDay returns that
								// same day.
								this.GetClosestSelectableDate(minDate, ClosestDayToReturn.After, ref minDate);
								// Assigns the field directly, whereas the Enabled branch below
								// goes through the ActiveDay property.
								this.activeDay = this.GetDay(minDate, true);
							}
						}
					}
				}
			}

			// Triggered by a change to Enabled anywhere in the change chain, at any level: day,
			// month, year and so on.
			if (propChangeInfo.FindPropId(PropertyIds.Enabled) != null)
			{
				Day day = this.ActiveDay;
				if (!day.EnabledResolved)
				{
					DateTime minDate = day.Date;
					this.GetClosestSelectableDate(minDate, ClosestDayToReturn.After, ref minDate);
					// The active day is only reassigned when the search actually moved to another
					// date.
					if (minDate != day.Date)
						this.ActiveDay = this.GetDay(minDate, true);
				}
			}

			// Everything below, including OnWorkingHoursChanged and marking the color scheme
			// dirty, only runs when CalendarInfoChanged has at least one subscriber.
			if (calendarInfoChanged != null) 
			{
				object source = propChangeInfo.Source;
				// Exact type comparisons, so an instance of a derived type does not match any of
				// these branches.
				if (source.GetType() == typeof(Year))
				{
					this.FireCalendarInfoChangedEventHelper(propChangeInfo, PropertyIds.YearsList);
					return;
				}
				else if (source.GetType() == typeof(AppearancesCollection))
				{
					this.FireCalendarInfoChangedEventHelper(propChangeInfo, PropertyIds.Appearances);
					return;
				}
				else if (source.GetType() == typeof(AppointmentsCollection))
				{
					this.FireCalendarInfoChangedEventHelper(propChangeInfo, PropertyIds.Appointments);
					return;
				}
				else if (source.GetType() == typeof(HolidaysCollection))
				{
					this.FireCalendarInfoChangedEventHelper(propChangeInfo, PropertyIds.Holidays);
					return;
				}
				else if (source.GetType() == typeof(NotesCollection))
				{
					this.FireCalendarInfoChangedEventHelper(propChangeInfo, PropertyIds.Notes);
					return;
				}
				else if (source.GetType() ==typeof(DaysOfWeekCollection))
				{
					this.OnWorkingHoursChanged( true  ); 
					this.FireCalendarInfoChangedEventHelper(propChangeInfo, PropertyIds.DaysOfWeek);
					return;
				}
				else if (source.GetType() ==typeof(DaysOfMonthCollection))
				{
					this.FireCalendarInfoChangedEventHelper(propChangeInfo, PropertyIds.DaysOfMonth);
					return;
				}
				else if (source.GetType() ==typeof(DaysOfYearCollection))
				{
					this.FireCalendarInfoChangedEventHelper(propChangeInfo, PropertyIds.DaysOfYear);
					return;
				}
				else if (source.GetType() ==typeof(MonthsOfYearCollection))
				{
					this.FireCalendarInfoChangedEventHelper(propChangeInfo, PropertyIds.MonthsOfYear);
					return;
				}
				else if (source.GetType() ==typeof(WeeksOfYearCollection))
				{
					this.FireCalendarInfoChangedEventHelper(propChangeInfo, PropertyIds.WeeksOfYear);
					return;
				}
				else if (source.GetType() == typeof(SelectedDateRanges))
				{
					// Determine whether the event was from the regular 
					// SelectedDateRanges collection or AlternateSelectedDateRanges collection
					PropertyIds selectedDateRangesPropId = (source == this.SelectedDateRanges)
						? PropertyIds.SelectedDateRanges : PropertyIds.AlternateSelectedDateRanges;

					this.FireCalendarInfoChangedEventHelper(propChangeInfo, selectedDateRangesPropId);
					return;
				}
				else if (source.GetType() ==typeof(SelectedAppointmentsCollection))
				{
					this.FireCalendarInfoChangedEventHelper(propChangeInfo, PropertyIds.SelectedAppointments);
					return;
				}
				else if (source.GetType() ==typeof(SelectedHolidaysCollection))
				{
					this.FireCalendarInfoChangedEventHelper(propChangeInfo, PropertyIds.SelectedHolidays);
					return;
				}
				else if (source.GetType() ==typeof(SelectedNotesCollection))
				{
					this.FireCalendarInfoChangedEventHelper(propChangeInfo, PropertyIds.SelectedNotes);
					return;
				}
				else if (source.GetType() ==typeof(AppointmentsDataBinding))
				{
					this.FireCalendarInfoChangedEventHelper(propChangeInfo, PropertyIds.DataBindingsForAppointments);
					return;
				}
				else if (source.GetType() ==typeof(OwnersDataBinding))
				{
					this.FireCalendarInfoChangedEventHelper(propChangeInfo, PropertyIds.DataBindingsForOwners);
					return;
				}
				else if (source == this.owners)
				{
					// The field is checked for null before the property is used, so the check
					// itself does not create a manager.
					if (this.colorSchemeManager != null)
						this.Outlook2007ColorSchemeManager.IsDirty = true;

					this.FireCalendarInfoChangedEventHelper(propChangeInfo, PropertyIds.Owners);
					return;
				}
				else if (source == this.tasks)
				{
					this.FireCalendarInfoChangedEventHelper(propChangeInfo, PropertyIds.Tasks);
					return;
				}
    			else if (source == this.projects)
				{
					this.FireCalendarInfoChangedEventHelper(propChangeInfo, PropertyIds.Projects);
					return;
				}
				else if (source == this.dateSettings)
				{
					// Date settings changes call OnWorkingHoursChanged with false, while
					// DaysOfWeek changes above pass true.
					this.OnWorkingHoursChanged( false  );

					this.FireCalendarInfoChangedEventHelper(propChangeInfo, PropertyIds.DateSettings);
					return;
				}
				else if (source == this.customTaskColumns )
				{
					this.FireCalendarInfoChangedEventHelper( propChangeInfo, PropertyIds.CustomTaskColumns );
					return;
				}
			}
		}

		/// <summary>
		/// Bumps the version counters the change affects, then raises CalendarInfoChanged. The
		/// event is wrapped in a PropChangeInfo whose inner change is the original one. The
		/// counters still advance while deserialized properties are loading, but the event is
		/// suppressed.
		/// </summary>
		private void FireCalendarInfoChangedEventHelper( Infragistics.Shared.PropChangeInfo propChangeInfo, PropertyIds propId )
		{
			// A load from a stream bumps the appointments version, so anything compared against
			// the old version sees a change.
			if ( propId == PropertyIds.CalendarInfoStreamer)
				this.Appointments.BumpVersionNumber( );

			if ( ( PropertyIds.Appointments == propId || PropertyIds.Notes == propId || PropertyIds.Holidays == propId ) )
			{	
				// The trigger may be null, so make sure it's not null before checking it
                PropChangeInfo trigger = propChangeInfo != null ? propChangeInfo.Trigger : null;
                // Only visibility changes count. For example, an appointment whose Visible
                // property changed increments the counter, while a change to its subject does not.
                if (null != trigger && trigger.PropId is PropertyIds && (PropertyIds)trigger.PropId == PropertyIds.Visible)
				{
					// Wraps from -1 to int.MinValue instead of landing on zero, so the counter
					// never holds zero.
					visibleActivityVersion++;
					if ( 0 == visibleActivityVersion )
						visibleActivityVersion = int.MinValue;
				}
			}

			// Need to bump the version number when minDate and maxDate are changed.
			// 
			if ( PropertyIds.MinDate == propId || PropertyIds.MaxDate == propId )
			{
				this.BumpMinDateMaxDateVersion( );
			}

			// Placed after the version bumps, so counters stay current during loading even though
			// no event is raised.
			if ( this.loadingDeserializedProps )
				return;

			if ( null == this.calendarInfoChanged ) 
				return;

			// The original change becomes the inner change, so handlers can walk down to the
			// sub-object that started it.
			PropChangeInfo pci = new PropChangeInfo(this, propId, propChangeInfo);
			CalendarInfoChangedEventArgs arg = new CalendarInfoChangedEventArgs(pci);
			this.OnCalendarInfoChanged( arg );
		}	
		#endregion //OnSubObjectPropChanged

        #region Date Helper functions

        /// <summary>
        /// Returns the day object for the given date. 
        /// </summary>
        /// <param name="date">Date of the day to return</param>
        /// <param name="createIfNull">True to create the day object if one does not exist.
        /// return null if for the specified date if createIfNull is true, and no day object exists
        /// for the specified date.  </param>
        public Day GetDay( System.DateTime date, bool createIfNull )
        {
			// GetYear creates the year if needed, so only the final GetDay call honors
			// createIfNull.
			return this.GetYear(date.Year).GetMonth(date.Month).GetDay(date.Day, createIfNull);
        }

        /// <summary>
        /// Returns the real or exiting Year object. Returns null if one does not exist.
        /// </summary>
        /// <param name="year">Year to get.</param>
        public Year GetYear( int year )
        {
			Year yearRet;
			// Years are keyed by their decimal string, for example year 2 is stored under "2".
			// Looking up an existing key first also prevents a duplicate Add.
			if (this.YearHash.ContainsKey( year.ToString() ))
			{
				yearRet = (Year)this.YearHash[ year.ToString() ];
				// Called on both paths, so a cached Year that was never initialized gets
				// initialized before it is returned.
				yearRet.VerifyInitializeEventWasInvoked();
				return yearRet;
			}
			else
			{
				yearRet = new Year(this, year);
				this.YearHash.Add(year.ToString(), yearRet);
				// Each new Year is hooked to the shared handler, so its changes flow into this
				// component's change routing.
				yearRet.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				yearRet.VerifyInitializeEventWasInvoked();
				return yearRet;
			}
        }

        /// <summary>
        /// Returns the real or existing Month object. Returns null if one does not exist.
        /// </summary>
        /// <param name="month">Month to use.</param>
        /// <param name="year">Year to use.</param>
        public Month GetMonth( int month, int year )
        {
			return this.GetYear(year).GetMonth(month);
        }

        /// <summary>
        /// Returns the real or existing Month object. Returns null if one does not exist.
        /// </summary>
        /// <param name="month">Month to use.</param>
        /// <param name="year">Year to use.</param>
        public Month GetMonth(YearMonthEnum month, int year)
        {
			// The enum is cast to int, so its values must match month numbers 1 to 12.
			return this.GetYear(year).GetMonth((int)month);
        }

        /// <summary>
        /// Returns the real or existing Month object. Returns null if one does not exist.
        /// </summary>
        /// <param name="date">Date to use.</param>
        public Month GetMonth( System.DateTime date )
        {
			return this.GetYear(date.Year).GetMonth(date.Month);
        }

        /// <summary>
        /// Returns the real or existing Week object. Returns null if one does not exist.
        /// </summary>
        /// <param name="week">Week to use.</param>
        /// <param name="year">Year to use.</param>
        public Week GetWeek( int week, int year )
        {
			return this.GetYear(year).GetWeek(week);
        }

        /// <summary>
        /// Returns the real or existing Week object. Returns null if one does not exist.
        /// </summary>
        /// <param name="date">Date to use.</param>
        public Week GetWeek( System.DateTime date )
        {
			// The initial value is overwritten by the out parameter. The week's year can differ
			// from date.Year near the year boundary; for example, under FirstFourDayWeek the first
			// days of January can fall in the last week of the previous year.
			int year = date.Year;
			int weekInDate = this.GetWeekNumberForDate(date, out year);

			return this.GetYear(year).GetWeek(weekInDate);
        }

		/// <summary>
		/// Sets closestDate to the date closest to startDate that is selectable.
		/// Selectability is determined by the Enabled property, DaysOfWeek, DaysOfMonth, DaysOfYear, MonthsOfYear, and WeeksOfYear collections.
		/// </summary>
		/// <param name="startDate"> Date to start at.</param>
		/// <param name="closestDate"> Date closes to startDate. </param>
		/// <param name="direction">Direction to look in, before, after, or either way. </param>
		/// <returns>True if a selectable date is found.</returns>
		public bool GetClosestSelectableDate( DateTime startDate, ClosestDayToReturn direction, ref DateTime closestDate)
		{
			// We should include the date
			if (this.IsDateSelectable(startDate) && (direction & ClosestDayToReturn.CurrentDay) == ClosestDayToReturn.CurrentDay )
			{
				// The start date itself is returned only when the CurrentDay flag is set and the
				// date is selectable.
				closestDate = startDate;
				return true;
			}

			// No other direction; return false
			if ((direction & ClosestDayToReturn.BeforeOrAfter) == 0)
				 return false;
			
			// The startDate is out of range, so start looking for
			// a valid date in the allowable range:
			if (startDate < this.minDate)
				return this.GetClosestSelectableDate(this.minDate, ClosestDayToReturn.OnOrAfter, ref closestDate);
			// A start date outside the range restarts the search at the nearest bound, looking
			// inward, whatever direction was asked for. For example, a start below minDate with
			// Before set searches on or after minDate.
			if (startDate > this.maxDate)
				return this.GetClosestSelectableDate(this.maxDate, ClosestDayToReturn.OnOrBefore, ref closestDate);

			try
			{
				// Going up
				if ((direction & ClosestDayToReturn.BeforeOrAfter) == ClosestDayToReturn.After)
				{
					// Each step moves one day before it is tested, so the start date itself is not
					// tested again here.
					DateTime newDate = startDate;
					do
					{
						newDate = newDate.AddDays(1);
						if (this.IsDateSelectable(newDate))
						{
							closestDate = newDate;
							return true;
						}
					} while (newDate <= this.maxDate);
				}
				// Going down
				else if ((direction & ClosestDayToReturn.BeforeOrAfter) == ClosestDayToReturn.Before)
				{
					DateTime newDate = startDate;
					do
					{
						newDate = newDate.AddDays(-1);
						if (this.IsDateSelectable(newDate))
						{
							closestDate = newDate;
							return true;
						}
					} while (newDate >= this.minDate);
				}

					// Both directions
				else if ((direction & ClosestDayToReturn.BeforeOrAfter) == ClosestDayToReturn.BeforeOrAfter)
				{
					// Steps outward one day at a time, testing the earlier date first. For
					// example, from a Wednesday where both Tuesday and Thursday are selectable,
					// Tuesday is returned.
					DateTime dateBefore = startDate;
					DateTime dateAfter = startDate;

					bool beforeOK = true, afterOK = true;
					do
					{
						// Each side stops when it reaches DateTime.MinValue or DateTime.MaxValue,
						// and the loop ends once both sides have stopped. Stepping beyond those
						// limits would make AddDays throw the ArgumentException caught below.
						beforeOK = dateBefore != System.DateTime.MinValue;
						afterOK = dateAfter != System.DateTime.MaxValue;

						// Make sure the before date is not out of range
						if (beforeOK)
						{
							dateBefore = dateBefore.AddDays(-1);
							if (this.IsDateSelectable(dateBefore))
							{
								closestDate = dateBefore;
								return true;
							}
						}

						// Make sure the after date is not out of range
						if (afterOK)
						{
							dateAfter = dateAfter.AddDays(1);
							if (this.IsDateSelectable(dateAfter))
							{
								closestDate = dateAfter;
								return true;
							}
						}
					} while (beforeOK || afterOK);
				}
			}
			catch (System.ArgumentException)	// If we get out of range of DateTime
			{}
			// Reached when no selectable date was found, or when an ArgumentException from
			// stepping past DateTime's range was caught.
			return false;
		}

		/// <summary>
		/// Returns the closest selectable day to date, either before or after date, depending on the direction argument. 
		/// Returns null if no day exists.
		/// </summary>
		public Day GetClosestSelectableDay(DateTime date, ClosestDayToReturn direction)
		{
			// Only a starting value required by the ref parameter. It is never returned, because a
			// failed search returns null.
			DateTime closestDate = System.DateTime.Today;
			bool returnVal =  this.GetClosestSelectableDate( date, direction, ref closestDate);
			if (returnVal)
				return this.GetDay(closestDate, true);
			else
				return null;
		}

		internal static System.DateTime RemoveSeconds(System.DateTime dateTime)
		{
			// Returns the input unchanged when it has no seconds or milliseconds, which also keeps
			// its Kind.
			if (0 == dateTime.Second && 0 == dateTime.Millisecond)
				return dateTime;
			
			// For example, 10:15:42.500 becomes 10:15:00. The rebuilt value has Kind Unspecified.
			System.DateTime retVal = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, 0);
			return retVal;
		}

		internal static System.DateTime RemoveTime(System.DateTime dateTime)
		{
			return dateTime.Date;
		}

		internal static System.DateTime RemoveDate(System.DateTime dateTime)
		{
			// Keeps only the hour and minute on the fixed carrier date that the working-day
			// defaults use, so times of day can be compared directly. Seconds are dropped.
			return new DateTime(2001, 12, 31, dateTime.Hour, dateTime.Minute, 0);
		}

		/// <summary>
		/// Forces the hours, minutes and seconds of the specified date time to 
		/// latest time of the day, i.e. 23, 59 & 59 and returns the new date time.
		/// </summary>
		/// <param name="dateTime"><see cref="System.DateTime"/></param>
		/// <returns>New DateTime object with the specified DateTime with the time changed to latest time of the day.</returns>
		public static DateTime ForceLatestTimeOfDay( DateTime dateTime )
		{
			// The result has zero milliseconds; for example, 14:30:10.750 becomes 23:59:59.000 on
			// the same day. The rebuilt value has Kind Unspecified.
			return new DateTime( dateTime.Year, dateTime.Month, dateTime.Day, 
				23, 59, 59 );
		}

		/// <summary>
		/// Forces the hours, minutes, seconds and milliseconds of the specified date time to 
		/// earliest time of the day, i.e. 00, 00, 00 & 000 and returns the new date time.
		/// </summary>
		/// <param name="dateTime"><see cref="System.DateTime"/></param>
		/// <returns>New DateTime object with the specified DateTime with the time changed to earliest time of the day.</returns>
		public static DateTime ForceEarliestTimeOfDay( DateTime dateTime )
		{
			return dateTime.Date;
		}
		#endregion // Date Helper functions



		#region Load, Save

		/// <summary>
		/// Deserializes one CalendarInfoStreamerAllProps from the stream and copies the requested
		/// categories into this instance. It then raises a CalendarInfoStreamer change, which also
		/// bumps the appointments version. The stream is left open for the caller.
		/// </summary>
		public void Load(Stream stream, CalendarInfoCategories categories)
		{
			// Loading with CalendarInfoCategories.None loads nothing.
			if (categories==CalendarInfoCategories.None)
				return;

			BinaryFormatter formatter = new BinaryFormatter();
			CalendarInfoStreamerAllProps calInfoStreamer = null;
			// The simple assembly format and a custom Binder control how type names in the stream
			// are resolved to types.
			formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
            formatter.Binder = new Serialization.Binder();

			// A stream holding some other type leaves the result null. The copy step is then
			// skipped, but the change event below still fires.
			calInfoStreamer = formatter.Deserialize(stream) as CalendarInfoStreamerAllProps;
            
			if (calInfoStreamer != null)
			{
				this.DeSerializationHelper(calInfoStreamer, categories);
			}
			// A null propChangeInfo is allowed, because the helper checks for a null trigger
			// before reading it.
			this.FireCalendarInfoChangedEventHelper(null, PropertyIds.CalendarInfoStreamer);

		}

		public void Load(string filename, CalendarInfoCategories categories)
		{
			// The file is opened read-only, and the finally block closes it even if
			// deserialization throws.
			FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read);
			try
			{
				Load(stream, categories);
			}
			finally
			{
				stream.Close();
			}
		}

		public void Save( Stream stream, CalendarInfoCategories categories)
		{
			// Forwards to the three-argument overload with false as its last argument.
			Save(stream, categories, false);
		}
		#endregion // Load, Save
	}
}
