using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinSpellChecker
{
    /// <summary>
    /// Contains information about a run of underlined text while using the <see cref="SpellCheckingMode.AsYouType"/>.
    /// </summary>
    /// <see cref="UltraSpellChecker.GetUnderlinedErrorAtCoordinate(Control, Point)"/>
    /// <see cref="UnderlinedErrorCollection"/>
    [DebuggerDisplay("{ToString(),nq}")]
    public class UnderlinedError
    {
        #region Member Variables

        /// <summary>
        /// May be null: the search keys built by UnderlinedErrorCollection pass null, and those
        /// instances only ever reach the comparer, which reads nothing but Error.StartIndex.
        /// </summary>
        private UltraSpellChecker spellChecker;
        /// <summary>
        /// Null when built with the two-argument constructor; the Color and Style setters then
        /// store the new value without forcing a repaint.
        /// </summary>
        private AsYouTypeManager owningManager;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Color color = Color.Empty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private UnderlineErrorsStyle style;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Error error;

        #endregion // Member Variables

        #region Constructors / Destructor
        /// <summary>
        /// Initializes a new <see cref="UnderlinedError"/> instance.
        /// </summary>
        /// <param name="spellChecker"></param>
        /// <param name="error"></param>
        public UnderlinedError(UltraSpellChecker spellChecker, Error error)
            : this(spellChecker, error, null) { }

        /// <summary>
        /// Initializes a new <see cref="UnderlinedError"/> instance.
        /// </summary>
        /// <param name="spellChecker"></param>
        /// <param name="error"></param>
        /// <param name="owningManager"></param>
        public UnderlinedError(UltraSpellChecker spellChecker, Error error, AsYouTypeManager owningManager)
        {
            this.spellChecker = spellChecker;
            this.error = error;
            this.owningManager = owningManager;
        }
        #endregion // Constructors / Destructor

        #region Methods

        /// <summary>
        /// Paints the underlined error onto the specified drawing surface.
        /// </summary>
        /// <param name="grfx"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        public virtual void Paint(Graphics grfx, Point start, Point end)
        {
            if (grfx == null)
                throw new ArgumentNullException("grfx");

            // A one-pixel pen in the resolved color, disposed as soon as painting ends.
            using (Pen pen = new Pen(this.ColorResolved, 1))
            {
                // StyleResolved never returns Default, so no case is needed for it.
                switch (this.StyleResolved)
                {
                    case UnderlineErrorsStyle.SingleLine:
                        {
                            grfx.DrawLine(pen, start, end);
                            break;
                        }
                    case UnderlineErrorsStyle.DoubleLine:
                        {
                            grfx.DrawLine(pen, start, end);
                            // The second line sits 2 pixels below end and is drawn level at that Y
                            // even if start.Y differed. For example, (10,20)-(50,20) also draws
                            // (10,22)-(50,22). start and end are copies, so the caller's points
                            // stay unchanged.
                            end.Y += 2;
                            start.Y = end.Y;
                            grfx.DrawLine(pen, start, end);
                            break;
                        }
                    case UnderlineErrorsStyle.Squiggle:
                        {
                            // Down strokes, each 2 wide and 2 tall, every 4 pixels from start.X.
                            // Only start.Y is used; end.Y is ignored for this style.
                            for (int x = start.X; x <= end.X - 2; x += 4)
                                grfx.DrawLine(pen, x, start.Y, x + 2, start.Y + 2);
                            // Up strokes are offset by 2 so they meet the down strokes in a
                            // zig-zag. For start.X=0 and end.X=8, the down strokes cover 0-2 and
                            // 4-6 and the up strokes 2-4 and 6-8. A span narrower than 2 pixels
                            // draws nothing.
                            for (int x = start.X + 2; x <= end.X - 2; x += 4)
                                grfx.DrawLine(pen, x, start.Y + 2, x + 2, start.Y);
                            break;
                        }
                    case UnderlineErrorsStyle.None:
                        //nop
                        break;
                }
            }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return SR.GetString("UnderlinedErrorToStringLiteral", this.error.CheckedWord, this.error.StartIndex);
        }
        #endregion // Methods

        #region Properties

        /// <summary>
        /// Gets or sets the color of the underline for this instance.
        /// </summary>
        public Color Color
        {
            get { return this.color; }
            set
            {
                // A repaint is forced only on an actual change, so assigning the same color again
                // costs nothing.
                if (this.color != value)
                {
                    this.color = value;

                    // force a repaint of the underlines
                    if (this.owningManager != null)
                        this.owningManager.Refresh();
                }
            }
        }

        /// <summary>
        /// Returns the resolved color used to paint this instance.
        /// </summary>
        /// <value><see cref="Color"/>, <see cref="UltraSpellChecker.UnderlineSpellingErrorColor"/>, or <see cref="UltraSpellChecker.DEFAULT_UnderlineSpellingErrorColorResolved"/> in order of precendence.</value>
        /// <see cref="StyleUtils.GetResolutionOrder"/>
        public Color ColorResolved
        {
            get
            {
                // Color.Empty means unset at every level. The order decides whether the app style
                // is consulted before or after this instance and the control; the built-in default
                // always comes last.
                ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this.spellChecker);

                // cache the style first if we're not going before anything else
                Color color = Color.Empty;
                // The style value is read once here and reused in whichever position the order
                // gives it.
                if (order.UseStyleBefore || order.UseStyleAfter)
                {
                    color = (Color)StyleUtils.GetCachedPropertyVal(this.spellChecker,
                        StyleUtils.CustomProperty.UnderlineSpellingErrorColor,
                        Color.Empty,
                        Color.Empty,
                        Color.Empty
                    );
                    if (order.UseStyleBefore && color != Color.Empty)
                        return color;
                }

                if (order.UseControlInfo)
                {
                    // An instance color takes precedence over the control's
                    // UnderlineSpellingErrorColor.
                    if (this.Color != Color.Empty )
                        return this.Color;

                    if (this.spellChecker.UnderlineSpellingErrorColor != Color.Empty)
                        return this.spellChecker.UnderlineSpellingErrorColor;
                }

                // if its not the first place we go look for the color look in the style first
                if (order.UseStyleAfter && color != Color.Empty)
                    return color;

                // we get here if there are no style props set and the local instance or control don't have 
                // a color assigned to us
                return UltraSpellChecker.DEFAULT_UnderlineSpellingErrorColorResolved;
            }
        }

        /// <summary>
        /// Returns the <see cref="Error"/> that this instance represents.
        /// </summary>
        public Error Error
        {
            get { return this.error; }
        }

        /// <summary>
        /// Gets or sets the <see cref="UnderlineErrorsStyle"/> to use to draw the underlines for this instance.
        /// </summary>
        public UnderlineErrorsStyle Style
        {
            get { return this.style; }
            set
            {
                if (this.style != value)
                {
                    this.style = value;

                    // force a repaint of the underlines
                    if (this.owningManager != null)
                        this.owningManager.Refresh();
                }
            }
        }

        /// <summary>
        /// Returns the <see cref="UnderlineErrorsStyle"/> that will be used to paint this instance.
        /// </summary>
        /// <value><see cref="Style"/>, <see cref="UltraSpellChecker.UnderlineSpellingErrorStyle"/>, or <see cref="UnderlineErrorsStyle.Squiggle"/> in order of precendence.</value>
        /// <see cref="StyleResolved"/>
        public UnderlineErrorsStyle StyleResolved
        {
            get
            {
                // Same resolution as ColorResolved, with Default meaning unset. Squiggle is the
                // final fallback, so the result is never Default.
                ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this.spellChecker);

                // cache the style first if we're not going before anything else
                UnderlineErrorsStyle style = UnderlineErrorsStyle.Default;
                if (order.UseStyleBefore || order.UseStyleAfter)
                {
                    style = (UnderlineErrorsStyle)StyleUtils.GetCachedPropertyVal(this.spellChecker, 
                        StyleUtils.CustomProperty.UnderlineSpellingErrorStyle,
                        UnderlineErrorsStyle.Default,
                        UnderlineErrorsStyle.Default,
                        UnderlineErrorsStyle.Default
                    );
                    if (order.UseStyleBefore && style != UnderlineErrorsStyle.Default)
                        return style;
                }

                if (order.UseControlInfo)
                {
                    if (this.Style != UnderlineErrorsStyle.Default)
                        return this.Style;

                    if (this.spellChecker.UnderlineSpellingErrorStyle != UnderlineErrorsStyle.Default)
                        return this.spellChecker.UnderlineSpellingErrorStyle;
                }
                
                // if its not the first place we go look for the style in the style first
                if (order.UseStyleAfter && style != UnderlineErrorsStyle.Default)
                    return style;

                // we get here if there are no style props set and the local instance or control don't have 
                // an error style assigned to us
                return UnderlineErrorsStyle.Squiggle;
            }
        }

        #endregion // Properties

        #region UnderlineComparer

        /// <summary>
        /// Orders by Error.StartIndex only, so errors starting at the same index compare equal
        /// whatever their end. Null sorts before any instance.
        /// </summary>
        internal class UnderlineComparer : IComparer
        {
            #region Methods

            int IComparer.Compare(object x, object y)
            {
                UnderlinedError left = (UnderlinedError)x;
                UnderlinedError right = (UnderlinedError)y;
                if (left == null)
                {
                    if (right == null)
                        return 0;
                    else
                        return -1;
                }
                else
                {
                    if (right == null)
                        return 1;
                }

                return left.Error.StartIndex.CompareTo(right.Error.StartIndex);
            }
            #endregion // Methods

        }
        #endregion UnderlineComparer
    }
}
