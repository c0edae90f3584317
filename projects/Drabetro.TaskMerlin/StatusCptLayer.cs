/*
 * Defines the attribute layer for status types: its names, attribute class, parent meta entry and
 * image. It links items through the item table's StatusID column. Its default and checked status
 * types are read from, and written back to, the logged-in actor's settings.
 */
using System;

namespace Drabetro.TaskMerlin
{
  public class StatusCptLayer : AttributeCptLayer
  {
    // constructor
    internal StatusCptLayer(DBCptLayers dbLayers) : base(dbLayers)
    {
      this.GenericImageIndex        = 156;
      this.ImageView                = Drabetro.TaskMerlin.Images.ImageView.StatusType;
    }

    public override Attributes.Meta ParentID            { get { return Attributes.Meta.StatusTypeParent; } }
    public override string     ShortTypeName         { get { return "Status"; } }
    public override string     TypeName              { get { return "Status Type"; } }
    public override DBAttributeClass AttributeClass  { get { return DBAttributeClass.StatusType; } }
    public override System.Data.DataColumn ItemAttributeColumn { get { return DBLayers.Item.DBTable.DSTable.StatusIDColumn; } }

    public override AttributeCpt DefaultCpt
    { 
      get { return Cpts.Attribute.AttributeCptHelper.DefaultCpt(this, LoginActor.Settings.DefaultStatusType, ""); } 
      // A property cannot be passed by ref, so the setting is copied to a local, possibly changed
      // by SetDefaultCpt, then written back.
      set { int statusType = LoginActor.Settings.DefaultStatusType; Cpts.Attribute.AttributeCptHelper.SetDefaultCpt(this, ref statusType, value); LoginActor.Settings.DefaultStatusType = statusType; } 
    }

    public AttributeCpt CheckedCpt
    { 
      // Follows the DefaultCpt pattern, but is backed by CheckedStatusType and passes "Completed"
      // instead of an empty string as the helper's third argument.
      get { return Cpts.Attribute.AttributeCptHelper.DefaultCpt(this, LoginActor.Settings.CheckedStatusType, "Completed"); } 
      set { int statusType = LoginActor.Settings.CheckedStatusType; Cpts.Attribute.AttributeCptHelper.SetDefaultCpt(this, ref statusType, value); LoginActor.Settings.CheckedStatusType = statusType; } 
    }

    public override string DefaultAttributeViewTree { get { return Attributes.Utils.GetStatusTypeList(); } }
    /// <summary>
    /// The view tree is stored per actor through the Actor layer, always for the logged-in actor.
    /// </summary>
    public override string AttributeViewTree { get { return DBLayers.Actor.GetViewOfStatuses(LoginActor); } set { DBLayers.Actor.SetViewOfStatuses(LoginActor, value); } }
  }
}
