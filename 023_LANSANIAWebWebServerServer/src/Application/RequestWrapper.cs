//------------------------------------------------------------------------------
//
// Wraps a request to make it accessible across boundaries (Remoting) but 
// with the same interface.
//
//------------------------------------------------------------------------------

using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Runtime.Remoting.Lifetime;
using LANSANIA.Web.WebServer.Server.AspNetSupport;
using LANSANIA.Web.WebServer.Server.Internationalization;

namespace LANSANIA.Web.WebServer.Server.Application
{
    /// <summary>
    /// Forwards every IRequest member to the wrapped request, so a remote caller reaches it through
    /// a proxy. The lease is sponsored by the sponsor passed to the constructor.
    /// </summary>
    public class RequestWrapper : MarshalByRefObject, IRequest, IAspNetRequest, IDisposable
    {
        // Complex objects assigned through a constructor.
        private IRequest request;

        // Lifetime management objects.
        private ILease      lease;
        private ISponsor    sponsor;


        static RequestWrapper()
        {
            L10nKey.InitializeLocalizationKeys(typeof(RequestWrapper));
        }

        /// <summary>
        /// Both arguments are required, and a null one throws ArgumentNullException.
        /// </summary>
        public RequestWrapper(IRequest request, ISponsor sponsor)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }
            if (sponsor == null)
            {
                throw new ArgumentNullException("sponsor");
            }
            this.request = request;
            this.sponsor = sponsor;
        }

        // IRequest Members

        public string HttpMethod
        {
            // Each getter reads the wrapped request on every call, so nothing is cached here.
            get
            {
                return this.request.HttpMethod;
            }
        }

        public Uri Url
        {
            get
            {
                return this.request.Url;
            }
        }

        public Version ProtocolVersion
        {
            get
            {
                return this.request.ProtocolVersion;
            }
        }

        public IPEndPoint LocalEndPoint
        {
            get
            {
                return this.request.LocalEndPoint;
            }
        }

        public IPEndPoint RemoteEndPoint
        {
            get
            {
                return this.request.RemoteEndPoint;
            }
        }

        public Stream InputStream
        {
            get
            {
                return this.request.InputStream;
            }
        }

        /// <summary>
        /// Makes one Read call of up to count bytes and trims the buffer to the number actually
        /// read. For example, count 4096 with 1000 bytes available returns 1000 bytes, and at end
        /// of stream it returns an empty array. One call may return fewer bytes than are waiting,
        /// so a caller that wants everything has to call again until it gets an empty array.
        /// </summary>
        public byte[] ReadInput(int count)
        {
            byte[] buffer = new byte[count];
            int read = this.request.InputStream.Read(buffer, 0, count);
            Array.Resize(ref buffer, read);
            return buffer;
        }

        public String RawUrl
        {
            get
            {
                return this.request.RawUrl;
            }
        }

        public NameValueCollection Headers
        {
            get
            {
                return this.request.Headers;
            }
        }

        public String UserAgent
        {
            get
            {
                return this.request.UserAgent;
            }
        }

        public bool IsSecureConnection
        {
            get { return this.request.IsSecureConnection; }
        }


        // MarshalByRefObject overrides

        public override object InitializeLifetimeService()
        {
            // The lease is set up the same way as in ContextWrapper: it is created once,
            // configured only in the Initial state, and given a 30 s initial time, no renewal on
            // calls, a 5 minute sponsorship timeout, and the sponsor registered.
            if (this.lease == null)
            {
                // base call initializes lease
                lease = (ILease) base.InitializeLifetimeService();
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
            return lease;
        }

        // IDisposable

        public void Dispose()
        {
            // The sponsor is unregistered only if Remoting ever created a lease. All fields are
            // then cleared, so any forwarded member used after this point hits a null request.
            if (lease != null)
            {
                lease.Unregister(this.sponsor);
            }
            sponsor = null;
            lease = null;
            request = null;
        }

    }
}
