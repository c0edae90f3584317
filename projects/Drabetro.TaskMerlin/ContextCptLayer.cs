using System;
using System.Data;

using Drabetro.TaskMerlin.DB;
using Drabetro.TaskMerlin.Attributes;
using Drabetro.TaskMerlin.Images;
using Drabetro.TaskMerlin.Cpts.Attribute;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Represents the context layer as represented in the database.
	/// You should <b>never</b> need to use this class directly; it exists for implementation purposes only.
	/// </summary>
	public class ContextCptLayer : AttributeCptLayer
	{
		// Constructor of this class
		internal ContextCptLayer(DBCptLayers dbLayers) : base(dbLayers)
		{
			// Every context in this layer uses image index 0 and the context image view.
			GenericImageIndex = 0;
			ImageView = Drabetro.TaskMerlin.Images.ImageView.ContextType;
		}

		/// <summary>
		/// Retrieves the system attribute used to get the cpt's parent.
		/// </summary>
		public override Drabetro.TaskMerlin.Attributes.Meta ParentID
		{
			get
			{
				return Drabetro.TaskMerlin.Attributes.Meta.ContextParent;
			}
		}
		
		/// <summary>
		/// Returns the abbreviated name for a context data type.
		/// </summary>
		public override string ShortTypeName
		{
			get 
			{
				return "Context";
			}
		}

		/// <summary>
		/// Returns a name for a context data type.
		/// </summary>
		public override string TypeName
		{
			get 
			{
				return "Context Type";
			}
		}

		/// <summary>
		/// Specifies the attribute class of the context.
		/// </summary>
		public override DBAttributeClass AttributeClass
		{
			get 
			{
				return DBAttributeClass.Context;
			}
		}

		/// <summary>
		/// Gets a reference to the column in the Item attribute holding a context's value.
		/// </summary>
		public override DataColumn ItemAttributeColumn
		{
			get 
			{
				return DBLayers.Item.DBTable.DSTable.ContextIDColumn;
			}
		}
		
		
		/// <summary>
		/// Gets or sets a reference to a context used as a default value.
		/// </summary>
		public override AttributeCpt DefaultCpt
		{
			get
			{
				return AttributeCptHelper.DefaultCpt(this, LoginActor.Settings.DefaultContextType, "");
			}
			set
			{
				// A settings property cannot be passed by ref, so the ID is copied into a local.
				// SetDefault may rewrite it, and the result is written back to the settings.
				int id = LoginActor.Settings.DefaultContextType;
				AttributeCptHelper.SetDefaultCpt(this, ref id, value);
				LoginActor.Settings.DefaultContextType = id;
			}
		}

		/// <summary>
		/// Gets the filter used to create the context tree in the browser view.
		/// </summary>
		public override string DefaultAttributeViewTree
		{
			get 
			{
				// The default tree is built from a fixed context list. AttributeViewTree, by
				// contrast, reads the stored per-actor setting.
				return Drabetro.TaskMerlin.Attributes.Utils.GetContextList();
			}
		}

		/// <summary>
		/// Gets the stored database value used by the contexts item view.
		/// </summary>
		public override string AttributeViewTree
		{
			get 
			{
				// The view is stored per actor through the actor layer. A null LoginActor reads as an
				// empty string, and writes for a null LoginActor are dropped.
				return this.DBLayers.Actor.GetViewOfContexts(LoginActor);
			}
			set 
			{
				this.DBLayers.Actor.SetViewOfContexts(LoginActor, value);
			}
		}

	}
}
