using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.SMEV;

namespace GISGMP.Tests
{
    /// <summary>A new database and the GIS GMP stand-in started on a free loopback port.</summary>
    public class GisGmp : Database
    {
        private readonly Process _service;
        private readonly string _dataFile = Path.GetTempFileName();

        public GisGmp()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            SMEVAgent.ServiceUrl = "http://127.0.0.1:" + port + "/";
            File.Delete(_dataFile);
            _service = Start("--url " + SMEVAgent.ServiceUrl + " --data " + _dataFile);
            _service.StandardOutput.ReadLine();
        }

        /// <summary>Runs the stand-in's command line, as a bank paying a charge does.</summary>
        public string Pay(string arguments)
        {
            using (var process = Start("pay --url " + SMEVAgent.ServiceUrl + " " + arguments))
            {
                var paymentId = process.StandardOutput.ReadToEnd().Trim();
                process.WaitForExit();
                return paymentId;
            }
        }

        /// <summary>What the stand-in holds: the answer to an export request with one filter.</summary>
        public string Held(string kind, string filter, string value)
        {
            var client = new WebClient { Encoding = Encoding.UTF8 };
            return client.UploadString(SMEVAgent.ServiceUrl, "<Request Kind=\"" + kind + "\" " + filter + "=\"" + value + "\"/>");
        }

        /// <summary>Inserts rows with SQL, as the modules that own those tables do.</summary>
        public void Sql(string sql, object param = null)
        {
            using (var unitOfWork = new UnitOfWork())
            {
                unitOfWork.Execute(sql, param);
                unitOfWork.SaveChanges();
            }
        }

        public object Scalar(string sql, object param = null)
        {
            using (var unitOfWork = new UnitOfWork())
            {
                return unitOfWork.Scalar(sql, param);
            }
        }

        /// <summary>Acts as the signed-in user with the region data the SQL given sets, which is restored after.</summary>
        public void WithRegion(string set, string restore, Action action)
        {
            Sql(set);
            IS.DaldeNia.Platform.DAL.Common.Current.Fill(1);
            try
            {
                action();
            }
            finally
            {
                Sql(restore);
                IS.DaldeNia.Platform.DAL.Common.Current.Fill(1);
            }
        }

        private static Process Start(string arguments)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GisGmpService.exe");
            return Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
        }

        public override void Dispose()
        {
            _service.Kill();
            _service.Dispose();
            File.Delete(_dataFile);
            base.Dispose();
        }
    }
}
