/*
 * A control kept off the toolbox that hosts the print layout element for a Gantt print document.
 * The element is created once in the constructor and returned through ControlUIElement. The
 * ShowLegend, ShowGanttView and GanttViewHeight setters mark its child elements dirty so they are
 * rebuilt with the new values. GanttView and PrintManager are reached through the document and
 * return null when the document or its print manager is null.
 */
namespace Infragistics.Win.UltraWinGanttView.Printing
{
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win.UltraWinGanttView;
	using Infragistics.Shared;

	[ToolboxItem( false )]
	internal class UltraGanttViewPrintControl : Infragistics.Win.UltraControlBase
	{
		#region Private Members

		private UltraGanttViewPrintDocument document;

		private GanttViewPrintControlUIElement controlElement;

		private bool showLegend;

		private LegendMetrics legendMetrics;

		private int ganttViewHeight;

		// Setting for printing the GanttView/Schedule itself
		private bool showGanttView = true;

		#endregion //Private Members
	
		#region Constructor

		#region Internal

		internal UltraGanttViewPrintControl( UltraGanttViewPrintDocument printDocument )
		{
			this.document = printDocument;

			// The element is created after the document is stored and is given this control as its
			// owner.
			this.controlElement = new GanttViewPrintControlUIElement( this );
		}

		#endregion //Internal

		#endregion //Constructor

		#region Properties

		#region Internal

		internal UltraGanttView GanttView
		{
			get	
			{
				PrintManager printManagerHelper = this.PrintManager;
				if( printManagerHelper == null )
					return null;

				return printManagerHelper.GanttView;
			}
		}

		internal UltraGanttViewPrintDocument PrintDocument
		{
			get { return this.document; }
		}

		internal PrintManager PrintManager
		{
			get
			{
				if( this.document == null )
					return null;

				return this.document.PrintManager;
			}
		}

		#endregion //Internal

		#region Public

		public int GanttViewHeight
		{
			get { return this.ganttViewHeight; }
			set
			{
				// Skips dirtying when the value is unchanged. ShowLegend and ShowGanttView, by
				// contrast, dirty the child elements on every set.
				if ( this.ganttViewHeight == value )
					return;

				this.ganttViewHeight = value;

				this.UIElement.DirtyChildElements();
			}
		}

		/// <summary>
		/// Created on first read and then reused, so values set on it persist across reads.
		/// </summary>
		public LegendMetrics LegendMetrics
		{
			get 
			{
				if( this.legendMetrics == null )
					this.legendMetrics = new LegendMetrics();

				return this.legendMetrics; 
			}
		}

		public bool ShowLegend
		{
			get { return this.showLegend; }
			set	
			{ 
				this.showLegend = value;

				this.UIElement.DirtyChildElements();
			}
		}

		// Setting for printing the GanttView/Schedule itself
		public bool ShowGanttView
		{
			get { return this.showGanttView; }
			set
			{
				this.showGanttView = value;

				this.UIElement.DirtyChildElements();
			}
		}

		/// <summary>
		/// Hides the base UIElement. The cast holds because ControlUIElement always returns the
		/// element created in the constructor.
		/// </summary>
		public new GanttViewPrintControlUIElement UIElement
		{
			get	{ return (GanttViewPrintControlUIElement)this.ControlUIElement; }
		}

		#endregion //Public

		#region Protected

		protected override ControlUIElementBase ControlUIElement
		{
			get	{ return this.controlElement; }
		}

		#endregion //Protected

		#endregion //Properties
	}
}
