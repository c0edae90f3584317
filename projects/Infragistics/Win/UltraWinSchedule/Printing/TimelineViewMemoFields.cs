namespace Infragistics.Win.UltraWinSchedule.Printing
{
    /// <summary>
    /// UIElement representing a memo field description.
    /// </summary>
    public class MemoFieldDescriptionUIElement : TextUIElement
    {
        public MemoFieldDescriptionUIElement(MemoItemUIElement parent)
            : base(parent, string.Empty)
        {
            // Descriptions may be long, so they wrap over several lines instead of being clipped.
            this.WrapText = true;
            this.MultiLine = true;
        }

        /// <summary>
        /// The print control containing this element.
        /// </summary>
        private UltraSchedulePrintControl PrintControl
        {
            get
            {
                return this.Control as UltraSchedulePrintControl;
            }
        }


        /// <summary>
        /// Resolves the memo field value appearance.
        /// </summary>
        /// <param name="appearance">A reference to the structure to be resolved.</param>
        /// <param name="requestedProps">The flags that define which structure properties are being resolved.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Descriptions share the memo field value appearance instead of having their own.
            this.PrintControl.PrintDocument.ResolveMemoFieldValueAppearance(ref appearance, ref requestedProps);
        }
    }


    /// <summary>
    /// UIElement representing a memo field label.
    /// </summary>
    public class MemoFieldLabelUIElement : TextUIElement
    {
        /// <summary>
        /// Labels keep the default single-line, non-wrapping text.
        /// </summary>
        public MemoFieldLabelUIElement(MemoItemUIElement parent)
            : base(parent, string.Empty)
        {
        }

        /// <summary>
        /// The print control containing this element.
        /// </summary>
        private UltraSchedulePrintControl PrintControl
        {
            get
            {
                return this.Control as UltraSchedulePrintControl;
            }
        }

        /// <summary>
        /// Resolves the memo field label appearance.
        /// </summary>
        /// <param name="appearance">A reference to the structure to be resolved.</param>
        /// <param name="requestedProps">The flags that define which structure properties are being resolved.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Throws if the owning control is not an UltraSchedulePrintControl, since PrintControl
            // then returns null.
            this.PrintControl.PrintDocument.ResolveMemoFieldLabelAppearance(ref appearance, ref requestedProps);
        }
    }


    /// <summary>
    /// UIElement representing a memo field value.
    /// </summary>
    public class MemoFieldValueUIElement : TextUIElement
    {
        public MemoFieldValueUIElement(MemoItemUIElement parent)
            : base(parent, string.Empty)
        {
            this. WrapText = true;
            // Values wrap like descriptions and use the same appearance.
            this.MultiLine = true;
        }

        /// <summary>
        /// The print control containing this element.
        /// </summary>
        private UltraSchedulePrintControl PrintControl
        {
            get
            {
                return this.Control as UltraSchedulePrintControl;
            }
        }

        /// <summary>
        /// Resolves the memo field value appearance.
        /// </summary>
        /// <param name="appearance">A reference to the structure to be resolved.</param>
        /// <param name="requestedProps">The flags that define which structure properties are being resolved.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.PrintControl.PrintDocument.ResolveMemoFieldValueAppearance(ref appearance, ref requestedProps);
        }
    } 
}
