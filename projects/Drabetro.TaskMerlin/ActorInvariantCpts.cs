/*
 * Holds the actor layer's System, Blank and Unassigned Cpts as public fields, and exposes the base
 * layer as an ActorCptLayer through a cast.
 */
namespace Drabetro.TaskMerlin
{
    public class ActorInvariantCpts : InvariantCpts
    {
        public new ActorCptLayer Layer
        {
            get
            {
                return (ActorCptLayer)_Layer;
            }
        }
        public ActorCpt SystemCpt;
        public ActorCpt BlankCpt;
        public ActorCpt UnassignedCpt;

        internal ActorInvariantCpts(ActorCptLayer layer)
            : base(layer)
        {
        }
    }
}
