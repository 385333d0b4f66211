// Stand-in for the exchange's site (www.gpw.pl and m.gpw.pl), which can't be reached here: a small
// HTTP server on 127.0.0.1 that the program reaches as its proxy (http_proxy). It builds every
// answer from a data file that it reads again for each request, and answers the four requests that
// PocketGPW makes: the indices table, a company's quotations, the company lists and a chart.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GpwServer
{
    public class GpwServer
    {
        private class Quote
        {
            public string Kind, Isin, Name, Time;
            public string[] Indices;
            public decimal Reference, Open, Low, High, Last, Volume, Turnover;

            public decimal Change { get { return Last - Reference; } }
            public decimal ChangePercent { get { return Math.Round(Change * 100 / Reference, 2); } }
        }

        private readonly string _dataFile;
        private TcpListener _listener;

        public GpwServer(string dataFile)
        {
            _dataFile = dataFile;
        }

        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        public static void Main(string[] args)
        {
            GpwServer server = new GpwServer(args[1]);
            server.Start(int.Parse(args[0]));
            Console.WriteLine("GPW stand-in site on 127.0.0.1:{0}, data from {1}", server.Port, args[1]);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Listens on 127.0.0.1 at that port (0 takes a free one) and answers on a thread of its own.
        /// </summary>
        public void Start(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Stop();
        }

        private void Listen()
        {
            try
            {
                while (true)
                {
                    TcpClient client = _listener.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem(delegate { Answer(client); });
                }
            }
            catch (SocketException)
            {
                // stopped
            }
        }

        private void Answer(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                string[] requestLine = (reader.ReadLine() ?? string.Empty).Split(' ');
                string host = null;
                for (string line = reader.ReadLine(); !string.IsNullOrEmpty(line); line = reader.ReadLine())
                {
                    if (line.StartsWith("Host:", StringComparison.OrdinalIgnoreCase))
                        host = line.Substring(5).Trim();
                }
                if (requestLine.Length < 2)
                    return;
                // A proxy is asked for the whole address; a plain request names the host apart.
                Uri uri = new Uri(requestLine[1].StartsWith("http://") ? requestLine[1] : "http://" + host + requestLine[1]);

                string contentType = "text/html; charset=utf-8";
                byte[] body = Route(uri, ref contentType);
                string head = body == null
                    ? "HTTP/1.0 404 Not Found\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"
                    : string.Format("HTTP/1.0 200 OK\r\nContent-Type: {0}\r\nContent-Length: {1}\r\nConnection: close\r\n\r\n", contentType, body.Length);
                byte[] headBytes = Encoding.ASCII.GetBytes(head);
                stream.Write(headBytes, 0, headBytes.Length);
                if (body != null)
                    stream.Write(body, 0, body.Length);
            }
        }

        private byte[] Route(Uri uri, ref string contentType)
        {
            Dictionary<string, string> query = uri.Query.TrimStart('?').Split('&').Where(p => p.Contains("="))
                .ToDictionary(p => p.Substring(0, p.IndexOf('=')), p => Uri.UnescapeDataString(p.Substring(p.IndexOf('=') + 1)));
            List<Quote> quotes = Read();
            string action;
            query.TryGetValue("action", out action);

            if (uri.Host == "m.gpw.pl" && uri.AbsolutePath.StartsWith("/html/cache/mcharts/") && uri.AbsolutePath.EndsWith(".png"))
            {
                Quote quote = quotes.FirstOrDefault(q => q.Isin == Path.GetFileNameWithoutExtension(uri.AbsolutePath));
                contentType = "image/png";
                return quote == null ? null : Chart(quote);
            }
            if (uri.Host != "www.gpw.pl" || uri.AbsolutePath != "/ajaxindex.php")
                return null;

            string html;
            if (action == "GPWIndexes")
                html = Indices(quotes);
            else if (action == "GPWListaSp" && query.ContainsKey("gls_isin"))
                html = Quotations(quotes.FirstOrDefault(q => q.Kind == "S" && q.Isin == query["gls_isin"]));
            else if (action == "GPWCompanySearch" && query.ContainsKey("letter"))
                html = Companies(quotes.Where(q => q.Name.StartsWith(query["letter"], StringComparison.OrdinalIgnoreCase)
                    || (query["letter"] == "1" && char.IsDigit(q.Name[0]))));
            else if (action == "GPWCompanySearch" && query.ContainsKey("index"))
                html = Companies(quotes.Where(q => q.Indices.Contains(query["index"])));
            else
                html = null;
            return html == null ? null : Encoding.UTF8.GetBytes("<response><![CDATA[" + html + "]]></response>");
        }

        private List<Quote> Read()
        {
            List<Quote> quotes = new List<Quote>();
            foreach (string line in File.ReadAllLines(_dataFile))
            {
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                    continue;
                string[] f = line.Split(';');
                quotes.Add(new Quote
                {
                    Kind = f[0], Isin = f[1], Name = f[2],
                    Indices = f[3].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries),
                    Reference = Number(f[4]), Open = Number(f[5]), Low = Number(f[6]), High = Number(f[7]),
                    Last = Number(f[8]), Volume = Number(f[9]), Turnover = Number(f[10]), Time = f[11]
                });
            }
            return quotes;
        }

        private static decimal Number(string text)
        {
            return decimal.Parse(text, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The indices table: after the index's link, members, time, date, open, low, high, last,
        /// change in percent, reference and turnover, with comma decimals.
        /// </summary>
        private static string Indices(List<Quote> quotes)
        {
            NumberFormatInfo comma = new NumberFormatInfo { NumberDecimalSeparator = ",", NumberGroupSeparator = "&nbsp;" };
            StringBuilder html = new StringBuilder("<table>\n<tr><th>Indeks</th><th>Spółek</th><th>Czas</th><th>Data</th><th>Otwarcie</th><th>Min.</th><th>Max.</th><th>Wartość</th><th>Zmiana %</th><th>Odniesienie</th><th>Obrót</th></tr>\n");
            foreach (Quote index in quotes.Where(q => q.Kind == "I"))
            {
                html.AppendFormat("<tr><td><a href=\"/indeks?isin={0}\">{1}</a></td><td>{2}</td><td>{3}</td><td>{4}</td>", index.Isin, index.Name,
                    quotes.Count(q => q.Indices.Contains(index.Name)), index.Time, DateTime.Today.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                foreach (decimal value in new[] { index.Open, index.Low, index.High, index.Last, index.ChangePercent, index.Reference, index.Turnover })
                    html.Append("<td>").Append(value.ToString("N2", comma)).Append("</td>");
                html.Append("</tr>\n");
            }
            return html.Append("</table>").ToString();
        }

        /// <summary>
        /// A company's quotations: last, change (percent%), reference, open, low, high, volume and
        /// turnover, with dot decimals; none for an unknown company.
        /// </summary>
        private static string Quotations(Quote quote)
        {
            if (quote == null)
                return null;
            string[] cells =
            {
                Dot(quote.Last),
                string.Format(CultureInfo.InvariantCulture, "{0:+0.00;-0.00;0.00} ({1:+0.00;-0.00;0.00}%)", quote.Change, quote.ChangePercent),
                Dot(quote.Reference), Dot(quote.Open), Dot(quote.Low), Dot(quote.High),
                quote.Volume.ToString("0", CultureInfo.InvariantCulture), Dot(quote.Turnover)
            };
            return "<table>\n<tr><th>Kurs ostatni</th><th>Zmiana</th><th>Odniesienie</th><th>Otwarcie</th><th>Min.</th><th>Max.</th><th>Wolumen</th><th>Obrót</th></tr>\n<tr>\n"
                + string.Concat(cells.Select((c, i) => (i == 1 ? "<td class=\"change\">" : "<td>") + c + "</td>\n")) + "</tr>\n</table>";
        }

        private static string Dot(decimal value)
        {
            return value.ToString("0.00", CultureInfo.InvariantCulture);
        }

        private static string Companies(IEnumerable<Quote> companies)
        {
            StringBuilder html = new StringBuilder("<table>\n");
            foreach (Quote company in companies.Where(q => q.Kind == "S"))
                html.AppendFormat("<tr><td><a href=\"/karta_spolki/{0}\">{1}</a></td></tr>\n", company.Isin, company.Name);
            return html.Append("</table>").ToString();
        }

        /// <summary>
        /// A 220 x 125 chart of the session: reference, open, low, high and last, joined by a line.
        /// </summary>
        private static byte[] Chart(Quote quote)
        {
            decimal[] values = { quote.Reference, quote.Open, quote.Low, quote.High, quote.Last };
            decimal min = values.Min(), range = Math.Max(values.Max() - min, 0.01m);
            PointF[] points = values.Select((v, i) => new PointF(10 + i * 50, (float)(115 - (v - min) * 100 / range))).ToArray();
            using (Bitmap bitmap = new Bitmap(220, 125))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (MemoryStream png = new MemoryStream())
            {
                g.Clear(Color.White);
                g.DrawRectangle(Pens.Gray, 0, 0, 219, 124);
                g.DrawLines(new Pen(quote.Change < 0 ? Color.Red : Color.Green, 2), points);
                bitmap.Save(png, ImageFormat.Png);
                return png.ToArray();
            }
        }
    }
}
