/*
 * Builds a machine identifier from hardware details read through WMI and checks or activates a
 * product licence with a remote server over TCP. Callers read the motherboard, CPU and drive
 * strings with the Read methods, pass them to GenerateComputerId, then send the resulting ID
 * through ActivationsRemaining or ActivateProduct. Both of those go through PerformIO, which
 * encrypts one request with WritePacket and decrypts one reply with ReadPacket. When the server
 * refuses, its error byte is kept in a static field that GetErrorCode returns, and each later
 * refusal overwrites it.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Management;
using System.Text;

namespace asiakashallinta
{
	class BralerioActivation
	{
		/// <summary>
		/// Total length of the six concatenated hardware strings below which GenerateComputerId
		/// gives up and returns an empty string.
		/// </summary>
		private const int MinInfoLength = 8;
		private const int ActivationPort = 4444;
		/// <summary>
		/// Used as the raw AES key in PerformIO, so its ASCII length must be 16, 24 or 32
		/// characters.
		/// </summary>
		private const string CryptKey = "CHANGE_ME_16CHAR";

		/// <summary>
		/// Error byte from the last refused server reply; it is static, so it is shared by all
		/// calls.
		/// </summary>
		private static int ErrorCode;	
		
		/// <summary>
		/// Hashes the concatenated strings with SHA-1 (40 hex chars) and MD5 (32 hex chars), then
		/// interleaves the first 15 chars of each in 5-char groups as
		/// sha1[0..5]-md5[0..5]-sha1[5..10]-md5[5..10]-sha1[10..15]-md5[10..15], giving a 35-char
		/// ID; the same inputs always give the same ID.
		/// </summary>
		public static string GenerateComputerId (string mbId, string mbInfo, string cpuId, string cpuInfo, string hdId, string hdInfo) 
		{
            String Info = mbId + mbInfo + cpuId + cpuInfo + hdId + hdInfo;

			// For example, if every WMI read came back empty, Info is "" and no ID is produced.
			if (Info.Length < MinInfoLength)
				return "";

			byte [] InfoBytes = System.Text.Encoding.ASCII.GetBytes(Info);
			try 
			{
				SHA1CryptoServiceProvider SHA1 = new SHA1CryptoServiceProvider();
				MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();
			
				byte [] SHA1Bytes = SHA1.ComputeHash(InfoBytes);
				byte [] MD5Bytes = MD5.ComputeHash(InfoBytes);

				String sha1 = "";
				foreach (byte b in SHA1Bytes) 
					sha1 += b.ToString("x2").ToLower();

				String md5 = "";
				foreach (byte b in MD5Bytes) 
					md5 += b.ToString("x2").ToLower();

				string ComputerId = sha1.Substring(0, 5) + "-" + md5.Substring(0, 5) + "-" + sha1.Substring(5, 5) + "-" + md5.Substring(5, 5) + "-" + sha1.Substring(10, 5) + "-" + md5.Substring(10, 5);

				return ComputerId;
			} 
			catch (Exception e) 
			{
				throw e;
			}
		}

		/// <summary>
		/// Looks only at the first baseboard WMI returns; primary gives its serial number,
		/// otherwise manufacturer, model, product and version are concatenated. Missing properties
		/// are skipped, so the result can be empty.
		/// </summary>
		public static String ReadMotherboardSerial (bool primary)
		{
			String Info = "";
			try 
			{
				ManagementObjectSearcher MbInfo = new ManagementObjectSearcher("Select * From Win32_BaseBoard");
				ManagementObjectCollection MbInfoCol = MbInfo.Get();

				foreach (ManagementObject mo in MbInfoCol) 
				{
					if (primary) 
					{
						if (mo["SerialNumber"] != null)
							Info += mo["SerialNumber"].ToString();
					} 
					else 
					{
						if (mo["Manufacturer"] != null)
							Info += mo["Manufacturer"].ToString();
						if (mo["Model"] != null)
							Info += mo["Model"].ToString();
						if (mo["Product"] != null)
							Info += mo["Product"].ToString();
						if (mo["Version"] != null)
							Info += mo["Version"].ToString();
					}
					break;
				}
			} 
			catch (Exception e) 
			{
				throw e;
			}

			return Info;
		}

		/// <summary>
		/// Only IP-enabled adapters are queried, and only the first one is used: its MAC when
		/// primary, its description otherwise.
		/// </summary>
		public static String ReadMACAddress (bool primary) 
		{
			String Info = "";
			try 
			{
				ManagementObjectSearcher MAC = new ManagementObjectSearcher("Select * From Win32_NetworkAdapterConfiguration Where IPEnabled=True");
				ManagementObjectCollection MACCol = MAC.Get();

				foreach (ManagementObject mo in MACCol) 
				{
					if (primary) 
					{
						if (mo["MACAddress"] != null)
							Info += mo["MACAddress"].ToString();
					} 
					else 
					{
						if (mo["Description"] != null)
							Info += mo["Description"].ToString();
					}
					break;
				}
			} 
			catch (Exception e) 
			{
				throw e;
			}					
			
			return Info;
		}

		/// <summary>
		/// Uses the first processor only; primary gives ProcessorID, otherwise manufacturer, name
		/// and description joined.
		/// </summary>
		public static String ReadCPUId (bool primary) 
		{
			String Info = "";
			try 
			{
				ManagementObjectSearcher CPU = new ManagementObjectSearcher("Select * From Win32_Processor");
				ManagementObjectCollection CPUCol = CPU.Get();

				foreach (ManagementObject mo in CPUCol) 
				{
					if (primary) 
					{
						if (mo["ProcessorID"] != null)
							Info += mo["ProcessorID"].ToString();
					} 
					else 
					{
						if (mo["Manufacturer"] != null)
							Info += mo["Manufacturer"].ToString();
						if (mo["Name"] != null)
							Info += mo["Name"].ToString();
						if (mo["Description"] != null)
							Info += mo["Description"].ToString();
					}
					break;
				}
			} 
			catch (Exception e) 
			{
				throw e;
			}			
		
			return Info;
		}

		/// <summary>
		/// Scans logical disks until it finds drive C:; if there is none, the result stays empty.
		/// </summary>
		public static String ReadHardDriveId (bool primary) 
		{
			String Info = "";
			try 
			{
				ManagementObjectSearcher HardDrive = new ManagementObjectSearcher("Select * From Win32_LogicalDisk");
				ManagementObjectCollection HardDriveCol = HardDrive.Get();

				foreach (ManagementObject mo in HardDriveCol) 
				{
					if (mo["DeviceID"] != null && mo["DeviceID"].ToString() == "C:") 
					{
						if (primary) 
						{
							if (mo["VolumeSerialNumber"] != null)
								Info += mo["VolumeSerialNumber"].ToString();
						} 
						else 
						{
							if (mo["FileSystem"] != null)
								Info += mo["FileSystem"].ToString();
							if (mo["Description"] != null)
								Info += mo["Description"].ToString();
						}
						break;
					}
				}
			} 
			catch (Exception e) 
			{
				throw e;
			}
			return Info;
		}

		/// <summary>
		/// Reply byte 0 is a status: 0 means refused, with the error code in byte 1 and -1
		/// returned; 1 means byte 1 is the remaining count (0 to 255). Any other status throws.
		/// </summary>
		public static int ActivationsRemaining(string product, string activationCode, string computerId)
		{
			try 
			{
				byte [] responsePacket = BralerioActivation.PerformIO(product, activationCode, computerId, false);
				if(responsePacket[0] == 0)
				{
					ErrorCode = responsePacket[1];
					return -1;
				}
				else if(responsePacket[0] == 1)
				{
					return responsePacket[1];
				}
				else
					throw new Exception("Invalid packet received.");
			} 
			catch (Exception e) 
			{
				throw e;
			}
		
		}

		/// <summary>
		/// On success byte 1 holds a length and that many ASCII bytes from offset 2 form the
		/// returned string; on refusal null is returned and the error is stored.
		/// </summary>
		public static string ActivateProduct(string product, string activationCode, string computerId)
		{
			try 
			{
				byte [] responsePacket = BralerioActivation.PerformIO(product, activationCode, computerId, true);
				if(responsePacket[0] == 0)
				{
					ErrorCode = responsePacket[1];
					return null; 
				}
				else if(responsePacket[0] == 1)
				{
					int length = responsePacket[1];
					return System.Text.Encoding.ASCII.GetString(responsePacket, 2, length);
				}
				else
					throw new Exception("Invalid packet received.");
			} 
			catch (Exception e) 
			{
				throw e;
			}
		}

		public static int GetErrorCode()
		{
			return BralerioActivation.ErrorCode;
		}

		/// <summary>
		/// Opens a new connection for each request and sends one packet of the form
		/// [op][len][product][len][code][len][computerId], where op is 1 to activate and 2 to
		/// query. For example, product "AB", code "XYZ" and a 35-char ID give 2+3+35+4 = 44 bytes,
		/// which ECB encryption with ISO10126 padding turns into 48 bytes (three 16-byte blocks).
		/// </summary>
		private static byte [] PerformIO(string product, string activationCode, string computerId, bool activate)
		{								 
			int index = 0;

			try
			{					
				// Initialize Cryptographic encoding and decoding object
				Rijndael rijn = Rijndael.Create();
				rijn.Key = System.Text.Encoding.ASCII.GetBytes(CryptKey);
				rijn.Mode  = CipherMode.ECB;
				rijn.Padding = PaddingMode.ISO10126;

				ICryptoTransform	encoder = rijn.CreateEncryptor();			
				ICryptoTransform	decoder = rijn.CreateDecryptor();

				// Connect to activation server
				TcpClient			client = new TcpClient(AppSettings.Aktivointipalvelin, ActivationPort);
				BinaryWriter		writer = new BinaryWriter(client.GetStream());
				BinaryReader reader = new BinaryReader(client.GetStream());				
			
				// Create and send buffer to the Activation Server
				byte [] productBytes = System.Text.Encoding.ASCII.GetBytes(product);
				byte [] codeBytes = System.Text.Encoding.ASCII.GetBytes(activationCode);
				byte [] computerIdBytes = System.Text.Encoding.ASCII.GetBytes(computerId);
				byte [] encPacket = new byte[productBytes.Length + codeBytes.Length + computerIdBytes.Length + 4];

				if(activate)
					encPacket[index++] = (byte)1;
				else
					encPacket[index++] = (byte)2;

				// Each length is stored in one byte, so each field is limited to 255 bytes.
				encPacket[index++] = (byte)productBytes.Length;
				for(int i=0; i < productBytes.Length; ++i)					
					encPacket[index++] = productBytes[i];

				encPacket[index++] = (byte)codeBytes.Length;
				for(int i=0; i < codeBytes.Length; ++i)					
					encPacket[index++] = codeBytes[i];

				encPacket[index++] = (byte)computerIdBytes.Length;
				for(int i=0; i < computerIdBytes.Length; ++i)					
					encPacket[index++] = computerIdBytes[i];

				BralerioActivation.WritePacket(encoder, writer, encPacket);

				// Read and preocess response
				byte [] decPacket = BralerioActivation.ReadPacket(decoder, reader);

				client.Close();
				return decPacket;
			} 
			catch (Exception e) 
			{
				throw e;
			}
		}

		private static void WritePacket(ICryptoTransform encoder, BinaryWriter writer, byte [] data)
		{
			try 
			{
				// TransformFinalBlock adds padding, so the encrypted length is always a multiple
				// of 16.
				byte [] encBytes = encoder.TransformFinalBlock(data, 0, data.Length);
				// BinaryWriter writes integers little-endian, so swapping first puts the 4-byte
				// length prefix on the wire in big-endian network order.
				writer.Write(IPAddress.HostToNetworkOrder(encBytes.Length));
				writer.Write(encBytes, 0, encBytes.Length);
			} 
			catch(Exception e) 
			{
				throw e;
			}
		}

		/// <summary>
		/// Mirrors WritePacket by reading the 4-byte big-endian length and then exactly that many
		/// bytes. ReadByte throws if the stream ends early, and decryption strips the padding.
		/// </summary>
		private static byte [] ReadPacket(ICryptoTransform decoder, BinaryReader reader)
		{
		
			try 
			{
				// Read and decrypt message from stream
				int encLength = IPAddress.NetworkToHostOrder(reader.ReadInt32());
				byte [] encBytes = new byte[encLength];
				for(int i=0; i < encLength; ++i)
					encBytes[i] = reader.ReadByte();

				byte [] decBytes = decoder.TransformFinalBlock(encBytes, 0, encBytes.Length);

				return decBytes;
			} 
			catch (Exception e) 
			{
				throw e;
			}
		}
	}
}
