// Stand-in for the worktracker server: serves the SOAP API (api.asmx) and the REST report
// endpoints (GetBSONReport, GetBSONFavoriteReport) of one company read from a data file, on
// 127.0.0.1 only. Not part of the product.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace Worktracker
{
    public static class Program
    {
        /// <summary>
        /// Usage: Worktracker.exe PORT DATAFILE [DELAY_MS]. DELAY_MS makes every report answer
        /// wait that long before it starts and as long again while it is sent, in ten parts.
        /// </summary>
        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage: Worktracker.exe PORT DATAFILE [DELAY_MS]");
                Environment.Exit(2);
            }
            var port = int.Parse(args[0]);
            var company = Company.Load(args[1]);
            var delay = args.Length > 2 ? int.Parse(args[2]) : 0;

            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Console.WriteLine($"Worktracker stand-in listening on http://127.0.0.1:{port}/ (SOAP: api.asmx, REST: restapi/)");
            while (true)
            {
                var context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(o => Answer(company, delay, context));
            }
        }

        private static void Answer(Company company, int delay, HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath;
            try
            {
                string requestBody;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    requestBody = reader.ReadToEnd();
                }

                byte[] body;
                HttpStatusCode status;
                var pause = 0;
                if (path.EndsWith("/GetBSONReport") || path.EndsWith("/GetBSONFavoriteReport"))
                {
                    status = RestApi.Answer(company, path.Substring(path.LastIndexOf('/') + 1), requestBody, out body);
                    context.Response.ContentType = status == HttpStatusCode.OK ? "application/bson" : "text/plain";
                    pause = delay;
                    Thread.Sleep(pause);
                }
                else if (context.Request.HttpMethod == "POST")
                {
                    status = SoapApi.Answer(company, requestBody, out body);
                    context.Response.ContentType = "text/xml; charset=utf-8";
                }
                else
                {
                    status = HttpStatusCode.NotFound;
                    body = Encoding.UTF8.GetBytes("Not found: " + path);
                }
                Console.WriteLine($"{DateTime.Now:HH:mm:ss} {context.Request.HttpMethod} {path} -> {(int)status}, {body.Length} bytes");

                context.Response.StatusCode = (int)status;
                context.Response.ContentLength64 = body.Length;
                // A delayed report goes out in ten parts, so the client sees its progress rise.
                var partLength = pause > 0 ? Math.Max(1, (body.Length + 9) / 10) : Math.Max(1, body.Length);
                for (int offset = 0; offset < body.Length; offset += partLength)
                {
                    context.Response.OutputStream.Write(body, offset, Math.Min(partLength, body.Length - offset));
                    context.Response.OutputStream.Flush();
                    if (pause > 0)
                    {
                        Thread.Sleep(pause / 10);
                    }
                }
                context.Response.Close();
            }
            catch (Exception exception)
            {
                Console.WriteLine($"{DateTime.Now:HH:mm:ss} {context.Request.HttpMethod} {path} failed: {exception.Message}");
                try
                {
                    context.Response.StatusCode = (int)HttpStatusCode.InternalServerError;
                    context.Response.Close();
                }
                catch (Exception)
                {
                    // The client has gone (e.g. a cancelled download); nothing is left to answer.
                }
            }
        }
    }
}
