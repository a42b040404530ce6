/*
 * Keeps a TCP connection to a server and turns the bytes it receives into decoded message bodies.
 * A connection starts through OnStartConnect_Click with a literal IP, or through the public
 * InitSocket with candidate addresses that are tried one after another; outcomes are broadcast
 * through MsgDispatch. While connected, Update calls QueueRev each frame, which drains available
 * bytes into cacheBuffer and parses frames from it. Each frame is a 4-byte masked header holding a
 * length and its complement, followed by a masked body, and each decoded body is pushed onto
 * msgBuffer. mMsgLength and mMsgLengthReaded persist across frames so a partly received frame can
 * resume later.
 */
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using AFEngine;
using InterMsg;
using System.Collections.Generic;
using System.Collections;

public class AFSocket : MonoBehaviour
{
    private Socket mSock;
    private WebSocket webSocket;
    private ByteArray mtba = new ByteArray();
    public int readBufferSize = 0;
    private int[] mDict = new int[256];
    private int[] mDict2 = new int[256];
    private bool _connected = false;

    /// <summary>
    /// Raw received chunks in arrival order. Parsing always works on the head chunk, and its
    /// unparsed bytes are handed to the next chunk when the head cannot complete a frame.
    /// </summary>
    private Queue<ByteArray> cacheBuffer;
    /// <summary>
    /// Decoded message bodies produced by QueueRev for other components to consume. Close sets both
    /// queues to null.
    /// </summary>
    public Queue<ByteArray> msgBuffer;

    /// <summary>
    /// Body length, meaning the declared length minus the 4 header bytes. It is meaningful only
    /// while mMsgLengthReaded is true.
    /// </summary>
    int mMsgLength = 0;
    bool mMsgLengthReaded = false;

    private System.Net.IPAddress[] ipAddressArray;
    /// <summary>
    /// Starts at -1 because ConnectNextIp increments before indexing, so the first attempt uses
    /// element 0.
    /// </summary>
    private int ipIndex = -1;
    private int port;
    bool isDomainName = false;

    void OnEnable()
    {
        AFEngine.MsgDispatch.AddListener((int)GameShare.eMsgType.MSG_CLEAR_SOCKET, DestoryToEnd);
    }

    void OnDisable()
    {
        AFEngine.MsgDispatch.RemoveListener((int)GameShare.eMsgType.MSG_CLEAR_SOCKET, DestoryToEnd);
    }
    void Start()
    {
        cacheBuffer = new Queue<ByteArray>();
        msgBuffer = new Queue<ByteArray>();
    }
    void Update()
    {
        if (webSocket != null || mSock != null)
        {
            if (_connected)
            {
                QueueRev();
            }
        }
    }
    void OnDestroy()
    {
        Close();
        // Close runs twice on this path, because DestoryToEnd closes again before destroying
        // InterClient and this component.
        DestoryToEnd(this);
    }

    public void OnStartConnect_Click(string _ip, int _port)
    {
        InitSocket(_ip, _port);
    }

    public bool Connected
    {
        get { return _connected; }
    }

    private void DestoryToEnd(object param)
    {
        Close();
        Destroy(GetComponent<InterClient>());
        Destroy(GetComponent<AFSocket>());
    }
    public void Close()
    {
        if (mSock != null)
            mSock.Close();
        // QueueRev dereferences cacheBuffer, so these nulls rely on _connected also being cleared,
        // which stops Update from calling it.
        cacheBuffer = null;
        msgBuffer = null;
        _connected = false;
    }

    public void ReadBytes(out byte[] bytes)
    {
        bytes = null;
        // Reads only the byte count the socket reports as already buffered, so the per-frame poll
        // does not wait for data. The result stays null when nothing is pending.
        readBufferSize = mSock.Available;
        if (readBufferSize > 0)
        {
            bytes = new byte[readBufferSize];
            mSock.Receive(bytes);
        }
    }

    public void WriteBytes(object param)
    {
        // The parameter is cast to byte[], and the send runs synchronously on the caller's thread.
        mSock.Send(param as byte[]);
    }

