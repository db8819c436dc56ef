using System;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace updateMyIP.Tests
{
    public class Form1Tests
    {
        [Fact]
        public void StartOpensForm1()
        {
            string title = null;
            EventHandler close = (s, e) => { title = Application.OpenForms[0].Text; Application.OpenForms[0].Close(); };
            Application.Idle += close;
            try { typeof(Form1).Assembly.EntryPoint.Invoke(null, null); }
            finally { Application.Idle -= close; }
            Assert.Equal("Get External IP Address:", title);
        }
    }
}
