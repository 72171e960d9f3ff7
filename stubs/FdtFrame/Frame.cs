// Stand-in for the FDT frame application (its Jigfdt.Fdt100 container and DTM event sink): takes
// the messages a DTM and its GUI send to the frame.
using System;
using System.Collections.Generic;

namespace FdtFrame
{
    /// <summary>
    /// The frame as the DTM core and its GUI see it.
    /// </summary>
    public class Frame : Jigfdt.Fdt100.IFdtContainer, Jigfdt.Fdt100.IDtmEvents
    {
        #region Fields

        /// <summary>How many messages Messages keeps.</summary>
        public const int MaxMessages = 100;

        private readonly List<string> messages = new List<string>();

        #endregion

        #region Properties and events

        /// <summary>
        /// The last messages received, oldest first, each as "tag: message".
        /// </summary>
        public List<string> Messages
        {
            get { return messages; }
        }

        /// <summary>
        /// Raised with "tag: message" for every message received.
        /// </summary>
        public event Action<string> MessageReceived;

        #endregion

        #region IDtmEvents Members

        public bool OnErrorMessage(string systemTag, string errorMessage)
        {
            Console.WriteLine("OnErrorMessage " + systemTag + ": " + errorMessage);
            string entry = systemTag + ": " + errorMessage;
            messages.Add(entry);
            if (messages.Count > MaxMessages)
                messages.RemoveAt(0);
            Action<string> handler = MessageReceived;
            if (handler != null)
                handler(entry);
            return true;
        }

        #endregion
    }
}
