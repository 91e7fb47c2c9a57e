using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;
using System.Globalization;
using log4net;

namespace F6InterComm
{
	/// <summary>
	/// Description: Provides ethernet communications between the Obsaro F6000 and the Controller.
	/// The command message structure (header and argument) are created in the F-Command class.
	/// <remarks>
	/// Class: FChannelNetwork
	/// ChildClasses   :
	/// MasterClass    :
	/// </remarks>
	/// </summary>
	public class FChannelNetwork : FChannel
	{
		
		/// <summary>
		/// Holds instance of UdpClient class
		/// </summary>
		UdpClientExt _Port;
		/// <summary>
		/// Holds instance of IPAddress class
		/// </summary>
		IPAddress _IPAddress;
		/// <summary>
		/// TimeOut
		/// </summary>
		readonly int _TimeOut = 2500;
		/// <summary>
		/// Holds message counter
		/// </summary>
		static int _OutMessageNumber;

		/// <summary>
		/// Byte array to hold out message to be transferred to server
		/// </summary>
		byte[] _OutBuffer;    

		//-------------------------------------------------------------
		//-------------Methods-----------------------------------------
		//-------------------------------------------------------------

		/// <summary>
		/// Windows API decalre for capturing the last error which is need for reading errors
		/// from the sockets.
		/// </summary>
		/// <returns></returns>
		[DllImport("ws2_32.dll", SetLastError=true, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		private static extern int WSAGetLastError();


		public FChannelNetwork(IPAddress IPAddress, int iMaximumMessageSize)
		{
			_IPAddress = IPAddress; 
			_OutBuffer = new byte[iMaximumMessageSize + 5];
		}
    
		/// <summary>
		/// numMessages
		/// </summary>
		public static int OutMessageNumber
		{
			get { return _OutMessageNumber; }
			set { _OutMessageNumber = value; }
		}

		/// <summary>
		/// Opens the communication channel
		/// </summary>
		public override void Open()
		{
			CheckDisposed();
			LogOpen();
			// this will not throw an exception if the port is not available
			_Port = new UdpClientExt();
      
			//set timeout to u sing sockets directly
#if !LOCALDEBUG
			_Port.Socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, _TimeOut);
#endif
      
			CurrentChannelState = ChannelState.Opened;
		}

		/// <summary>
		/// Closes Communication Port
		/// </summary>
		public override void Close()
		{
			CheckDisposed();
			LogClose();
			if (_Port != null)
			{
				_Port.Close();
				_Port = null;
			}
			CurrentChannelState = ChannelState.Closed;
		}

		/// <summary>
		/// Writes out command reaquest to protest
		/// In sync mode this method is synchronous
		/// </summary>
		/// <param name="dataToWrite">Data command and Parameter</param>
		public override void Write(byte[] dataToWrite)
		{
			//logging handled in the underlying classes

      try
      {
        CheckDisposed();
        CheckValid();

      #if !LOCALDEBUG
        // Skip sending if client cannot send data at this time
        try
        {
          if (Marshal.GetLastWin32Error()==10035)
          {
            return;
          }
        }
        catch {}
      #endif
      
        // Create EndPoint
        IPEndPoint RemoteEndPoint = new IPEndPoint(_IPAddress, 3339);

        // Fill in byte array
        int iMessageCounter = dataToWrite.Length;
        _OutBuffer[0] =0;
        //copy command block and data block
        Array.Copy(dataToWrite, 0, _OutBuffer, 1, iMessageCounter++);

        // Append message counter in Big Endian order
        _OutMessageNumber++;
        _OutBuffer[iMessageCounter++] = (byte)((FChannelNetwork.OutMessageNumber>>24) & 0xFF);
        _OutBuffer[iMessageCounter++] = (byte)((FChannelNetwork.OutMessageNumber>>16) & 0xFF);
        _OutBuffer[iMessageCounter++] = (byte)((FChannelNetwork.OutMessageNumber>>8) & 0xFF);
        _OutBuffer[iMessageCounter++] = (byte)((FChannelNetwork.OutMessageNumber>>0) & 0xFF);

        // Send data
        _Port.Send(_OutBuffer,iMessageCounter,RemoteEndPoint);

        LogSentData(_OutBuffer, iMessageCounter);

      }
      catch(SocketException error)
      {
        string errMsg = error.Message;
        // A failed send is reported as Read reports a failed receive, so callers handle it alike.
        LogHelper.Throw(new SerialTimeOutException(errMsg, _IPAddress.ToString()), this);
      }

		}

		/// <summary>
		/// Read Response
		/// This method is synchronous
		/// </summary>
		/// <returns></returns>
		public override byte[] Read()
		{
			//logging handled in the underlying classes
			CheckDisposed();
			CheckValid();

			//return synchronously
			byte[] response=null;

            string message = "Communication Timeout";

			//get our end point details
			IPEndPoint endPoint = new IPEndPoint(IPAddress.Any, 0);

			try
			{
				response = _Port.Receive(ref endPoint);
			}
			catch(System.Exception error)
			{
				message = error.Message;
			}

			if (response ==null)
			{
				LogHelper.Throw(new SerialTimeOutException(message, _IPAddress.ToString()), this);
			}

			LogReceivedData(response);
			if (response != null)
			{
				FireMessageReceived();
			}
			return response;
		}

		/// <summary>
		/// checks point validity
		/// </summary>
		private void CheckValid()
		{
			string sErrorMessage=null;

			// Throw Exceptions
			if(_Port == null)
			{
				sErrorMessage = "Error";
			}

			if (sErrorMessage != null)
			{
				InvalidOperationException oEx = new InvalidOperationException(sErrorMessage);
				LogHelper.Throw(oEx, this);
			}
		}

		/// <summary>
		/// converts com settings to human readable format
		/// </summary>
		/// <returns>
		/// a string containing human readable format of com settings
		/// </returns>
		public override string FormatComSettings()
		{
			return string.Format(CultureInfo.InvariantCulture, "Network: {0}", _IPAddress);
		}
	}

	/// <summary>
	/// some work around done to on the .Net default UdpClient class to expose
	/// required properties and methods.
	/// </summary>
	public class UdpClientExt : UdpClient
	{
		//-------------------------------------------------------------
		//-------------Properties--------------------------------------
		//-------------------------------------------------------------

		/// <summary>
		/// Socket
		/// Exposes the socket associated with the client
		/// </summary>
		public Socket Socket
		{
			get { return Client; }
		}
	}
}
