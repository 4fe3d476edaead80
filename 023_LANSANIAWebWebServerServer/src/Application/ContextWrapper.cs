//------------------------------------------------------------------------------
//
// Wraps a context to make it accessible across boundaries (Remoting) but
// with the same interface.
//
//------------------------------------------------------------------------------

using LANSANIA.Web.WebServer.Server.AspNetSupport;
using LANSANIA.Web.WebServer.Server.Internationalization;
using System;
using System.Runtime.Remoting.Lifetime;

namespace LANSANIA.Web.WebServer.Server.Application
{
    /// <summary>
    /// Callers on the far side of a Remoting boundary get a proxy to this object, and its Request
    /// and Response are also marshal-by-reference wrappers. Each wrapper keeps its own lease, and
    /// all of them use the same sponsor.
    /// </summary>
    public class ContextWrapper : MarshalByRefObject, IContext, IAspNetContext, IDisposable
    {
        // Complex objects assigned through a constructor.
        private IContext context;
        // Wrappers are generates always in the constructor.
        private RequestWrapper request;
        private ResponseWrapper response;

        // Lifetime management objects.
        private ILease      lease;
        private ISponsor    sponsor;

        /// <summary>
        /// Localization keys for this type are set up once, before the type is first used.
        /// </summary>
        static ContextWrapper()
        {
            L10nKey.InitializeLocalizationKeys(typeof(ContextWrapper));
        }

        /// <summary>
        /// Both arguments are required, and a null one throws ArgumentNullException before any
        /// wrapper is created.
        /// </summary>
        public ContextWrapper(IContext context, ISponsor sponsor)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            if (sponsor == null)
            {
                throw new ArgumentNullException("sponsor");
            }
            this.sponsor = sponsor;
            // The lease stays null until Remoting asks for a lifetime service. Dispose uses that
            // null to decide whether to unregister the sponsor.
            this.lease = null;
            this.context = context;
            // The sub-wrappers receive the same sponsor, so the sponsor also keeps their leases
            // alive.
            this.request = new RequestWrapper(context.Request, sponsor);
            this.response = new ResponseWrapper(context.Response, sponsor);
        }


        // IContext members

        public IRequest Request
        {
            get
            {
                return this.request;
            }
        }

        public IResponse Response
        {
            get
            {
                return this.response;
            }
        }

        /// <summary>
        /// Only the wrapped context is closed here. The wrappers remain until Dispose.
        /// </summary>
        public void Close()
        {
            this.context.Close();
        }

        public String ServerName
        {
            get
            {
                return this.context.ServerName;
            }
            set
            {
                this.context.ServerName = value;
            }
        }

        
        // MarshalByRefObject overrides

        public override object InitializeLifetimeService()
        {
            // The lease is created once and cached, so repeated calls return the same lease.
            if (this.lease == null)
            {
                // base call initializes lease
                lease = (ILease) base.InitializeLifetimeService();
                // Lease settings can only be changed while the lease is still in the Initial
                // state. The lease starts at 30 s, a RenewOnCallTime of 0 means calls do not
                // extend it, and the sponsor has up to 5 minutes to answer a renewal request.
                if (LeaseState.Initial == this.lease.CurrentState)
                {
                    this.lease.InitialLeaseTime =
                        TimeSpan.FromSeconds(30);
                    this.lease.RenewOnCallTime =
                        TimeSpan.FromSeconds(0);
                    this.lease.SponsorshipTimeout =
                        TimeSpan.FromMinutes(5);
                    this.lease.Register(this.sponsor);
                }
            }
            return this.lease;
        }


        // IAspNetContext

        IAspNetRequest IAspNetContext.Request
        {
            // This returns the same wrapper object as the public Request property, but typed for
            // the ASP.NET interface.
            get
            {
                return this.request;
            }
        }

        IAspNetResponse IAspNetContext.Response
        {
            get
            {
                return this.response;
            }
        }


        // IDisposable interface

        public void Dispose()
        {
            // The sub-wrappers are disposed first, then this object's sponsor is unregistered if a
            // lease was ever created. Every field is then set to null, so no member can be used
            // after Dispose.
            this.request.Dispose();
            this.response.Dispose();
            if (lease != null)
            {
                this.lease.Unregister(this.sponsor);
            }
            this.sponsor = null;
            this.lease = null;
            this.context = null;
            this.request = null;
            this.response = null;
        }
    }
}
