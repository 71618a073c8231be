/*
 * Holds a pointer to a native toolbar parameter block, which load passes to icLoadToolBar; the
 * call is skipped when the pointer is null. Dispose deletes the block once and clears the field,
 * after which load does nothing.
 */
using System;
using Lis;

namespace rensato.rxw
{
    public class ipRxwToolbar : IDisposable
    {
        unsafe void* m_param;

        unsafe private void ReleaseParam()
        {
            void* param = m_param;
            if (param != null)
            {
                Lis.Module1.delete(param, 0);
                m_param = null;
            }
        }

        public unsafe void load()
        {
            IRX_TOOLBAR_PARAM* param = (IRX_TOOLBAR_PARAM*)m_param;
            if (param != null)
            {
                Lis.Module1.icLoadToolBar(param);
            }
        }
        protected virtual void Dispose(bool bDisposing)
        {
            if (bDisposing)
            {
                this.ReleaseParam();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
