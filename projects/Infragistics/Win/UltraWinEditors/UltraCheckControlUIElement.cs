using System.Drawing;
using System.Windows.Forms;

 
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Describes an ultraCheckControl's ui element.
	/// </summary>
	public class UltraCheckControlUIElement : Infragistics.Win.ControlUIElementBase
	{
		/// <summary>
		/// Initializes a new instance of <see cref="UltraCheckControlUIElement"/>
		/// </summary>
		/// <param name="checkControl"></param>
		public UltraCheckControlUIElement(UltraCheckEditor checkControl)
			: base(checkControl, checkControl)
		{
		}

		/// <summary>
		/// Creates and positions the child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// Keep the old children so an existing embeddable element can be extracted from them
			// and reused.
			UIElementsCollection oldChildElements = childElementsCollection;
			// We are doing the recycling ourselves so we need to set this 
			// back to null so we don't recycle it in the base implementation
			//
			if (childElementsCollection != null)
				childElementsCollection = null;

			#region Get EmbeddableCheckUIElement and enter edit mode if necessary
			// Get an embeddable element from the editor. If needed, we will ask the check editor 
			// itself to create the embeddable element. We will also need to know if the element 
			// was just created so that we can hook into the embeddable element's mouse events.
			// If the embeddable element is reused, especially across controls, we DO NOT want
			// to hook into its mouse events more than once, or else we will get multiple events fired.
			//
			EmbeddableCheckUIElement origElement = (EmbeddableCheckUIElement)ExtractExistingElement(oldChildElements, typeof(EmbeddableCheckUIElement), true);
			// Mouse events are hooked only for a newly created element, so a reused element does
			// not fire events twice.
			bool bCreatingNewElement = origElement == null;

			// create/reuse the embeddable element
			EmbeddableUIElementBase embeddableElement = this.CheckControl.CheckEditor.GetEmbeddableElement(this, this.CheckControl.OwnerInfo, this.CheckControl, true, true, false, origElement);

			// enter edit mode if we're not aready in edit mode.
			if ( false == this.CheckControl.CheckEditor.IsInEditMode )
				this.CheckControl.CheckEditor.EnterEditMode(embeddableElement);
			#endregion //Get EmbeddableCheckUIElement and enter edit mode if necessary

			// set the embeddable element's rect
			embeddableElement.Rect = this.RectInsideBorders;

			// add to child element's collection
			this.ChildElements.Add ( embeddableElement );

			if ( bCreatingNewElement )
				this.CheckControl.HookIntoEditorMouseEvents(embeddableElement);
		}

		#region UIRole
		/// <summary>
		/// Returns the UIRole of the UltraCheckControlUIElement.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole 
		{ 
			get
			{
				return StyleUtils.GetRole(this.GetComponentRole(), StyleUtils.Role.UltraCheckEditor);
			}
		}
		#endregion //UIRole

		#region CheckControl
		/// <summary>
		/// Null when the hosting control is not an UltraCheckEditor; callers below check for that.
		/// </summary>
		private UltraCheckEditor CheckControl { get { return this.Control as UltraCheckEditor; } }
		#endregion //CheckControl

		#region InitAppearance
		/// <summary>
		/// Initializes the appearance	object for the element.
		/// </summary>
		/// <param name="appearance">The appearance object to be initialized</param>
		/// <param name="requestedProps">The properties being requested from the appearance</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraCheckEditor winEditor = this.CheckControl;

			// Only the border-related flags go to the editor and the default resolution; the full
			// request still goes to the base afterwards.
			AppearancePropFlags BorderPropFlags = requestedProps & UltraCheckControlUIElement.BorderProperties;

			if (winEditor != null)
				winEditor.ResolveAppearance(ref appearance, ref BorderPropFlags);

			// Runs after the editor's own resolution, so the default border colour applies only
			// when nothing set one first.
			this.ResolveDefaultAppearance(ref appearance, ref BorderPropFlags);

			base.InitAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Called by the InitAppearance in order to resolve the default
		/// appearance settings.
		/// </summary>
		/// <param name="appearance">Appearance object used to resolve the border color from.</param>
		/// <param name="requestedProps">relevent for border node props</param>
		private void ResolveDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			AppearancePropFlags resolveFlags = 0;
			// 1. BorderColor
			resolveFlags = AppearancePropFlags.BorderColor;
			// Only fills BorderColor when it was asked for and nothing has set it, then clears the
			// flag so later resolution does not override it.
			if (0 != (requestedProps & resolveFlags)) 
			{
				if (!appearance.HasPropertyBeenSet(resolveFlags))
				{
					appearance.BorderColor = SystemColors.WindowText;
					requestedProps &= ~resolveFlags;
				}
			}
		}
		#endregion //InitAppearance

		#region BorderStyle
		/// <summary>
		/// Gets/Sets the border style used by the element if it exists
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get 
			{
				UltraCheckEditor editor = this.CheckControl;
				// The style lives on the check editor when one exists, so reads and writes stay in
				// step with the control's BorderStyle property.
				return editor == null ? base.BorderStyle : editor.BorderStyle;
			}
			set	
			{ 
				UltraCheckEditor editor = this.CheckControl;

				if (editor != null)
					editor.BorderStyle = value;
				else
					base.BorderStyle = value;
			}
		}
		#endregion //BorderStyle

		#region BorderProperties
		/// <summary>
		/// Border colours plus AlphaLevel make up the subset resolved through the editor in
		/// InitAppearance.
		/// </summary>
		private static AppearancePropFlags BorderProperties
		{
			get	{ return AppearancePropFlags.BorderColor |
														AppearancePropFlags.BorderColor2 |
														AppearancePropFlags.BorderColor3DBase |
														AppearancePropFlags.AlphaLevel; }
		}
		#endregion // BorderProperties
	}
}
