using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;

namespace WoL_Manager
{
    /// <summary>
    /// The body of a thread which pings one host every waitTime seconds and passes each result
    /// on to the host, until stopThread is called
    /// </summary>
    public class PingThread
    {
        private IPAddress ip;
        private int waitTime;
        private int timeOut;
        private Host host;
        // Set by stopThread, ends the wait between two pings at once
        private ManualResetEvent stopEvent = new ManualResetEvent(false);

        /// <summary>
        /// Creates the thread body
        /// </summary>
        /// <param name="ip">the address to ping</param>
        /// <param name="waitTime">seconds to wait between two pings</param>
        /// <param name="timeOut">milliseconds to wait for an answer</param>
        /// <param name="host">the host which gets the results</param>
        public PingThread(IPAddress ip, int waitTime, int timeOut, Host host)
        {
            this.ip = ip;
            this.waitTime = waitTime;
            this.timeOut = timeOut;
            this.host = host;
        }

        /// <summary>
        /// Pings the address until the thread is stopped; no answer or a ping error counts as offline
        /// </summary>
        public void threadFunction()
        {
            Ping ping = new Ping();
            do
            {
                bool answered;
                try
                {
                    answered = ping.Send(ip, timeOut).Status == IPStatus.Success;
                }
                catch (Exception)
                {
                    answered = false;
                }
                if (!stopEvent.WaitOne(0))
                    host.pingResult(answered);
            } while (!stopEvent.WaitOne(waitTime * 1000));
        }

        /// <summary>
        /// Lets threadFunction end after the ping that is running, without waiting out the wait time
        /// </summary>
        public void stopThread()
        {
            stopEvent.Set();
        }
    }
}
