/*
 * Keeps remoted objects alive by acting as one shared lease sponsor: Register adds it to an
 * object's lease, each renewal request extends that lease by thirty seconds, and Unregister
 * removes it.
 */
namespace LANSANIA.Server.Toolkit
{
    using System;
    using System.Runtime.Remoting.Lifetime;

    public class LifeTimeSponsorFactory : ISponsor
    {
        private static LifeTimeSponsorFactory instance = new LifeTimeSponsorFactory();
        private TimeSpan renewalTimeSpan;

        private LifeTimeSponsorFactory()
        {
            this.renewalTimeSpan = TimeSpan.FromSeconds(30.0);
        }

        public static LifeTimeSponsorFactory GetInstance()
        {
            return instance;
        }

        public void Register(MarshalByRefObject obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            // Objects whose InitializeLifetimeService returns null, such as ServicesBase
            // subclasses, have no lease, so nothing is registered.
            ILease lease = obj.InitializeLifetimeService() as ILease;
            if (lease != null)
            {
                lease.Register(this);
            }
        }

        /// <summary>
        /// The remoting lease manager asks for this when a lease expires, and each call extends the
        /// lease by thirty seconds until the sponsor is unregistered.
        /// </summary>
        public TimeSpan Renewal(ILease lease)
        {
            return this.renewalTimeSpan;
        }

        public void Unregister(MarshalByRefObject obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            ILease lease = obj.InitializeLifetimeService() as ILease;
            if (lease != null)
            {
                lease.Unregister(this);
            }
        }
    }
}
