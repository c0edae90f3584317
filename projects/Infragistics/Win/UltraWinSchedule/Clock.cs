/*
 * Draws a small analog clock for a given time into a new bitmap. The public overloads only choose
 * a size and two colors, taken from system defaults, a selection state or an appearance's set
 * colors, and all of them end in the size-and-colors overload that does the drawing. That overload
 * fills and rims a circle, marks the twelve hours, then draws the minute and hour hands; afternoon
 * times swap the two colors.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.Win.UltraWinSchedule
{
    internal class Clock
    {
        /// <summary>
        /// Size in pixels when none is given, and the unit for scaling: any size below twice this
        /// gets single-pixel hour marks.
        /// </summary>
        private const int DEFAULT_SIZE = 16;
        private static Color color_am_face = SystemColors.Window;
        private static Color color_am_hands = SystemColors.WindowText;
        private static Color color_am_face_selected = SystemColors.Highlight;
        private static Color color_am_hands_selected = SystemColors.HighlightText;

        public static Image GetClockImage(DateTime time, AppearanceData appearance)
        {
            Color backcolor = color_am_face;
            Color forecolor = color_am_hands;

            // Only colors the appearance explicitly set replace the defaults, and an unset one
            // keeps the system window color.
            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                backcolor = appearance.BackColor;
            }

            if (appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
            {
                forecolor = appearance.ForeColor;
            }

            return GetClockImage(time, backcolor, forecolor);
        }

        public static Image GetClockImage(DateTime time)
        {
            return GetClockImage(time, DEFAULT_SIZE, color_am_face, color_am_hands);
        }

        public static Image GetClockImage(DateTime time, bool selected)
        {
            return GetClockImage(time, DEFAULT_SIZE, selected);
        }

        public static Image GetClockImage(DateTime time, Color colorAmFace, Color colorAmHands)
        {
            return GetClockImage(time, DEFAULT_SIZE, colorAmFace, colorAmHands);
        }


        public static Image GetClockImage(DateTime time, int size, bool selected)
        {
            if (!selected)
                return GetClockImage(time, size, color_am_face, color_am_hands);
            return GetClockImage(time, size, color_am_face_selected, color_am_hands_selected);
        }

        public static Image GetClockImage(DateTime time, int size, 
            Color colorAmFace, Color colorAmHands)
        {
            double adjust;
            // This is integer division, so sizes 16 to 31 give 1 and size 32 gives 2, while sizes
            // below 16 are clamped to 1.
            adjust = Math.Max(size / DEFAULT_SIZE, 1);

            // Draw the clockface
            Bitmap b = new Bitmap(size, size);
            SolidBrush fillBrush = null;
            Pen penBrush = null;

            Graphics g = Graphics.FromImage(b);
            // Even sizes lose half a pixel so the circle fits the bitmap: size 16 gives radius 7.5
            // and a 15-pixel ellipse, while size 17 gives 8.5.
            double radius = (size / 2.0) - ((double)(size + 1) % 2) / 2.0;
            
            // From hour 12 onward the hands color fills the face and the face color draws the
            // hands.
            if (time.Hour < 12)
            {
                fillBrush = Utilities.CreateSolidBrush(colorAmFace);
                penBrush = Utilities.CreatePen(colorAmHands);
            }
            else
            {
                fillBrush = Utilities.CreateSolidBrush(colorAmHands);
                penBrush = Utilities.CreatePen(colorAmFace);
            }

            g.PixelOffsetMode = PixelOffsetMode.HighQuality;
            g.FillEllipse(fillBrush, 0, 0, (int)(radius * 2.0), (int)(radius * 2.0));
            // The rim always uses the hands color, even when afternoon swaps the others.
            Pen rimPen = Utilities.CreatePen(colorAmHands, 1.0f);
            g.DrawEllipse(rimPen, 0, 0, (int)(radius * 2.0), (int)(radius * 2.0));
            rimPen.Dispose();

            int xmid;
            int ymid;
            xmid = ymid = (int)radius;

            radius -= 1.0;

            double angle;

            int _xcoord;
            int ycoord;
            int _xCoordOuter;
            int yCoordOuter;

            // Draw the hour stubs
            for (int hour = 1; hour <= 12; hour++)
            {
                // Each hour sits hour/6 of π radians clockwise from twelve, and y is subtracted
                // because bitmap y grows downward; at size 16, hour 3 lands on pixel (13, 7).
                angle = hour / 6.0;
                _xcoord = (int)(radius * Math.Sin(angle * Math.PI));
                ycoord = (int)(radius * Math.Cos(angle * Math.PI));

                if (adjust > 1.5)
                {
                    _xCoordOuter = (int)((radius - adjust) * Math.Sin(angle * Math.PI));
                    yCoordOuter = (int)((radius - adjust) * Math.Cos(angle * Math.PI));

                    g.DrawLine(penBrush,
                        xmid + _xCoordOuter, ymid - yCoordOuter,
                        xmid + _xcoord, ymid - ycoord);
                }
                else
                {
                    b.SetPixel(xmid + _xcoord, ymid - ycoord, penBrush.Color);
                }
            }

            // Draw the minute hand
            angle = time.Minute / 30.0;

            // On small clocks both hands start one pixel lower and further right, at (8, 8) for
            // size 16, while the marks stay centered on (7, 7).
            if (adjust < 1.5)
            {
                xmid = ymid = ymid + 1;
            }

            // The minute angle is Minute/30 of π, so 15 minutes points right and 30 points
            // straight down.
            _xcoord = (int)(radius * Math.Sin(angle * Math.PI));
            ycoord = (int)(radius * Math.Cos(angle * Math.PI));

            g.DrawLine(penBrush, xmid, ymid, xmid + _xcoord, ymid - ycoord);

            // Draw the hour hand
            angle = time.Hour / 6.0;
            // The hour hand is 70% as long as the minute hand and follows the hour alone, so 15:45
            // points exactly at three.
            _xcoord = (int)(radius * 0.7 * Math.Sin(angle * Math.PI));
            ycoord = (int)(radius * 0.7 * Math.Cos(angle * Math.PI));

            g.DrawLine(penBrush, xmid, ymid, xmid + _xcoord, ymid - ycoord);

            // The bitmap is returned undisposed, so the caller owns it.
            g.Dispose();
            fillBrush.Dispose();
            penBrush.Dispose();

            return b;
        }
    }
}
