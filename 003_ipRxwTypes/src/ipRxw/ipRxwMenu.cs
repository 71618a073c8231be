/*
 * Owns a native 32-byte menu parameter block, allocated with Module1.@new and built by
 * ConstructMenuParam, plus a managed array of nSize image path strings. If construction throws,
 * the block is deleted and the exception rethrown. Dispose deletes the block once and nulls the
 * pointer.
 */
using Lis;
using System;

namespace rensato.rxw
{
    public partial class ipRxwMenu : IDisposable
    {
        unsafe void* m_param;

        private int m_nGifPath;
        private String[] m_arGifPaths;

        unsafe public ipRxwMenu(int nSize)
        {
            m_param = null;

            m_nGifPath = 0;

            IRX_MENU_PARAM* param = (IRX_MENU_PARAM*)Module1.@new(32);
            IRX_MENU_PARAM* returnvalue;
            try
            {
                if (param != null)
                {
                    returnvalue = Module1.ConstructMenuParam(param);
                }
                else
                {
                    returnvalue = null;
                }
            }
            catch
            {
                Module1.delete(param, 32);
                throw;
            }
            m_param = returnvalue;

            m_nGifPath = 0;
            // Each slot starts as an empty string, not null; nSize 0 gives an empty array, and a
            // negative nSize throws OverflowException.
            m_arGifPaths = new String[nSize];
            initBmp();
        }

        private void initBmp()
        {
            for (int i = 0; i < m_arGifPaths.Length; i++)
                m_arGifPaths[i] = string.Empty;
        }

        unsafe private void ReleaseParam()
        {
            void* param = m_param;

            if (param != null)
            {              
                // Nulling after delete makes repeated Dispose calls harmless.
                Module1.delete(param, 0);
                m_param = null;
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