    private void QueueRev()
    {
        byte[] readBytes;
        ReadBytes(out readBytes);
        if (readBytes != null)
        {
            if (readBytes.Length > 0)
            {
                ByteArray instance = new ByteArray(readBytes);
                cacheBuffer.Enqueue(instance);
            }
        }

        if (cacheBuffer.Count > 0)
        {
            ByteArray instance1 = cacheBuffer.Peek();
            bool loop = true;
            while (loop)
            {
                loop = false;
                Int16 header;
                Int16 length;
                int havenLength = instance1.wpos - instance1.rpos;
                // Needs at least 4 unread bytes. The bytes are combined as b2 | b3<<8 | b4<<16 |
                // b1<<24 and XORed with a fixed mask; the low 16 bits are the length and the high
                // 16 bits the header check.
                if (!mMsgLengthReaded && instance1.wpos - instance1.rpos >= 4)//只收头  未收 长度验证码
                {
                    int b1 = (int)instance1.readByte();
                    int b2 = (int)instance1.readByte();
                    int b3 = (int)instance1.readByte();
                    int b4 = (int)instance1.readByte();

                    int tmp = (int)(b2 | b3 << 8 | b4 << 16 | b1 << 24);//整形是4位，byte转int时会自动补0。 
                    tmp = (int)(tmp ^ 3321411199L);

                    length = (Int16)(tmp & 0xffff);
                    header = (Int16)((tmp >> 16) & 0xffff);
                }
                else
                {
                    header = 0;
                    length = 0;
                }

                // The header is accepted only if its high half is the bitwise complement of the
                // low half and the length is nonzero. For example, an unmasked 0xFFF3000C gives
                // length 12 and header 0xFFF3, which equals ~12, so the body is 8 bytes.
                if (!mMsgLengthReaded && ((Int16)(~length) == header && length != 0))
                {
                    mMsgLength = length - 4; //4为消息头
                    mMsgLengthReaded = true;
                }
                else if (cacheBuffer.Count > 1)//头验证不通过 后面还有数据 
                {
                    cacheBuffer.Dequeue();
                    ByteArray instance2 = cacheBuffer.Peek();
                    int _rPos = instance1.wpos - havenLength;
                    if (mMsgLengthReaded && instance1.rpos >= 4)
                    {
                        _rPos = instance1.rpos - 4;
                    }
                    int _lenght = instance1.wpos - _rPos;
                    instance2.writeBytesHead(instance1.bytes, _rPos, _lenght);
                    instance2.rpos = 0;
                    instance1 = instance2;

                    mMsgLengthReaded = false;
                    loop = true;
                    continue;
                }
                else//头验证不通过 还有数据
                {
                    // Only one chunk is queued, so parsing waits for more bytes on a later frame.
                    return;//如果仅剩头，那么break，继续下一帧
                }

                if (mMsgLengthReaded && (instance1.wpos - instance1.rpos) >= mMsgLength)//长度验证码符合 且 剩余数据包大于 数据
                {
                    ByteArray newByteArray = new ByteArray(mMsgLength);
                    int rPos = instance1.rpos;
                    // Whole 4-byte words are visited from last to first and written to
                    // newByteArray in that visiting order. Each word is XORed with one of four
                    // constants, chosen by its word index mod 4.
                    for (int i = mMsgLength / 4 - 1; i >= 0; i--)
                    {
                        instance1.rpos = rPos + i * 4;
                        int intt = instance1.readInt();
                        if (i % 4 == 0)
                        {
                            newByteArray.writeInt(intt ^ 969778920);
                        }
                        else if (i % 4 == 1)
                        {
                            newByteArray.writeInt((int)(intt ^ 3903440445L));
                        }
                        else if (i % 4 == 2)
                        {
                            newByteArray.writeInt((int)(intt ^ 2822358765L));
                        }
                        else
                        {
                            newByteArray.writeInt(intt ^ 1856227545);
                        }
                    }
                    // The mMsgLength % 4 trailing bytes are read in increasing position. For a
                    // 10-byte body, i=2 reads byte 8 and i=1 reads byte 9, each XORed with a
                    // constant chosen by i mod 3.
                    for (int i = mMsgLength % 4; i > 0; i--)
                    {
                        instance1.rpos = rPos + mMsgLength - i;
                        int intt = (int)instance1.readByte();
                        if (i % 3 == 0)
                        {
                            newByteArray.writeByte(intt ^ 168);
                        }
                        else if (i % 3 == 1)
                        {
                            newByteArray.writeByte(intt ^ 62);
                        }
                        else
                        {
                            newByteArray.writeByte(intt ^ 115);
                        }
                    }

                    // Both loops moved rpos around, so it is set explicitly to just past the body.
                    instance1.rpos = rPos + mMsgLength;

                    msgBuffer.Enqueue(newByteArray);

                    // A fully consumed chunk is dequeued and the loop stops, so any next chunk is
                    // parsed on the following frame. Leftover bytes in the same chunk are parsed
                    // immediately.
                    if ((instance1.wpos - instance1.rpos) == 0)
                    {
                        cacheBuffer.Dequeue();
                    }
                    else//剩余包还有数据 循环处理
                    {
                        loop = true;
                    }
                    // Clears the frame state so the next pass reads a fresh header.
                    mMsgLengthReaded = false;
                    mMsgLength = 0;
                }
                else//长度验证没通过或者  剩余数据包小于 数据长度  break  等数据
                {
                    return;
                }
            }
        }
        else
        {
            return;
        }
    }

    System.Collections.IEnumerator InitWebSocktet(string url)
    {
        webSocket = new WebSocket(new System.Uri(url));
        yield return StartCoroutine(webSocket.Connect());
        // Broadcasts the same startup messages as the TCP path, and sets _connected only after
        // sending them.
        AFEngine.MsgDispatch.SendMsg((int)GameShare.eMsgType.MSG_STARTUP, (int)GameShare.eMsgType.MSG_CONNECTED);
        AFEngine.MsgDispatch.SendMsg((int)GameShare.eMsgType.MSG_STARTUP_SEND);
        _connected = true;
    }

