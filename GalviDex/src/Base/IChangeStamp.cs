/*
 * Two read-write date and user pairs, GDate/GUser and MDate/MUser, kept on an implementing object.
 */
using System;

namespace GalviDex.Base
{
    public interface IChangeStamp
    {
        DateTime GDate { get; set; }

        string GUser { get; set; }

        DateTime MDate { get; set; }

        string MUser { get; set; }
    }
}
