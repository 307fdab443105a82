/*
 * Abstract base giving model objects an Id and Created/Updated timestamps.
 */
using System;

namespace GallaVex.DataModel
{
    public abstract class BaseObj
    {
        public DateTime Created { get; set; }
        public long Id { get; set; }
        public DateTime Updated { get; set; }
    }
}
