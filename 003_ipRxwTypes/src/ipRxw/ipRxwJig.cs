/*
 * Base class for interactive drags whose work is done by a native internal jig that each instance
 * owns. The constructor allocates 40 bytes through Module1.@new and builds the native jig with a
 * reference to this managed object; if construction throws, the block is freed and the exception
 * rethrown. Every public call forwards to that native jig and returns a fixed fallback when the
 * pointer is null. Subclasses supply entity, sampler and update, and Dispose releases the native
 * jig.
 */
using System;
using Icad;
using Lis;

namespace rensato.rxw
{
    public abstract class ipRxwJig : IDisposable
    {
       /// <summary>
       /// Null when allocation returned null or after release; every forwarder checks it before
       /// use.
       /// </summary>
       unsafe private void* m_jigImpl;
      

        unsafe public ipRxwJig()
        {
            m_jigImpl = null;
            ipRxwInternalJig* jigImpl = (ipRxwInternalJig*)Module1.@new(40);
            ipRxwInternalJig* returnvalue;
            try
            {
                if (jigImpl != null)
                {
                    returnvalue = Module1.ConstructInternalJig(jigImpl, this);
                }
                else
                {
                    returnvalue = null;
                }
            }
            catch
            {
                Module1.delete(jigImpl, 40);
                throw;
            }
            m_jigImpl = returnvalue;
        }

        unsafe private void ReleaseImpl()
        {
            void* jigImpl = m_jigImpl;
            if (jigImpl != null)
            {
                // Clearing the field after deleting means a repeated Dispose finds null and does
                // nothing.
                Module1.delete(jigImpl, 0);
                m_jigImpl = null;
            }
        }

        /// <summary>
        /// Returns kNull when no native jig exists; the list methods below return kGeneralfailure
        /// in that case instead.
        /// </summary>
        public virtual unsafe dragStatus dragIt()
        {
            ipRxwInternalJig* jigImpl = (ipRxwInternalJig*)m_jigImpl;
            dragStatus returnvalue;
            if (jigImpl != null)
            {
                returnvalue = Module1.InternalJigDragIt(jigImpl);
            }
            else
            {
                returnvalue = dragStatus.kNull;
            }
            return returnvalue;
        }

        public unsafe dragStatus appendEntityList(OdGiDrawable* pDrawable)
        {
            void* jigImpl = m_jigImpl;
            if (jigImpl != null)
            {
                return Module1.InternalJigAppendEntityList((ipRxwInternalJig*)jigImpl, pDrawable);
            }
            return dragStatus.kGeneralfailure;
        }

        public unsafe dragStatus clearEntityList()
        {
            void* jigImpl = m_jigImpl;
            if (jigImpl != null)
            {
                return Module1.InternalJigClearEntityList((ipRxwInternalJig*)jigImpl);
            }
            return dragStatus.kGeneralfailure;
        }

        public unsafe void setRubberBand(bool onoff, int mask)
        {
            void* jigImpl = m_jigImpl;
            if (jigImpl != null)
            {
                // The same stored pointer is viewed as IcEdJig* for the rubber-band and
                // input-source calls.
                Module1.JigSetRubberBand((IcEdJig*)jigImpl, onoff, mask);
            }
        }

        public unsafe bool isRubberBandOn()
        {
            void* jigImpl = m_jigImpl;
            if (jigImpl != null)
            {
                return Module1.JigIsRubberBandOn((IcEdJig*)jigImpl);
            }
           
            return false;
        }

        public unsafe int getLastInputDataSource()
        {
            void* jigImpl = m_jigImpl;
            if (jigImpl != null)
            {
                return Module1.JigGetLastInputDataSource((IcEdJig*)jigImpl);
            }
           
            return 0;
        }

        /// <summary>
        /// Only the disposing path frees the native jig, so it is released only through Dispose().
        /// </summary>
        protected virtual void Dispose(bool bDisposing)
        {
            if (bDisposing)
            {
                this.ReleaseImpl();
            }
        }

        public abstract Teigha.DatabaseServices.Entity entity();

        public abstract dragStatus sampler();
        public abstract bool update();
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}
