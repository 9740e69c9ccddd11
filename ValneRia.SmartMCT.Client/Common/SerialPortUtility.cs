/*
 * Wraps one shared SerialPort behind static methods. Initialize creates the port at 9600 baud and
 * 8 data bits and stores the callbacks; Open sets the name through SetNewPort and opens it.
 * Assigning SetSendBytes attaches DataReceived and writes the bytes, and DataReceived reads until
 * the hex text ends in BB and then queues the receive callback. ClosePort clears _sp, waits for a
 * read in progress and closes the old port outside the lock. _portLock guards _sp and is
 * reentrant, so Open, SetNewPort and Initialize can nest; reads take ObjectLocker.
 */
using ValneRia.SmartMCT.Client.Constants;
using System;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Threading;
using static ValneRia.SmartMCT.Client.Common.LogFacade;
using ValneRia.SmartMCT.Client.View;

namespace ValneRia.SmartMCT.Client.Common
{
    /// <summary>
    /// 串口工具
    /// </summary>
    public static class SerialPortUtility
    {
        private static bool isReceiving = false;
        private static readonly object _portLock = new object();
        public static object ObjectLocker = new object();

        private static byte[] _outPut;
        private static SerialPort _sp = null;
        private static Action<string> _receiveDataAction;
        private static Action<string> _errorEvent;
        /// <summary>
        /// Starts set, so ClosePort does not wait when no read has run. DataReceived resets it
        /// while reading and sets it again in its finally block.
        /// </summary>
        private static readonly ManualResetEventSlim _dataReceiveCompleted = new ManualResetEventSlim(initialState: true);

        /// <summary>
        /// 接收一帧的最长时间：超时未收到帧尾 BB 则结束本次读取。
        /// </summary>
        private static readonly TimeSpan ReceiveTimeout = TimeSpan.FromSeconds(1);

        public static bool IsInitialized
        {
            get { return _sp != null; }
        }

        /// <summary>
        /// A first call creates the port with the default name, parity and stop bits. Later calls
        /// only replace the two callbacks.
        /// </summary>
        public static void Initialize(Action<string> receiveAction, Action<string> errorEvent)
        {
            lock (_portLock)
            {
                if (_sp == null)
                {
                    _sp = new SerialPort();
                    _sp.BaudRate = 9600;
                    _sp.ReadBufferSize = 4096;
                    _sp.WriteBufferSize = 2048;
                    _sp.DataBits = 8;
                    _receiveDataAction = receiveAction;
                    _errorEvent = errorEvent;
                    // Removing before adding keeps a single subscription to the error event.
                    _sp.ErrorReceived -= _sp_ErrorReceived;
                    _sp.ErrorReceived += _sp_ErrorReceived;
                    return;
                }
                _receiveDataAction = receiveAction;
                _errorEvent = errorEvent;
            }
        }

        public static bool IsOpen
        {
            get
            {
                // Copied to a local because ClosePort may set _sp to null on another thread
                // between the check and the call.
                var port = _sp;
                if (port != null)
                {
                    return port.IsOpen;
                }
                return false;
            }
        }
        /// <summary>
        /// 停止接收数据流
        /// </summary>
        public static void DataReceiveStop()
        {
            lock (_portLock)
            {
                if (_sp == null) return;
                _sp.DataReceived -= DataReceived;
            }

        }

        //设置发送命令
        public static byte[] SetSendBytes
        {
            get { return _outPut; }
            set
            {

                // The receive handler is attached before the write, so the reply cannot arrive
                // with no handler in place. Null or empty arrays are only stored, and the getter
                // returns the last value assigned.
                if (value != null && value.Length > 0)
                {
                    DataReceiveStart();
                    Send(value);

                }
                _outPut = value;
            }
        }

        /// <summary>
        ///获取所有端口号
        /// </summary> 
        public static string[] GetPortNames()
        {
            return SerialPort.GetPortNames();
        }

        /// <summary>
        /// 开始接收数据流
        /// </summary>
        public static void DataReceiveStart()
        {
            lock (_portLock)
            {
                if (_sp == null) return;

                // Removing and then adding keeps exactly one handler, however often a send
                // restarts receiving.
                _sp.DataReceived -= DataReceived;
                _sp.DataReceived += DataReceived;
            }
        }

