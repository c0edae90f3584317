using System;
using System.Windows.Forms;


namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Interface for controlling mouse activity on an object.
    /// </summary>
    public interface IMouseObject
    {
        
        /// <summary>
        /// Describes what the mouse is interacting with.
        /// </summary>
        MouseOwners Owner { get; }

        /// <summary>
        /// Clears  the mouse object of all interaction.  For example, when capturing the mouse, all interaction within this property is ignored.
        /// </summary>
        MouseInteractions State { get; set; }

        /// <summary>
        /// Describes how to interact with the mouse when the mouse is captured.  
        /// </summary>
        MouseInteractions CaptureFlags { get; set; }

        /// <summary>
        /// Describes how to interact with mouse when the mouse is released from capture.
        /// </summary>
        MouseInteractions RestoreFlags { get; set; }

        /// <summary>
        /// Flags that are currently enabled within the mouse object.
        /// </summary>
        MouseInteractions CurrentFlags { get; }

        /// <summary>
        /// Modifier keys associated with the mouse interaction.
        /// </summary>
        Keys Modifiers { get; set; }

    }
}
