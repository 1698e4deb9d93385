using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DRADAVAN
{
    /// <summary>
    /// Handles one received message; the return value is not read.
    /// </summary>
    public delegate int ReceiveRoutine(string theMessage);

    /// <summary>
    /// Receives UDP datagrams on IPADDR:Port on a background thread and hands each one's text to
    /// ReceiveRoutine, through the SynchronizationContext that was current when Start ran (the
    /// form's), so the routine may change form controls.
    /// </summary>
    public class UDP_RCVR
    {
        //---------------
        // Class Members
        //---------------
        private UdpClient m_UdpClient = null;
        private Thread m_Thread = null;
        private SynchronizationContext m_Context = null;

        public string IPADDR { get; set; }
        public int Port { get; set; }
        public ReceiveRoutine ReceiveRoutine { get; set; }

        //---------------
        // Class Methods
        //---------------
        public void Start()
        {
            m_Context = SynchronizationContext.Current;
            m_UdpClient = new UdpClient(new IPEndPoint(IPAddress.Parse(IPADDR), Port));
            m_Thread = new Thread(ReceiveLoop);
            m_Thread.IsBackground = true;
            m_Thread.Start(m_UdpClient);
        }

        public void Stop()
        {
            if (m_UdpClient != null) m_UdpClient.Close();
            if (m_Thread != null) m_Thread.Join(1000);
            m_UdpClient = null;
            m_Thread = null;
        }

        private void ReceiveLoop(object theClient)
        {
            UdpClient theUdpClient = (UdpClient)theClient;
            IPEndPoint theSender = new IPEndPoint(IPAddress.Any, 0);
            while (true)
            {
                string theMessage;
                try
                {
                    theMessage = Encoding.UTF8.GetString(theUdpClient.Receive(ref theSender));
                }
                catch (SocketException)
                {
                    return;   // closed by Stop
                }
                catch (System.ObjectDisposedException)
                {
                    return;
                }

                ReceiveRoutine theRoutine = ReceiveRoutine;
                if (theRoutine == null) continue;
                if (m_Context != null) m_Context.Post(delegate { theRoutine(theMessage); }, null);
                else theRoutine(theMessage);
            }
        }
    }
}