        /// <summary>
        /// 设置新的串口
        /// </summary>
        /// <param name="newPortName"></param>
        private static void SetNewPort(string newPortName)
        {
            lock (_portLock)
            {
                if (_sp == null)
                {
                    Initialize(_receiveDataAction, _errorEvent);
                }

                if (_sp == null) return; // 仍然为空则无法继续

                // An unchanged name returns early, so an already open port stays open.
                if (_sp.PortName == newPortName)
                {
                    return;
                }

                if (_sp.IsOpen)
                {
                    // ClosePort clears _sp for an open port, so Initialize creates a fresh port
                    // with the stored callbacks. The new name is set on that port, which stays
                    // closed until the caller opens it.
                    ClosePort();
                    if (_sp == null)
                    {
                        Initialize(_receiveDataAction, _errorEvent);
                    }
                }

                if (_sp == null) return;
                _sp.PortName = newPortName;
            }
        }

        /// <summary>
        /// 关闭端口 占外部COM不不可用问题
        /// </summary>
        public static void ClosePort()
        {
            SerialPort spToClose = null;
            lock (_portLock)
            {
                if (_sp != null)
                {
                    // An open port is only detached and emptied under the lock, and closing waits
                    // until the lock is released and the read wait is over. If detaching or
                    // discarding throws, _sp keeps the port and nothing is closed here.
                    if (_sp.IsOpen == true)
                    {
                        try
                        {
                            _sp.DataReceived -= DataReceived;
                            _sp.DiscardInBuffer();
                            _sp.DiscardOutBuffer();
                            spToClose = _sp;
                            _sp = null;
                        }
                        catch (Exception exRemove)
                        {
                            LogFacade.Debug("ClosePort 异常(移除handler): " + exRemove.Message);
                        }
                    }
                    else
                    {
                        // A port that is not open is disposed at once, and any error is ignored.
                        try { _sp.Dispose(); } catch { }
                        _sp = null;
                    }
                }
            }

            try
            {
                // Waits up to one second for DataReceived to finish. After that, closing goes
                // ahead whether or not the read has ended.
                _dataReceiveCompleted.Wait(1000);
            }
            catch { }
            if (spToClose != null)
            {
                try
                {
                    try
                    {
                        spToClose.Close();
                    }
                    catch (Exception exClose)
                    {
                        LogFacade.Debug("spToClose.Close 异常: " + exClose.Message);
                    }
                    try
                    {
                        spToClose.Dispose();
                    }
                    catch (Exception exDisp)
                    {
                        LogFacade.Debug("spToClose.Dispose 异常: " + exDisp.Message);
                    }

                    LogFacade.Debug("关闭 " + spToClose.PortName + " 端口成功（外部释放）。", true);
                }
                catch (Exception ex)
                {
                    LogFacade.Debug("关闭 Port 实例时异常: " + ex.Message);
                }
            }
            LogFacade.Debug("关闭 串口 处理完成。", true);

        }

        /// <summary>
        /// 打开当前端口
        /// </summary>
        public static void Open()
        {
            lock (_portLock)
            {
                if (_sp == null)
                {
                    Initialize(_receiveDataAction, _errorEvent);
                }
                // Reuses the name already set on the port.
                if (_sp == null || _sp.IsOpen) return;
                Open(_sp.PortName);
            }
        }

        /// <summary>
        /// 打开指定端口
        /// </summary>
        /// <param name="portName"></param>
        public static void Open(string portName)
        {
            lock (_portLock)
            {
                if (_sp == null)
                {
                    Initialize(_receiveDataAction, _errorEvent);
                }

                if (_sp == null) return;

                SetNewPort(portName);

                if (_sp == null) return;

                if (_sp.IsOpen) return;

                // Exceptions from SerialPort.Open, such as for a port already in use, are not
                // caught here and reach the caller.
                _sp.Open();
            }
        }

        /// <summary>
        /// 发送
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        private static string Send(byte[] bytes)
        {
            // Logged before the lock is taken, so the request appears even when the port is
            // missing or closed.
            string hexCommand = StringUtil.ToHexString(bytes);
            LogFacade.Debug($"请求：{bytes.Length}：{hexCommand}", true);

            lock (_portLock)
            {


                try
                {
                    if (_sp == null)
                    {
                        LogFacade.Debug("Port: 未初始化。", true);
                        return "";
                    }

                    if (!_sp.IsOpen)
                    {
                        LogFacade.Debug("Port:" + _sp.PortName + " 已关闭。", true);
                        return "";
                    }

                    // Drops any bytes of an earlier command that have not yet left the output
                    // buffer.
                    _sp.DiscardOutBuffer();
                    _sp.Write(bytes, 0, bytes.Length);
                }
                catch (Exception ex)
                {
                    LogFacade.Debug("Port:" + _sp?.PortName + " Error:" + ex.Message, true);
                    // Returns the exception message. A successful write and the not-initialized
                    // and closed cases return an empty string.
                    return ex.Message;
                }
            }
            return "";

        }

