/*
 * Builds the tab order of the activities currently shown in the timeline view. Populate gets the
 * visible date range and either the owners on screen (when owners are grouped separately) or one
 * null owner for the merged area. For each owner it finds the activity area element, lays out that
 * owner's activities, and appends them to the caller's list sorted by row and then by left edge.
 * ActivityPositionDescriptor holds that sort key and ActivityPositionComparer forwards to it.
 * ActivityList looks up an activity's index, matching appointments through IsSameAppointment.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Infragistics.Win.UltraWinSchedule.TimelineView;

namespace Infragistics.Win.UltraWinSchedule 
{
	public partial class UltraTimelineView
	{
		internal partial class _TabNavigationCache
		{
			#region Populate

			/// <summary>
			/// The given list is appended to, not cleared. Because results are added owner by
			/// owner, all of one owner's activities come before those of the next owner.
			/// </summary>
			private void Populate( List<ActivityBase> activities )
			{
				bool separateOwners = this.control.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Separate;

				DateTime visibleStart, visibleEnd;
				this.control.ScrollManager.GetVisibleDateTimeRange( out visibleStart, out visibleEnd );

				// With separate owners, the owners are taken from the vertical scroll position
				// onward. For example, VScrollValue 2 and OwnersInView 3 add the visible owners at
				// indices 2, 3 and 4.
				int ownerCount = separateOwners ? this.control.OwnersInView : 1;
				List<Owner> owners = new List<Owner>( ownerCount );

				if ( separateOwners )
				{
					VisibleOwnersCollection visibleOwners = this.control.VisibleOwners;
					int firstOwnerIndex = this.control.ScrollManager.VScrollValue;

					for ( int i = firstOwnerIndex; i < firstOwnerIndex + ownerCount; i++ )
						owners.Add( visibleOwners[i] );
				}
				else
				{
					// A single merged area that is not associated with any owner.
					//
					owners.Add( null );
				}

				UIElement controlElement = this.control.UIElement;

				foreach ( Owner owner in owners )
				{
					// An owner with no activity area in the current element tree is skipped and
					// adds nothing to the list.
					ActivityAreaUIElement activityArea = controlElement.GetDescendant( typeof( ActivityAreaUIElement ), owner ) as ActivityAreaUIElement;
					if ( null == activityArea )
						continue;

					List<ActivityBase> ownerActivities = new List<ActivityBase>( );
					ActivityPositioningCalculator.GetActivities( this.control, owner, visibleStart, visibleEnd, 
						this.control.AppointmentVisibilityResolved, this.control.HolidayVisibility, 
						this.control.MinimumActivityDurationResolved, ref ownerActivities );

					// These three ints only receive the int outputs of CalculateLayout. Populate
					// reads just the positions dictionary.
					int[] layoutMetrics = new int[3];
					bool layoutFlag = false;
					Dictionary<ActivityBase, ActivityPositioningCalculator.ActivityPositioningHelper> positions = 
						new Dictionary<ActivityBase, ActivityPositioningCalculator.ActivityPositioningHelper>( ownerActivities.Count );

					ActivityPositioningCalculator.CalculateLayout( this.control, ownerActivities, activityArea.RectInsideBorders, 
						ref layoutMetrics[0], true, out layoutFlag, out positions, out layoutMetrics[1], out layoutMetrics[2] );

					List<ActivityPositionDescriptor> descriptors = new List<ActivityPositionDescriptor>( positions.Count );

					foreach ( KeyValuePair<ActivityBase, ActivityPositioningCalculator.ActivityPositioningHelper> pair in positions )
					{
						ActivityPositioningCalculator.ActivityPositioningHelper helper = pair.Value;

						// Optionally skip activities that are too narrow to be tabbed to.
						//
						if ( this.excludeSmall && helper.Rect.Width < 20 )
							continue;

						// Position keeps the left edge as X and the row index as Y, which is the
						// order CompareTo checks them in.
						descriptors.Add( new ActivityPositionDescriptor( pair.Key, helper.Rect.Left, helper.RowIndex ) );
					}

					// Order by row first and then by the left position.
					//
					descriptors.Sort( new ActivityPositionComparer( ) );

					foreach ( ActivityPositionDescriptor descriptor in descriptors )
						activities.Add( descriptor.Activity );
				}
			}

			#endregion // Populate

			#region ActivityPositionDescriptor Struct

			internal struct ActivityPositionDescriptor : IComparable<ActivityPositionDescriptor>
			{
				public ActivityBase Activity;
				public Point Position;

				public ActivityPositionDescriptor( ActivityBase activity, int left, int rowIndex )
				{
					this.Activity = activity;
					this.Position = new Point( left, rowIndex );
				}

				/// <summary>
				/// The row (Y) is compared first and the left edge (X) only breaks ties. For
				/// example, (left 50, row 0) sorts before (left 10, row 1). Equal rows and lefts
				/// return 0, and List.Sort is not stable, so such ties can come out in either
				/// order.
				/// </summary>
				int IComparable<ActivityPositionDescriptor>.CompareTo( ActivityPositionDescriptor that )
				{
					if ( this.Position.Y < that.Position.Y )
						return -1;

					if ( this.Position.Y > that.Position.Y )
						return 1;

					if ( this.Position.X < that.Position.X )
						return -1;

					if ( this.Position.X > that.Position.X )
						return 1;

					return 0;
				}
			}

			#endregion // ActivityPositionDescriptor Struct

			#region ActivityPositionComparer Class

			internal class ActivityPositionComparer : IComparer<ActivityPositionDescriptor>
			{
				int IComparer<ActivityPositionDescriptor>.Compare( ActivityPositionDescriptor x, ActivityPositionDescriptor y )
				{
					// Converting x to the interface is needed to reach the explicitly implemented
					// CompareTo.
					IComparable<ActivityPositionDescriptor> comparable = x;
					return comparable.CompareTo( y );
				}
			}

			#endregion // ActivityPositionComparer Class

			#region ActivityList Class

			internal class ActivityList : List<ActivityBase>
			{
				/// <summary>
				/// Non-appointments use IndexOf with default equality. Appointments are matched by
				/// scanning for the first Appointment item where IsSameAppointment is true. Either
				/// path returns -1 when nothing matches.
				/// </summary>
				public int IndexOfActivity( ActivityBase activity )
				{
					Appointment appointment = activity as Appointment;

					if ( null == appointment )
						return this.IndexOf( activity );

					for ( int i = 0, count = this.Count; i < count; i++ )
					{
						Appointment item = this[i] as Appointment;

						if ( null != item && item.IsSameAppointment( appointment ) )
							return i;
					}

					return -1;
				}
			}

			#endregion // ActivityList Class
		}
	}
}
