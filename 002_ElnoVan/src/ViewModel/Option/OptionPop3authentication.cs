using System;
using System.Threading;
using System.Net.Sockets;
using System.Net.Security;
using Mivolix.Core;
using System.Text;

namespace ElnoVan.ViewModel.Option
{
	/// <summary>
	/// POP3 Authentication
	/// </summary>
	class OptionPop3Authentication
	{
		/// <summary>
		/// Pop3 Authentication
		/// </summary>
		public string Pop3Auth(string serv, int port,
							   string user, string pass)
		{
			// Returns an empty string on success. Otherwise it returns the exception message, such
			// as ERR_USERID, which names the step that failed.
			TcpClient tc = null;
			NetworkStream stm = null;
			string ret = "";

			try
			{
				//接続
				tc = new TcpClient();
				tc.Connect(serv, port);
				stm = tc.GetStream();

				//読出し
				if (this.WriteAndRead(stm, "").IndexOf("+OK") != 0)
				{
					// The empty request sends nothing and only reads the server greeting, which
					// must begin with +OK.
					throw new Exception("ERR_COMMUNICATION");
				}

				//LogInID(send)
				if (this.WriteAndRead(stm, "USER " + user + "\r\n").IndexOf("+OK") != 0)
				{
					throw new Exception("ERR_USERID");
				}

				//Password(send)
				if (this.WriteAndRead(stm, "PASS " + pass + "\r\n").IndexOf("+OK") != 0)
				{
					throw new Exception("ERR_PASS");
				}

				//認証判定
				if (this.WriteAndRead(stm, "STAT\r\n").IndexOf("+OK") != 0)
				{
					throw new Exception("ERR_STAT");
				}

				//切断
				this.WriteAndRead(stm, "QUIT\r\n");

			}
			catch (Exception ex)
			{
				ret = ex.Message;
			}
			finally
			{
				if (stm != null)
				{
					stm.Close();
				}
				if (tc != null)
				{
					tc.Close();
				}
			}

			return ret;
		}

		/// <summary>
		/// Write and Read NetworkStream
		/// </summary>
		private string WriteAndRead(NetworkStream stream, string request)
		{
			// Waits up to about 3 seconds (299 sleeps of 10 ms) for the first bytes, then reads
			// only what is already available. On timeout it returns an empty string, which fails
			// the caller's +OK check.
			if (request != "")
			{
				//SEND
				byte[] sendbuf = Encoding.ASCII.GetBytes(request);
				stream.Write(sendbuf, 0, sendbuf.Length);
			}

			//Wait to response
			int time_count = 1;
			while (time_count < 300)
			{//between 0-3(s)
				if (stream.DataAvailable)
				{
					break;
				}
				Thread.Sleep(10);
				time_count++;
			}

			//Response
			string ret = "";
			byte[] readbuf = new byte[1024];
			while (stream.DataAvailable)
			{
				int readByteCount = stream.Read(readbuf, 0, readbuf.Length);
				if (readByteCount > 0)
				{
					Array.Resize(ref readbuf, readByteCount);
					ret += Encoding.ASCII.GetString(readbuf);
				}
			}

			return ret;
		}

		/// <summary>
		/// Pop3over SSL Authentication
		/// </summary>
		public string Pop3OverSslAuth(string serv, int port,
							   string user, string pass)
		{
			// Same steps as Pop3Auth but over TLS. Only STAT needs +OK; the other replies need a
			// leading '+'. Error messages carry the server reply after the step name.
			SslStream strm = null;
			TcpClient tc = null;
			string ret = "";

			try
			{
				//Create SSL stream
				tc = new TcpClient();
				tc.Connect(serv, port);
				strm = new SslStream(tc.GetStream());

				// The handshake must finish before the greeting is read, because the server sends
				// it inside TLS. serv is also the name the certificate is checked against.
				TLSHelper.AuthenticateAsClient(strm, serv);

			//====================================================
			//Send of the packet for authentication from here
			//====================================================
			// Response code is determined by "+xxx ~"
			//====================================================

				//first response
				string resp = StreamWriteAndRead(strm, "");

				//Response check
				if (!resp.StartsWith("+"))
				{
					throw new Exception("ERR_COMMUNICATION" + resp);
				}

				//Send log-in ID
				resp = StreamWriteAndRead(strm, "USER " + user + "\r\n");

				//Response check
				if (!resp.StartsWith("+"))
				{
					throw new Exception("ERR_USERID" + resp);//error
				}

				//Send log-in password
				resp = StreamWriteAndRead(strm, "PASS " + pass + "\r\n");

				//Response check
				if (!resp.StartsWith("+"))
				{
					throw new Exception("ERR_PASS" + resp);//error
				}

				//Send authentication auth packet
				resp = StreamWriteAndRead(strm, "STAT\r\n");

				//Response check
				if (resp.IndexOf("+OK") != 0)
				{
					throw new Exception("ERR_STAT");//error
				}

				//Send disconnection packet
				resp = StreamWriteAndRead(strm, "QUIT\r\n");

				//Response check
				if (!resp.StartsWith("+"))
				{
					throw new Exception("ERR_QUIT" + resp);//error
				}
			}
			catch (Exception ex)
			{
				ret = ex.Message;
			}
			finally
			{
				if (strm != null)
				{
					strm.Close();
				}
				if (tc != null)
				{
					tc.Close();
				}
			}

			return ret;
		}

		/// <summary>
		/// stream read and write
		/// </summary>
		private string StreamWriteAndRead(SslStream stm, string req)
		{
			//Write
			if (req != "")
			{
				byte[] writebuf = Encoding.ASCII.GetBytes(req);
				stm.Write(writebuf, 0, writebuf.Length);
				stm.Flush();
			}

			//Read
			string resp = "";
			// A single Read into a 1 MB buffer, and whatever that call returns is taken as the
			// whole reply. Zero bytes means the stream was closed; this throws, and the caller
			// returns "Read Error." as its result.
			byte[] readbuf = new byte[0];
			Array.Resize(ref readbuf, 1024 * 1024);//1Mbyte
			int readByteCount = stm.Read(readbuf, 0, readbuf.Length);
			if (readByteCount > 0)
			{
				Array.Resize(ref readbuf, readByteCount);
				resp = Encoding.ASCII.GetString(readbuf);
			}
			else
			{
				throw new Exception("Read Error.");
			}
			return resp;
		}
	}
}
