using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using System.Diagnostics;


namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>Ultra numeric editor UI element.</summary>
	public class UltraNumericEditorUIElement : Infragistics.Win.ControlUIElementBase
	{
		public UltraNumericEditorUIElement(UltraNumericEditorBase ultraNumericEditor) : base(ultraNumericEditor ,  ultraNumericEditor )
		{		
		}
		protected override void  PositionChildElements()
		{
			UltraNumericEditorBase parentCtrl = this.Control as UltraNumericEditorBase;
			Debug.Assert(parentCtrl != null, "Control is null or it is not a UltraNumericEditor!");
			// Since we are going to position the childelements regenerte the sppin buttons
			//
			parentCtrl.ResetEditorSpinButtonDisplayStyle();
			// Steal the child elements collection from this element
			// 
			UIElementsCollection childElements = this.childElementsCollection;
			if (childElementsCollection != null)
				childElementsCollection = null;

			EditorWithMaskEmbeddableUIElement spe = ( EditorWithMaskEmbeddableUIElement )
				UIElement.ExtractExistingElement( childElements, typeof(EditorWithMaskEmbeddableUIElement), true );

			EditorWithMaskEmbeddableUIElement el = parentCtrl.Editor.GetEmbeddableElement( 
				this,
				parentCtrl.Owner ,
				parentCtrl ,
				true,
				false,
				true ,
				spe ) as EditorWithMaskEmbeddableUIElement;
			Debug.Assert(el != null , "Spin editor was not provided.");
			// The editor fills the area inside the borders; this element draws no background of
			// its own.
			el.Rect = this.RectInsideBorders;
			this.ChildElements.Add(el);
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraNumericEditorBase control = (UltraNumericEditorBase)this.Control;
			control.ResolveAppearance( ref appearance , ref requestedProps );
			base.InitAppearance (ref appearance, ref requestedProps);
		}

		protected override bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
		{			
			UltraNumericEditor control = this.Control as UltraNumericEditor;
			
			// Try to get the spin editor
			//
			EditorWithMaskEmbeddableUIElement descendantElement = this.GetDescendant( 
				typeof(EditorWithMaskEmbeddableUIElement ) )
				as EditorWithMaskEmbeddableUIElement;

			if ( descendantElement != null )
			{
				// A mouse press enters edit mode before normal handling, and the owner is told as
				// well. Returning false leaves the press to be processed as usual.
				if ( descendantElement.Editor.IsInEditMode == false )
				{
					descendantElement.Editor.EnterEditMode( descendantElement );
					descendantElement.Owner.OnEnterEditor( descendantElement.Editor );
				}
			}
			return false;
		}

		bool mouseOver = false;
	
		/// <summary>
		///     Called when the mouse has entered this element.
		/// </summary>
		protected override void OnMouseEnter()
		{		
			UltraNumericEditorBase ultraNumericEditor = (this.Control as UltraNumericEditorBase);
			this.mouseOver = true;
			// Set the UI element dirty if it has some thing to do with the MouseEnter event
			if ( ultraNumericEditor.SpinButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter
				|| ultraNumericEditor.AlwaysInEditMode == true )
				this.DirtyChildElements();
			base.OnMouseEnter();
		}
		/// <summary>
		///     Called when the mouse has left this element.
		/// </summary>
		protected override void OnMouseLeave()
		{		
			UltraNumericEditorBase ultraNumericEditor = (this.Control as UltraNumericEditorBase);
			this.mouseOver = false;

			// Set the UI element dirty if it has some thing to do with the MouseLeave event
			//
			if ( ultraNumericEditor.SpinButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter
				|| ultraNumericEditor.AlwaysInEditMode == true )
				this.DirtyChildElements();
			base.OnMouseLeave();
		}



		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; }
		}


		public override Border3DSide BorderSides
		{
			get
			{
				return Border3DSide.All;
			}
		}


		/// <summary>
		/// Overridden. Returns the role (StyleInfo) for this element.
		/// </summary>	
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get 
			{
                WinEditorsControlRole componentRole = this.GetComponentRole() as WinEditorsControlRole;
                // The role is looked up again from GetComponentRole rather than reused; without a
                // WinEditorsControlRole the base role applies.
                if (componentRole != null)
                    return StyleUtils.GetRole(this.GetComponentRole(), StyleUtils.GetMainRole(componentRole.ComponentType));
                
				return base.UIRole;
			}
		}


		// Returns whether the mouse is over this element or its embeddable element.
		//
		internal bool IsMouseOverElement
		{
			get
			{
				bool isEmbeddableElMouseOver = false ;

				if ( this.EmbeddableElement != null )
				{
					isEmbeddableElMouseOver = this.EmbeddableElement.IsHotTracking;
				}
				// The control counts as hovered if either this element or the embedded editor is
				// hot-tracking.
				if (this.mouseOver)
					return true;
				return isEmbeddableElMouseOver;
			}
		}
		
		// Retrieves the embeddable element
		//
		internal EmbeddableUIElementBase EmbeddableElement
		{
			get
			{
				return this.GetDescendant( typeof(EmbeddableUIElementBase) ) as EmbeddableUIElementBase;
			}
		}


		// This function is overidden because we don't want the back color to be drawn, since the
		// editor will cover it up anyway.
		//
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}
	}
}
