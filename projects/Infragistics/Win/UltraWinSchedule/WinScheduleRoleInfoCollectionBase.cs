/*
 * Holds the role infos that a subclass adds in Populate while this base constructor runs, and
 * optionally sorts them by identifier. Sorting uses this class as the comparer, which defers to
 * WinScheduleRoleInfo.CompareTo. Callers can read this collection's own names and definitions.
 * They can also read combined arrays that put the common roles from ScheduleControlBaseRole.Roles
 * first and subclass-specific ones after them.
 */
using System;
using System.Collections;
using Infragistics.Win.AppStyling;


namespace Infragistics.Win.UltraWinSchedule
{
    using Infragistics.Win.AppStyling.Definitions;

    /// <summary>
	/// A class which manages the exposed roles
	/// </summary>
	internal abstract class WinScheduleRoleInfoCollectionBase : CollectionBase, IComparer
	{
		#region Constructor

		public WinScheduleRoleInfoCollectionBase() : this( true ){}

		/// <summary>
		/// Populate runs from this base constructor, before the derived constructor body. Any
		/// derived state set in that body is not yet available to Populate.
		/// </summary>
		public WinScheduleRoleInfoCollectionBase( bool sort )
		{
			this.Populate();

			if (sort)
				this.Sort();
		}

		/// <summary>
		/// Implementations add WinScheduleRoleInfo items, since GetItem and the comparer expect
		/// that type.
		/// </summary>
		protected abstract void Populate();

		#endregion // Constructor

		#region Methods

		public WinScheduleRoleInfo GetItem( int index )
		{
			// Returns null for an entry that is not a WinScheduleRoleInfo. An index out of range
			// throws from the inner list.
			return this.InnerList[index] as WinScheduleRoleInfo;
		}

		#endregion // Methods

        #region IComparer Implementation

        int IComparer.Compare(object x, object y)
        {
            IComparable r1 = x as WinScheduleRoleInfo;
            IComparable r2 = y as WinScheduleRoleInfo;

            // Items that are not role infos compare as equal instead of throwing, so sorting still
            // proceeds.
            if (r1 == null || r2 == null)
            {
                return 0;
            }
            
            return r1.CompareTo(r2);

        }

        #endregion // IComparer Implementation

        #region Sort

        private void Sort()
        {
			// Sorts the inner list directly, passing this collection as the comparer.
			this.InnerList.Sort( this );
        }

        #endregion // Sort

		#region Role Names/RoleDefinition Methods

		public string[] RoleNames
		{
			get
			{
				string[] commonRoleNames = ScheduleControlBaseRole.Roles.GetRoleNames();
				string[] specificRoleNames = this.GetSpecificRoleNames();

				// A null array counts as zero entries. With 3 common and 2 specific names, the
				// result has 5 slots and the specific names fill indexes 3 and 4.
				int commonCount = null != commonRoleNames ? commonRoleNames.Length : 0;
				int specificCount = null != specificRoleNames ? specificRoleNames.Length : 0;

				string[] returnValue = new string[commonCount + specificCount];

				if ( null != commonRoleNames )
				{
					for ( int i = 0; i < commonCount; i++ )
					{
						returnValue[i] = commonRoleNames[i];
					}
				}

				if ( null != specificRoleNames )
				{
					for ( int i = 0; i < specificCount; i++ )
					{
						returnValue[commonCount + i] = specificRoleNames[i];
					}
				}

				return returnValue;
			}
		}

		public UIRoleDefinition[] UIRoleDefinitions
		{
			get
			{
				// Common definitions come from the virtual hook, which returns null by default.
				// RoleNames, by contrast, reads ScheduleControlBaseRole.Roles directly.
				UIRoleDefinition[] commonRoleDefinitions = this.GetCommonRoleDefinitions();
				UIRoleDefinition[] specificRoleDefinitions = this.GetSpecificRoleDefinitions();

				int commonCount = null != commonRoleDefinitions ? commonRoleDefinitions.Length : 0;
				int specificCount = null != specificRoleDefinitions ? specificRoleDefinitions.Length : 0;

				UIRoleDefinition[] returnValue = new UIRoleDefinition[commonCount + specificCount];

				if ( null != commonRoleDefinitions )
				{
					for ( int i = 0; i < commonCount; i++ )
					{
						returnValue[i] = commonRoleDefinitions[i];
					}
				}

				if ( null != specificRoleDefinitions )
				{
					for ( int i = 0; i < specificCount; i++ )
					{
						returnValue[commonCount + i] = specificRoleDefinitions[i];
					}
				}

				return returnValue;
			}
		}

		/// <summary>
		/// Returning null from any of these hooks means there are no entries of that kind.
		/// </summary>
		protected virtual string[] GetSpecificRoleNames()
		{
			return null;
		}

		protected virtual UIRoleDefinition[] GetCommonRoleDefinitions()
		{
			return null;
		}

		protected virtual UIRoleDefinition[] GetSpecificRoleDefinitions()
		{
			return null;
		}

		/// <summary>
		/// Covers only this collection's own items, in sorted order when sorting was requested.
		/// </summary>
		public string[] GetRoleNames()
		{
			int count = this.InnerList.Count;
			String[] returnValue = new String[count];

			for ( int i = 0; i < count; i++ )
			{
				returnValue[i] = this.GetItem( i ).Name;
			}

			return returnValue;
		}

		public UIRoleDefinition[] GetRoleDefinitions()
		{
			int count = this.InnerList.Count;
			UIRoleDefinition[] returnValue = new UIRoleDefinition[count];

			for ( int i = 0; i < count; i++ )
			{
				// Each item returns its cached definition, so repeated calls reuse the same
				// definition objects.
				returnValue[i] = this.GetItem( i ).UIRoleDefinition;
			}

			return returnValue;
		}

		/// <summary>
		/// A count of all of the roles
		/// </summary>
		public int Count
		{
			get 
			{
				// Counts common roles plus subclass-specific names, not the items in this
				// collection. For example, 10 common and 4 specific roles give 14.
				String[] specificRoleNames = this.GetSpecificRoleNames();
				int commonCount = ScheduleControlBaseRole.Roles.Count;
				int specificCount = null != specificRoleNames ? specificRoleNames.Length : 0;
				return commonCount + specificCount;
			}
		}

		#endregion // Role Names/RoleDefinition Methods
	}
}
