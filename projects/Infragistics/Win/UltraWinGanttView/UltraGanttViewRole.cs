/*
 * Sets up application-styling roles for the Gantt view control. UltraGanttViewRole binds a control
 * to the role name "UltraGanttView" and answers role lookups from one static
 * GanttViewRoleInfoCollection, which is created on first use. That collection fills itself with
 * one GanttViewRoleInfo per GanttViewApplicationStylingRole value, choosing a base role, states
 * and supported properties for each. It also merges the timeline view's role names and definitions
 * ahead of its own. UltraWinGanttViewAssemblyStyleInfo publishes the same static collection's
 * definitions along with a single component definition for the assembly.
 */
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using System.ComponentModel;
using Infragistics.Win.AppStyling.Definitions;
using System.Collections;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinGanttView
{
	/// <summary>
	/// <see cref="UIRole"/> with a <see cref="UltraGanttView"/> context.
	/// </summary>
	/// <seealso cref="UIRole.Component"/>
	/// <seealso cref="UIElementRole"/>
	public class UltraGanttViewRole : UltraScheduleControlRoleBase
	{
		#region Constants

		/// <summary>
		/// Passed to the base constructor as the role name and reused by GetComponents as the
		/// component role name, so both refer to the same string.
		/// </summary>
		internal static readonly string roleName = "UltraGanttView";

		#endregion // Constants

		#region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control"></param>
        public UltraGanttViewRole( UltraGanttView control )
            : base( control, UltraGanttViewRole.roleName )
        {
            this.PropertiesCacheCount = 0;
        }

		#endregion // Constructor

		#region Control

		/// <summary>
		/// Gets the <see cref="UltraGanttView"/> instance with which this role is associated.
		/// </summary>
		public UltraGanttView Control
		{
			get
			{
				// Uses an as-cast, so this yields null instead of throwing when Component is not
				// an UltraGanttView.
				return this.Component as UltraGanttView;
			}
		}

		#endregion // Control

		#region Roles

		internal static GanttViewRoleInfoCollection Roles
		{
			get
			{
				// Created without locking on first access, then shared by every UltraGanttViewRole
				// and by UltraWinGanttViewAssemblyStyleInfo.GetRoles.
				if ( roles == null )
					roles = new GanttViewRoleInfoCollection();
				return roles;
			}
		}

		#endregion // Roles
   
		#region Overrides

		#region GetRoleNames

		/// <summary>
		/// Override.  Returns the collection of valid role names for the subrole context.
		/// </summary>
		/// <returns></returns>
		protected override string[] GetRoleNames( )
		{
			// The first call stores the array returned by the shared collection's RoleNames, and
			// every later call on this instance returns that stored array.
			if ( this.cachedRoleNames == null )
				this.cachedRoleNames = UltraGanttViewRole.Roles.RoleNames;
			return this.cachedRoleNames;
		}

		#endregion // GetRoleNames

		#endregion // Overrides

		#region Private/Internal

		/// <summary>
		/// Converts the Gantt-specific enum to its int value for the base lookup, so the enum's
		/// numeric values are what the base receives.
		/// </summary>
		internal UIRole GetRole( GanttViewApplicationStylingRole roleId )
		{
			return base.GetRole( ( int )roleId);
		}

		#endregion // Private/Internal

		#region Private Data

		/// <summary>
		/// Backing field for Roles; it stays null until Roles is first read.
		/// </summary>
		private static GanttViewRoleInfoCollection roles = null;

		#endregion // Private Data
    }

	#region GanttViewRoleInfoCollection

	internal class GanttViewRoleInfoCollection : WinScheduleRoleInfoCollectionBase
	{
		#region Constructor
		
		internal GanttViewRoleInfoCollection( ) : base(false)
		{
		}

		#endregion // Constructor

		#region Base Class Overrides

		#region Populate

		protected override void Populate()
		{
			ArrayList al = this.InnerList;
			// Clearing first means a repeated Populate rebuilds the entries instead of appending a
			// second set.
			al.Clear();

			#region Base role info extraction

			// Enum.GetValues returns every member, ordered by underlying value, so each member
			// gets one entry added in that order.
			System.Array enumMemberNames = System.Enum.GetValues(typeof(GanttViewApplicationStylingRole));
			for ( int i = 0; i < enumMemberNames.Length; i++ )
			{
				GanttViewApplicationStylingRole enumMember = 
					( GanttViewApplicationStylingRole ) enumMemberNames.GetValue(i);
				string roleName = WinScheduleRoleInfo.ToName( enumMember );
				// These defaults apply to any member the switch does not match: base role "Base",
				// null states and no supported properties.
				string baseRoleName = "Base";

				RoleState[] rs = null;
				SupportedRoleProperties supportedProps = SupportedRoleProperties.None;
				switch( enumMember )
				{
					case GanttViewApplicationStylingRole.GanttViewControlArea:
					{
						// Only the control area and the splitter bar choose a base name other than
						// "Base" or the arrow role.
						baseRoleName = "ControlArea";
						rs = new RoleState[] { RoleState.Normal };
						supportedProps = SupportedRoleProperties.Appearance;

						break;
					}
					case GanttViewApplicationStylingRole.GanttViewTaskDependencyLinkLine:
					{
						baseRoleName = "Base";
						rs = new RoleState[] { RoleState.Normal };
						supportedProps = SupportedRoleProperties.Appearance;
						break;
					}
					case GanttViewApplicationStylingRole.GanttViewTaskDependencyLinkArrow:
					{
						baseRoleName = "Base";
						rs = new RoleState[] { RoleState.Normal };
						supportedProps = SupportedRoleProperties.Appearance;
						break;						
					}
					case GanttViewApplicationStylingRole.GanttViewTaskDependencyLinkArrowRight:
					{
						// Takes the arrow member's name as the base role name, so the right and
						// left arrows are based on the arrow role rather than directly on "Base".
						baseRoleName = GanttViewApplicationStylingRole.GanttViewTaskDependencyLinkArrow.ToString();
						rs = new RoleState[] { RoleState.Normal };
						supportedProps = SupportedRoleProperties.Appearance;
						break;						
					}
					case GanttViewApplicationStylingRole.GanttViewTaskDependencyLinkArrowLeft:
					{
						baseRoleName = GanttViewApplicationStylingRole.GanttViewTaskDependencyLinkArrow.ToString();
						rs = new RoleState[] { RoleState.Normal };
						supportedProps = SupportedRoleProperties.Appearance;
						break;						
					}
					case GanttViewApplicationStylingRole.GanttViewTaskStartIndicator:
					case GanttViewApplicationStylingRole.GanttViewTaskEndIndicator:
					case GanttViewApplicationStylingRole.GanttViewSummaryTaskStartIndicator:
					case GanttViewApplicationStylingRole.GanttViewSummaryTaskEndIndicator:
					{
						baseRoleName = "Base";
						// These indicators carry the Completed state from SchedulingRoleState in
						// addition to Normal.
						rs = new RoleState[] { RoleState.Normal, SchedulingRoleState.Completed };
						supportedProps = SupportedRoleProperties.Appearance;
						break;
					}
					case GanttViewApplicationStylingRole.GanttViewTaskBarText:
					case GanttViewApplicationStylingRole.GanttViewSummaryTaskBarText:
					case GanttViewApplicationStylingRole.GanttViewMilestoneTaskBarText:

					{
						baseRoleName = "Base";
						rs = new RoleState[] { RoleState.Normal };
						supportedProps = SupportedRoleProperties.Appearance;
						break;
					}
					case GanttViewApplicationStylingRole.GanttViewTaskPercentCompleteBar:
					case GanttViewApplicationStylingRole.GanttViewSummaryTaskPercentCompleteBar:
					{
						baseRoleName = "Base";
						rs = new RoleState[] { RoleState.Normal, SchedulingRoleState.Completed };
						supportedProps = SupportedRoleProperties.Appearance;
						break;
					}
					case GanttViewApplicationStylingRole.GanttViewTaskMilestoneIndicator:
					{
						baseRoleName = "Base";
						rs = new RoleState[] { RoleState.Normal, SchedulingRoleState.Completed };
						supportedProps = SupportedRoleProperties.Appearance;
						break;
					}
					case GanttViewApplicationStylingRole.GanttViewTaskBarElement:
					case GanttViewApplicationStylingRole.GanttViewSummaryTaskBarElement:				
					{
						baseRoleName = "Base";
						rs = new RoleState[] { RoleState.Normal, SchedulingRoleState.Completed };
						supportedProps = SupportedRoleProperties.Appearance;
						break;
					}
					case GanttViewApplicationStylingRole.GanttViewTaskDeadlineIndicator:
					case GanttViewApplicationStylingRole.GanttViewSummaryTaskDeadlineIndicator:
					case GanttViewApplicationStylingRole.GanttViewMilestoneTaskDeadlineIndicator:
					{
						baseRoleName = "Base";
						rs = new RoleState[] { RoleState.Normal, SchedulingRoleState.Completed };
						supportedProps = SupportedRoleProperties.Appearance;
						break;
					}
					case GanttViewApplicationStylingRole.GanttViewVerticalSplitterBar:
					{
						baseRoleName = "SplitterBar";
						rs = new RoleState[] { RoleState.Normal };
						supportedProps = SupportedRoleProperties.Appearance;
						break;
					}
				}
				// Add role info.
			
				RoleState[] roleStates = rs;
			
				// One entry is added per enum value; rs can still be null here for members the
				// switch does not handle.
				GanttViewRoleInfo roleInfo = new GanttViewRoleInfo(
					enumMember, 
					roleName, 
					baseRoleName, 
					roleStates, 
					supportedProps 
					);
			
				al.Add( roleInfo );
			}


			#endregion // Base role info extraction

		}

		#endregion // Populate		

		#region GetSpecificRoleNames

		protected override string[] GetSpecificRoleNames( )
		{
			// Retrieve all children schedule role names and merge them into this control's role names.
			TimelineViewRoleInfoCollection tvRoles = new TimelineViewRoleInfoCollection( true );
			string[] tvRoleNames = tvRoles.GetRoleNames();

			string[] myRoles = base.GetRoleNames();

			// A new timeline collection is built on each call. Its names come first, then this
			// collection's own names, and any name found in both appears twice.
			ArrayList roles = new ArrayList( tvRoleNames.Length + myRoles.Length );
			roles.AddRange( tvRoleNames );
			roles.AddRange( myRoles );

			// ToArray(typeof(string)) builds a string[], so the as-cast gives a non-null result.
			return roles.ToArray(typeof(string)) as string[];
		}

		#endregion // GetSpecificRoleNames

		#region GetSpecificRoleDefinitions

		/// <summary>
		/// Implemented in derived classes to return an array of specific roles for this control. Roles not in this 
		/// list will use the information in generic info property providers.
		/// </summary>
		/// <returns>An array of <see cref="UIRoleDefinition"/> instances.</returns>
		protected override UIRoleDefinition[] GetSpecificRoleDefinitions()
		{
			// Retrieve all children schedule role definitions and merge them into this control's role definitions.
			TimelineViewRoleInfoCollection tvRoles = new TimelineViewRoleInfoCollection( true );
			// This is the same merge as GetSpecificRoleNames: timeline definitions first, then
			// those from base.GetRoleDefinitions, with no de-duplication.
			UIRoleDefinition[] tvRoleDefs = tvRoles.GetRoleDefinitions();

			UIRoleDefinition[] myRoles = base.GetRoleDefinitions();

			ArrayList roles = new ArrayList( tvRoleDefs.Length + myRoles.Length );
			roles.AddRange( tvRoleDefs );
			roles.AddRange( myRoles );

			return roles.ToArray(typeof(UIRoleDefinition)) as UIRoleDefinition[];
		}

		#endregion // GetSpecificRoleDefinitions

		#endregion // Base Class Overrides
	}

	#endregion // GanttViewRoleInfoCollection

    #region UltraWinGanttViewAssemblyStyleInfo 
   
	/// <summary>
	/// <see cref="AssemblyStyleInfo"/> class for the UltraWinGanttView assembly.
	/// </summary>
    public class UltraWinGanttViewAssemblyStyleInfo : AssemblyStyleInfo
	{
		#region Base Class Overrides

		#region GetRoles()

		/// <summary>
		/// Returns an array of <see cref="UIRoleDefinition"/> instances related to the assembly.
		/// </summary>
        public override UIRoleDefinition[] GetRoles()
        {
            ArrayList roles = new ArrayList();

            // Adds only the Gantt view roles from the shared collection; unlike
            // GetSpecificRoleDefinitions, it leaves out the timeline roles.
            roles.AddRange(UltraGanttViewRole.Roles);

            UIRoleDefinition[] definitions = new UIRoleDefinition[roles.Count];

            for (int i = 0; i < roles.Count; i++)
            {
                // Every item Populate adds is a GanttViewRoleInfo, which derives from
                // WinScheduleRoleInfo, so this cast yields a non-null value for each of them.
                WinScheduleRoleInfo ri = roles[i] as WinScheduleRoleInfo;
                definitions[i] = ri.UIRoleDefinition;
            }

            return definitions;
        }

		#endregion 

		#region GetComponents()

		/// <summary>
		/// Returns an array of <see cref="ComponentRoleDefinition"/> instances related to the assembly.
		/// </summary>
		public override ComponentRoleDefinition[] GetComponents()
		{
			// The assembly exposes a single component definition, keyed by roleName and the
			// UltraGanttView type; its related roles are the timeline view's role names.
			ComponentRoleDefinition tvCrd = new ComponentRoleDefinition(
				UltraGanttViewRole.roleName,
				typeof(UltraWinGanttView.UltraGanttView) );
			tvCrd.EditorType = ComponentRoleDefinition.AllEditors;
			tvCrd.RelatedRoles = Infragistics.Win.UltraWinSchedule.UltraTimelineViewRole.Roles.RoleNames;
			tvCrd.UsesScrollbars = true;
			tvCrd.UsesToolTips = true;
			tvCrd.SupportedProperties = UltraScheduleControlBase.SupportedAppStylingProperties;

			return new ComponentRoleDefinition[] { tvCrd };
		}
		
		#endregion //GetComponents()

		#endregion //Base Class Overrides
	}

	#endregion // UltraWinGanttViewAssemblyStyleInfo

    #region GanttViewRoleInfo class

    internal class GanttViewRoleInfo : WinScheduleRoleInfo, System.IComparable
	{
		public GanttViewRoleInfo( System.Enum identifier, 
			string roleName,
			string baseRoleName, 
            RoleState[] roleStates,
            SupportedRoleProperties supportedRoleProperties )
			: base( identifier, roleName, baseRoleName, roleStates, supportedRoleProperties )
        {
        }

        /// <summary>
        /// Orders by the integer value of Identifier: Gantt enum values are cast directly, and
        /// other identifiers go through ToInteger. For example, 3 against 5 gives -1 and 5 against
        /// 3 gives 1. Equal values on distinct objects also give 1; only the same instance gives 0.
        /// </summary>
        int System.IComparable.CompareTo(object value)
		{
			GanttViewRoleInfo ri = value as GanttViewRoleInfo;
			// A null argument, or one that is not a GanttViewRoleInfo, throws ArgumentException
			// before any comparison.
			if ( ri == null )
				throw new System.ArgumentException( "GanttViewRoleInfo's IComparable.CompareTo method called with an invalid object" );

			if ( value == this )
				return 0;

			int thisValue = 0;
			int valueValue = 0;
			
			if (ri.Identifier.GetType() == typeof(GanttViewApplicationStylingRole)) 
			{
				valueValue = (int)((GanttViewApplicationStylingRole)ri.Identifier);
			}
			else 
			{
				valueValue = ToInteger(ri.Identifier);
			}
			
			if (this.Identifier.GetType() == typeof(GanttViewApplicationStylingRole)) 
			{
				thisValue = (int)((GanttViewApplicationStylingRole)this.Identifier);
			}
			else 
			{
				thisValue = ToInteger(this.Identifier);
			}
			
			if ( thisValue >= valueValue )
				return 1;

			return -1;
		}
	}

	#endregion // GanttViewRoleInfo class
}
