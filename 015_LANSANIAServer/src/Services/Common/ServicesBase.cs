/*
 * Remotable service base whose null lease gives derived objects an unlimited remoting lifetime.
 */
namespace LANSANIA.Server.Services.Common
{
    using System;

    public abstract class ServicesBase : MarshalByRefObject
    {
        protected ServicesBase()
        {
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
