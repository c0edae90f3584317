/*
 * Checks that both source and destination are given, throwing otherwise, then hands the move to
 * the source Cpt's own layer; the two-argument overload passes -1 as the child index.
 */
using System;

namespace Drabetro.TaskMerlin.API
{
    public class CptAPI
    {
        public static void Move(Cpt srcCpt, Cpt destParentCpt)
        {
            CptAPI.Move(srcCpt, destParentCpt, -1);
        }
        public static void Move(Cpt srcCpt, Cpt destParentCpt,int destChildIndex)
        {
            if (srcCpt == null)
            {
                throw new Exception("Move: No source has been specified");
            }
            if (destParentCpt == null)
            {
                throw new Exception("Move: No destination has been specified");
            }
            
            srcCpt.Layer.Move(srcCpt, destParentCpt, destChildIndex);
        }
    }
}
