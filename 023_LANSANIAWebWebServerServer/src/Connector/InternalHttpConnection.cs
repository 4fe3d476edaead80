/*
 * Serves the HTTP requests arriving on one accepted socket. Handle runs a keep-alive loop: it
 * reads the request line and headers through one input buffer, validates them, decides whether the
 * response must close the connection, answers an Expect header, and reads any body. It then hands
 * the single reused Http11Context to the request processor. Any failure sends a status response
 * where possible and ends the loop, and a finally block shuts the socket down.
 */
using System;
using System.Net;
using LANSANIA.Web.WebServer.Server.Log;
using LANSANIA.Web.WebServer.Server.Internationalization;
using LANSANIA.Web.WebServer.Server.Utils;
using System.Net.Sockets;

namespace LANSANIA.Web.WebServer.Server.Connector {
    /// <summary> A http connection.</summary>
    public class InternalHttpConnection {
        internal InternalHttpConnection(Socket requestSocket, IRequestProcessor requestProcessor) {
            log = Logging.GetInstance(GetType());
            this.requestProcessor = requestProcessor;
            this.requestSocket = requestSocket;
            this.context = new Http11Context(this);
        }

        static  InternalHttpConnection() {
            L10nKey.InitializeLocalizationKeys(typeof(InternalHttpConnection));
            res = AisRes.GetInstance();
        }

        /// <summary>
        /// Read only once, when Handle builds the input buffer, so changing it while the connection
        /// is being handled has no effect.
        /// </summary>
        internal int MaxHttpHeaderSize {
            get {
                return maxHttpHeaderSize;
            }

            set {
                maxHttpHeaderSize = value;
            }

        }



        internal int MaxEntitySize {
            get {
                return maxEntitySize;
            }

            set {
                maxEntitySize = value;
            }

        }





        /// <summary>
        /// Read once into the loop counter; a value of 0 or below makes Handle skip every request
        /// and just close the socket.
        /// </summary>
        internal int MaxKeepAliveRequests {
            get {
                return maxKeepAliveRequests;
            }
            set {
                maxKeepAliveRequests = value;
            }
        }

        internal void  HandleHttpConnection() {
            Handle(requestSocket);
        }

        /// <summary>
        /// Used by Http11Context.Close. Shutdown and close run only on a connected socket, and
        /// exceptions are swallowed, so closing an already broken socket does not throw.
        /// </summary>
        internal void  Close() {
            try {
                if (requestSocket.Connected) {
                    requestSocket.Shutdown(SocketShutdown.Both);
                    requestSocket.Close();
                }
            } catch(System.Exception) {
                // ignore
            }
        }

        private void  Handle(Socket requestSocket) {
            IPEndPoint localEndpoint, remoteEndpoint;
            InternalInputBuffer requestbuffer;
            InternalHttpRequest request;
            InternalHttpResponse response;

            int keepAliveCount;

            // Starts at maxKeepAliveRequests, so each connection serves at most that many
            // requests.
            keepAliveCount = maxKeepAliveRequests;


            try {
                localEndpoint = (IPEndPoint)requestSocket.LocalEndPoint;
                remoteEndpoint = (IPEndPoint)requestSocket.RemoteEndPoint;
            
                requestbuffer = new InternalInputBuffer(requestSocket, maxHttpHeaderSize, maxEntitySize);


                while (keepAliveCount > 0 && requestbuffer.HasAnotherRequest()) {
                    request = null;
                    response = null;

                    try {
                        // read complete request
                        request = new InternalHttpRequest(localEndpoint, remoteEndpoint);
                        requestbuffer.ReadRequestLine(request);
                        requestbuffer.ReadHeaders(request);
                        // Validation runs before the counter is decremented; a rejected request
                        // ends the loop through the catch blocks below.
                        this.CheckRequest(request);


                        keepAliveCount--;
                        bool closeConnection = CheckClose(request);
                        // Example with the default of 100: after the 100th request the counter is
                        // 0, so close is true even without a Connection: close header, and the
                        // loop then exits.
                        bool close = closeConnection || keepAliveCount == 0;
                        // The false argument leaves socket ownership with this class; the finally
                        // block closes the socket.
                        response = new InternalHttpResponse(new NetworkStream(requestSocket, false), requestSocket, close);


                        // The interim reply has to go out before the body is read, because a
                        // client that sent Expect: 100-continue may hold the body back until it
                        // sees that reply.
                        SendContinue(request, response);
                        if (request.HasMessageBody())
                            requestbuffer.ReadMessageBody(request);
                    } catch(ClientErrorException e) {
                        // The response is still null here if parsing failed before it was built,
                        // and SendErrorResponse then creates one. Client errors keep their own
                        // status, socket errors end quietly because the peer cannot be written to,
                        // and anything else is reported as 400.
                        SendErrorResponse(requestSocket, response, e.StatusCode);
                        break;
                    }catch(SocketException) {
                        break;
                    } catch(Exception) {
                        SendErrorResponse(requestSocket, response, HttpStatusCode.BadRequest);
                        break;
                    }

                    try {
                        // The same context object is refilled and passed on; processing errors
                        // that are neither client nor socket errors become a 500 response.
                        context.NextRequest(request, response);
                        requestProcessor.ProcessRequest(context);
                    } catch(ClientErrorException e) {
                        SendErrorResponse(requestSocket, response, e.StatusCode);
                        break;
                    }catch(SocketException) {
                        break;
                    } catch(Exception ) {
                        SendErrorResponse(requestSocket, response, HttpStatusCode.InternalServerError);
                        break;
                    }
                }
            } catch(Exception) {
            }finally {
                // Runs however the loop ends, including after the outer catch swallows an error
                // such as a failure reading the endpoints.
                try {
                    if (requestSocket.Connected) {
                        requestSocket.Shutdown(SocketShutdown.Both);
                        requestSocket.Close();
                    }
                } catch(Exception) {
                }
            }
        }

