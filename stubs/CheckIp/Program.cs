// Stand-in for the check-IP web service (checkip.dyndns.org), which cannot be reached here.
// Listens on 127.0.0.1:8245 and answers every GET with the service's page, holding the
// caller's address as this listener sees it.
using System.Net;
using System.Text;

var listener = new HttpListener();
listener.Prefixes.Add("http://127.0.0.1:8245/");
listener.Start();
while (true)
{
    var context = listener.GetContext();
    var page = "<html><head><title>Current IP Check</title></head><body>Current IP Address: "
        + context.Request.RemoteEndPoint.Address + "</body></html>";
    var bytes = Encoding.ASCII.GetBytes(page);
    context.Response.ContentType = "text/html";
    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
    context.Response.Close();
}