    private void InitSocket(string server, int port)
    {
        isDomainName = false;
        // IPAddress.Parse throws on a host name, so this overload needs a literal address. Because
        // isDomainName is false, a failed connect reports MSG_CONNECT_ERROR2 instead of trying
        // another address.
        System.Net.IPAddress mIpAddress = System.Net.IPAddress.Parse(server);
        System.Net.IPEndPoint ipEndpoint = new System.Net.IPEndPoint(mIpAddress, port);
        mSock = new Socket(ipEndpoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
        var mAr = mSock.BeginConnect(ipEndpoint, new AsyncCallback(connectCallback), mSock);
    }
    private void connectCallback(System.IAsyncResult asyncConnect)
    {
        try
        {
            Socket mSocket1 = (Socket)asyncConnect.AsyncState;
            // EndConnect throws when the attempt failed, which sends control to the catch below.
            mSocket1.EndConnect(asyncConnect);
            _connected = true;

            // mDict maps each byte value b to (b + 50) % 256, and mDict2 is its inverse; for
            // example, mDict[210] is 4 and mDict2[4] is 210.
            for (int ki = 0; ki < 256; ki++)
            {
                mDict[ki] = ((ki + 50) % 256);
            }
            for (int kj = 0; kj < 256; kj++)
            {
                mDict2[mDict[kj]] = kj;
            }


            AFEngine.MsgDispatch.SendMsg((int)GameShare.eMsgType.MSG_STARTUP, (int)GameShare.eMsgType.MSG_CONNECTED);
            AFEngine.MsgDispatch.SendMsg((int)GameShare.eMsgType.MSG_STARTUP_SEND);
        }
        catch (System.Exception ex)
        {
            Debug.LogError(ex.Message);
            // With candidate addresses, a failed attempt moves on to the next address.
            if (isDomainName)//socket.Connect 传入域名的时候会获取获数IP连接  有几个IP会连接几次
            {
                ConnectNextIp();
            }
            else
            {
                AFEngine.MsgDispatch.SendMsg((int)GameShare.eMsgType.MSG_STARTUP, (int)GameShare.eMsgType.MSG_CONNECT_ERROR2);
            }
        }
    }

    public void InitSocket(string server, int port, System.Net.IPAddress[] candidateArray)
    {
        isDomainName = true;
        //解析HOST,获取全部IP另行连接，不需要系统自己连接
        try
        {
            ipAddressArray = candidateArray;
            if (ipAddressArray == null)
                ipAddressArray = System.Net.Dns.GetHostAddresses(server);
        }
        catch (System.Exception)
        {
            AFEngine.MsgDispatch.SendMsg((int)GameShare.eMsgType.MSG_STARTUP, (int)GameShare.eMsgType.MSG_CONNECT_ERROR2);
            return;
        }
        ipIndex = -1;
        this.port = port;
        ConnectNextIp();
    }
    private void ConnectNextIp()
    {
        // Logged before the increment, so the message shows the previous index.
        AFEngine.MsgDispatch.SendMsg((int)GameShare.eMsgType.MSG_DEBUG, "!!! ipIndex = " + ipIndex + ", lenght = " + ipAddressArray.Length);
        ipIndex++;
        // Once every candidate has failed, MSG_CONNECT_ERROR2 is reported.
        if (ipAddressArray.Length > ipIndex)
        {
            var address = ipAddressArray[ipIndex];
            AFEngine.MsgDispatch.SendMsg((int)GameShare.eMsgType.MSG_DEBUG, "!!! 使用" + address.ToString() + "连接");
            System.Net.IPEndPoint ipEndpoint = new System.Net.IPEndPoint(address, port);
            mSock = new Socket(ipEndpoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            // The new socket is passed as async state, so connectCallback finishes the attempt on
            // the socket that made it.
            var mAr = mSock.BeginConnect(ipEndpoint, new AsyncCallback(connectCallback), mSock);
        }
        else
        {
            AFEngine.MsgDispatch.SendMsg((int)GameShare.eMsgType.MSG_STARTUP, (int)GameShare.eMsgType.MSG_CONNECT_ERROR2);
        }
    }

    /// <summary>
    /// Completes an asynchronous send whose state is the socket, and reports a failed send as
    /// MSG_CONNECT_ERROR2.
    /// </summary>
    private void sendCallback(System.IAsyncResult asyncSend)
    {
        try
        {
            Socket mSocket1 = (Socket)asyncSend.AsyncState;
            int len = mSocket1.EndSend(asyncSend);
        }
        catch (System.Exception)
        {
            AFEngine.MsgDispatch.SendMsg((int)GameShare.eMsgType.MSG_STARTUP, (int)GameShare.eMsgType.MSG_CONNECT_ERROR2);
        }
    }
}
