// Stand-in for the video management server on this machine. It serves the system information
// (server type, cameras, licences, the transaction plugin's connection) over HTTP to users with
// the right Basic credentials, and the transaction admin web service at
// http://localhost:ADMINPORT/Admin, all from its data file.
// Usage: mono VideoServer.exe [data file]   (default: videoserver.xml beside the exe)
using System;
using System.IO;
using System.Net;
using System.ServiceModel;
using System.Text;

namespace VideoServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string dataFile = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "videoserver.xml");
            ServerData data;
            ServiceHost serviceHost;
            HttpListener listener;
            try
            {
                data = ServerData.Load(dataFile);

                string adminUrl = "http://localhost:" + data.AdminPort + "/Admin";
                serviceHost = new ServiceHost(new TransactAdminService(data), new Uri(adminUrl));
                serviceHost.AddServiceEndpoint(typeof(ITransactAdminWebService), new BasicHttpBinding(), "");
                serviceHost.Open();

                listener = new HttpListener();
                listener.Prefixes.Add("http://+:" + data.Port + "/");
                listener.Start();

                Console.WriteLine("Video server stand-in listening on http://localhost:{0}/ (transaction admin service {1})", data.Port, adminUrl);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Video server stand-in: " + e.Message);
                return 1;
            }

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context, data);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("Video server stand-in: " + e.Message);
                }
            }
        }

        /// <summary>
        /// GET /systeminfo.xml with the Basic credentials of a listed user gets the system
        /// information; other credentials get 401, other requests 404.
        /// </summary>
        private static void Answer(HttpListenerContext context, ServerData data)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                if (!IsAllowed(context.Request.Headers["Authorization"], data))
                {
                    response.StatusCode = 401;
                    response.AddHeader("WWW-Authenticate", "Basic realm=\"Video server\"");
                }
                else if (context.Request.HttpMethod != "GET" || context.Request.Url.AbsolutePath != "/systeminfo.xml")
                {
                    response.StatusCode = 404;
                }
                else
                {
                    byte[] body = Encoding.UTF8.GetBytes(data.SystemInformation);
                    response.ContentType = "text/xml; charset=utf-8";
                    response.ContentLength64 = body.Length;
                    response.OutputStream.Write(body, 0, body.Length);
                }
            }
            finally
            {
                response.Close();
            }
        }

        private static bool IsAllowed(string authorization, ServerData data)
        {
            if (authorization == null || !authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            string credentials;
            try
            {
                credentials = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim()));
            }
            catch (FormatException)
            {
                return false;
            }

            int colon = credentials.IndexOf(':');
            string password;
            return colon >= 0
                && data.Users.TryGetValue(credentials.Substring(0, colon), out password)
                && password == credentials.Substring(colon + 1);
        }
    }
}
