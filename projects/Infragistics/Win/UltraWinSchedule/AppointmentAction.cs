using System;
using System.Diagnostics;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Runtime.Serialization;
using System.Reflection;
using System.Security.Permissions;


using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Defines the action to be taken place when the user double-clicks an Appointment, or single clicks a link on it.
	/// </summary>
	/// <remarks>
	/// <p class="body">Use the Action (<see cref="Appointment.Action"/>) property of an appointment to attach data to it for when the user double-clicks the appointment or single clicks a link on it. If the user double-clicks an Appointment, the BeforeAppointmentAction event will be invoked if the Action property has been set. The event, amongst the other things, will include the Appointment that was clicked. From there, you can the Appointment's Action property to find its attached data. </p>
	/// <p class="body">The Action property is a gateway for you to attach data to an Appointment. In addition to attaching data, the Action property also has a method Invoke, that executes the command of the Action.</p>
	/// <p class="body">For more information on attaching data, refer to the AppointmentActions topic. To learn more on Appointment Actions, refer to the Appointment Actions concept topic</p>
	/// </remarks>
	/// <seealso cref="Appointment.Action"/>	
	/// <seealso cref="UltraCalendarInfo.BeforeAppointmentAction"/>
	/// <seealso cref="UltraCalendarInfo.AfterAppointmentAction"/>
	[Serializable()]
	[TypeConverter(typeof(AppointmentAction.AppointmentActionTypeConverter))]
	public class AppointmentAction : SubObjectBase, ISerializable
	{
        #region AppointmentActionTypeConverter

        /// <summary>
        /// <see cref="TypeConverter"/> for <see cref="AppointmentAction"/>.
        /// </summary>
        public sealed class AppointmentActionTypeConverter : TypeConverter
        {
            /// <summary>
            /// Returns whether this converter can convert the object to the specified type.
            /// </summary>
            /// <param name="context">A formatter context. This object can be used to get additional information about the environment from which this converter is being invoked. This may be NULL, so you should always check. Also, properties on the context object may also return NULL.</param>
            /// <param name="destinationType">A Type that represents the type you want to convert to </param>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                // InstanceDescriptor support is what lets the designer generate code that
                // recreates this object.
                if (destinationType == typeof(InstanceDescriptor))
                    return true;

                return base.CanConvertTo(context, destinationType);
            }

            /// <summary>
			/// Returns an instance descriptor.
			/// </summary>
			/// <param name="context">A formatter context.</param>
			/// <param name="culture">The culture to which to convert.</param>
			/// <param name="value">The value to convert.</param>
			/// <param name="destinationType">The type to which to convert the value.</param>
			/// <returns>An instance descriptor.</returns>
            /// <exception cref="ArgumentNullException">
            ///     The destinationType is null.
            /// </exception>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture,
                             			     object value, Type destinationType)
			{
				if (destinationType == null)
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_28"));

				// The designer is given the parameterless constructor. The descriptor is marked
				// incomplete, so property values are emitted afterwards as separate assignments
				// guided by the ShouldSerialize methods.
				if (destinationType == typeof(InstanceDescriptor) &&
					value is AppointmentAction)
				{
					AppointmentAction action = (AppointmentAction)value;
					
					// The constructor lookup can return null, in which case conversion falls
					// through to the base converter.
					ConstructorInfo ci = typeof(AppointmentAction).GetConstructor(new Type[0]);
					if (ci != null)
						return new InstanceDescriptor(ci, new object[0], false);
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}

        }

        #endregion // AppointmentActionTypeConverter

		#region Constants/Enums

		/// <summary>
		/// These defaults decide both what Reset restores and what is left out when serializing.
		/// </summary>
		private const string		commandDefault		= "";
		private const bool			enabledDefault		= true;
		private const string		parametersDefault	= "";
		/// <summary>
		/// Default is ExecuteProgram, so Type is serialized only when set to something else.
		/// </summary>
		private const AppointmentActionType typeDefault	= AppointmentActionType.ExecuteProgram;

		#endregion // Constants/Enums

        #region Member Variables

		private UltraCalendarInfo	owningCalendarInfo	= null;
		private Appointment			owningAppointment	= null;
		private string				command				= commandDefault;
		private bool				enabled				= enabledDefault;
		private string				parameters			= parametersDefault;
		private AppointmentActionType type				= typeDefault;

        #endregion // Member Variables

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AppointmentAction"/> class.
        /// </summary>
		public AppointmentAction()
		{
		}

		/// <summary>
		/// The owners are set before Reset, so Reset runs with variance creation suspended on the
		/// owning appointment.
		/// </summary>
		internal AppointmentAction( UltraCalendarInfo owningCalendarInfo, Appointment owningAppointment )
		{
			this.owningCalendarInfo = owningCalendarInfo;
			this.owningAppointment  = owningAppointment;

			this.Reset();
		}

        #endregion // Constructor

        #region Methods
        #region Public Methods

        /// <summary>
		/// Resets the appointment action properties' values to their default settings.
        /// </summary>
		public void Reset()
        {
            // Variance creation is suspended while the properties are reset, so resetting through
            // the setters does not turn occurrences into variances. The finally block resumes it
            // even when a reset throws, so the appointment is never left suspended.
            try
            {
				if ( this.owningAppointment != null )
                    this.owningAppointment.SuspendVarianceCreation();

				this.ResetCommand();
				this.ResetEnabled();
				this.ResetParameters();
				// The tag is reset by the base class, since it is stored there.
				base.ResetTag();
				this.ResetType();
            }
            finally
            {
				if ( this.owningAppointment != null )
                    this.owningAppointment.ResumeVarianceCreation();
            }
        }
        #endregion Public Methods

        #region Protected Methods

        /// <summary>
		/// Deserializes the AppointmentAction from the serialized info.
        /// </summary>
		/// <param name="info">The SerializationInfo.</param>
		/// <param name="context">The StreamingContext.</param>
		/// <remarks>
		/// <p class="body">The protected constructor is implemented to support the ISerializable interface. This interface enables the instance to customize its own serialization and deserialization. Since this class implements the ISerializable interface, a protected constructor has to be added. This constructor takes in the same parameters as the GetObjectData method, and is required in order for an instance of this control to be deserialized from a byte stream.</p>
		/// </remarks>
        protected AppointmentAction(SerializationInfo info, StreamingContext context)
        {
			// Defaults are applied first because GetObjectData omits properties at their default
			// value. Any entry missing from the stream therefore keeps its default. No owner is
			// attached at this point, so the setters only write fields.
			this.Reset();

            // Unrecognized entry names are skipped, so extra data in a stream does not fail
            // deserialization.
            foreach ( SerializationEntry entry in info )
            {
                switch (entry.Name)
                {
					case "Command":
						this.command = (string)Utils.DeserializeProperty(entry, typeof(string), this.command);
						break;
					case "Enabled":
						this.enabled = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.enabled);
						break;
					case "Parameters":
						this.parameters = (string)Utils.DeserializeProperty(entry, typeof(string), this.parameters);
						break;
					case "Tag":
						// The tag is stored as it comes from the stream, with no type conversion.
						this.Tag = entry.Value;
						break;
					case "Type":
						this.type = (AppointmentActionType)Utils.DeserializeProperty(entry, typeof(AppointmentActionType), this.type);
						break;
                }
            }            
        }

        #endregion Protected Methods

        #region Non-Public Methods

        /// <summary>
		/// Implements ISerializable interface to supply data about the data required to serialize this instance.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context for serialization.</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
			// Only values that differ from their defaults are written. The deserialization
			// constructor restores the omitted ones through Reset.
			if ( this.ShouldSerializeCommand() )
				Utils.SerializeProperty(info, "Command", this.command);

			if ( this.ShouldSerializeEnabled() )
				Utils.SerializeProperty(info, "Enabled", this.enabled);

			if ( this.ShouldSerializeParameters() )
				Utils.SerializeProperty(info, "Parameters", this.parameters);

			this.SerializeTag(info);

			if ( this.ShouldSerializeType() )
				Utils.SerializeProperty( info, "Type", this.type);
        }
        /// <summary>
        /// This returns true when any property, including the tag, differs from its default. An
        /// action that returns false has nothing worth persisting.
        /// </summary>
        internal bool ShouldSerialize()
        {
			return this.ShouldSerializeCommand() ||
				   this.ShouldSerializeEnabled() ||
				   this.ShouldSerializeParameters() ||
				   this.ShouldSerializeTag() ||
				   this.ShouldSerializeType();
        }

		/// <summary>
		/// This attaches the owners without resetting anything, so values already loaded, for
		/// example by deserialization, are kept. The internal constructor, by contrast, resets.
		/// </summary>
		internal void InitCalendarInfo( UltraCalendarInfo owningCalendarInfo, Appointment owningAppointment )
		{
			this.owningCalendarInfo = owningCalendarInfo;
			this.owningAppointment = owningAppointment;
		}
      
        #endregion // Non-Public Methods
        #endregion // Methods

		#region Properties
		#region Public Properties

        /// <summary>
        /// Returns the owning <b>UltraCalendarInfo</b> of the AppointmentAction.
        /// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Advanced) ]
		public UltraCalendarInfo CalendarInfo
		{
			// This returns null for an action created with the public constructor until
			// InitCalendarInfo is called.
			get { return this.owningCalendarInfo; }
		}

        /// <summary>
        /// Returns the owning <b>Appointment</b> of the AppointmentAction.
        /// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Appointment Appointment
		{
			// When this is null, every property reads and writes its own field only.
			get { return this.owningAppointment; }
		}

		/// <summary>
		/// Gets or sets the command string that is used when invoking the action.
		/// </summary>
		/// <remarks>
		/// <p class="body">The string should specify the file path of an executable. When invoking the appointment when the appointment is clicked by the user, BeforeAppointmentAction and AfterAppointmentAction are invoked. Within the handler, you can check the Type property for the appointment action. If the type is DynamicMethod, you can invoke an internal method of the library with the same name as the Command. The internal method is placed in the Dynamic class. Passing the parameter array as the action parameters to this dynamic method would give designers total flexibility in the appointment action implementation.</p>
		/// </remarks>
		/// <seealso cref="AppointmentAction.Command"/>
		/// <seealso cref="AppointmentAction.Parameters"/>
		/// <seealso cref="AppointmentAction.Type"/>
		/// <seealso cref="SubObjectBase.Tag"/>
		[LocalizedDescription("LD_AppointmentAction_P_Command")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string Command
		{
			// The effective value is resolved in order. A standalone or disposed appointment uses
			// its own field. An occurrence whose variance has Action_Command dirtied uses the
			// variance's action, or this field when the appointment is its own variance. Anything
			// else inherits from the recurring root. For example, if the root holds "a.exe" and no
			// variance has changed the command, every occurrence reports "a.exe".
			get
			{
				Appointment app = this.Appointment;
				if ( app == null )
					return this.command;

				if ( app.RecurringAppointmentRoot == null || app.Disposed )
					return this.command;

				Appointment variance = app.Variance;

				if ( variance != null && variance.IsPropertyValueDirty( AppointmentPropIds.Action_Command ) )
				{
					if ( variance != app )
						return variance.Action.Command;
					else
						return this.command;
				}

				return app.RecurringAppointmentRoot.Action.Command;
			}
			// The setter compares against the effective value, so assigning the value an
			// occurrence already inherits does nothing.
			set
			{
				if ( value != this.Command )
				{
					bool notifyPropChange = true;

					Appointment app = this.Appointment;
					if ( app == null )
					{
						this.command = value;
						this.NotifyPropChange( PropertyIds.Command );
						return;
					}

					// Roots and non-recurring appointments store the value locally. An occurrence
					// must first get a variance so the change applies to that one occurrence and
					// not the whole series.
					if ( app.IsRecurringAppointmentRoot || app.RecurringAppointmentRoot == null )
					{
						this.command = value;
					}
					else
					{
						app.MakeVarianceHelper();

						Appointment variance = app.Variance;
						if ( variance != null && variance != app )
						{
							// The variance's own setter raises the change notification, so it is
							// suppressed here to avoid a second one.
							variance.Action.Command = value;
							notifyPropChange = false;
						}
						else
						{
							this.command = value;
						}

						// Marking Action_Command dirty is what makes the getter prefer the
						// variance over the root afterwards.
						app.DirtyPropertyValue( AppointmentPropIds.Action_Command );
					}

					if ( notifyPropChange )
						this.NotifyPropChange( PropertyIds.Command );
				}
			}
		}

		/// <summary>
		/// Returns true if the Command property needs to be serialized.
		/// </summary>
		/// <p class="body">This method is used by the development environment when persisting an instance of this class. Calling this method will cause the values of this instance to be converted into 'code'. While the serialization logic will persist all properties by default, you can customize it for each instance by hooking the 'ShouldSerialize' and 'Reset' methods. This instance allows the designer to have control over the serialization of this particular instance.</p>
		protected bool ShouldSerializeCommand()
		{
			// The local field is compared, not the effective value. An occurrence that only
			// inherits its command from the root has nothing to persist here.
			return this.command != commandDefault;
		}

		/// <summary>
		/// Resets the Command property to its default value.
		/// </summary>		
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCommand()
		{
			this.Command = commandDefault;
		}


        /// <summary>
		/// Indicates whether the associated command action is enabled or disabled.
        /// </summary>
		/// <remarks>
		/// <p class="body">When invoking the code, the Enabled property does not restrict the code to perform its normal function. Instead, it only provides a mechanism for work flow within the calling code. Refer to the BeforeAppointmentAction for more information.</p>
		/// </remarks>
        /// <seealso cref="AppointmentAction.Command"/>
		/// <seealso cref="AppointmentAction.Parameters"/>
		/// <seealso cref="AppointmentAction.Type"/>
		/// <seealso cref="SubObjectBase.Tag"/>
		/// <seealso cref="UltraCalendarInfo.BeforeAppointmentAction"/>
		/// <seealso cref="UltraCalendarInfo.AfterAppointmentAction"/>
        [LocalizedDescription("LD_AppointmentAction_P_Enabled")]
        [LocalizedCategory("LC_Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Enabled
        {
            // Resolution follows the same order as Command: own field, then a dirtied variance,
            // then the recurring root.
            get
            {
				Appointment app = this.Appointment;
				if ( app == null )
					return this.enabled;

				if ( app.RecurringAppointmentRoot == null || app.Disposed )
					return this.enabled;

				Appointment variance = app.Variance;

				if ( variance != null && variance.IsPropertyValueDirty( AppointmentPropIds.Action_Enabled ) )
				{
					if ( variance != app )
						return variance.Action.Enabled;
					else
						return this.enabled;
				}

				return app.RecurringAppointmentRoot.Action.Enabled;
            }
            set
            {
				// Like Command, this compares against the effective value.
				if ( this.Enabled != value )
				{
					bool notifyPropChange = true;

					Appointment app = this.Appointment;
					if ( app == null )
					{
						this.enabled = value;
						this.NotifyPropChange( PropertyIds.Enabled );
						return;
					}

					if ( app.IsRecurringAppointmentRoot || app.RecurringAppointmentRoot == null )
					{
						this.enabled = value;
					}
					else
					{
						// The occurrence gets its own variance before the write, so the series
						// root is left unchanged.
						app.MakeVarianceHelper();

						Appointment variance = app.Variance;
						if ( variance != null && variance != app )
						{
							variance.Action.Enabled = value;
							notifyPropChange = false;
						}
						else
						{
							this.enabled = value;
						}

						app.DirtyPropertyValue( AppointmentPropIds.Action_Enabled );
					}

					if ( notifyPropChange )
						this.NotifyPropChange( PropertyIds.Enabled );
				}
            }
        }

		/// <summary>
		/// Returns true if the Enabled property needs to be serialized.
		/// </summary>
		/// <p class="body">This method is used by the development environment when persisting an instance of this class. Calling this method will cause the values of this instance to be converted into 'code'. While the serialization logic will persist all properties by default, you can customize it for each instance by hooking the 'ShouldSerialize' and 'Reset' methods. This instance allows the designer to have control over the serialization of this particular instance.</p>
		protected bool ShouldSerializeEnabled()
		{
			// The local field is compared, so an Enabled value inherited from the root is not
			// persisted.
			return this.enabled != enabledDefault;
		}

		/// <summary>
		/// Resets the Enabled property to its default value.
		/// </summary>		
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEnabled()
		{
			this.Enabled = enabledDefault;
		}


		/// <summary>
		/// Gets or sets the setting for the command's parameters.
		/// </summary>
		/// <remarks>
		/// <p class="body">The Parameters property returns and sets a string specifying the settings sent to the command of the Action instance. Each value is delimited with a space character and is automatically converted back to an array by the library. Each index of the array would hold the setting of the previously sent parameters, and can be retrieved with the corresponding index within array of the calling program.</p>
		/// </remarks>
		/// <seealso cref="AppointmentAction.Command"/>
		/// <seealso cref="AppointmentAction.Parameters"/>
		/// <seealso cref="AppointmentAction.Type"/>
		/// <seealso cref="SubObjectBase.Tag"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_AppointmentAction_P_Parameters")]
		[LocalizedCategory("LC_Behavior")]
		public string Parameters
		{
			// Resolution follows the same order as Command: own field, then a dirtied variance,
			// then the recurring root.
			get
			{
				Appointment app = this.Appointment;
				if ( app == null )
					return this.parameters;

				if ( app.RecurringAppointmentRoot == null || app.Disposed )
					return this.parameters;

				Appointment variance = app.Variance;

				if ( variance != null && variance.IsPropertyValueDirty( AppointmentPropIds.Action_Parameters ) )
				{
					if ( variance != app )
						return variance.Action.Parameters;
					else
						return this.parameters;
				}

				return app.RecurringAppointmentRoot.Action.Parameters;
			}
			set
			{
				if ( value != this.Parameters )
				{
					bool notifyPropChange = true;

					Appointment app = this.Appointment;
					if ( app == null )
					{
						this.parameters = value;
						this.NotifyPropChange( PropertyIds.Parameters );
						return;
					}

					if ( app.IsRecurringAppointmentRoot || app.RecurringAppointmentRoot == null )
					{
						this.parameters = value;
					}
					else
					{
						// The occurrence gets its own variance before the write, so the series
						// root is left unchanged.
						app.MakeVarianceHelper();

						Appointment variance = app.Variance;
						if ( variance != null && variance != app )
						{
							variance.Action.Parameters = value;
							notifyPropChange = false;
						}
						else
						{
							this.parameters = value;
						}

						app.DirtyPropertyValue( AppointmentPropIds.Action_Parameters );
					}

					if ( notifyPropChange )
						this.NotifyPropChange( PropertyIds.Parameters );
				}
			}
		}

		/// <summary>
		/// Returns true if the Parameters property needs to be serialized.
		/// </summary>
		/// <p class="body">This method is used by the development environment when persisting an instance of this class. Calling this method will cause the values of this instance to be converted into 'code'. While the serialization logic will persist all properties by default, you can customize it for each instance by hooking the 'ShouldSerialize' and 'Reset' methods. This instance allows the designer to have control over the serialization of this particular instance.</p>
		protected bool ShouldSerializeParameters()
		{
			// The local field is compared, so Parameters inherited from the root are not
			// persisted.
			return this.parameters != parametersDefault;
		}

		/// <summary>
		/// Resets the Parameters property to its default value.
		/// </summary>		
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetParameters()
		{
			this.Parameters = parametersDefault;
		}


		/// <summary>
		/// Gets or sets a setting how the command specified by the Command property should be treated.
		/// </summary>
		/// <remarks>
		/// <p class="body">The Type property returns and sets an <b>AppointmentActionType</b> enumeration member specifying how the command, instead of what is executed. For example, if you were to type the Appointment Action command to point to MS Word, but would want to pass a Word document into the command of the action so that it opens the document, you would set the type ExecuteProgram, which basically signifies that it is a command to a program and typing "c:\progam files\microsoft office\wrd9.exe" in the Command property of the Action instance. Similarly, if you wish to invoke an method within the library, you would set the Type to DynamicMethod, and the would have to specify a public method within the UltraCalendar assembly to get called instead of setting a full assembly path. This allows large flexibility to the ways Appointment Actions can be used. Some examples might include writing to an SQL Server who are Appointments, then reading it back in. Or, even to maintain an up to date display of the root folders of the machine, you may make a method in a derived class of UltraCalendar that can be specified, setting a Type to DynamicMethod instead of ExecuteProgram. In short, a value that signifies the manner in which the Command property should be handled when invoking the action. </p>
		/// </remarks>
		/// <seealso cref="AppointmentAction.Command"/>
		/// <seealso cref="AppointmentAction.Parameters"/>
		/// <seealso cref="AppointmentAction.Type"/>
		/// <seealso cref="SubObjectBase.Tag"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_AppointmentAction_P_Type")]
		[LocalizedCategory("LC_Behavior")]
		public AppointmentActionType Type
		{
			// Resolution follows the same order as Command: own field, then a dirtied variance,
			// then the recurring root.
			get
			{
				Appointment app = this.Appointment;
				if ( app == null )
					return this.type;

				if ( app.RecurringAppointmentRoot == null || app.Disposed )
					return this.type;

				Appointment variance = app.Variance;

				if ( variance != null && variance.IsPropertyValueDirty( AppointmentPropIds.Action_Type ) )
				{
					if ( variance != app )
						return variance.Action.Type;
					else
						return this.type;
				}

				return app.RecurringAppointmentRoot.Action.Type;
			}
			set
			{
				if ( value != this.Type )
				{
					bool notifyPropChange = true;

					Appointment app = this.Appointment;
					if ( app == null )
					{
						this.type = value;
						this.NotifyPropChange( PropertyIds.Type);
						return;
					}

					if ( app.IsRecurringAppointmentRoot || app.RecurringAppointmentRoot == null )
					{
						this.type = value;
					}
					else
					{
						// The occurrence gets its own variance before the write, so the series
						// root is left unchanged.
						app.MakeVarianceHelper();

						Appointment variance = app.Variance;
						if ( variance != null && variance != app )
						{
							variance.Action.Type = value;
							notifyPropChange = false;
						}
						else
						{
							this.type = value;
						}

						app.DirtyPropertyValue( AppointmentPropIds.Action_Type );
					}

					if ( notifyPropChange )
						this.NotifyPropChange( PropertyIds.Type );
				}
			}
        }


		/// <summary>
		/// Returns true if the Type property needs to be serialized.
		/// </summary>
		/// <p class="body">This method is used by the development environment when persisting an instance of this class. Calling this method will cause the values of this instance to be converted into 'code'. While the serialization logic will persist all properties by default, you can customize it for each instance by hooking the 'ShouldSerialize' and 'Reset' methods. This instance allows the designer to have control over the serialization of this particular instance.</p>
		protected bool ShouldSerializeType()
		{
			// The local field is compared, so a Type inherited from the root is not persisted.
			return this.type != typeDefault;
		}

		/// <summary>
		/// Resets the Type property to its default value.
		/// </summary>		
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetType()
		{
			this.Type = typeDefault;
		}

        #endregion // Public Properties
		#endregion // Properties

		#region APIs

		/// <summary>
		/// Invokes the command of the action with Normal WindowStyle.
		/// </summary>
		/// <returns>If successful, returns the <b>Process</b> object representing the command executable that was executed; otherwise returns null.</returns>
		/// <remarks>
		/// <p class="body">When invoked, the Appointment passes itself along with its Action, and invokes the executable specified by the Command. <see cref="AppointmentAction.Command"/></p>
		/// </remarks>
		/// <seealso cref="AppointmentAction.Command"/>
		/// <seealso cref="AppointmentAction.Parameters"/>
		/// <seealso cref="AppointmentAction.Enabled"/>
		/// <seealso cref="AppointmentAction.Type"/>
		/// <seealso cref="SubObjectBase.Tag"/>
		/// <seealso cref="UltraCalendarInfo.BeforeAppointmentAction"/>
		/// <seealso cref="UltraCalendarInfo.AfterAppointmentAction"/>
		public Process Invoke()
		{
			// This is the same as Invoke with a normal window style.
			return this.Invoke(ProcessWindowStyle.Normal);
		}

		/// <summary>
		/// Invokes the command of the action with specified WindowStyle.
		/// </summary>
		/// <param name="windowStyle">The window style of the executable (the process) that is to be started.</param>
		/// <returns>If successful, returns the <b>Process</b> object representing the command executable that was executed; otherwise returns null.</returns>
		/// <remarks>
		/// <p class="body">When invoked, the Appointment passes itself along with its Action, and invokes the executable specified by the Command. <see cref="AppointmentAction.Command"/></p>
		/// </remarks>
		/// <seealso cref="AppointmentAction.Command"/>
		/// <seealso cref="AppointmentAction.Parameters"/>
		/// <seealso cref="AppointmentAction.Enabled"/>
		/// <seealso cref="AppointmentAction.Type"/>
		/// <seealso cref="SubObjectBase.Tag"/>
		/// <seealso cref="UltraCalendarInfo.BeforeAppointmentAction"/>
		/// <seealso cref="UltraCalendarInfo.AfterAppointmentAction"/>
		public Process Invoke (ProcessWindowStyle windowStyle)
		{
			// An empty or null command returns null before any event fires, so neither the Before
			// nor the After notification is raised.
			if (null == this.Command || this.Command.Length == 0)
				return null;

			// Handlers may cancel the invocation. A canceled action returns null and skips both
			// the process start and the After notification.
			CancelableAppointmentEventArgs cancelable = new CancelableAppointmentEventArgs(this.owningAppointment);
			this.owningAppointment.CalendarInfo.FireBeforeInvokeAppointmentAction(cancelable);

			if (cancelable.Cancel)
				return null;

			// Surrounding whitespace is trimmed from the command before it is used as the file
			// name. Parameters are passed as given.
			string command = null == this.Command ? null : this.Command.Trim();
			
			// The parameters go to the process as a single argument string.
			ProcessStartInfo info = new ProcessStartInfo(command, this.Parameters);
			info.WindowStyle = windowStyle;

			Process process = null;
			try
			{
				// A failure to start leaves the process null, so the caller gets null. The After
				// notification below still fires.
				process = Process.Start(info);
			}
			catch
			{
			}

			// The After notification is raised whether or not the process started.
			AppointmentEventArgs e = new AppointmentEventArgs(this.owningAppointment);
			this.owningAppointment.CalendarInfo.FireAfterInvokeAppointmentAction(e);

			return process;
		}

		/// <summary>
		/// Clone copies the effective values read through the properties, not the raw fields. A
		/// clone of an occurrence therefore holds values resolved from its variance or from the
		/// series root. The clone shares both owners with this action.
		/// </summary>
		internal AppointmentAction Clone()
		{
			AppointmentAction newAction = new AppointmentAction();
			newAction.InitCalendarInfo(this.owningCalendarInfo, this.owningAppointment);
			newAction.command = this.Command;
			newAction.parameters = this.Parameters;
			newAction.enabled = this.Enabled;
			newAction.type = this.Type;
			newAction.tagValue = this.Tag;
			return newAction;
		}

		#endregion // APIs
	}
}
