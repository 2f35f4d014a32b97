// Stand-in for the maker's HDevIoLib serial link library, which cannot be had here: a small working
// replacement with the members the driver calls. It frames text over any Stream: the start byte, the
// payload, ';', a checksum of PostAmbleSize hex digits (the byte sum of the payload), then the end byte
// when it is not 0.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text;
using System.Threading;

namespace HDevIoLib
    {
    public class DevAPI
        {
        #region delegates and events

        public delegate void RxTimeoutFn(object sender);
        public delegate void DeviceErrFn(object sender, CommError err);
        public delegate void FrameTxFn(object sender, string StrData);
        public delegate void FrameTxRawFn(object sender, byte[] RawData);
        public delegate void FrameRxFn(object sender, string StrData);
        public delegate void FrameRxRawFn(object sender, byte[] RawData);

        public enum CommError { Checksum }

        public event RxTimeoutFn OnTimeout;
        public event DeviceErrFn OnDeviceError;
        public event FrameTxFn OnFrameTransmit;
        public event FrameTxRawFn OnFrameTransmitRaw;
        public event FrameRxFn OnFrameArrival;
        public event FrameRxRawFn OnFrameArrivalRaw;

        #endregion

        #region variables

        private Stream m_Stream;
        private BlockingCollection<byte[]> m_Frames; //< frames read, not yet taken

        #endregion

        #region settings

        public int RxTimeout { get; set; } = Timeout.Infinite; //< ms
        public int TxTimeout { get; set; } = Timeout.Infinite; //< ms
        public byte RxFrameStart { get; set; }
        public byte TxFrameStart { get; set; }
        public byte RxFrameEnd { get; set; } //< 0: none, the frame ends with its checksum
        public byte TxFrameEnd { get; set; } //< 0: none
        public int PostAmbleSize { get; set; }

        #endregion

        public DevAPI(Stream stream)
            {
            m_Stream = stream;
            }

        /// <summary>
        /// Frames the payload and writes it.
        /// </summary>
        public void SendFrame(string Data)
            {
            string frame = (char)TxFrameStart + Data + ";" + Checksum(Data);
            if (TxFrameEnd != 0)
                frame += (char)TxFrameEnd;
            byte[] raw = Encoding.ASCII.GetBytes(frame);

            if (m_Stream.CanTimeout)
                m_Stream.WriteTimeout = TxTimeout;
            m_Stream.Write(raw, 0, raw.Length);
            m_Stream.Flush();

            if (OnFrameTransmitRaw != null)
                OnFrameTransmitRaw(this, raw);
            if (OnFrameTransmit != null)
                OnFrameTransmit(this, frame);
            }

        /// <summary>
        /// Waits up to RxTimeout for the next frame and gives its payload; false on a timeout or a damaged frame.
        /// </summary>
        public bool ReceiveFrame(out string Data)
            {
            byte[] raw;
            Data = "";
            if (m_Frames == null) // start reading once the frame settings are made
                {
                m_Frames = new BlockingCollection<byte[]>();
                new Thread(ReadFrames) { IsBackground = true }.Start();
                }
            if (!m_Frames.TryTake(out raw, RxTimeout))
                {
                if (OnTimeout != null)
                    OnTimeout(this);
                return false;
                }

            string frame = Encoding.ASCII.GetString(raw);
            if (OnFrameArrivalRaw != null)
                OnFrameArrivalRaw(this, raw);
            if (OnFrameArrival != null)
                OnFrameArrival(this, frame);

            int pos = frame.LastIndexOf(';');
            if (pos < 1 || frame.Length < pos + 1 + PostAmbleSize || frame.Substring(pos + 1, PostAmbleSize) != Checksum(frame.Substring(1, pos - 1)))
                {
                if (OnDeviceError != null)
                    OnDeviceError(this, CommError.Checksum);
                return false;
                }
            Data = frame.Substring(1, pos - 1);
            return true;
            }

        private string Checksum(string Data)
            {
            int sum = 0;
            foreach (byte b in Encoding.ASCII.GetBytes(Data))
                sum += b;
            return (sum % (1 << (4 * PostAmbleSize))).ToString("X" + PostAmbleSize);
            }

        /// <summary>
        /// Reads the stream until it closes, one frame at a time; bytes outside a frame are passed over.
        /// </summary>
        private void ReadFrames()
            {
            MemoryStream frame = null;
            int end = -1; // with no end byte: the length at which the frame is complete
            try
                {
                int b;
                while ((b = m_Stream.ReadByte()) >= 0)
                    {
                    if (b == RxFrameStart)
                        {
                        frame = new MemoryStream();
                        end = -1;
                        }
                    else if (frame == null)
                        continue;

                    frame.WriteByte((byte)b);
                    if (RxFrameEnd == 0 && b == ';' && end < 0)
                        end = (int)frame.Length + PostAmbleSize;

                    if (RxFrameEnd != 0 ? b == RxFrameEnd : frame.Length == end)
                        {
                        m_Frames.Add(frame.ToArray());
                        frame = null;
                        }
                    }
                }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            finally
                {
                m_Frames.CompleteAdding();
                }
            }
        }
    }
