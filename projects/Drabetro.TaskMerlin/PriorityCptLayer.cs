/*
 * Configures an attribute layer for priorities: it supports a default order, uses image index 0
 * and the priority image view, and reads the items' PriorityID column. The default entry is kept
 * in the login actor's DefaultPriorityType setting. The view tree is read and written through the
 * Actor layer, and Attributes.Utils supplies the default list.
 */
namespace Drabetro.TaskMerlin
{
	using System;
	using Drabetro.TaskMerlin.Attributes;
	using Drabetro.TaskMerlin.Cpts.Attribute;

	public class PriorityCptLayer : AttributeCptLayer
	{
		internal PriorityCptLayer(DBCptLayers dbLayers)
			: base(dbLayers)
		{
			SupportsDefaultOrder = true;
			GenericImageIndex = 0;
			ImageView = Images.ImageView.PriorityType;
		}

		//
		// CptLayer overrides
		//

		public override Attributes.Meta ParentID { get { return Attributes.Meta.PriorityParent; } }

		public override string ShortTypeName { get { return "Priority"; } }

		public override string TypeName { get { return "Priority Type"; } }

		//
		// AttributeCptLayer overrides
		//

		public override DBAttributeClass AttributeClass
		{
			get { return DBAttributeClass.Priority; }
		}

		// Item specific:
		public override System.Data.DataColumn ItemAttributeColumn
		{
			get { return DBLayers.Item.DBTable.DSTable.PriorityIDColumn; }
		}

		public override AttributeCpt DefaultCpt
		{
			get
			{
				return AttributeCptHelper.DefaultCpt(this, LoginActor.Settings.DefaultPriorityType, string.Empty);
			}
			set
			{
				// The helper updates a local copy through ref, and that copy is then written back
				// to the setting.
				int val = LoginActor.Settings.DefaultPriorityType;
				AttributeCptHelper.SetDefaultCpt(this, ref val, value);
				LoginActor.Settings.DefaultPriorityType = val;
			}
		}

		//
		// Actor specific:
		//
		public override string DefaultAttributeViewTree
		{
			get { return Drabetro.TaskMerlin.Attributes.Utils.GetPriorityList(); }
		}

		public override string AttributeViewTree
		{
			get
			{
				return DBLayers.Actor.GetViewOfPriorities(LoginActor);
			}
			set
			{
				DBLayers.Actor.SetViewOfPriorities(LoginActor, value);
			}
		}
	}
}
