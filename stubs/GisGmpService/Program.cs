// Stand-in for GIS GMP as reached through SMEV3: the console entry point. "serve" (the default)
// answers the program's XML requests over HTTP; "pay" plays a bank and imports one payment.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace GisGmpService
{
    /// <summary>
    /// Runs either as a server or as a one-shot client, chosen by the first argument. With "serve"
    /// it loads a Store from the data file and loops forever on an HttpListener, passing each
    /// request body, parsed as XML, to Store.Handle and writing back the answer; a body that fails
    /// to parse gets an Error answer instead. With "pay" it posts an ImportPayment request built
    /// from the options and prints the PaymentId it gets back. Messages are bare XML answered in
    /// the same HTTP exchange, unlike SMEV3, which carries signed SOAP messages and hands back
    /// answers on a later poll.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string command;
            Dictionary<string, string> options = ParseArgs(args, out command);
            string url = Option(options, "url", ConfigurationManager.AppSettings["Url"] ?? "http://127.0.0.1:8765/");
            if (!url.EndsWith("/"))
            {
                url += "/";
            }
            if (options != null && command == "serve")
            {
                string dataFile = Option(options, "data", ConfigurationManager.AppSettings["DataFile"] ?? "gisgmp-service.xml");
                return Serve(url, Path.GetFullPath(dataFile));
            }
            if (options != null && command == "pay")
            {
                return Pay(url, options);
            }
            Console.Error.WriteLine("Usage: GisGmpService.exe [serve] [--url URL] [--data PATH]");
            Console.Error.WriteLine("       GisGmpService.exe pay --url URL --uin UIN --amount KOPECKS [--payer ID] [--inn INN]"
                + " [--date yyyy-MM-ddTHH:mm:ss] [--purpose TEXT] [--payer-name NAME] [--uip ID]");
            return 2;
        }

        // First word is the command, the rest are "--name value" pairs; null when malformed.
        private static Dictionary<string, string> ParseArgs(string[] args, out string command)
        {
            command = "serve";
            var options = new Dictionary<string, string>();
            int i = 0;
            if (args.Length > 0 && !args[0].StartsWith("--"))
            {
                command = args[0];
                i = 1;
            }
            for (; i < args.Length; i += 2)
            {
                if (!args[i].StartsWith("--") || i + 1 >= args.Length)
                {
                    return null;
                }
                options[args[i].Substring(2)] = args[i + 1];
            }
            return options;
        }

        private static string Option(Dictionary<string, string> options, string name, string byDefault)
        {
            string value;
            return options != null && options.TryGetValue(name, out value) ? value : byDefault;
        }

        private static int Serve(string url, string dataFile)
        {
            var store = new Store(dataFile);
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            Console.WriteLine("GIS GMP stand-in listening on " + url);
            Console.Out.Flush();
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                XElement answer;
                try
                {
                    string body;
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        body = reader.ReadToEnd();
                    }
                    answer = store.Handle(XElement.Parse(body));
                }
                catch (Exception ex)
                {
                    answer = Store.Error("Неверный запрос: " + ex.Message);
                }
                // Errors are told in the body; HTTP status is always 200.
                byte[] bytes = new UTF8Encoding(false).GetBytes(new XDeclaration("1.0", "utf-8", null) + answer.ToString());
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        // Plays a bank: sends ImportPayment and prints the PaymentId it was given.
        private static int Pay(string url, Dictionary<string, string> options)
        {
            if (!options.ContainsKey("uin") || !options.ContainsKey("amount"))
            {
                Console.Error.WriteLine("pay needs --uin and --amount");
                return 2;
            }
            var payment = new XElement("Payment",
                new XAttribute("SupplierBillID", options["uin"]),
                new XAttribute("Amount", options["amount"]),
                new XAttribute("PaymentDate", Option(options, "date", DateTime.Now.ToString(Store.DateFormat, CultureInfo.InvariantCulture))),
                new XAttribute("PayerIdentifier", Option(options, "payer", "")));
            string[,] optional = { { "uip", "PaymentId" }, { "payer-name", "PayerName" }, { "inn", "PayeeINN" }, { "purpose", "Purpose" } };
            for (int i = 0; i < optional.GetLength(0); i++)
            {
                if (options.ContainsKey(optional[i, 0]))
                {
                    payment.SetAttributeValue(optional[i, 1], options[optional[i, 0]]);
                }
            }
            var request = new XElement("Request", new XAttribute("Kind", "ImportPayment"), payment);
            XElement answer;
            try
            {
                using (var client = new WebClient())
                {
                    client.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                    byte[] reply = client.UploadData(url, "POST", new UTF8Encoding(false).GetBytes(request.ToString()));
                    answer = XElement.Parse(Encoding.UTF8.GetString(reply));
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
            if ((string)answer.Attribute("Status") != "OK")
            {
                Console.Error.WriteLine((string)answer.Attribute("Message"));
                return 1;
            }
            Console.WriteLine((string)answer.Attribute("PaymentId"));
            return 0;
        }
    }
}
