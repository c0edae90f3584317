namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// A <see cref="UIElement"/> derived class used for UIElements that implement hot tracking support.
    /// </summary>
    public class HotTrackableUIElementBase : UIElement
    {
		/// <summary>
		/// Cached on first use of UltraScheduleControlBase; stays null if the hosting control is of
		/// another type.
		/// </summary>
		private UltraScheduleControlBase ultraScheduleControlBase;

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent"></param>
		public HotTrackableUIElementBase( UIElement parent ) : base( parent ) { }

		#endregion //Constructor

		#region Properties

		    internal UltraScheduleControlBase UltraScheduleControlBase
		    {
		        get
		        {
		            // The lookup is retried while the cached value is null, so a non-schedule
		            // control is looked up again on every access.
		            if( this.ultraScheduleControlBase == null )
		                this.ultraScheduleControlBase = this.Control as UltraScheduleControlBase;

		            return this.ultraScheduleControlBase;
		        }
		    }

			protected virtual bool CanHotTrack
			{
				get
				{
					return true;
				}
			}

            public bool IsHotTracking
            {
                get
                {
                    // Only the one element registered as HotTrackingElement on the control counts
                    // as hot; derived classes can disable it via CanHotTrack.
                    return this.CanHotTrack && this.UltraScheduleControlBase.HotTrackingElement == this;
                }
            }

		#endregion //Properties	
    
				#region OnMouseEnter

		/// <summary>
		/// Called when this element has been entered with the mouse.
		/// </summary>
		protected override void OnMouseEnter()
		{
            base.OnMouseEnter();

            // Registration replaces whatever element was hot before, so only one element is
            // tracked at a time.
            this.UltraScheduleControlBase.HotTrackingElement = this;
            
			// Invalidated after the state change so the repaint sees this element as hot.
			this.Invalidate(true);
		}

		#endregion //OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Called when the element has been exited.
		/// </summary>
		protected override void OnMouseLeave()
		{
            // Cleared before the base call so handlers in the base already see no hot element.
            this.UltraScheduleControlBase.HotTrackingElement = null;

			base.OnMouseLeave();

			this.Invalidate( true );
		}

		#endregion //OnMouseLeave
	}
}
