using System.Globalization;
using System.Text;
using HDevIoLib;

namespace Torvomex.ACB3A262
    {
    /// <summary>
    /// Base of the ACB3 board drivers: the link events, and the request and reply exchanged with the board.
    /// A request is the command number, then a comma and its arguments when it has any.
    /// </summary>
    public abstract class ACB3
        {
        #region delegates

        public delegate void ComErrorFn(object sender, DevAPI.CommError err);
        public delegate void ComTimeoutFn(object sender);
        public delegate void ComReceiveFn(object sender, string StrData);
        public delegate void ComReceiveFnRaw(object sender, byte[] RawData);
        public delegate void ComSendFn(object sender, string StrData);
        public delegate void ComSendFnRaw(object sender, byte[] RawData);

        #endregion

        #region events

        public abstract event ComErrorFn OnComError;
        public abstract event ComTimeoutFn OnComTimeout;
        public abstract event ComReceiveFn OnFrameReceive;
        public abstract event ComReceiveFnRaw OnFrameReceiveRaw;
        public abstract event ComSendFn OnFrameSend;
        public abstract event ComSendFnRaw OnFrameSendRaw;

        #endregion

        #region variables

        protected DevAPI m_IOport; //< the link to the board
        protected int m_RetryLimit = 3; //< tries of one request before it fails
        protected byte[] m_CommentBlock; //< description of the request being sent
        protected CultureInfo m_Culture = CultureInfo.InvariantCulture; //< the board writes numbers with '.'

        #endregion

        #region talking to the device

        /// <summary>
        /// Sends a request and waits for its reply; a timeout or a damaged reply is tried again, up to m_RetryLimit tries.
        /// </summary>
        protected bool TalkToDevice(int Cmd, string Desc, string Args, out string Reply)
            {
            // The request is built with the invariant culture. Command 104 with arguments "5,2,"
            // goes out as "104,5,2,"; an empty or null Args sends the command number alone.
            string request = Cmd.ToString(m_Culture);
            if (!string.IsNullOrEmpty(Args))
                request += "," + Args;

            // This is stored before the first send so the transmit events can splice the
            // description into the frame. It stays set after the call returns.
            m_CommentBlock = Encoding.ASCII.GetBytes(Desc);
            // The same request is sent again after every failed ReceiveFrame. With m_RetryLimit at
            // 0 or below nothing is sent and the call fails.
            for (int i = 0; i < m_RetryLimit; i++)
                {
                m_IOport.SendFrame(request);
                if (m_IOport.ReceiveFrame(out Reply))
                    return true;
                }
            Reply = "";
            return false;
            }
        /// <summary>
        /// A write: succeeds when the board answers OK.
        /// </summary>
        protected bool TalkToDevice(int Cmd, string Desc, string Args)
            {
            string reply;
            // Any reply other than exactly "OK", including one padded with spaces, counts as a
            // failed write.
            return TalkToDevice(Cmd, Desc, Args, out reply) && reply == "OK";
            }
        /// <summary>
        /// A read of one number.
        /// </summary>
        protected bool TalkToDevice(int Cmd, string Desc, out double Value)
            {
            string reply;
            Value = 0;
            // Value stays 0 when the link fails or the reply is not an invariant-culture number:
            // "12.5" gives 12.5, while "12,5" fails.
            return TalkToDevice(Cmd, Desc, "", out reply) && double.TryParse(reply, NumberStyles.Float, m_Culture, out Value);
            }
        /// <summary>
        /// A read of one whole number.
        /// </summary>
        protected bool TalkToDevice(int Cmd, string Desc, out uint Value)
            {
            string reply;
            Value = 0;
            // Integer style allows no decimal point, so "3.0" fails, and so does "-1".
            return TalkToDevice(Cmd, Desc, "", out reply) && uint.TryParse(reply, NumberStyles.Integer, m_Culture, out Value);
            }

        #endregion
        }
    }
