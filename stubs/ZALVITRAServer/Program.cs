// Stand-in for the BI server, which cannot be had here: a plain HTTP listener that answers the
// clients' calls from an in-memory store loaded from a JSON file, over the library's own channel
// format (raw deflate, XML request and reply envelopes).
//   dotnet run --project stubs/ZALVITRAServer -- [URL] [store.json]
// Defaults: http://127.0.0.1:5080/ and the data.json beside the program. It serves until stopped.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using FI.ZALVITRA;
using FI.ZALVITRA.Contracts;
using FI.ZALVITRA.Contracts.Service;
using Newtonsoft.Json;

namespace ZALVITRAServer
{
    public class StandInServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, KeyValuePair<Type, object>> services;

        public StandInServer(string url, Store store)
        {
            DataContractTypes.RegisterKnownTypes();
            Store = store;
            services = new[]
            {
                new KeyValuePair<Type, object>(typeof(IFICSystem), new SystemService(store)),
                new KeyValuePair<Type, object>(typeof(IFICQuery), new QueryService(store)),
                new KeyValuePair<Type, object>(typeof(IFICMobileQuery), new MobileQueryService(store))
            }.ToDictionary(s => s.Key.FullName);
            listener.Prefixes.Add(url);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public Store Store { get; private set; }

        private void Serve()
        {
            while (listener.IsListening)
            {
                try
                {
                    HttpListenerContext context = listener.GetContext();
                    using (var body = new MemoryStream())
                    {
                        context.Request.InputStream.CopyTo(body);
                        byte[] reply = Answer(body.ToArray());
                        context.Response.OutputStream.Write(reply, 0, reply.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception ex) when (listener.IsListening)
                {
                    Console.WriteLine("  error: " + ex.Message);
                }
                catch (Exception)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Inflates and reads the request envelope, calls the named method of the named service with
        /// its arguments and answers the deflated reply envelope; any failure replies with ErrorCode 1.
        /// </summary>
        public byte[] Answer(byte[] body)
        {
            var response = new ZALVITRANetResponseObject();
            try
            {
                var request = new ZALVITRANetRequestObject();
                request.FillFromXml(XDocument.Parse(Encoding.UTF8.GetString(CompressHelper.Decompress(body))).Root);
                object[] args = request.Parameters ?? new object[0];
                Console.WriteLine(request.MethodName + "(" + string.Join(", ", args.Select(a => JsonConvert.SerializeObject(a))) + ")");
                KeyValuePair<Type, object> service;
                if (!services.TryGetValue(request.ServiceType, out service))
                {
                    throw new NotSupportedException("Unknown service '" + request.ServiceType + "'.");
                }
                MethodInfo method = service.Key.GetMethods().FirstOrDefault(m => m.Name == request.MethodName && m.GetParameters().Length == args.Length);
                if (method == null)
                {
                    throw new MissingMethodException(request.ServiceType, request.MethodName);
                }
                response.Result = method.Invoke(service.Value, args);
            }
            catch (Exception ex)
            {
                response.ErrorCode = 1;
                response.ErrorMessage = (ex is TargetInvocationException ? ex.InnerException : ex).Message;
                Console.WriteLine("  error: " + response.ErrorMessage);
            }
            return CompressHelper.Compress(Encoding.UTF8.GetBytes(response.ToXml().ToString(SaveOptions.DisableFormatting)));
        }

        public void Dispose()
        {
            listener.Close();
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            string url = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
            string path = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "data.json");
            using (new StandInServer(url, Store.Load(path)))
            {
                Console.WriteLine("ZALVITRA server stand-in on " + url + " with " + path + "; Ctrl+C stops it.");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
