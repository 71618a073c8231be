/*
 * Collects Drawable references in an array that grows as items are added; Dispose has nothing to
 * release here.
 */
using System;
using Teigha.GraphicsInterface;
using Lis;
using Teigha.DatabaseServices;

namespace rensato.rxw
{
    public class ipRxwObjectListDrawable : IDisposable 
    {
        private int m_nCount;
        private Drawable[] m_arrDrawble;


        public ipRxwObjectListDrawable()
        {
            m_nCount = 0;
            m_arrDrawble = new Teigha.GraphicsInterface.Drawable[0];
        }

        public void Add(Drawable drw)
        {
            // The array grows by exactly one slot when full, so every Add copies all earlier
            // entries: three Adds leave length 3 and m_nCount 3.
            if (m_nCount >= m_arrDrawble.Length)
            {
                Array.Resize(ref m_arrDrawble, m_nCount + 1);
            }
            m_arrDrawble[m_nCount] = drw;
            ++m_nCount;
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}
