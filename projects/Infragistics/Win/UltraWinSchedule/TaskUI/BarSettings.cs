namespace Infragistics.Win.UltraWinSchedule.TaskUI
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;

	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;

	/// <summary>
	/// A class defining the format of a task's <see cref="Bar"/>.
	/// </summary>
	/// <remarks>
	/// <p class="note">
	/// <b>Note:</b> The appearance of the Start Indicator of the Bar can be defined by
	/// using the <see cref="BarSettings.StartIndicatorAppearance"/> property.
	/// </p>
	/// </remarks>
	[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	[Serializable]
	public class BarSettings : 
		BarSettingsMilestone,
		ISerializable
	{	
		#region Constants

		/// <summary>
		/// Slots 3 to 5 of the appearance holder array belong to this class; the base class is
		/// assumed to use the indexes below 3, so these must stay contiguous and match the "+ 3" in
		/// AppearancePropertyCount.
		/// </summary>
		internal const int BarAppearanceIndex = 3;
		internal const int StartIndicatorAppearanceIndex = 4;
		internal const int PercentCompleteBarAppearanceIndex = 5;

		#endregion //Constants

		#region Base Class Overrides

                                #region AppearancePropertyCount

        /// <summary>
        /// The array built by CreateAppearanceHolderArray must be large enough for
        /// PercentCompleteBarAppearanceIndex, so adding another appearance here means raising both
        /// this count and a new index constant.
        /// </summary>
        internal override int AppearancePropertyCount
		{
			get { return base.AppearancePropertyCount + 3; }
		}

                                #endregion //AppearancePropertyCount

                                #region ShouldSerialize

        /// <summary>
		/// Indicates whether this instance differs from its default values.
		/// </summary>
		/// <returns>true if this instance differs from its default values; otherwise, false.</returns>
        public override bool ShouldSerialize()
        {
            // Short-circuits on the first non-default value, so the order does not change the
            // result, only how many checks run.
            return base.ShouldSerialize() ||
                this.ShouldSerializeBarAppearance() ||
                this.ShouldSerializeBarHeight() ||
                this.ShouldSerializeBarTextInside() ||
                this.ShouldSerializeStartIndicatorAppearance() ||
                this.ShouldSerializeStartIndicatorVisible() ||
                this.ShouldSerializePercentCompleteBarAppearance() ||
                this.ShouldSerializeBarHeight() ||
                this.ShouldSerializePercentCompleteBarHeight() ||
                this.ShouldSerializePercentCompleteBarAlignment() ||
                this.ShouldSerializePercentCompleteBarVisible() ||
                this.ShouldSerializeBarVisible();
        }

                                #endregion //ShouldSerialize

                                #region Reset

        /// <summary>
		/// Resets this instance to its default values.
		/// </summary>
		public override void Reset()
        {
            // The base properties are reset first; each Reset call below goes through the property
            // setter or ResetAppearance, so a value that really changes raises its own change
            // notification.
            base.Reset();
            this.ResetBarAppearance();
            this.ResetBarHeight();
            this.ResetBarTextInside();
            this.ResetStartIndicatorAppearance();
            this.ResetStartIndicatorVisible();
            this.ResetPercentCompleteBarAppearance();
            this.ResetBarHeight();
            this.ResetPercentCompleteBarHeight();
            this.ResetPercentCompleteBarAlignment();
            this.ResetBarVisible();
            this.ResetPercentCompleteBarVisible();
        }

                                #endregion //Reset

                                #region OnDispose
		
        /// <summary>
		/// Called when this instance is about to be disposed.
		/// </summary>
		protected override void OnDispose()
        {
            base.OnDispose();
        } 

                                #endregion //OnDispose

                                #region OnSubObjectPropChanged

        /// <summary>
		/// Called to handle a PropChange notification that came from a subobject that this object owns.
		/// </summary>
		/// <param name="propChange">Provides information about the change</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Changes from owned appearances are forwarded under the BarSettings id of the
            // timeline settings, with the original change nested inside, so listeners of the
            // parent see them as a change of this settings object.
            this.NotifyPropChange(TimelineSettingsPropertyIds.BarSettings, propChange);
        }

                                #endregion //OnSubObjectPropChanged

        #endregion //Base Class Overrides

        #region Constructor

        internal BarSettings()
        {
        }

        #endregion //Constructor
		
        #region Serialization

                        #region Constructor

        /// <summary>
		/// Initializes a new <see cref="Infragistics.Win.UltraWinSchedule.TaskUI.BarSettings"/>
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		protected BarSettings(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Entries are matched by name, so unknown names from other payloads are ignored and
			// any field without an entry keeps its field default (0 or the Default enum value).
			foreach(SerializationEntry entry in info)
			{
				switch(entry.Name)
				{
					#region BarHeight
				case "BarHeight":

					// A missing or unreadable value falls back to 0, which equals
					// DEFAULT_BarHeight.
					this.barHeight = (int)Utils.DeserializeProperty(entry, typeof(int), 0);
					break;
					#endregion // BarHeight

					#region BarTextInside
				case "BarTextInside":

					this.barTextInside = (BarTextField)Utils.DeserializeProperty(entry, typeof(BarTextField), BarTextField.Default);
					break;
					#endregion // BarTextInside

					#region StartIndicatorVisible
				case "StartIndicatorVisible":

					this.startIndicatorVisible = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), DefaultableBoolean.Default);
					break;
					#endregion // StartIndicatorVisible

					#region PercentCompleteBarHeight
				case "PercentCompleteBarHeight":

					this.percentCompleteBarHeight = (int)Utils.DeserializeProperty(entry, typeof(int), 0);
					break;
					#endregion // PercentCompleteBarHeight

					#region PercentCompleteBarAlignment
				case "PercentCompleteBarAlignment":

					this.percentCompleteBarAlignment = (PercentCompleteBarAlignment)Utils.DeserializeProperty(entry, typeof(PercentCompleteBarAlignment), PercentCompleteBarAlignment.Default);
					break;
					#endregion // PercentCompleteBarAlignment

					#region PercentCompleteBarVisible
				case "PercentCompleteBarVisible":

					this.percentCompleteBarVisible = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), DefaultableBoolean.Default);
					break;
					#endregion // PercentCompleteBarVisible

					#region BarVisible
				case "BarVisible":

					this.barVisible = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), DefaultableBoolean.Default);
					break;
					#endregion // BarVisible

					#region BarAppearance
				case "BarAppearance":
					
					// The holder array is created before any index is written; the call is
					// repeated in each appearance case because the entries can arrive in any
					// order. The full count is passed so the base and derived slots fit together.
					this.CreateAppearanceHolderArray(this.AppearancePropertyCount);

					this.appearanceHolders[BarSettings.BarAppearanceIndex] = (AppearanceHolder) Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
					
					break;
					#endregion // BarAppearance

					#region StartIndicatorAppearance
				case "StartIndicatorAppearance":
					
					this.CreateAppearanceHolderArray(this.AppearancePropertyCount);

					this.appearanceHolders[BarSettings.StartIndicatorAppearanceIndex] = (AppearanceHolder) Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );

					break;
					#endregion // StartIndicatorAppearance

					#region PercentCompleteBarAppearance
				case "PercentCompleteBarAppearance":
					
					this.CreateAppearanceHolderArray(this.AppearancePropertyCount);

					this.appearanceHolders[BarSettings.PercentCompleteBarAppearanceIndex] = (AppearanceHolder) Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );

					break;
					#endregion // PercentCompleteBarAppearance
				}
			}
		}

						#endregion // Constructor

                        #region GetObjectData

        /// <summary>
        /// Explicit interface implementation that routes to the protected virtual overload, so
        /// derived classes extend serialization by overriding GetObjectData rather than
        /// re-implementing ISerializable.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

		/// <summary>
		/// Called by ISerializable.GetObjectData to serialize the Settings object.
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);

			#region BarHeight
			// Only non-default values are written. Together with the defaults used on load, a
			// missing entry reads back as the default.
			if (this.ShouldSerializeBarHeight())
				Utils.SerializeProperty(info, "BarHeight", this.barHeight);
			#endregion // BarHeight

			#region BarTextInside
			if (this.ShouldSerializeBarTextInside())
				Utils.SerializeProperty(info, "BarTextInside", this.barTextInside);
			#endregion // BarTextInside

			#region StartIndicatorVisible
			if (this.ShouldSerializeStartIndicatorVisible())
				Utils.SerializeProperty(info, "StartIndicatorVisible", this.startIndicatorVisible);
			#endregion // StartIndicatorVisible

			#region PercentCompleteBarHeight
			if (this.ShouldSerializePercentCompleteBarHeight())
				Utils.SerializeProperty(info, "PercentCompleteBarHeight", this.percentCompleteBarHeight);
			#endregion // PercentCompleteBarHeight

			#region PercentCompleteBarAlignment
			if (this.ShouldSerializePercentCompleteBarAlignment())
				Utils.SerializeProperty(info, "PercentCompleteBarAlignment", this.percentCompleteBarAlignment);
			#endregion // PercentCompleteBarAlignment

			#region PercentCompleteBarVisible
			if (this.ShouldSerializePercentCompleteBarVisible())
				Utils.SerializeProperty(info, "PercentCompleteBarVisible", this.percentCompleteBarVisible);
			#endregion // PercentCompleteBarVisible

			#region BarVisible
			if (this.ShouldSerializeBarVisible())
				Utils.SerializeProperty(info, "BarVisible", this.barVisible);
			#endregion // BarVisible

			#region BarAppearance
			// The entry names written here must match the case labels in the deserialization
			// constructor exactly, or the value is silently lost on load.
			if (this.GetShouldSerializeAppearance(BarSettings.BarAppearanceIndex))
				Utils.SerializeProperty( info, "BarAppearance", this.appearanceHolders[BarSettings.BarAppearanceIndex]);
			#endregion // BarAppearance

			#region StartIndicatorAppearance
			if (this.GetShouldSerializeAppearance(BarSettings.StartIndicatorAppearanceIndex))
				Utils.SerializeProperty( info, "StartIndicatorAppearance", this.appearanceHolders[BarSettings.StartIndicatorAppearanceIndex]);
			#endregion // StartIndicatorAppearance

			#region PercentCompleteBarAppearance
			if (this.GetShouldSerializeAppearance(BarSettings.PercentCompleteBarAppearanceIndex))
				Utils.SerializeProperty( info, "PercentCompleteBarAppearance", this.appearanceHolders[BarSettings.PercentCompleteBarAppearanceIndex]);
			#endregion // PercentCompleteBarAppearance
		}

						#endregion // GetObjectData

		#region OnDeserialization

		/// <summary>
		/// Called when we have finished deserializing this object
		/// </summary>
		protected override void OnDeserialization()
		{
			base.OnDeserialization();
		} 

						#endregion // OnDeserialization

		#endregion // Serialization

		#region BarAppearance

                                #region BarAppearance

		/// <summary>
		/// Returns or sets the appearance of the bars.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_BarSettings_BarAppearance")]
		public AppearanceBase BarAppearance
		{
			get { return this.GetAppearance( BarSettings.BarAppearanceIndex ); }
			set
			{
				// SetAppearance reports whether the slot actually changed; a notification is
				// raised only then, so assigning the same appearance again raises nothing.
				bool activated = this.SetAppearance( BarSettings.BarAppearanceIndex, value );

				if ( activated )
				{
					this.NotifyPropChange( TaskPropertyIds.BarAppearance );
				}
			}
		}

        /// <summary>
		/// Determines whether the <see cref="BarAppearance"/> property value is different from pristine state.
		/// </summary>
		/// <returns>True if <see cref="BarAppearance"/> property value needs to be serialized.</returns>
		protected internal bool ShouldSerializeBarAppearance()
		{
			return this.GetShouldSerializeAppearance( BarSettings.BarAppearanceIndex );
		}

		/// <summary>
		/// Resets the property to its default (pristine) value.
		/// </summary>
		protected void ResetBarAppearance()
		{
			this.ResetAppearance( BarSettings.BarAppearanceIndex, TaskPropertyIds.BarAppearance );
		}
                                #endregion //BarAppearance	
	
		#endregion //BarAppearance

		#region BarHeight

                                #region DEFAULT_BarHeight
		/// <summary>
		/// Zero here means no explicit height has been set; ShouldSerializeBarHeight treats only
		/// positive values as set.
		/// </summary>
		internal const int DEFAULT_BarHeight = 0;
								#endregion //DEFAULT_BarHeight

								#region barHeight

		private int barHeight;

		/// <summary>
		/// Returns or sets the height of task bars.
		/// </summary>
		/// <remarks>
		/// <p class="body"><b>BarHeight</b> is set to 0 by default.</p>
		/// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_BarSettings_BarHeight")]
        public int BarHeight
		{
			get
			{
				return this.barHeight;
			}

			set
			{
				// Assigning the current value raises no notification, so Reset on a property that
				// is already at its default stays silent.
				if ( value != this.barHeight )
				{
					this.barHeight = value;

					this.NotifyPropChange( TaskPropertyIds.BarHeight );
				}
			}
		}

								#endregion //barHeight

		#region Reset and ShouldSerialize Methods

		/// <summary>
		/// Resets the <see cref="BarHeight"/> property to its default value.
		/// </summary>
		protected void ResetBarHeight()
		{
			// The reset goes through the setter rather than the field, so a change is announced to
			// listeners.
			this.BarHeight = 0;
		}

		/// <summary>
		/// Indicates whether to serialize value of the <see cref="BarHeight"/> property.
		/// </summary>
		/// <returns>True if the property value needs to be serialized.</returns>
		protected internal bool ShouldSerializeBarHeight()
		{
			// Negative heights are neither serialized nor copied by InitializeFrom, so they behave
			// like the default after a save and load or a clone. For example, -3 is kept in memory
			// but is lost on a round trip.
			return this.barHeight > 0;
		}

		#endregion Reset and ShouldSerialize Methods

		#endregion //BarHeight

		#region BarTextInside

                                #region barTextInside

		private BarTextField barTextInside;

		/// <summary>
		/// Returns or sets which text to display inside the bars on the chart.
		/// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_BarSettings_BarHeight")]
        public BarTextField BarTextInside
		{
			get
			{
				return this.barTextInside;
			}

			set
			{
				if ( value != this.barTextInside )
				{
					this.barTextInside = value;

					this.NotifyPropChange( TaskPropertyIds.BarTextInside );
				}
			}
		}

		#region Reset and ShouldSerialize Methods

		/// <summary>
		/// Resets the <see cref="BarTextInside"/> property to its default value.
		/// </summary>
		protected void ResetBarTextInside()
		{
			this.BarTextInside = BarTextField.Default;
		}

		/// <summary>
		/// Indicates whether to serialize value of the <see cref="BarTextInside"/> property.
		/// </summary>
		/// <returns>True if the property value needs to be serialized.</returns>
		protected internal bool ShouldSerializeBarTextInside()
		{
			return this.barTextInside != BarTextField.Default;
		}

		#endregion Reset and ShouldSerialize Methods

                                #endregion //barTextInside	
	
		#endregion //BarTextInside

		#region StartIndicatorAppearance

                                #region StartIndicatorAppearance

		/// <summary>
		/// Returns or sets the appearance of the start indicator.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_BarSettings_StartIndicatorAppearance")]
		public AppearanceBase StartIndicatorAppearance
		{
			get { return this.GetAppearance( BarSettings.StartIndicatorAppearanceIndex ); }
			set
			{
				bool activated = this.SetAppearance( BarSettings.StartIndicatorAppearanceIndex, value );

				if ( activated )
				{
					this.NotifyPropChange( TaskPropertyIds.StartIndicatorAppearance );
				}
			}
		}

        /// <summary>
		/// Determines whether the <see cref="StartIndicatorAppearance"/> property value is different from pristine state.
		/// </summary>
		/// <returns>True if <see cref="StartIndicatorAppearance"/> property value needs to be serialized.</returns>
		protected internal bool ShouldSerializeStartIndicatorAppearance()
		{
			return this.GetShouldSerializeAppearance( BarSettings.StartIndicatorAppearanceIndex );
		}

		/// <summary>
		/// Resets the property to its default (pristine) value.
		/// </summary>
		protected void ResetStartIndicatorAppearance()
		{
			this.ResetAppearance( BarSettings.StartIndicatorAppearanceIndex, TaskPropertyIds.StartIndicatorAppearance );
		}
                                #endregion //StartIndicatorAppearance	
	
		#endregion //StartIndicatorAppearance

		#region StartIndicatorVisible

                                #region startIndicatorVisible

		private DefaultableBoolean startIndicatorVisible;

		/// <summary>
		/// Returns or sets if the start indicator is shown in the bars.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_BarSettings_StartIndicatorVisible")]
		public DefaultableBoolean StartIndicatorVisible
		{
			get
			{
				return this.startIndicatorVisible;
			}

			set
			{
				if ( value != this.startIndicatorVisible )
				{
					this.startIndicatorVisible = value;

					this.NotifyPropChange( TaskPropertyIds.StartIndicatorVisible );
				}
			}
		}

		#region Reset and ShouldSerialize Methods

		/// <summary>
		/// Resets the <see cref="StartIndicatorVisible"/> property to its default value.
		/// </summary>
		protected void ResetStartIndicatorVisible()
		{
			this.StartIndicatorVisible = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Indicates whether to serialize value of the <see cref="StartIndicatorVisible"/> property.
		/// </summary>
		/// <returns>True if the property value needs to be serialized.</returns>
		protected internal bool ShouldSerializeStartIndicatorVisible()
		{
			return this.startIndicatorVisible != DefaultableBoolean.Default;
		}

		#endregion Reset and ShouldSerialize Methods

                                #endregion //startIndicatorVisible	
	
		#endregion //StartIndicatorVisible

		#region PercentCompleteBarAppearance

                                #region PercentCompleteBarAppearance

		/// <summary>
		/// Returns or sets the appearance of the percent complete bars.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_BarSettings_PercentCompleteBarAppearance")]
		public AppearanceBase PercentCompleteBarAppearance
		{
			get { return this.GetAppearance( BarSettings.PercentCompleteBarAppearanceIndex ); }
			set
			{
				bool activated = this.SetAppearance( BarSettings.PercentCompleteBarAppearanceIndex, value );

				if ( activated )
				{
					this.NotifyPropChange( TaskPropertyIds.PercentCompleteBarAppearance );
				}
			}
		}

		/// <summary>
		/// Determines whether the <see cref="PercentCompleteBarAppearance"/> property value is different from pristine state.
		/// </summary>
		/// <returns>True if <see cref="PercentCompleteBarAppearance"/> property value needs to be serialized.</returns>
		protected internal bool ShouldSerializePercentCompleteBarAppearance()
		{
			return this.GetShouldSerializeAppearance( BarSettings.PercentCompleteBarAppearanceIndex );
		}

		/// <summary>
		/// Resets the property to its default (pristine) value.
		/// </summary>
		protected void ResetPercentCompleteBarAppearance()
		{
			this.ResetAppearance( BarSettings.PercentCompleteBarAppearanceIndex, TaskPropertyIds.PercentCompleteBarAppearance );
		}
                                #endregion //PercentCompleteBarAppearance	
	
		#endregion //PercentCompleteBarAppearance

		#region PercentCompleteBarHeight

                                #region DEFAULT_PercentCompleteBarHeight
		internal const int DEFAULT_PercentCompleteBarHeight = 0;
								#endregion //DEFAULT_PercentCompleteBarHeight

								#region percentCompleteBarHeight

		/// <summary>
		/// Follows the same rule as barHeight: only values above 0 count as set.
		/// </summary>
		private int percentCompleteBarHeight;

		/// <summary>
		/// Returns or sets the height of the percent complete bars.
		/// </summary>
		/// <remarks>
		/// <p class="body"><b>PercentCompleteBarHeight</b> is set to 0 by default.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_BarSettings_PercentCompleteBarHeight")]
		public int PercentCompleteBarHeight
		{
			get
			{
				return this.percentCompleteBarHeight;
			}

			set
			{
				if ( value != this.percentCompleteBarHeight )
				{
					this.percentCompleteBarHeight = value;

					this.NotifyPropChange( TaskPropertyIds.PercentCompleteBarHeight );
				}
			}
		}

								#endregion //percentCompleteBarHeight

		#region Reset and ShouldSerialize Methods

		/// <summary>
		/// Resets the <see cref="PercentCompleteBarHeight"/> property to its default value.
		/// </summary>
		protected void ResetPercentCompleteBarHeight()
		{
			this.PercentCompleteBarHeight = 0;
		}

		/// <summary>
		/// Indicates whether to serialize value of the <see cref="PercentCompleteBarHeight"/> property.
		/// </summary>
		/// <returns>True if the property value needs to be serialized.</returns>
		protected internal bool ShouldSerializePercentCompleteBarHeight()
		{
			return this.percentCompleteBarHeight > 0;
		}

		#endregion Reset and ShouldSerialize Methods

		#endregion //PercentCompleteBarHeight

		#region PercentCompleteBarAlignment

                                #region percentCompleteBarAlignment

		private PercentCompleteBarAlignment percentCompleteBarAlignment;

		/// <summary>
		/// Returns or sets whether the percent complete bar is drawn at the top or bottom of the main bar.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_BarSettings_PercentCompleteBarAlignment")]
		public PercentCompleteBarAlignment PercentCompleteBarAlignment
		{
			get
			{
				return this.percentCompleteBarAlignment;
			}

			set
			{
				if ( value != this.percentCompleteBarAlignment )
				{
					this.percentCompleteBarAlignment = value;

					this.NotifyPropChange( TaskPropertyIds.PercentCompleteBarAlignment );
				}
			}
		}

		#region Reset and ShouldSerialize Methods

		/// <summary>
		/// Resets the <see cref="PercentCompleteBarAlignment"/> property to its default value.
		/// </summary>
		protected void ResetPercentCompleteBarAlignment()
		{
			this.PercentCompleteBarAlignment = PercentCompleteBarAlignment.Default;
		}

		/// <summary>
		/// Indicates whether to serialize value of the <see cref="PercentCompleteBarAlignment"/> property.
		/// </summary>
		/// <returns>True if the property value needs to be serialized.</returns>
		protected internal bool ShouldSerializePercentCompleteBarAlignment()
		{
			return this.percentCompleteBarAlignment != PercentCompleteBarAlignment.Default;
		}

		#endregion Reset and ShouldSerialize Methods

                                #endregion //percentCompleteBarAlignment	
	
		#endregion //PercentCompleteBarAlignment

		#region BarVisible

                                #region barVisible

		private DefaultableBoolean barVisible;

		/// <summary>
		/// Returns or sets if the bar elements are shown in the chart.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_BarSettings_BarVisible")]
		public DefaultableBoolean BarVisible
		{
			get
			{
				return this.barVisible;
			}

			set
			{
				if ( value != this.barVisible )
				{
					this.barVisible = value;

					this.NotifyPropChange( TaskPropertyIds.BarVisible );
				}
			}
		}

		#region Reset and ShouldSerialize Methods

		/// <summary>
		/// Resets the <see cref="BarVisible"/> property to its default value.
		/// </summary>
		protected void ResetBarVisible()
		{
			this.BarVisible = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Indicates whether to serialize value of the <see cref="BarVisible"/> property.
		/// </summary>
		/// <returns>True if the property value needs to be serialized.</returns>
		protected internal bool ShouldSerializeBarVisible()
		{
			return this.barVisible != DefaultableBoolean.Default;
		}

		#endregion Reset and ShouldSerialize Methods

                                #endregion //barVisible	
	
		#endregion //BarVisible
	
		#region PercentCompleteBarVisible

                                #region percentCompleteBarVisible

		private DefaultableBoolean percentCompleteBarVisible;

		/// <summary>
		/// Returns or sets if the percent complete bar elements are shown in the chart.
		/// </summary>
        /// <remarks>
		/// <p class="body">Setting the <see cref="BarVisible"/> property to False will hide 
		/// the main bar element.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_BarSettings_PercentCompleteBarVisible")]
		public DefaultableBoolean PercentCompleteBarVisible
		{
			get
			{
				return this.percentCompleteBarVisible;
			}
			set
			{
				if ( value != this.percentCompleteBarVisible )
				{
					this.percentCompleteBarVisible = value;

					this.NotifyPropChange( TaskPropertyIds.PercentCompleteBarVisible );
				}
			}
		}

		#region Reset and ShouldSerialize Methods

		/// <summary>
		/// Resets the <see cref="PercentCompleteBarVisible"/> property to its default value.
		/// </summary>
		protected void ResetPercentCompleteBarVisible()
		{
			this.PercentCompleteBarVisible = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Indicates whether to serialize value of the <see cref="PercentCompleteBarVisible"/> property.
		/// </summary>
		/// <returns>True if the property value needs to be serialized.</returns>
		protected internal bool ShouldSerializePercentCompleteBarVisible()
		{
			return this.percentCompleteBarVisible != DefaultableBoolean.Default;
		}

		#endregion Reset and ShouldSerialize Methods

                                #endregion //percentCompleteBarVisible	
	
		#endregion //PercentCompleteBarVisible

		#region InitializeFrom

		/// <summary>
		/// Initializes this instance from another one.
		/// </summary>
		/// <param name="source">BarSettings instance to initialize from.</param>
		public void InitializeFrom(BarSettings source)
		{
			// Only values the source marks as non-default are copied. A target that already holds
			// a non-default value keeps it when the source is at the default, so this merges
			// values rather than replacing them. Field writes raise no change notifications.
			base.InitializeFrom(source);

			#region BarHeight
			if (source.ShouldSerializeBarHeight())
				this.barHeight = source.barHeight;
			#endregion // BarHeight

			#region BarTextInside
			if (source.ShouldSerializeBarTextInside())
				this.barTextInside = source.barTextInside;
			#endregion // BarTextInside

			#region StartIndicatorVisible
			if (source.ShouldSerializeStartIndicatorVisible())
				this.startIndicatorVisible = source.startIndicatorVisible;
			#endregion // StartIndicatorVisible

			#region PercentCompleteBarHeight
			if (source.ShouldSerializePercentCompleteBarHeight())
				this.percentCompleteBarHeight = source.percentCompleteBarHeight;
			#endregion // PercentCompleteBarHeight

			#region PercentCompleteBarAlignment
			if (source.ShouldSerializePercentCompleteBarAlignment())
				this.percentCompleteBarAlignment = source.percentCompleteBarAlignment;
			#endregion // PercentCompleteBarAlignment

			#region PercentCompleteBarVisible
			if (source.ShouldSerializePercentCompleteBarVisible())
				this.percentCompleteBarVisible = source.percentCompleteBarVisible;
			#endregion // PercentCompleteBarVisible

			#region BarVisible
			// Appearances are not copied here, only the scalar values; whatever the base
			// InitializeFrom copies is what the clone gets for appearances.
			if (source.ShouldSerializeBarVisible())
				this.barVisible = source.barVisible;
			#endregion // BarVisible
		}


		/// <summary>
		/// Returns a clone of this instance.
		/// </summary>
		/// <returns>Clone of this instance.</returns>
		internal BarSettings Clone()
		{
			// Starts from a fresh instance with all defaults, so the merge performed by
			// InitializeFrom gives an exact copy of the scalar values.
			BarSettings newSettings = new BarSettings();
			newSettings.InitializeFrom(this);
			return newSettings;
		}

		#endregion // InitializeFrom
	}
}