        /// <summary>
        /// 接收
        /// 本方法只负责拿到原始 hex 字符串并异步调用回调(避免 Write 侧持锁时长过长).
        /// </summary>
        private static void DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Marks a read in progress so that ClosePort waits for it.
            _dataReceiveCompleted.Reset();
            isReceiving = true;
            string rece = null;
            try
            {
                // 仅在读取阶段持锁，串口 Read 与去抖忙等都在锁内；回调放在锁外
                lock (ObjectLocker)
                {
                    // Holding ObjectLocker rather than _portLock lets Send write while a reply is
                    // read. It also stops two DataReceived events from reading at the same time.
                    try
                    {
                        var sp = sender as SerialPort;
                        if (sp == null)
                        {
                            // Returning here still runs the finally block, but it skips the
                            // callback.
                            return;
                        }

                        rece = "";
                        // Reading continues until the hex text ends in "BB", which is the frame
                        // trailer, until the port closes, or until ReceiveTimeout has passed. A
                        // reply without the trailer is then handed on as it is, and the reply
                        // handler drops it as an invalid frame.
                        var deadline = DateTime.Now + ReceiveTimeout;
                        // Each received byte is appended as two upper-case hex digits and a space,
                        // so 0xAA and 0xBB give "AA BB ". The check uses the trimmed text, so
                        // reading stops whenever the last byte received so far is BB.
                        while ((string.IsNullOrWhiteSpace(rece) || rece.TrimEnd().Length >= 2 && !rece.TrimEnd().Substring(rece.TrimEnd().Length - 2, 2).Equals("BB"))
                               && sp.IsOpen && DateTime.Now < deadline)
                        {
                            var count = sp.BytesToRead;
                            if (count <= 0)
                            {
                                // 无数据可读: 短暂让出 CPU
                                Thread.Sleep(10);
                                continue;
                            }

                            var buffer = new byte[count];
                            sp.Read(buffer, 0, count);
                            for (int i = 0; i < count; i++)
                            {
                                rece += string.Format("{0:X2} ", buffer[i]);
                            }
                        }

                        if (!string.IsNullOrEmpty(rece))
                        {
                            rece = rece.TrimEnd();
                        }

                        // Counts the hex tokens, so "55 00 AA BB" gives 4.
                        var length = rece?.Split(' ').Length ?? 0;
                        if (length > 0)
                        {
                            LogFacade.Debug($"接收：{length}：" + rece, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogFacade.Debug("接收异常(读取阶段): " + ex.Message);
                    }
                }
            }
            finally
            {
                isReceiving = false;
                _dataReceiveCompleted.Set();
            }

            // 回调必须在外部异步入队, 避免被回调内部阻塞读取侧
            try
            {
                // Read once, so a concurrent Initialize cannot swap the callback between the check
                // and the call.
                var cb = _receiveDataAction;
                if (cb == null)
                {
                    return;
                }
                var data = rece;
                // The callback runs on a thread-pool thread with the text as it was read, which
                // may be empty or lack the trailer. Its exceptions are logged and not rethrown.
                System.Threading.ThreadPool.QueueUserWorkItem(_ =>
                {
                    try
                    {
                        cb(data);
                    }
                    catch (Exception ex)
                    {
                        LogFacade.Debug("回调调用异常: " + ex.Message);
                    }
                });
            }
            catch (Exception ex)
            {
                LogFacade.Debug("回调排队异常: " + ex.Message);
            }
        }

        /// <summary>
        /// 端口接收错误
        /// </summary>
        private static void _sp_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            try
            {
                // The callback always receives the same fixed text; the serial error type goes
                // only to the debug log.
                _errorEvent?.Invoke("有误");
                LogFacade.Debug("ErrorReceived: " + e?.EventType);
            }
            catch (Exception ex)
            {
                LogFacade.Debug("ErrorReceived 处理异常: " + ex.Message);
            }
        }
    }
}
