/*
 * Gives null-tolerant access to a UIRole's appearance resolution and appearance check, plus fixed
 * AppearancePropFlags masks and a Normal-only role state array. A null role simply does nothing or
 * reports no appearance.
 */
using System;

using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinSchedule
{
	internal sealed class ApplicationStylingUtilities
	{
		#region Constructor
		
		/// <summary>
		/// The private constructor means the class cannot be instantiated; all members are static.
		/// </summary>
		private ApplicationStylingUtilities() { }
		
		#endregion // Constructor

		#region ResolveAppearance

		/// <summary>
		/// When role is null, appData and flags come back exactly as they were passed in.
		/// </summary>
		internal static void ResolveAppearance( UIRole role, RoleState state, ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			if ( null != role )
				role.ResolveAppearance( ref appData, ref flags, state );
		}

		#endregion ResolveAppearance

		#region HasAppearance

		/// <summary>
		/// Returns false for a null role, so callers need no separate null check.
		/// </summary>
		internal static bool HasAppearance( UIRole role, RoleState state )
		{
			return null != role && role.HasAppearance( state );
		}

		#endregion  // HasAppearance

		#region Appearance Prop Flags


		public static AppearancePropFlags BackgroundPropFlags
		{
			get
			{
				// Each flags getter casts a fixed literal to AppearancePropFlags and returns the
				// same mask on every call.
				AppearancePropFlags flags = (AppearancePropFlags)15503261697;

				return flags;
			}
		}


		public static AppearancePropFlags ForegroundPropFlags
		{
			get
			{
				AppearancePropFlags flags = (AppearancePropFlags)2148139010;

				return flags;
			}
		}


		public static AppearancePropFlags ImageBackgroundPropFlags
		{
			get
			{
				AppearancePropFlags flags = (AppearancePropFlags)53687106560;

				return flags;
			}
		}


		public static AppearancePropFlags ImagePropFlags
		{
			get
			{
				AppearancePropFlags flags = (AppearancePropFlags)2147500480;

				return flags;
			}
		}


		public static AppearancePropFlags TextPropFlags
		{
			get
			{
				AppearancePropFlags flags = (AppearancePropFlags)2684354608;

				return flags;
			}
		}


		public static AppearancePropFlags BorderPropFlags
		{
			get
			{
				AppearancePropFlags flags = (AppearancePropFlags)3221487620;

				return flags;
			}
		}
		#endregion // Appearance Prop Flags

		#region RoleStateNormal

		internal static RoleState[] RoleStateNormal
		{
			// A new single-element array is built on each get, so a caller that changes the array
			// does not affect other callers.
			get { return new RoleState[] { RoleState.Normal }; }
		}

		#endregion RoleStateNormal
	}
}
