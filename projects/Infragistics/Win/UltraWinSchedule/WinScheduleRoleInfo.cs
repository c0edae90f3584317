/*
 * Describes one schedule styling role: an enum identifier, a name, a base name, a set of role
 * states and the supported properties. It builds a UIRoleDefinition from these values on first
 * request and then reuses it. Roles are ordered by the integer value of their identifier so that
 * role collections can be sorted.
 */
using System;

using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.UltraWinSchedule
{
	internal class WinScheduleRoleInfo : IComparable
	{
		#region Member Variables

		private System.Enum identifier;
		private string roleName = String.Empty;
		private string baseRoleName = String.Empty;
		private RoleState[] roleStates;
		private SupportedRoleProperties supportedRoleProperties;

		/// <summary>
		/// Stays null until the UIRoleDefinition getter first runs, and is then reused.
		/// </summary>
		private UIRoleDefinition uiRoleDefinition;

		#endregion // Member Variables	
    
        #region Constructor

        /// <summary>
        /// The roleStates array is stored by reference, not copied.
        /// </summary>
        public WinScheduleRoleInfo(System.Enum identifier, string roleName, string baseRoleName, RoleState[] roleStates, SupportedRoleProperties supportedRoleProperties)
        {
            this.identifier = identifier;
            this.roleName = roleName;
			this.baseRoleName = baseRoleName;
            this.roleStates = roleStates;
            this.supportedRoleProperties = supportedRoleProperties;
        }

        #endregion Constructor	
    
		#region Properties

		#region Identifier

		public System.Enum Identifier
		{
			get { return this.identifier; }
		}

		#endregion // Identifier

		#region Name

		public string Name
		{
			get { return this.roleName; }
		}

		#endregion // Name

		#region BaseName

		public string BaseName
		{
			get { return this.baseRoleName; }
		}

		#endregion // BaseName

		#region States

		public RoleState[] States
		{
			get { return this.roleStates; }
		}

		#endregion // States

		#region UIRoleDefinition

		public UIRoleDefinition UIRoleDefinition
		{
			get
			{
				if ( null == this.uiRoleDefinition )
				{
					// The States array is folded into one flags value here. A null States array
					// makes ToRoleState throw on this first access.
					this.uiRoleDefinition = new UIRoleDefinition( this.Name, this.BaseName, ToRoleState( this.States ), this.SupportedRoleProperties );
				}

				return this.uiRoleDefinition;
			}
		}

		#endregion // UIRoleDefinition

		#region SupportedRoleProperties

		public SupportedRoleProperties SupportedRoleProperties
		{
			get { return this.supportedRoleProperties; }
		}


		#endregion //SupportedRoleProperties

        #endregion Properties	

		#region Methods

		#region ToName

		/// <summary>
		/// Returns the enum member's name, so a member named Header gives "Header".
		/// </summary>
		public static string ToName( System.Enum value )
		{
			return value.ToString();      
		}

		#endregion // ToName

		#region ToInteger

		/// <summary>
		/// Only the listed schedule role enum types are converted to their underlying integer. Any
		/// other enum type gives -1, so such roles sort ahead of every known role.
		/// </summary>
		internal static int ToInteger( System.Enum value )
		{
			Type type = value.GetType();
			if ( type == typeof( ScheduleControlBaseApplicationStylingRole ) )
				return (int)(ScheduleControlBaseApplicationStylingRole)value;

			if ( type == typeof( DayViewApplicationStylingRole ) )
				return (int)(DayViewApplicationStylingRole)value;

			if ( type == typeof( WeekViewApplicationStylingRole ) )
				return (int)(WeekViewApplicationStylingRole)value;

			if ( type == typeof( MonthViewSingleApplicationStylingRole ) )
				return (int)(MonthViewSingleApplicationStylingRole)value;

			if ( type == typeof( MonthViewMultiBaseApplicationStylingRole ) )
				return (int)(MonthViewMultiBaseApplicationStylingRole)value;

			if ( type == typeof( MonthViewMultiApplicationStylingRole ) )
				return (int)(MonthViewMultiApplicationStylingRole)value;

			if ( type == typeof ( CalendarComboApplicationStylingRole ) )
				return (int)(CalendarComboApplicationStylingRole)value;

			if ( type == typeof( TimelineViewApplicationStylingRole ) )
				return (int)(TimelineViewApplicationStylingRole)value;

			return -1;
		}

		#endregion // ToInteger

		#region ToRoleState

		/// <summary>
		/// Throws ArgumentNullException for a null array rather than treating it as empty.
		/// </summary>
		public static RoleState ToRoleState( RoleState[] roleStates )
		{
			if ( null == roleStates )
				throw new ArgumentNullException();

			// The default enum value is zero and is the identity for OR. An empty array therefore
			// returns this default.
			RoleState returnValue = new RoleState();

			// Combine the role states into a single flags value
			for ( int i = 0; i < roleStates.Length; i++ )
			{
				// ORs each state into the result, so two distinct flag states end up in one value,
				// and a repeated state changes nothing.
				returnValue |= roleStates[i];
			}

			return returnValue;
		}

		#endregion // ToRoleState

		#endregion // Methods
    
        #region IComparable Implementation

        int IComparable.CompareTo(object value)
        {
			// A null argument or any other type fails this cast and leads to the ArgumentException
			// below.
			WinScheduleRoleInfo role = value as WinScheduleRoleInfo;

            if (role == null)
            {
                throw new ArgumentException("WinScheduleRoleInfo's IComparable.CompareTo method called with an invalid object");
            }

            // an object is equal to itself so the collection sorting methods won't crash
            if (value == this)
            {
                return 0;
            }

			// The argument's integer is compared with this instance's integer.
			int newValue = WinScheduleRoleInfo.ToInteger( role.Identifier );
			int oldValue = WinScheduleRoleInfo.ToInteger( this.Identifier );

            // Returns 1 when this identifier's integer is greater than or equal to the other's,
            // and -1 otherwise. For example, 3 against 5 gives -1, so lower values sort first.
            if (oldValue >= newValue)
            {
                return 1;
            }

            return -1;

        }

        #endregion IComparable Implementation
	}
}
