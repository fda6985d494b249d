/*
 * Base for FSM objects whose Clone succeeds and Reset does nothing unless a subclass overrides
 * them.
 */
using UnityEngine;

namespace FENBEZO
{
    public abstract class MYFSMObject
    {
        protected MYFSMObject()
        {

        }

        public virtual bool Clone(MYFSMObject refObject)
        {
            return true;
        }

        public virtual void Reset()
        {
        }
    }
}
