/*
 * Serves files held by a FilesManager over HTTP, looking each one up by the last segment of the
 * request path. Open starts the listener and a thread-pool loop that accepts requests and hands
 * each one to its own pool work item. Close stops the listener, which makes the blocking
 * GetContext fail and ends the loop through its empty catch. Every response gets a 200, 404 or 500
 * status and is always closed.
 */
using Galvitec.TradosIntegration.Core.FilesManagement;
using System;
using System.Net;
using System.Threading;

namespace Galvitec.TradosIntegration.Core.Exposition.HttpServer
{
    public class HttpFileServer
    {
        #region Fields

        readonly FilesManager fileManager;
        readonly HttpListener httpListener;

        const int NOT_FOUND_CODE = 404;
        const int INTERNAL_ERROR_CODE = 500;
        const int OK_CODE = 200;

        #endregion

        #region Constructors

        /// <summary>
        /// The prefix is registered but not opened; no request is accepted until Open.
        /// </summary>
        public HttpFileServer(string uriPrefix, FilesManager fileManager)
        {
            this.fileManager = fileManager;
            this.httpListener = new HttpListener();
            this.httpListener.Prefixes.Add(uriPrefix);
        }

        #endregion
        #region Public methods


        public void Open()
        {
            httpListener.Start();

            // The accept loop runs on a pool thread, so Open returns at once.
            ThreadPool.QueueUserWorkItem((s) =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = httpListener.GetContext();

                        // context is declared inside the loop, so each work item captures its own
                        // request.
                        ThreadPool.QueueUserWorkItem((ss) =>
                        {
                            HandleRequest(context);
                        });
                    }
                }
                catch (Exception)
                {
                }
            });
        }

        public void Close()
        {
            if (httpListener != null)
            {
                httpListener.Close();
            }
        }

        private void HandleRequest(HttpListenerContext context)
        {
            try
            {
                string absolutePath = context.Request.Url.AbsolutePath;

                // Paths ending in "/" never map to a file and get a 404.
                if (absolutePath.EndsWith("/"))
                {
                    context.Response.StatusCode = NOT_FOUND_CODE;
                }
                else
                {
                    // Only the last segment counts: "/files/sub/report.xlsx" looks up
                    // "report.xlsx", so folders in the URL are ignored.
                    string fileName = absolutePath.Substring(absolutePath.LastIndexOf("/") + 1);

                    if (fileManager.FileExists(fileName))
                    {
                        var fileInfo = fileManager.GetFile(fileName);

                        // The status is set before any body bytes are copied, because the headers
                        // go out with the first write.
                        context.Response.StatusCode = OK_CODE;
                        using (var reader = fileInfo.OpenRead())
                        {
                            reader.CopyTo(context.Response.OutputStream);
                        }
                    }
                    else
                    {
                        context.Response.StatusCode = NOT_FOUND_CODE;
                    }
                }

            }
            catch
            {
                // Any failure in lookup, reading or copying is reported as 500.
                context.Response.StatusCode = INTERNAL_ERROR_CODE;
            }
            finally
            {
                // Closing the output stream ends the response on every path, including errors.
                context.Response.OutputStream.Close();
            }
        }

        #endregion
    }
}
