/*
 * Wraps an attribute database row as a component of an attribute layer, giving typed access to its
 * layer, parent and row, and raising attribute-specific row exceptions.
 */
namespace Drabetro.TaskMerlin 
{
  public class AttributeCpt : DBCpt 
  {
    internal AttributeCpt(AttributeCptLayer layer, AttributeCpt parentCpt, DBAttributeRow dbRow) : base(layer, parentCpt, dbRow) 
    {
    }

    protected override void OnThrowCptRowException(string message) 
    {
      throw new AttributeCptRowException(this, message);
    }

    public AttributeCptLayer Layer
    { get { return (AttributeCptLayer) _Layer; } }

    public AttributeCpt Parent 
    { 
      get { return (AttributeCpt) _Parent; }
    }

    public DBAttributeRow DBRow 
    { 
      get { return (DBAttributeRow) _DBRow; }
    }

    /// <summary>
    /// A component is hidden when its ID equals its parent's ID, so Parent must be set before this
    /// is read.
    /// </summary>
    protected override bool IsShown 
    { 
      get { return ID != Parent.ID; }
    }

    // Overrides this with the appropriate rows for this component type
    public override string RowFilter 
    { get { return string.Empty; } }
  }
}
