/*
 * Draws the clickable prompt for adding an appointment or all-day event inside a schedule control.
 * One shared element serves as this prompt and is moved from one parent element to another.
 * GetInstance hands out that element, asking the control to detach it from its previous parent
 * before attaching it to the new one. In the Office2007 view style the prompt uses a rounded
 * border, a rounded clip region and an inset text area; other styles use a solid border. Layout
 * places one centered text child, and appearance and clicks are handed to the owning schedule
 * control. IsParent and ElementFromPoint let callers locate the shared element by parent or by
 * screen point.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Drawing;

namespace Infragistics.Win.UltraWinSchedule
{
    public class ClickToAddAppointmentUIElement : UIElement
    {
		#region Private Members

        /// <summary>
        /// Single instance shared across all parents. Because it is static, at most one
        /// click-to-add prompt exists at any moment, whichever control hosts it.
        /// </summary>
        private static ClickToAddAppointmentUIElement instance = null;
        private bool isAllDayEvent = false;

        internal static short ALPHA_LEVEL = 64;

        #endregion Private Members

        /// <summary>
        /// Private, so GetInstance is the only way to obtain the element.
        /// </summary>
        private ClickToAddAppointmentUIElement(UIElement parent, bool isAllDayEvent)
            : base(parent)
        {
            this.isAllDayEvent = isAllDayEvent;
        }

        #region GetInstance methods

        public static ClickToAddAppointmentUIElement GetInstance(UIElement parent, bool isAllDayEvent)
        {
            // The first call creates the element. Later calls reuse the same object with the new
            // parent and the new all-day flag.
            if (instance == null)
            {
                instance = new ClickToAddAppointmentUIElement(parent, isAllDayEvent);
            }
            else
            {
                UIElement priorParent = instance.parentElement;
                if (priorParent != null)
                {
                    // The element is removed from its previous parent through the control while
                    // that parent is still known. After the reassignment below, the prior parent
                    // could no longer be reached from the instance.
                    UltraScheduleControlBase.RemoveClickToAddAppointmentUIElement(priorParent, true);
                }

                // Assigning parentElement directly re-parents the existing object instead of
                // building a new one. The all-day flag is updated as well, so the text and styling
                // role follow the new slot.
                instance.parentElement = parent;
                instance.isAllDayEvent = isAllDayEvent;
            }

            return instance;
        }
        #endregion

        #region InitAppearance
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
			// Don't bold the text.
			//
			appearance.FontData.Bold = DefaultableBoolean.False;
			// Clearing FontData from the requested flags keeps the non-bold value when the control
			// resolves the remaining properties below.
			requestedProps &= ~AppearancePropFlags.FontData;


            UltraScheduleControlBase control = this.Control as UltraScheduleControlBase;

            // The Owner context, which may be null, is taken from this element's ancestry and
            // passed on so the control can resolve the indicator per owner.
            Owner owner = base.GetContext(typeof(Owner)) as Owner;

            control.ResolveClickToAddIndicatorAppearance(ref appearance, ref requestedProps, owner, this.isAllDayEvent);
        }
        #endregion //InitAppearance

        #region BorderStyle

        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                UltraScheduleControlBase control = this.Control as UltraScheduleControlBase;

                // The Office2007 view style gets the Rounded4 border; every other style gets a
                // plain solid border.
                if (control.ViewStyleResolved == ViewStyle.Office2007)
                    return UIElementBorderStyle.Rounded4;

                return UIElementBorderStyle.Solid;
            }
        }

        #endregion //BorderStyle

        #region BorderSides

        public override Border3DSide BorderSides
        {
            get
            {
                return Border3DSide.All;
            }
        }

        #endregion //BorderSides

        #region Region

        public override Region Region
        {
            get
            {
                UltraScheduleControlBase control = this.Control as UltraScheduleControlBase;

                if (control.ViewStyleResolved == ViewStyle.Office2007)
                {
                    Rectangle r = this.Rect;

                    // Builds a region from the element's rectangle, rounded by 4 on all corners,
                    // to match the Rounded4 border used in this style.
                    return DrawUtility.CreateRoundedRegion(r, 4, Corners.All);
                }

                return base.Region;
            }
        }

        #endregion //Region

        #region ClipSelf

        protected override bool ClipSelf
        {
            get
            {
                UltraScheduleControlBase control = this.Control as UltraScheduleControlBase;

                // Clipping to its own region is requested only in Office2007 style, where Region
                // returns the rounded shape.
                return control.ViewStyleResolved == ViewStyle.Office2007;
            }
        }
        #endregion //ClipSelf

        #region OnMouseDown

        protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            bool retValue = base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

            return retValue;
        }
        #endregion //OnMouseDown

        #region OnClick

        protected override void OnClick()
        {
            base.OnClick();
            UltraScheduleControlBase control = this.Control as UltraScheduleControlBase;
            // After the base click handling runs, the control is given this element so it can
            // respond to the click.
            control.OnClickToAddAppointmentUIElementClick(this);
        }

        #endregion //OnClick

        #region SelectableItem

        public override ISelectableItem SelectableItem
        {
            get
            {
                // Returns null, so the prompt itself never becomes a selectable item.
                return null;
            }
        }
        #endregion //SelectableItem

        #region RectInsideBorders

        public override System.Drawing.Rectangle RectInsideBorders
        {
            get
            {
                UltraScheduleControlBase control = this.Control as UltraScheduleControlBase;
                bool isOffice2007 = control.ViewStyleResolved == ViewStyle.Office2007;

                if (isOffice2007)
                {
                    Rectangle outside = this.Rect;

                    // OFFICE2007_ROUNDED_CORNER_PADDING is (-5, -2), so Inflate shrinks the
                    // rectangle. For example, a 100x20 rect at (0,0) becomes 90x16 at (5,2), which
                    // keeps the text clear of the rounded corners.
                    outside.Inflate(ScheduleDrawUtility.OFFICE2007_ROUNDED_CORNER_PADDING);

                    return outside;
                }


                return base.RectInsideBorders;
            }
        }
        
        #endregion //RectInsideBorders

        #region PositionChildElements

        protected override void PositionChildElements()
        {
            // The old children are captured first and the collection field is then cleared. This
            // lets the text element be pulled out of the old list and added to a fresh one.
            UIElementsCollection elements = base.ChildElements;

            if (null != this.childElementsCollection)
                this.childElementsCollection = null;

            // Uses the resource string for an event when the slot is all-day, and the one for an
            // appointment otherwise.
            string text = this.IsAllDayEvent ? Shared.SR.GetString("ClickToAddEvent_Text") : Shared.SR.GetString("ClickToAddAppointment_Text");
            // Reuses an existing text child from the old list when there is one; otherwise a new
            // one is created below.
            TextUIElement textElement = UIElement.ExtractExistingElement(elements, typeof(TextUIElement), true) as TextUIElement;

            if (null == textElement)
                textElement = new TextUIElement(this, text);
            else
                textElement.Text = text;

            textElement.TextHAlign = HAlign.Center;
            textElement.TextVAlign = VAlign.Middle;
            
            // The text fills the inner rectangle, which in Office2007 style is the inset area
            // computed by RectInsideBorders.
            textElement.Rect = this.RectInsideBorders;

            this.ChildElements.Add(textElement);

        }
        #endregion //PositionChildElements

        #region IsAllDayEvent

        public bool IsAllDayEvent
        {
            get
            {
                return isAllDayEvent;
            }
        }

        #endregion //IsAllDayEvent

        #region UIRole

        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                UltraScheduleControlBase control = this.Control as UltraScheduleControlBase;

                // The styling role is looked up on the control. The all-day flag then picks
                // between the all-day and regular click-to-add roles.
                UltraScheduleControlRoleBase role = (null != control) ? control.ScheduleControlRole : null;

                ScheduleControlBaseApplicationStylingRole controlRole = this.IsAllDayEvent ? ScheduleControlBaseApplicationStylingRole.ClickToAddIndicatorAllDayAppointment : ScheduleControlBaseApplicationStylingRole.ClickToAddIndicatorAppointment;
                return role.GetRole(controlRole);
            }
        }

        #endregion //UIRole

        #region IsParent

        /// <summary>
        /// Reports whether element is where the shared prompt currently sits. That is true when
        /// element is the prompt's exact parent, or when it shares the same DateTime and Owner
        /// context, so a different element object for the same day and owner still matches.
        /// </summary>
        internal static bool IsParent(UIElement element)
        {
            if (null == element)
                return false;

            ClickToAddAppointmentUIElement instance = ClickToAddAppointmentUIElement.instance;

            if (null != instance && null != instance.parentElement)
            {
                UIElement instanceParent = instance.parentElement;

                if (instanceParent == element)
                    return true;

                Object compareToDate = null;
                compareToDate = instanceParent.GetContext(typeof(DateTime));
                // A missing or non-DateTime context becomes DateTime.MinValue, which the check
                // below treats as having no date.
                DateTime instanceDate = compareToDate is DateTime ? (DateTime)compareToDate : DateTime.MinValue;

                Owner instanceOwner = instanceParent.GetContext(typeof(Owner)) as Owner;

                compareToDate = element.GetContext(typeof(DateTime));
                DateTime date = compareToDate is DateTime ? (DateTime)compareToDate : DateTime.MinValue;

                Owner owner = element.GetContext(typeof(Owner)) as Owner;

                // A real date and a non-null owner are both required. For example, two elements on
                // the same date with no owner never match, and neither do two elements whose dates
                // are both MinValue.
                if (instanceDate != DateTime.MinValue && instanceDate == date &&
                    instanceOwner != null && instanceOwner == owner)
                    return true;
            }

            return false;
        }
        #endregion //IsParent

        #region ElementFromPoint

        internal static ClickToAddAppointmentUIElement ElementFromPoint(UIElement controlElement, Point point)
        {
            if (controlElement != null)
            {
                // Starts at the deepest element under the point and walks up through Parent, so a
                // point over the prompt's text child still finds the prompt. Returns null when
                // controlElement is null or no ancestor is the prompt.
                for (UIElement element = controlElement.ElementFromPoint(point); element != null; element = element.Parent)
                {
                    if (element is ClickToAddAppointmentUIElement)
                        return element as ClickToAddAppointmentUIElement;
                }
            }

            return null;
        }
        #endregion //ElementFromPoint
    }
}
