using System;
using System.Runtime.Remoting.Lifetime;

using LANSANIA.Web.WebServer.Server.Internationalization;
using System.IO;
using LANSANIA.Web.WebServer.Server.AspNetSupport;

namespace LANSANIA.Web.WebServer.Server.Application {

    /// <summary> Wrapper class for the IResponse interface to be used by ASP.Net. The
    /// implementation is due to limitations in ASP.Net. It cannot be assumed
    /// that the response object instance passed to an application is a local
    /// object. Therefore the IResponse instance are wrapped into an instance
    /// of this class. This class derives from <code>MarshalByRefObject</code> and
    /// so can never be transfered using the remoting library.
    /// 
    /// </summary>
    /// <seealso cref="RequestWrapper">
    /// </seealso>
    public class ResponseWrapper:System.MarshalByRefObject, IResponse, IAspNetResponse, System.IDisposable {

        /// <summary> Initializes a new instance of the ResponseWrapper class.</summary>
        /// <param name="response">the response instance to wrap.
        /// </param>
        /// <param name="sponsor">the sponsor who will temporarily prolong the lifetime
        /// of this instance.
        /// </param>
        public ResponseWrapper(IResponse response, ISponsor sponsor) {
            // Both arguments are required, since every member forwards to response and the lease
            // registers sponsor.
            if (response == null) {
                throw new System.ArgumentNullException("response");
            }
            if (sponsor == null) {
                throw new System.ArgumentNullException("sponsor");
            }
            this.response = response;
            this.sponsor = sponsor;
        }

        /// <seealso cref="IResponse.AppendHeader">
        /// </seealso>
        public void AppendHeader(System.String name, System.String value) {
            response.AppendHeader(name, value);
        }

        /// <seealso cref="IResponse.OutputStream">
        /// </seealso>
        public Stream OutputStream {
            get {
                return response.OutputStream;
            }
        }

        /// <seealso cref="IResponse.StatusCode">
        /// </seealso>
        public int StatusCode {
            set {
                response.StatusCode = value;                
            }
        }

        /// <seealso cref="IResponse.StatusDescription">
        /// </seealso>
        public String StatusDescription {
            set {
                response.StatusDescription = value;
            }
        }

        /// <seealso cref="IResponse.IsClientConnected">
        /// </seealso>
        public bool IsClientConnected {
            get {
                return response.IsClientConnected;
            }
        }

        /// <seealso cref="IResponse.HeadersSent">
        /// </seealso>
        public bool HeadersSent {
            get {
                return response.HeadersSent;
            }
        }

        /// <seealso cref="IResponse.Flush">
        /// </seealso>
        public void Flush() {
            response.Flush();
        }

        /// <seealso cref="IResponse.End">
        /// </seealso>
        public void End() {
            response.End();
        }

        /// <seealso cref="IResponse.Close">
        /// </seealso>
        public void Close() {
            response.Close();
        }

        /// <summary> This method retrieves the lifetime lease for this object. The lease
        /// uses the configured sponsor to renew the lease for this instance.
        /// </summary>
        /// <returns> the lifetime lease for this object
        /// </returns>
        public override Object InitializeLifetimeService() {
            if (lease == null) {
                // The lease is created once and cached, so each later call returns the same lease.
                lease = (ILease) base.InitializeLifetimeService();
                // Lease settings can only be changed while the lease is still in the Initial
                // state.
                if (lease.CurrentState == LeaseState.Initial) {
                    // The wrapper lives 30 seconds unless the sponsor renews it, because calls
                    // don't extend the lease (RenewOnCallTime is zero).
                    lease.InitialLeaseTime = System.TimeSpan.FromSeconds(30);
                    lease.RenewOnCallTime = System.TimeSpan.FromSeconds(0);
                    // If the sponsor doesn't answer within five minutes, it is dropped and the
                    // lease can expire.
                    lease.SponsorshipTimeout = System.TimeSpan.FromMinutes(5);
                    lease.Register(sponsor);
                }
            }
            return lease;
        }

        /// <summary> Disposes this instance. The instance will leave its lifetime lease
        /// which will result in garbage collection.
        /// <p>
        /// <b> NOTE:</b> Remember that objects will never be garbage collected unless
        /// <code>Dispose</code> is called.
        /// <p>
        /// This implementation does not call the GC.SuppressFinalize method.
        /// If a subclass overrides the Dispose method it should call this implementation
        /// and the GC.SuppressFinalize method
        /// </summary>
        public void Dispose() {
            if (lease != null) {
                // Without this, the sponsor could keep renewing the lease and the object would
                // never be collected.
                lease.Unregister(sponsor);
            }

            this.sponsor = null;
            this.lease = null;
            // Members called after Dispose throw a NullReferenceException, because response is
            // null.
            this.response = null;
        }
        private ILease lease;
        private ISponsor sponsor;
        private IResponse response;

        static  ResponseWrapper() {
            L10nKey.InitializeLocalizationKeys(typeof(ResponseWrapper));   
        }
    }
}
