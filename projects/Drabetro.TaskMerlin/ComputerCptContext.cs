/*
 * Narrows a database component context to computer components. The Layer and Cpt members hide the
 * base members and return the base values cast to the computer types. Construction requires a
 * computer layer.
 */
namespace Drabetro.TaskMerlin
{
    public abstract class ComputerCptContext: DBCptContext
    {
        #region Properties

        #region Public

        new public ComputerCptLayer Layer
        {
            get
            {
                // This explicit cast throws InvalidCastException if the base layer is not a
                // ComputerCptLayer.
                return (ComputerCptLayer)base.Layer;
            }
        }

        new public ComputerCpt Cpt
        {
            get
            {
                // This explicit cast throws InvalidCastException if the base component is not a
                // ComputerCpt.
                return (ComputerCpt)base.Cpt;
            }
        }

        #endregion

        #endregion

        #region Constructors

        internal ComputerCptContext(ComputerCptLayer layer)
            : base(layer)
        {
        }

        #endregion

        #region Methods

        #region Protected

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #endregion

        #endregion
    }
}
