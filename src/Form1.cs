using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace updateMyIP
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private void cmdGetAddress_Click(object sender, EventArgs e)
        {
            lblAddress.Text = GetPublicIP();
            // "Error" is the failure value from GetPublicIP; the page is rebuilt only after a
            // good lookup, so a failed one leaves the last good page in place.
            if(lblAddress.Text != "Error")
            {
                lblGetUpdateTime.Text = "- Updated " + DateTime.Now;
                buildFile();
            }
            
        }

        public void buildFile()
        {
            string fileString = "<html>";
            fileString += "\t<head><title>My Server</title></head>\n";
            fileString += "\t<body>\n";
            fileString += "\n";
            fileString += "\t\t<a href=\"http://" + lblAddress.Text + "/owncloud" + "\">My Server</a>\n";
            fileString += "\t</body>\n";
            fileString += "</html>\n";

            // Relative path, so the file lands in the working directory, where the upload reads it
            // back by the same name.
            File.WriteAllText("myIP.html", fileString);

        }
        public static string GetPublicIP()
        {
            string response;
            try
            {
                var address = Properties.Settings.Default.checkIpAddress;
                var request = WebRequest.Create(address);
                var webResponse = request.GetResponse();
                var sr = new StreamReader(webResponse.GetResponseStream());
                var page = sr.ReadToEnd().Trim();
                
                var pageParts = page.Split(':');

               // Then a bit deeper

                var afterLabel = pageParts[1].Substring(1);

              // and a bit deeper

                var addressParts = afterLabel.Split('<');

                // This is the IP address

                response = addressParts[0];
            }
            catch
            {
                response = "Error";
            }

            return response;
        }
        
       
        // Uploading a file to the FTP server, using the file on disk referred to by the 
       // filename parameter and placing it under the path on the FTP server referred to by 
      // ftpServer.
     // url = <FTP server path>/<file name>
      private static void Upload(string ftpServer, string userName, string password, string filename)
        {
            using (WebClient client = new WebClient())
            {
                client.Credentials = new NetworkCredential(userName, password);
                client.UploadFile(ftpServer + "/" + new FileInfo(filename).Name, "STOR", filename);
            }
            
        }

        private void cmdSendIP_Click(object sender, EventArgs e)
        {
            Upload(Properties.Settings.Default.ftpServer, "FTP_USER", "FTP_PASSWORD", "myIP.html");
            lblLastSent.Text = "Last updated to FTP: " + DateTime.Now;

        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stopped while the lookup and upload run, so no tick is handled mid-update; restarted
            // at the end.
            timer1.Enabled = false;
            // The 30-second interval gives two ticks per minute, so on every fifth minute the
            // update runs twice.
            if (DateTime.Now.Minute % 5 == 0)
            {
                // Update every few minutes
                try
                {
                    // Both handlers ignore sender and args, so nulls are accepted.
                    cmdGetAddress_Click(null, null);
                    cmdSendIP_Click(null, null);
                }
                catch
                {
                    // Reached only when the upload throws; lookup failures are already turned into
                    // "Error".
                    lblLastSent.Text = "Error";
                    lblGetUpdateTime.Text = "Error";
                }

            }

            timer1.Enabled = true;
        }
    }
}
