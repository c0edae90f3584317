/*
 * Adapts the generic attribute layer to impact types by returning the impact-specific meta parent,
 * attribute class, item table column and display names. The default impact type and the attribute
 * tree view are read from and written back to the login actor, through its settings and the actor
 * layer.
 */
using System;
using System.Windows.Forms;
using System.Data;
using WinForms = System.Windows.Forms;
using Drabetro.TaskMerlin.Columns;
using Drabetro.TaskMerlin.Attributes;
using Drabetro.TaskMerlin.Images;

namespace Drabetro.TaskMerlin
{
	public class ImpactCptLayer : AttributeCptLayer
	{
		internal ImpactCptLayer(DBCptLayers dbLayers) : base(dbLayers)
		{
			// The layer supports a default order and shows a generic image at index 0 in the
			// impact-type image view.
			SupportsDefaultOrder = true;
            GenericImageIndex = 0;
            ImageView = ImageView.ImpactType;
        }
        public override Attributes.Meta ParentID
        {
            get { return Attributes.Meta.ImpactParent; }
        }
        public override string ShortTypeName
        {
            get { return "Impact"; }
        }
        public override string TypeName
        {
            get { return "Impact Type"; }
        }
        public override DBAttributeClass AttributeClass
        {
            get { return DBAttributeClass.Impact; }
        }
        public override DataColumn ItemAttributeColumn
        {
            get { return DBLayers.Item.DBTable.DSTable.ImpactIDColumn; }
        }
        public override AttributeCpt DefaultCpt
        {
            get
            {
                return Cpts.Attribute.AttributeCptHelper.DefaultCpt(this, LoginActor.Settings.DefaultImpactType, "");
            }
            set
            {
                // A property cannot be passed by ref in C#, so the setting is copied into a local,
                // updated by SetDefaultCpt and then written back.
                int defaultImpactType = LoginActor.Settings.DefaultImpactType;
                Cpts.Attribute.AttributeCptHelper.SetDefaultCpt(this, ref defaultImpactType, value);
                LoginActor.Settings.DefaultImpactType = defaultImpactType;
            }
        }

        // Attribute Tree View
        public override string DefaultAttributeViewTree
        {
            get
            {
                // The default tree is the fixed impact list, while AttributeViewTree below holds
                // the login actor's own view.
                return Attributes.Utils.GetImpactList();
            }
        }
        public override string AttributeViewTree
        {
            get
            {
                return DBLayers.Actor.GetViewOfImpacts(LoginActor);
            }
            set
            {
                 DBLayers.Actor.SetViewOfImpacts(LoginActor, value);
            }
        }    
    }
}
