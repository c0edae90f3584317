using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Windows.Forms.Design;

using System.Windows.Forms.Calendar;
using ComponentFactory.Krypton.Toolkit;
using Drabetro.Riverview;

namespace Drabetro.Riverview
{
    /// <summary>
    /// Calendar for date selection.
    /// </summary>
    [DefaultEvent("LoadItems")]
	public class RCalendar : System.Windows.Forms.Calendar.Calendar
    {
        #region Fields
        /// <summary>
        /// Holds the current global Krypton palette, or null when none is set.
        /// </summary>
        private IPalette _palette;
        #endregion

        #region Properties
        /// <summary>
        /// Gets a reference to the applied palette.
        /// </summary>
        public IPalette Palette
        {
            get { return _palette; }
        }
        #endregion

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="RCalendar"/> class.
        /// </summary>
        public RCalendar()
        {
            // GlobalPaletteChanged is static, so it keeps a reference to this control until
            // Dispose unhooks it.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            // Source the current global palette
            _palette = KryptonManager.CurrentGlobalPalette;

            // Hook into palette notifications
            if (_palette != null)
                _palette.PalettePaint += new EventHandler<PaletteLayoutEventArgs>(OnPalettePaint);

            // Hook into notification for global palette changes
            KryptonManager.GlobalPaletteChanged += new EventHandler(OnGlobalPaletteChanged);
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Releases the unmanaged resources used by the System.Windows.Forms.Calendar.Calendar and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_palette != null)
                {
                    // Removing a fresh delegate works because delegates compare by target and
                    // method.
                    _palette.PalettePaint -= new EventHandler<PaletteLayoutEventArgs>(OnPalettePaint);
                    _palette = null;
                }

                KryptonManager.GlobalPaletteChanged -= new EventHandler(OnGlobalPaletteChanged);
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// The old palette is unhooked first so it no longer triggers repaints after the swap. The
        /// renderer is then recreated from this control, and the calendar is repainted.
        /// </summary>
        private void OnGlobalPaletteChanged(object sender, EventArgs e)
        {
            // Unhook from old palette
            if (_palette != null)
                _palette.PalettePaint -= new EventHandler<PaletteLayoutEventArgs>(OnPalettePaint);

            // Source the current global palette
            _palette = KryptonManager.CurrentGlobalPalette;

            // Hook into palette notifications
            if (_palette != null)
                _palette.PalettePaint += new EventHandler<PaletteLayoutEventArgs>(OnPalettePaint);

			_renderer = new RCalendarProfessionalRenderer(this);
            Invalidate();
        }
        private void OnPalettePaint(object sender, PaletteLayoutEventArgs e)
        {
            // We need repainting when palette is changed
            Invalidate();
        }
        #endregion
    }
}
