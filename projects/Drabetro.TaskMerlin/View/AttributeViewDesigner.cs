using System;

namespace Drabetro.TaskMerlin.View
{
  /// <summary>
  /// The view designer of an attribute list (item type, status, priority, impact, context).
  /// Deleting removes only shortcuts; new attribute values pass the custom types licence check.
  /// </summary>
  public class AttributeViewDesigner : ViewDesigner
  {
    internal AttributeCptLayer Layer
    {
      get { return (AttributeCptLayer)this._Layer; }
    }

    public AttributeViewDesigner()
    {
    }

    protected override void Dispose(Boolean disposing)
    {
      base.Dispose(disposing);
    }

    protected override String ItemKindName
    {
      get { return this.Layer.TypeName; }
    }

    protected override Boolean HandleManagedItem()
    {
      return this.Layer.HandleAddCustomTypes();
    }
  }
}
