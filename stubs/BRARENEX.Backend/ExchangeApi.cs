// Stand-in for the Exchange provisioning API the mailbox actions call (setting "ExchangeApiEndpoint",
// see ExgMailboxController.ChecksAndApiCalls.cs and ApiRequest): served over HTTP from the backend stand-in, on the
// mailboxes of its hosted Exchange (InMemoryBackend.Exchange.cs). POST mailboxes creates a mailbox
// and answers it with its Id; PUT mailboxes/{id} keeps the fields handed in (IsEnabled switches the
// mailbox) and answers them; GET answers them; DELETE removes the mailbox; bulk-mailboxes requests
// are kept as handed in. A mailbox that does not exist is answered 404.
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace BRARENEX.Backend
{
    public static class ExchangeApi
    {
        private static HttpListener _listener;
        private static InMemoryBackend _backend;

        /// <summary>Serves the backend's mailboxes at the setting's address (once per process; the backend last made is served).</summary>
        public static void Serve(InMemoryBackend backend)
        {
            _backend = backend;
            var address = ConfigurationManager.AppSettings["ExchangeApiEndpoint"];
            lock (typeof(ExchangeApi))
            {
                if (_listener != null || string.IsNullOrEmpty(address))
                    return;
                _listener = new HttpListener();
                _listener.Prefixes.Add(address.EndsWith("/") ? address : address + "/");
                try
                {
                    _listener.Start();
                }
                catch (HttpListenerException)
                {
                    // The address is served already (another process's backend): this one serves none.
                    return;
                }
            }
            new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    var context = _listener.GetContext();
                    ThreadPool.QueueUserWorkItem(_ => Answer(context));
                }
            }) { IsBackground = true, Name = "Exchange API stand-in" }.Start();
        }

        private static void Answer(HttpListenerContext context)
        {
            var status = HttpStatusCode.OK;
            JToken answer;
            try
            {
                var body = new StreamReader(context.Request.InputStream).ReadToEnd();
                var input = body.Length == 0 ? new JObject() : JObject.Parse(body);
                var path = context.Request.Url.AbsolutePath.Trim('/').Split('/');
                lock (_backend)
                    answer = Handle(context.Request.HttpMethod, path, input);
                if (answer == null)
                    status = HttpStatusCode.NotFound;
            }
            catch (Exception exception)
            {
                status = HttpStatusCode.BadRequest;
                answer = new JObject { ["Message"] = exception.Message };
            }
            var bytes = Encoding.UTF8.GetBytes(answer?.ToString() ?? "");
            context.Response.StatusCode = (int)status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private static JToken Handle(string method, string[] path, JObject input)
        {
            var collection = path[path.Length - (path.Length > 1 && int.TryParse(path.Last(), out _) ? 2 : 1)];
            var id = path.Length > 1 && int.TryParse(path.Last(), out var n) ? n : 0;
            if (collection == "bulk-mailboxes")
            {
                _backend.BulkMailboxRequests.Add(input);
                return input;
            }
            if (collection != "mailboxes")
                return null;
            if (method == "POST")
            {
                var mailbox = _backend.AddExgMailbox(input.ToObject<Workflow.Amazon.ExgAddMailboxDto>(), (int?)input["ApiUserId"] ?? 0);
                return JObject.FromObject(mailbox);
            }
            var recipient = _backend.Recipients.Find(id);
            if (recipient == null || recipient.Kind != RecipientKinds.Mailbox)
                return null;
            var fields = recipient.Settings.TryGetValue(typeof(JObject), out var kept) ? (JObject)kept : new JObject { ["Id"] = id };
            switch (method)
            {
                case "PUT":
                    fields.Merge(input);
                    recipient.Settings[typeof(JObject)] = fields;
                    if (input["IsEnabled"] != null)
                        recipient.IsActive = (bool)input["IsEnabled"];
                    return fields;
                case "DELETE":
                    _backend.Recipients.Remove(id);
                    return new JValue(true);
                default:
                    return fields;
            }
        }
    }
}