        /// <summary>
        /// Without a response, a new closing one is built with the status. With unsent headers, the
        /// headers and buffered body are cleared and the status is replaced. Once headers are sent
        /// the status can no longer change, so the response is only closed. Any exception is
        /// ignored.
        /// </summary>
        private void  SendErrorResponse(Socket socket, InternalHttpResponse response, HttpStatusCode status) {
            try {
                if (response == null) {
                    response = new InternalHttpResponse(new NetworkStream(socket, false), socket, true);
                    response.StatusCode = (int)status;
                }else if (!response.HeadersSent) {
                    response.ClearHeaders();
                    response.BodyStream.ClearContent();
                    response.StatusCode = (int) status;
                }

                response.Close();
            }catch(System.Exception ) {
            }
        }

        /// <summary>
        /// HTTP/1.1 or later without a Host header gets 400. Every Transfer-Encoding value must
        /// equal chunked, ignoring case; any other value raises UnimplementedException.
        /// </summary>
        private void  CheckRequest(InternalHttpRequest request) {
            if (request.GetHttpVersion() >= GlobalConstants.HttpVersion11 && !request.Headers.HasKey("Host")) {
                throw new BadRequestException();
            }

            System.String[] transferEncodingValues = request.Headers.GetValues("Transfer-Encoding");
            bool chunked = false;
            if (transferEncodingValues != null && transferEncodingValues.Length > 0) {
                foreach(System.String transferEncodingValue in transferEncodingValues) {
                    if (StringUtils.IsEqualsIgnoreCase("chunked", transferEncodingValue)) {
                        if (chunked) {
                            throw new BadRequestException();
                        }
                    } else {
                        throw new UnimplementedException();
                    }
                }
            }
        }

        /// <summary>
        /// Any Expect value other than 100-continue raises ExpectationFailedException, which Handle
        /// sends back with that exception's status. The interim reply is sent only for HTTP/1.1 or
        /// later.
        /// </summary>
        private void  SendContinue(InternalHttpRequest request, InternalHttpResponse response) {
            System.String[] expectValues = request.Headers.GetValues("Expect");
            if (expectValues != null) {
                bool found = false;
                foreach(System.String expectValue in expectValues) {
                    if (StringUtils.IsEqualsIgnoreCase("100-continue", expectValue)) {
                        found = true;
                    } else {
                        throw new ExpectationFailedException();
                    }
                }

                if (found && request.GetHttpVersion() >= GlobalConstants.HttpVersion11) {
                    response.SendContinue();
                }
            }
        }

        private bool  CheckClose(InternalHttpRequest request) {
            bool close = false;
            System.String[] connectionValues = request.Headers.GetValues("Connection");

            // Before 1.1, headers named in Connection are removed as hop-by-hop, and the method
            // reports close: a 1.0 client may read the body up to the end of the connection.
            if (request.GetHttpVersion() < GlobalConstants.HttpVersion11) {
                if (connectionValues != null) {
                    foreach(System.String connectionValue in connectionValues) {
                        if (request.Headers.HasKey(connectionValue)) {
                            request.Headers.Remove(connectionValue);
                        }
                    }
                }
                return true;
            }

            // For HTTP/1.1 and later the connection stays open unless some Connection value is
            // close, ignoring case; for example, Connection: keep-alive yields false.
            if (connectionValues != null) {
                foreach(System.String connectionValue in connectionValues) {
                    if (StringUtils.IsEqualsIgnoreCase("close", connectionValue)) {
                        close = true;
                    }
                }
            }
            return close;
        }
        private AisRes Res {
            get {
                return res;
            }
        }
        private Logging Log {
            get {
                return log;
            }
        }
        private Logging log;



        private IRequestProcessor requestProcessor;
        private Socket requestSocket;
        private Http11Context context;
        
        private static AisRes res;


        /// <summary>
        /// Defaults copied from Constants; the internal properties above can override them for each
        /// connection.
        /// </summary>
        private int maxHttpHeaderSize = Constants.MAX_HEADER_SIZE;
        private int maxEntitySize = Constants.MAX_ENTITY_SIZE;
        private int maxKeepAliveRequests = Constants.MAX_KEEP_ALIVE_REQUESTS;


    }
}
