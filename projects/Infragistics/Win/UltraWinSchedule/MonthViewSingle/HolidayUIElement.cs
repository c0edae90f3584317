using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	/// <summary>
	/// Class for an UltraMonthViewSingle single-day holiday.
	/// </summary>
	public class HolidayUIElement : ActivityUIElement
	{
		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public HolidayUIElement(UIElement parent, Holiday holiday)
			: base(parent)
		{
			this.Initialize(holiday);
		}
		#endregion Constructor

		#region Initialize
		/// <summary>
		/// Initialize the holiday.
		/// </summary>
		public void Initialize(Holiday holiday)
		{
			// The holiday is stored as PrimaryContext. The Holiday, SelectableItem and Selected
			// members all read it back from there.
			this.PrimaryContext = holiday;
		}
		#endregion Initialize

		#region Holiday
		/// <summary>
		/// Returns the holiday represented by this UI Element.
		/// </summary>
		public Holiday Holiday
		{
			get
			{
				return this.PrimaryContext as Holiday;
			}
		}
		#endregion Holiday

		#region SelectableItem
		/// <summary>
		/// Overridden. Returns the Holiday.
		/// </summary>
		public override Infragistics.Shared.ISelectableItem SelectableItem
		{
			get
			{
				return this.Holiday;
			}
		}
		#endregion SelectableItem

		#region ClipChildren
		/// <summary>
		/// Indicates whether to clip any child UI Elements of this UI Element. In this case, always 
		/// returns true since we don't need the border effect of the UI Element.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}
		#endregion ClipChildren

		#region InitAppearance 
		/// <summary>
		/// Overridden. Initializes the UIElement's appearance.
		/// </summary>
		/// <param name="appearance">appearance to modify</param>
		/// <param name="requestedProps">requested properties</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraMonthViewSingleBase scheduleControl = this.ScheduleControl;

			// The control decides the whole appearance, so holiday styling lives in one place.
			scheduleControl.ResolveHolidayAppearance( this.Holiday, ref appearance, ref requestedProps );
		}
		#endregion InitAppearance

		#region Selected
		/// <summary>
		/// Implementation of abstract Selected property for the Holiday.
		/// </summary>
		protected override internal bool Selected 
		{ 
			get
			{
				// Expects a holiday to be set. A null PrimaryContext throws here.
				return this.Holiday.Selected;
			}
		}
		#endregion Selected 
	}
}
