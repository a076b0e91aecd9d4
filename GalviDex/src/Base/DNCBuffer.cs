/*
 * Holds an integer id along with the local time it was last assigned; the constructor goes through
 * the Id setter, so Date is stamped at creation.
 */
using System;

namespace GalviDex.Base
{
    /// <summary>
    /// Class to hold a buffer item.
    /// </summary>
    public class DNCBuffer
    {
        private int id;
        public DateTime Date;

        public DNCBuffer(int BufferId)
        {
            Id = BufferId;
        }

        public int Id
        {
            get { return id; }
            set
            {
                id = value;
                // Runs on every assignment, even when the same id is set again, so Date tracks the
                // last write rather than the last change.
                Date = DateTime.Now;
            }
        }
    }
}
