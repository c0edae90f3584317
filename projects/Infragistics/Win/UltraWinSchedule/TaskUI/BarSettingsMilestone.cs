using System;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinSchedule.TaskUI
{

	/// <summary>
	/// Class which contains the appearances and other settings that effect how a <see cref="Task"/> is visually represented.
	/// </summary>
	/// <remarks>For example, <see cref="BarSettingsMilestone.BarTextAppearance"/> specifies the appearence of the text within the [milestone] representation of a <see cref="Task"/>.</remarks>
	[Serializable()]
	[System.ComponentModel.TypeConverterAttribute( typeof( System.ComponentModel.ExpandableObjectConverter ) )]
	public class BarSettingsMilestone : SubObjectBase, ISerializable, IDeserializationCallback
	{
		#region RESERVED ELEMENT INDEX CONSTANTS!

		// NOTE: The appearanceHolders array is sized by AppearancePropertyCount, which returns
		//		 NextIndex. If you add a new appearance index here, adjust NextIndex to compensate
		//		 for your new appearance.

		internal const int EndIndicatorAppearanceIndex				= 0;
		/// <summary>
		/// These indices are positions in appearanceHolders and keys in the switch-free
		/// serialization paths; they must stay contiguous from 0. Example: End = 0, Deadline = 1,
		/// BarText = 2, so NextIndex = 3 slots.
		/// </summary>
		internal const int DeadlineIndicatorAppearanceIndex			= EndIndicatorAppearanceIndex + 1;
		internal const int BarTextAppearanceIndex					= DeadlineIndicatorAppearanceIndex + 1;
		/// <summary>
		/// NextIndex is the array length. It must stay one past the last appearance index, or the
		/// highest index falls outside the array.
		/// </summary>
		internal const				int NextIndex					= BarTextAppearanceIndex + 1;

		#endregion RESERVED ELEMENT INDEX CONSTANTS!

		#region Private/Internal Members		

        private DefaultableBoolean				        deadlineIndicatorVisible;
        private DefaultableBoolean								endIndicatorVisible;
        private BarTextField                            barTextLeft;
        private BarTextField                            barTextRight;
        private string                                  barTextDateTimeFormat;

		// appearances
		protected AppearanceHolder[] appearanceHolders;

        /// <summary>
        /// Size.Empty means the size is not set. Only a non-empty size is serialized, and Reset
        /// returns it to Size.Empty.
        /// </summary>
        private Size                                    indicatorSize = Size.Empty;

		#endregion Private/Internal Members

        /// <summary>
        /// Constructor
        /// </summary>
        internal BarSettingsMilestone()
        {            
        }

        #region Public Properties

        #region Public Browsable

        /// <summary>
        /// Gets or sets the BarTextDateTimeFormat value. 
        /// </summary>
        [LocalizedCategory("LC_Format"),
        LocalizedDescription("LD_BarSettingsMilestone_BarTextDateTimeFormat")]        
        public string BarTextDateTimeFormat
        {
            get
            {
                // A null field is reported as an empty string, so callers never receive null even
                // though the backing field may hold null.
                if (this.barTextDateTimeFormat != null)
                    return this.barTextDateTimeFormat;
                
                return string.Empty;
            }
            set
            {
                // The format is checked before it is stored, so an invalid format leaves the
                // previous value in place and raises no notification. A null value from Reset also
                // passes through this check.
                if (value != this.barTextDateTimeFormat)
                {
                    Task.VerifyDateTimeFormat(value);
                    this.barTextDateTimeFormat = value;
                    this.NotifyPropChange(TaskPropertyIds.BarTextDateTimeFormat);
                }

            }
        }

        /// <summary>
        /// Returns true if BarTextDateTimeFormat should be serialized.
        /// </summary>
        protected internal bool ShouldSerializeBarTextDateTimeFormat()
        {
            // Both null and an empty string count as not set, so neither is written out when
            // saving.
            return !string.IsNullOrEmpty(this.barTextDateTimeFormat);
        }

        /// <summary>
        /// Resets BarTextDateTimeFormat to its default value.
        /// </summary>
        protected void ResetBarTextDateTimeFormat()
        {
            this.BarTextDateTimeFormat = null;
        }

        /// <summary>
        /// Gets or sets the content of the milestone's left text.
        /// </summary>
        [LocalizedDescription("LD_BarSettingsMilestone_BarTextLeft")]
        [LocalizedCategory("LC_Data")]
        public BarTextField BarTextLeft
        {
            get
            {
                return this.barTextLeft;
            }
            set
            {
                if ( this.barTextLeft != value )
                {
                    this.barTextLeft = value;
                    this.NotifyPropChange(TaskPropertyIds.BarTextLeft);


                }

            }
        }

        /// <summary>
		/// Returns whether or not the property value needs to be serialized
        /// </summary>
        protected internal bool ShouldSerializeBarTextLeft()
        {
			return ( this.barTextLeft != BarTextField.Default );
        }

        /// <summary>
        /// Resets the property to it's original value
        /// </summary>
        protected void ResetBarTextLeft()
        {
			this.BarTextLeft = BarTextField.Default;
        }

        /// <summary>
        /// Gets or sets the content of the task bar's right text.
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_BarSettingsMilestone_BarTextRight")]        
        public BarTextField BarTextRight
        {
            get
            {
                return this.barTextRight;
            }
            set
            {
                if ( this.barTextRight != value )
                {
                    this.barTextRight = value;
                    this.NotifyPropChange(TaskPropertyIds.BarTextRight);


                }

            }
        }

        /// <summary>
		/// Returns whether or not the property value needs to be serialized
        /// </summary>
        protected internal bool ShouldSerializeBarTextRight()
        {
			return ( this.barTextRight != BarTextField.Default );
        }

        /// <summary>
        /// Resets the property to it's original value
        /// </summary>
        protected void ResetBarTextRight()
        {
			this.BarTextRight = BarTextField.Default;
        }

        /// <summary>
        /// Gets or sets the appearance of the <see cref="Task"/> representation's text. This is the Text property for the <see cref="Task"/> and TextWithDate returned by <see cref="Task.GetTextWithDate()"/>
        /// </summary>
        [LocalizedCategory("LC_Appearance")]        
        [LocalizedDescription("LD_BarSettingsMilestone_BarTextAppearance")]        
        public AppearanceBase BarTextAppearance
        {
            get
            {
                return this.GetAppearance( BarTextAppearanceIndex );
            }
            set
            {
                bool propertyValueChange = this.SetAppearance( BarTextAppearanceIndex, value );
                // A notification is raised only when SetAppearance reports that the holder really
                // received a different appearance.
                if ( propertyValueChange )
                {
                    this.NotifyPropChange( TaskPropertyIds.BarTextAppearance );
                }
            }
        }
        
        /// <summary>
		/// Returns whether or not the property value needs to be serialized
        /// </summary>
        protected internal bool ShouldSerializeBarTextAppearance()
        {

            return this.GetShouldSerializeAppearance(BarTextAppearanceIndex);
            

        }

        /// <summary>
        /// Resets the property to it's original value
        /// </summary>
        protected void ResetBarTextAppearance()
        {
			this.ResetAppearance( BarTextAppearanceIndex, TaskPropertyIds.BarTextAppearance );
        }

        /// <summary>
        /// Gets or sets the appearance that will be applied to the deadline indicator for a <see cref="Task"/>. The indicator is used to represent the <see cref="Task.DeadlineDate"/> of a <see cref="Task"/>.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]        
        [LocalizedDescription("LD_BarSettingsMilestone_DeadlineIndicatorAppearance")]        
        public AppearanceBase DeadlineIndicatorAppearance
        {
            get
            {
                return this.GetAppearance( DeadlineIndicatorAppearanceIndex );
            }
            set
            {
                bool propertyValueChange = this.SetAppearance( DeadlineIndicatorAppearanceIndex, value );
                if ( propertyValueChange )
                {
                    this.NotifyPropChange( TaskPropertyIds.DeadlineIndicatorAppearance );
                }
            }
        }
        
        /// <summary>
		/// Returns whether or not the property value needs to be serialized
        /// </summary>
        protected internal bool ShouldSerializeDeadlineIndicatorAppearance()
        {

            return this.GetShouldSerializeAppearance(DeadlineIndicatorAppearanceIndex);
            

        }

        /// <summary>
        /// Resets the property to it's original value
        /// </summary>
        protected void ResetDeadlineIndicatorAppearance()
        {
			this.ResetAppearance( DeadlineIndicatorAppearanceIndex, TaskPropertyIds.DeadlineIndicatorAppearance );
        }

        /// <summary>
        /// Gets or sets a value that inidicates whether or not a <see cref="Task"/>'s deadline indicator is visible. The deadline indicator will only be visible if the <see cref="Task.DeadlineDate"/> is set and falls on a visible date of the applicable <see cref="TimelineViewBase"/> or <see cref="ResourceCalendarView"/>
        /// </summary>
        /// <remarks>The indicator for deadlines takes precedence over the indicator for the <see cref="Task.EndDate"/> end date of a <see cref="Task"/>. An indicator for both an ending and a deadline date cannot exist on a single day, in that case only the deadline indicator will be displayed.</remarks>
        [LocalizedDescription("LD_BarSettingsMilestone_DeadlineIndicatorVisible")]
        [LocalizedCategory("LC_Appearance")]
        public DefaultableBoolean DeadlineIndicatorVisible
        {
            get
            {
                return this.deadlineIndicatorVisible;
            }
            set
            {
                if (value != this.deadlineIndicatorVisible)
                {
                    this.deadlineIndicatorVisible = value;
                    this.NotifyPropChange(TaskPropertyIds.DeadlineIndicatorVisible);
                }
            }
        }

        /// <summary>
		/// Returns whether or not the property value needs to be serialized
        /// </summary>
        protected internal bool ShouldSerializeDeadlineIndicatorVisible()
        {
			return ( this.deadlineIndicatorVisible != DefaultableBoolean.Default ); 
        }

        /// <summary>
        /// Resets the property to it's original value
        /// </summary>
        protected void ResetDeadlineIndicatorVisible()
        {
			this.DeadlineIndicatorVisible = DefaultableBoolean.Default;
        }
        
        /// <summary>
        /// Gets or sets the size for date indicator in the <see cref="Task"/> area's of the elements. 
        /// </summary>
        [LocalizedDescription("LD_BarSettingsMilestone_IndicatorSize")]
        [LocalizedCategory("LC_Appearance")]
        public Size IndicatorSize
        {
            get
            {
                return this.indicatorSize;
            }
            set
            {
                if ( value != this.indicatorSize )
                {
                    this.indicatorSize = value;
                    this.NotifyPropChange( TaskPropertyIds.IndicatorSize );
                }
            }
        }

        /// <summary>
		/// Returns whether or not the property value needs to be serialized
        /// </summary>
        protected internal bool ShouldSerializeIndicatorSize()
        {
			return ( !this.indicatorSize.IsEmpty ); 
        }

        /// <summary>
        /// Resets the property to it's original value
        /// </summary>
        protected void ResetIndicatorSize()
        {
			this.IndicatorSize = Size.Empty; 
        }
        
        /// <summary>
        /// Gets or sets the appearance that will be applied to the end indicator for a <see cref="Task"/> representation in a <see cref="TimelineViewBase"/> or <see cref="ResourceCalendarView"/>. The icon is shown at the <see cref="Task.EndDate"/> of the representation.
        /// </summary>
        [LocalizedDescription("LD_BarSettingsMilestone_EndIndicatorAppearance")]        
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase EndIndicatorAppearance
        {
            get
            {
                return this.GetAppearance( EndIndicatorAppearanceIndex );
            }
            set
            {
                bool propertyValueChange = this.SetAppearance( EndIndicatorAppearanceIndex, value );
                if ( propertyValueChange )
                {
                    this.NotifyPropChange( TaskPropertyIds.EndIndicatorAppearance );
                }
            }
        }
        
        /// <summary>
		/// Returns whether or not the property value needs to be serialized
        /// </summary>
        protected internal bool ShouldSerializeEndIndicatorAppearance()
        {

            return this.GetShouldSerializeAppearance(EndIndicatorAppearanceIndex);
            

        }

        /// <summary>
        /// Resets the property to it's original value
        /// </summary>
        protected void ResetEndIndicatorAppearance()
        {
			this.ResetAppearance( EndIndicatorAppearanceIndex, TaskPropertyIds.EndIndicatorAppearance );
        }

        /// <summary>
        /// Gets or sets a value that inidicates whether or not a <see cref="Task"/>'s end indicator is visible. The end indicator will only be visible if the <see cref="Task.EndDate"/> is set and falls on a visible date of the applicable <see cref="TimelineViewBase"/> or <see cref="ResourceCalendarView"/>
        /// </summary>
        /// <remarks>The indicator for deadlines takes precedence over the indicator for the <see cref="Task.EndDate"/> end date of a <see cref="Task"/>. An indicator for both an ending and a deadline date cannot exist on a single day, in that case only the deadline indicator will be displayed.</remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_BarSettingsMilestone_EndIndicatorVisible")]        
        public DefaultableBoolean EndIndicatorVisible
        {
            get
            {
                return this.endIndicatorVisible;
            }
            set
            {
                if (value != this.endIndicatorVisible)
                {
                    this.endIndicatorVisible = value;
                    this.NotifyPropChange(TaskPropertyIds.EndIndicatorVisible);
                }
            }
        }

        /// <summary>
		/// Returns whether or not the property value needs to be serialized
        /// </summary>
        protected internal bool ShouldSerializeEndIndicatorVisible()
        {
			return ( this.endIndicatorVisible != DefaultableBoolean.Default ); 
        }

        /// <summary>
        /// Resets the property to it's original value
        /// </summary>
        protected void ResetEndIndicatorVisible()
        {
			this.EndIndicatorVisible = DefaultableBoolean.Default;
        }

        #endregion // Public Browsable

        #endregion Public Properties

		#region Methods

        #region Public Methods

        /// <summary>
        /// Returns whether or not any elements need to be serialized
        /// </summary>
        public virtual bool ShouldSerialize()
        {
            // Tag is included here, so a settings object that differs from the defaults only in
            // its Tag is still saved.
            return
                this.ShouldSerializeIndicatorSize() ||
                this.ShouldSerializeEndIndicatorAppearance() ||
                this.ShouldSerializeEndIndicatorVisible() ||
                this.ShouldSerializeBarTextAppearance() ||
                this.ShouldSerializeBarTextLeft() ||
                this.ShouldSerializeBarTextRight() ||
                this.ShouldSerializeBarTextDateTimeFormat() ||
                this.ShouldSerializeDeadlineIndicatorAppearance() ||
                this.ShouldSerializeDeadlineIndicatorVisible() ||
                this.ShouldSerializeTag();
        }

        /// <summary>
        /// Resets all properties to their original values
        /// </summary>
        public virtual void Reset()
        {
            // Each Reset goes through the public setter or ResetAppearance, so every property that
            // actually changes raises its own notification.
            this.ResetIndicatorSize();
            this.ResetEndIndicatorAppearance();
            this.ResetEndIndicatorVisible();
            this.ResetBarTextAppearance();
            this.ResetBarTextLeft();
            this.ResetBarTextRight();
            this.ResetBarTextDateTimeFormat();
            this.ResetDeadlineIndicatorAppearance();
            this.ResetDeadlineIndicatorVisible();
            this.ResetTag();
        }

        /// <summary>
        /// Called when dispose is called on the instance.
        /// </summary>
        protected override void OnDispose()
        {
            // The base class is disposed first, and then the appearance holders are unhooked and
            // their appearances disposed.
            base.OnDispose();

            // clean up our appearances
             this.DisposeAppearances();


	    }

        #region OnSubObjectPropChanged Method
        /// <summary>
        /// Called when a sub object property is changed.
        /// </summary>
        /// <param name="propChange">Reason for change notification</param>
        /// <remarks>
        /// <para class="body">
        /// This method is called when a sub object contained by this object raises a property change notification. 
        /// </para>
        /// </remarks>
        protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
        {
            // notify the control that one of the settings changed
            this.NotifyPropChange(TimelineSettingsPropertyIds.BarSettingsMilestone, propChange);
        }
#endregion	//	OnSubObjectPropChanged

        #region InitializeFrom Method
        /// <summary>
        /// Initializes the values from another instance of this class.
        /// </summary>
        /// <param name="source">Source instance</param>
        /// <remarks>
        /// <para class="body">
        /// This method will initialize the values of all properties from another instance of the same class.
        /// </para>
        /// </remarks>
        public void InitializeFrom(BarSettingsMilestone source)
        {
            // Reset first so that any property the source leaves at its default also ends up at
            // the default here, instead of keeping this instance's old value.
            this.Reset();

            // appearances
            if (source.appearanceHolders != null)
            {
                int propertyCount = this.AppearancePropertyCount;
                this.CreateAppearanceHolderArray(propertyCount);

                // Both arrays are sized by AppearancePropertyCount, so the same index range is
                // valid for the source and for this instance.
                for (int propId = 0; propId < propertyCount; ++propId)
                {
                    AppearanceHolder holder = source.appearanceHolders[propId];

                    // Only holders that really carry an appearance are copied, so empty source
                    // slots do not create holders here.
                    if (holder != null && holder.HasAppearance)
                    {
                        this.CreateAppearanceHolder(propId);
                        this.appearanceHolders[propId].InitializeFrom(holder);
                    }
                }
            }

            // Simple properties
            if (source.ShouldSerializeIndicatorSize())
                this.indicatorSize = source.indicatorSize;

            if (source.ShouldSerializeEndIndicatorVisible())
                this.endIndicatorVisible = source.endIndicatorVisible;

            if (source.ShouldSerializeBarTextLeft())
                this.barTextLeft = source.barTextLeft;

            if (source.ShouldSerializeBarTextRight())
                this.barTextRight = source.barTextRight;

            if (source.ShouldSerializeBarTextDateTimeFormat())
                this.barTextDateTimeFormat = source.barTextDateTimeFormat;


            if (source.ShouldSerializeDeadlineIndicatorVisible())
                this.deadlineIndicatorVisible = source.deadlineIndicatorVisible;

            // The tag is copied as it stands, whether or not the source would serialize it.
            this.tagValue = source.tagValue;
        }
        #endregion	//	InitializeFrom

        /// <summary>
        /// Returns a string representation of this object
        /// </summary>
        public override string ToString()
        {
            // An empty string keeps the property grid from showing a type name beside the
            // expandable object.
            return string.Empty;
        }

        #endregion Public Methods	

        #region Private Methods

        #region AppearancePropertyCount

        /// <summary>
        /// Returns the number of appearance holders that we need.
        /// </summary>
        internal virtual int AppearancePropertyCount
        {
            get
            {
                // Derived classes can override this count to reserve more slots, but NextIndex has
                // to stay at least as large as every index used here.
                return NextIndex;
            }
        }
        #endregion AppearancePropertyCount Property

        #region Appearance Helpers

        // NOTE: The appearance holding members are created on demand. Sometimes, the consumer
        // will access the appearance just to read a property value (for instance, to check if
        // it has opened an image file ). It is too expensive to create the holder and the real
        // appearance in such cases, so the holders (of this class) are created here on demand
        //
        internal AppearanceBase GetAppearance(int index)
        {
            int propertyCount = this.AppearancePropertyCount;

            if (index < 0 || index >= propertyCount)
                return null;

            this.CreateAppearanceHolderArray(propertyCount);

            if (null == this.appearanceHolders[index])
            {
                this.appearanceHolders[index] = new AppearanceHolder();
                this.appearanceHolders[index].SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
            }

            this.SetCollection(this.appearanceHolders[index]);

            return this.appearanceHolders[index].Appearance;
        }

        internal bool SetAppearance(int index, AppearanceBase value)
        {
            int propertyCount = this.AppearancePropertyCount;
            if (index < 0 || index >= propertyCount)
                return false;

            this.CreateAppearanceHolderArray(propertyCount);

            // Setting an appearance always creates the holder for that slot, even when the value
            // does not change.
            this.CreateAppearanceHolder(index);
            this.SetCollection(this.appearanceHolders[index]);

            // Reference comparison: assigning the same appearance instance again reports no
            // change.
            if (value != this.appearanceHolders[index].Appearance)
            {
                this.appearanceHolders[index].Appearance = value;
                return true;
            }

            return false;
        }

        internal void CreateAppearanceHolderArray(int propertyCount)
        {
            if (null == this.appearanceHolders)
                this.appearanceHolders = new AppearanceHolder[propertyCount];

        }

        internal void CreateAppearanceHolder(int index)
        {
            if (null == this.appearanceHolders[index])
            {
                this.appearanceHolders[index] = new AppearanceHolder();
                this.appearanceHolders[index].SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
            }
        }

        internal bool GetHasAppearance(int index)
        {
            int propertyCount = this.AppearancePropertyCount;
            if (index < 0 || index >= propertyCount)
                return false;

            return
                (null != this.appearanceHolders) &&
                (null != this.appearanceHolders[index]) &&
                (this.appearanceHolders[index].HasAppearance);
        }

        internal bool GetShouldSerializeAppearance(int index)
        {
            int propertyCount = this.AppearancePropertyCount;
            if (index < 0 || index >= propertyCount)
                return false;

            // The holder must both exist and hold an appearance before its own ShouldSerialize is
            // consulted, so empty holders are never written out.
            return this.GetHasAppearance(index) && this.appearanceHolders[index].ShouldSerialize();
        }

        internal void ResetAppearance(int index, TaskPropertyIds propId)
        {

            int propertyCount = this.AppearancePropertyCount;
            if (index < 0 || index >= propertyCount)
                return;

            // Resetting when no appearance exists does nothing and raises no notification.
            if (this.GetHasAppearance(index))
            {
                this.appearanceHolders[index].Reset();
                this.NotifyPropChange(propId);
            }
        }

        private void SetCollection(AppearanceHolder appearanceHolder)
        {
        }

        internal void DisposeAppearances()
        {
            if (this.appearanceHolders != null)
            {
                int propertyCount = this.AppearancePropertyCount;

                for (int i = 0; i < propertyCount; ++i)
                {
                    AppearanceHolder holder = this.appearanceHolders[i];

                    if (null != holder)
                    {
                        // The handler is unhooked before the appearance is disposed, so that
                        // disposing it does not send change notifications back to this object.
                        holder.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

                        if (holder.HasAppearance)
                            holder.Appearance.Dispose();

                        // The slot is cleared so that a later GetAppearance call builds a new
                        // holder instead of returning a disposed one.
                        this.appearanceHolders[i] = null;
                    }

                }
            }
        }


        #endregion Appearance Helpers

        #endregion // Private Methods

		#endregion Methods

        #region ISerializable Members

        #region SubObject deserialization constructor

        /// <summary>
		/// Deserialization constructor
        /// </summary>
        protected BarSettingsMilestone(SerializationInfo info, StreamingContext context)
        {
            SerializationInfoEnumerator sie = info.GetEnumerator();
            SerializationEntry se;

            while (sie.MoveNext())
            {
                se = sie.Current;
                switch (se.Name)
                {
                    // Each case matches the name written by GetObjectData, so renaming a key on
                    // one side breaks loading of previously saved data. Names that are not
                    // recognised are skipped.
                    case "IndicatorSize":                          
                        this.indicatorSize = (System.Drawing.Size)Utils.DeserializeProperty(se, typeof(System.Drawing.Size), System.Drawing.Size.Empty); 
                        break;
                    case "EndIndicatorAppearance":
						// The array may not exist yet, because deserialization does not run the
						// normal constructor path that creates it on demand.
						this.CreateAppearanceHolderArray(this.AppearancePropertyCount);
						// The holder is stored without subscribing to its change event;
						// OnDeserialization hooks it once the whole object graph has been rebuilt.
						this.appearanceHolders[ TaskUI.BarSettingsMilestone.EndIndicatorAppearanceIndex ] = (AppearanceHolder)Utils.DeserializeProperty( se, typeof(AppearanceHolder), null );
                        break;
                    case "EndIndicatorVisible":                          
                        this.endIndicatorVisible = (DefaultableBoolean)Utils.DeserializeProperty(se, typeof(DefaultableBoolean), DefaultableBoolean.Default); 
                        break;
                    case "BarTextAppearance":                        
						this.CreateAppearanceHolderArray(this.AppearancePropertyCount);
						this.appearanceHolders[ TaskUI.BarSettingsMilestone.BarTextAppearanceIndex ] = (AppearanceHolder)Utils.DeserializeProperty( se, typeof(AppearanceHolder), null ); 
                        break;
                    case "BarTextLeft":                          
                        this.barTextLeft = (BarTextField)Utils.DeserializeProperty(se, typeof(BarTextField), BarTextField.Default); 
                        break;
                    case "BarTextRight":                          
                        this.barTextRight = (BarTextField)Utils.DeserializeProperty(se, typeof(BarTextField), BarTextField.Default); 
                        break;
                    case "BarTextDateTimeFormat":
                        // A missing value falls back to null, which the property getter reports as
                        // an empty string.
                        this.barTextDateTimeFormat = (string)Utils.DeserializeProperty(se, typeof(string), null); 
                        break;  
                    case "DeadlineIndicatorVisible":                          
                        this.deadlineIndicatorVisible = (DefaultableBoolean)Utils.DeserializeProperty(se, typeof(DefaultableBoolean), DefaultableBoolean.Default); 
                        break;
                    case "DeadlineIndicatorAppearance":                        
						this.CreateAppearanceHolderArray(this.AppearancePropertyCount);
						this.appearanceHolders[ TaskUI.BarSettingsMilestone.DeadlineIndicatorAppearanceIndex ] = (AppearanceHolder)Utils.DeserializeProperty( se, typeof(AppearanceHolder), null ); 
                        break;
                    case "Tag":
                        this.DeserializeTag(se);
                        break;
                } 
            }  
        }
        #endregion // SubObject deserialization constructor

        #region ISerializable.GetObjectData

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {            
            this.GetObjectData(info, context); 
        }


        #region GetObjectData
        /// <summary>
        /// SubObject serialization function 
        /// </summary>
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {           
            if (this.ShouldSerializeIndicatorSize())
            {
                // Serialize the property value
                Utils.SerializeProperty( info, "IndicatorSize", this.indicatorSize ); 
            }               
            
            // An appearance is written only when it holds a value that needs saving, which keeps
            // empty holders out of the saved data.
            if (this.GetShouldSerializeAppearance(EndIndicatorAppearanceIndex))
                Utils.SerializeProperty( info, "EndIndicatorAppearance", this.appearanceHolders[EndIndicatorAppearanceIndex] ); 

            if (this.ShouldSerializeEndIndicatorVisible())
            {
                // Serialize the property value
                Utils.SerializeProperty( info, "EndIndicatorVisible", this.endIndicatorVisible ); 
            }               
            
            
            if (this.GetShouldSerializeAppearance(BarTextAppearanceIndex))
                Utils.SerializeProperty( info, "BarTextAppearance", this.appearanceHolders[BarTextAppearanceIndex] ); 

            if (this.ShouldSerializeBarTextLeft())
            {
                // Serialize the property value
                Utils.SerializeProperty( info, "BarTextLeft", this.barTextLeft ); 
            }               
            
            
            if (this.ShouldSerializeBarTextRight())
            {
                // Serialize the property value
                Utils.SerializeProperty( info, "BarTextRight", this.barTextRight ); 
            }

            if (this.ShouldSerializeBarTextDateTimeFormat())
            {
                // Serialize the property value
                Utils.SerializeProperty( info, "BarTextDateTimeFormat", this.barTextDateTimeFormat ); 
            }

            if (this.ShouldSerializeDeadlineIndicatorVisible())
            {
                // Serialize the property value
                Utils.SerializeProperty( info, "DeadlineIndicatorVisible", this.deadlineIndicatorVisible ); 
            }               
            
            
            if (this.GetShouldSerializeAppearance(DeadlineIndicatorAppearanceIndex))
                Utils.SerializeProperty( info, "DeadlineIndicatorAppearance", this.appearanceHolders[DeadlineIndicatorAppearanceIndex] ); 
                        
            // Serialize the Tag property 
            if ( this.ShouldSerializeTag() )
                this.SerializeTag(info, "Tag" );
        }        
        #endregion	//	GetObjectData

        #endregion // ISerializable.GetObjectData

        #region IDeserializationCallback.OnDeserialization

        void IDeserializationCallback.OnDeserialization(object sender)
        {
            // The holders' change events are hooked here, after the whole object graph has been
            // deserialized.
            this.OnDeserialization();
        }


        #region OnDeserialization Method
        /// <summary>
        /// Deserialization callback function.
        /// </summary>
        protected virtual void OnDeserialization()
        {
			// Hook the property change events of the deserialized appearance holders
            //
            this.HookAppearanceEvents( ); 
        }
        #endregion	//	OnDeserialization



        /// <summary>
        /// This is only called after deserialization. Calling it on holders that are already hooked
        /// would add a second handler, so each change would be reported twice.
        /// </summary>
        internal void HookAppearanceEvents()
        {
            if (this.appearanceHolders != null)
            {
                int propertyCount = this.AppearancePropertyCount;

                for (int i = 0; i < propertyCount; ++i)
                {
                    AppearanceHolder holder = this.appearanceHolders[i];

                    if (null != holder)
                        holder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

                }
            }
        }



        #endregion // IDeserializationCallback.OnDeserialization
        #endregion // ISerializable Members
    }
}
