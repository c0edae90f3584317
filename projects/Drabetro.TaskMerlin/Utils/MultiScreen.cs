using System;
using Drabetro.Riverview;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Drabetro.TaskMerlin.Utils
{
/// <summary>
/// This class contains utilities for use with multiple screens on the platform.
/// </summary>

    public class MultiScreen
    {
        /// <summary>
        /// Use this overload, which accepts a Form with a location and size, to check if the form is in the primary screen
        /// </summary>
        /// <param name="f">Form to check</param>
        /// <returns>True if the form is in the primary screen, false if not</returns>
        public static bool InPrimaryScreen(Form f)
        {
            return InPrimaryScreen(f.Location, f.Size);
        }
        /// <summary>
        /// This method checks to see if a window is in the primary client area
        /// </summary>
        /// <param name="p">Top left of the window</param>
        /// <param name="s">Size of the window</param>
        /// <returns>true if the window is up on the primary screen, not off to the left, right, top or bottom</returns>
        public static bool InPrimaryScreen(Point p, Size s)
        {
            // Checks if the location of the window is inside the boundaries of the primary screen
            if (p.X < Screen.PrimaryScreen.WorkingArea.Left) return false;
            if (p.Y < Screen.PrimaryScreen.WorkingArea.Top) return false;
            // The edge tests use >=, so a window exactly as wide as the area fails. For example, X
            // 0 and Width 1920 on a 1920-wide area is outside.
            if (p.X + s.Width >= Screen.PrimaryScreen.WorkingArea.Right) return false;
            if (p.Y + s.Height >= Screen.PrimaryScreen.WorkingArea.Bottom) return false;

            return true;
        }
        /// <summary>
        /// This method checks to see if a location is visible in at least one of the client screens
        /// </summary>
        /// <param name="location">A location to check</param>
        /// <returns>True if the location is in a screen, false if not</returns>
        public static bool IsLocationVisible(Point location)
        {
            bool visible = false;
            // Unlike InPrimaryScreen, this uses full screen Bounds on every screen.
            // Rectangle.Contains excludes the Right and Bottom edges.
            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.Bounds.Contains(location))
                {
                    visible = true;
                }
            }

            return visible;
        }

    }
}
