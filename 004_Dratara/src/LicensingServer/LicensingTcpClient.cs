/*
 * Reads a licensing server reply from a NetworkStream with a short read timeout and a bounded
 * number of attempts, gathering decoded text until both response tags are present, then loads the
 * tagged block into a caller-supplied XmlDocument.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml;

using Dratara.Licensing;

namespace Dratara.LicensingServer
{
	/// <summary>
	/// 	TCP client for license requests and answers from the licensing server.
	/// </summary>
	public class LicensingTcpClient
	{
		private const string BEGIN_TAG = "<response>";
		private const string END_TAG = "</response>";

		private const int BYTES_BUFFER_SIZE = 4096;
		/// <summary>
		/// Bounds HandleResponse to at most 50 reads, each waiting up to 600 milliseconds.
		/// </summary>
		private const int MAX_READ_NETWORK_STREAM_COUNTER = 50;
		private const int CLIENT_READ_TIMEOUT = 600;

		public LicensingTcpClient()
		{
		}

		public void Connect(IPEndPoint serverEndPoint)
		{
			
		}

		public void Disconnect()
		{
			
		}

		public bool SendRequest(XmlDocument requestXml)
		{
			return true;
		}


		private bool HandleResponse(NetworkStream clientStream, UnicodeEncoding encoder, XmlDocument responseXml)
		{
			string receivedDataBuffer = string.Empty;
			byte[] message = new byte[BYTES_BUFFER_SIZE];
			int bytesRead;
			int readingCounter = MAX_READ_NETWORK_STREAM_COUNTER;
			
			clientStream.ReadTimeout = CLIENT_READ_TIMEOUT;

			while(true)
			{
				// The counter is decremented first, so starting at 50 gives exactly 50 read
				// attempts; a failed read also uses one.
				if (--readingCounter < 0)
					break;
			
				bytesRead = 0;

				try
				{
					// read like blocking mode,
					// because we are waiting for response in different thread.
					bytesRead = clientStream.Read(message, 0, BYTES_BUFFER_SIZE);
				}
				catch
				{
					// read timeout or network problem
					continue;
				}

				string receivedData = encoder.GetString(message, 0, bytesRead);
				receivedDataBuffer += receivedData;

				// Only the first begin and end tags count, text before the begin tag is dropped,
				// and a reply split across reads waits until both tags have arrived.
				int begin = receivedDataBuffer.IndexOf(BEGIN_TAG);
				int end = receivedDataBuffer.IndexOf(END_TAG);

				if (begin != -1 && end != -1)
				{
					receivedData = receivedDataBuffer.Substring(begin, end - begin + END_TAG.Length);
					receivedDataBuffer = receivedDataBuffer.Remove(0, end + END_TAG.Length);

					try
					{
						responseXml.LoadXml(receivedData);
					}
					catch
					{
						return false;
					}

					return true;
				}

			}

			return false;
		}
		
		public string GetClientIP()
		{
			return "127.0.0.1";
		}
	}
}
