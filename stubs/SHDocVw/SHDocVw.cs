// Stand-in for Internet Explorer's automation interface (SHDocVw.InternetExplorer), which can't be
// had here. Under Mono, creating the COM object by its CLSID aborts the process, so XML.TestMSIE
// cannot run; this only lets it compile. Navigate2 prints where it was asked to go.
using System;

namespace SHDocVw
{
    public class InternetExplorer
    {
        public bool Visible { get; set; }

        public void Navigate2(ref object theURL, ref object theFlags, ref object theTargetFrameName, ref object thePostData, ref object theHeaders)
        {
            Console.WriteLine("InternetExplorer stand-in: Navigate2 {0}", theURL);
        }

        public void Quit()
        {
        }
    }
}
