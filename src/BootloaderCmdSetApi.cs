/*
 * Sends bootloader commands to one target device over either a serial port or a Nabto URL; which
 * one is fixed by the constructor used. Each public command method follows the same path. It asks
 * BootloaderNabtoDriver for the command text, adds routing data (final address and board type for
 * serial, a URL prefix with source and final addresses for Nabto), and sends it. It then validates
 * the reply and builds a typed response object from the parameters that remain. Serial replies are
 * comma-separated lines starting with '$'. Nabto replies arrive as DeviceGenericCmdResp objects.
 * Failures are reported by returning false with errorMsg set.
 */
using System;
using System.Collections.Generic;
using CmdSetApi.Bootloader;
using Newtonsoft.Json;
using System.Management;


namespace CmdSetApi
{
	public class BootloaderCmdSetApi
	{
		/// <summary>
		/// One driver per instance builds the command text for both transports; its output format
		/// depends on the CommType passed to it.
		/// </summary>
		private BootloaderNabtoDriver m_BootloaderNabtoDriver;
		/// <summary>
		/// Set only by the Nabto constructor; stays null when the serial constructor is used.
		/// </summary>
		private NabtoComm m_nabtoComm;
		/// <summary>
		/// Set only by the serial constructor; stays null when the Nabto constructor is used.
		/// </summary>
		private SerialComm m_serialComm;
		/// <summary>
		/// Used by both transports: it is the first field of a serial request and the finalAddress
		/// value in the Nabto URL.
		/// </summary>
		private int m_finalAddress;
		/// <summary>
		/// Assigned only by the Nabto constructor and read only by StartOfURL; it stays 0 in serial
		/// mode.
		/// </summary>
		private int m_sourceAddress;
		/// <summary>
		/// Assigned only by the serial constructor and sent as the second field of every serial
		/// request; it stays 0 in Nabto mode.
		/// </summary>
		private int m_boardType;
		/// <summary>
		/// Every command method branches on this value, so it decides which comm object gets
		/// dereferenced.
		/// </summary>
		private CommType m_commType;

		// Конструктор для взаимодействия через Nabto
		public BootloaderCmdSetApi(int finalAddress, int sourceAddress, NabtoComm comm)
		{
			// The comm object must be non-null: StartOfURL reads its PairedDeviceID on every Nabto
			// command.
			m_finalAddress = finalAddress;
			m_sourceAddress = sourceAddress;
			m_nabtoComm = comm;
			m_BootloaderNabtoDriver = new BootloaderNabtoDriver();
			m_commType = CommType.NABTO;

		}

		// Конструктор для взаимодействия на последовательном порту
		public BootloaderCmdSetApi(int finalAddress, int boardType, SerialComm comm)
		{
			// The Nabto-only fields keep their defaults here, which is harmless because only the
			// NABTO branches read them.
			m_finalAddress = finalAddress;
			m_boardType = boardType;
			m_serialComm = comm;
			m_BootloaderNabtoDriver = new BootloaderNabtoDriver();
			m_commType = CommType.SERIAL;
		}

		private string StartOfURL()
		{
			return "nabto://" + m_nabtoComm.PairedDeviceID + "/DeviceGenericCmd.json?" +
				 "json={\"request\":{\"sourceAddress\":" + m_sourceAddress.ToString() + "" +
				", \"finalAddress\":" + m_finalAddress.ToString();
		}

		/// <summary>
		/// Returns true only when the reply starts with '$', its third comma field begins with
		/// "AC", and it has exactly numRespParams + 3 fields. An empty reply, such as one after a
		/// read timeout, fails the '$' test because IndexOf returns -1.
		/// </summary>
		private bool CheckValidSerialResponse(string response, int numRespParams, out string errorMsg)
		{
			errorMsg = "";
			// первый символ должен быть $
			if (response.IndexOf('$') == 0)
			{
				// ответ на команду должен содержать не меннее 3 параметров: $, ReleaseCode, AC или NAC
				// При обнаружении ошибки, вместо AC должен быть NAK, и последним параметром ошибка.
				string[] resparr = response.Split(',');

				// The StartsWith test also accepts "ACK". With numRespParams 1, "$,2,ACK,7" splits
				// into 4 fields, which equals 1 + 3, so it passes. "$,2,ACK,7,8" has too many
				// fields and falls through to the generic error in the else branch.
				if (resparr.Length >= 3 && resparr[2].Trim().ToUpper().StartsWith("AC") && resparr.Length == (numRespParams + 3))
				{
					return true;
				}
				else if (resparr.Length >= 4 && resparr[2].Trim().ToUpper() == "NAK")
				{
					// The fourth field is taken as the device's error text, for example
					// "$,2,NAK,E3" gives "NAK : E3". This branch is checked before the field
					// count, so a NAK reply never reports a count error.
					errorMsg = "NAK : " + resparr[3];
				}
				else if (resparr.Length < (numRespParams + 3))
				{
					// This is reached when the third field is neither an "AC" prefix nor NAK, or
					// when an AC reply has too few fields.
					errorMsg = "Invalid number of response parameters";
				}
				else
				{
					errorMsg = "Serial Response Error : " + response;
				}
			}
			else
				errorMsg = "Invalid response, no $ found.";
			return false;
		}

		// Перевод строк в байты
		public string ConvertToBytes(string input)
		{
			// Each char is cast to a byte, which keeps only its low 8 bits, and is written as two
			// uppercase hex digits. For example "AB" becomes "4142", and an empty string gives "".
			string result = "";
			string data = input;
			for (int i = 0; i < data.Length; i++)
			{
				byte data_byte = (byte)data[i];
				result += data_byte.ToString("X2");
			}
			return result;
		}
		// Перевод массива байт в строку
		public string ConvertToBytes(byte[] input)
		{
			// Produces two hex digits per byte, so {0x01, 0xFF} becomes "01FF" and the text is
			// twice the array length.
			string result = "";
			foreach (var data in input)
			{
				result += data.ToString("X2");
			}
			return result;
		}
		/// <summary>
		/// Every command method shares this shape: the out values are reset, one transport branch
		/// runs, and result is set to true only after a typed response has been built. If neither
		/// branch runs, the method returns false with an empty errorMsg.
		/// </summary>
		public bool EndProgramming(UInt32 AccessKey,
				out EndProgrammingResp EndProgrammingResp,
				out string errorMsg)
		{
			EndProgrammingResp = null;
			errorMsg = "";
			bool result = false;

			if (m_commType == CommType.SERIAL)
			{
				// EndProgramming
				// Строка запроса EndProgramming по последовательному протоколу
				string requestString = m_finalAddress
						+ ", " + m_boardType
						+ ", " + m_BootloaderNabtoDriver.EndProgramming(m_commType, AccessKey);

				// If the write fails, errorMsg keeps the port's message, no read is attempted and
				// the method returns false.
				if (m_serialComm.WriteToPort(requestString, out errorMsg))
				{
					// ReadLine blocks until a newline arrives or the port's read timeout expires;
					// a timeout gives "", which fails the check below with errorMsg.
					string response = m_serialComm.ReadLineFromPort();
					// Turns a space after ACK into a field separator, so "$,2,ACK 7" becomes
					// "$,2,ACK, 7". The acknowledgement and its first parameter then land in
					// separate fields before the count check.
					response = response.Replace("ACK ", "ACK, ");
					// A parameter count of 1 means the normalised reply must have exactly four
					// comma fields.
					if (CheckValidSerialResponse(response, 1, out errorMsg))
					{
						// Splitting on ',' only keeps the space that the ACK replacement inserted,
						// so the list entries can start with a space.
						List<string> resparr = new List<string>(response.Split(','));
						// удаляем не нужные параметры, ACK, source, destination
						resparr.RemoveRange(0, 3);
						EndProgrammingResp = new EndProgrammingResp(resparr);
						result = true;
					}
				}
			}
			else if (m_commType == CommType.NABTO)
			{
				// EndProgramming
				string url = StartOfURL() + m_BootloaderNabtoDriver.EndProgramming(m_commType, AccessKey);
				DeviceGenericCmdResp EndProgrammingDevGenericCmdResp;
				// On transport failure, errorMsg comes from SendCommand and the parsed response is
				// not inspected.
				if (m_nabtoComm.SendCommand(url, out EndProgrammingDevGenericCmdResp, out errorMsg))
				{
					// Only responseStatus 1 counts as success. Any other value is reported
					// together with the device's errorCode.
					if (EndProgrammingDevGenericCmdResp.response.responseStatus == 1)
					{
						// The echoed command name must match, so a reply to a different command is
						// rejected instead of being parsed as the wrong response type.
						if (EndProgrammingDevGenericCmdResp.request.cmdName == "EndProgramming")
						{
							EndProgrammingResp = new EndProgrammingResp(EndProgrammingDevGenericCmdResp.response.responseParameters);
							result = true;
						}
						else
							errorMsg = "CmdName " + EndProgrammingDevGenericCmdResp.request.cmdName + "does not match command response type of EndProgrammingResp.";
					}
					else
						errorMsg = "CBus: responseStatus " + EndProgrammingDevGenericCmdResp.response.responseStatus + ".ErrorCode : " + EndProgrammingDevGenericCmdResp.response.errorCode;
				}
			}
			return result;
		}
		/// <summary>
		/// Sends the Exit command, which takes no arguments. A serial reply must carry exactly one
		/// parameter.
		/// </summary>
		public bool Exit(
				out ExitResp ExitResp,
				out string errorMsg)
		{
			ExitResp = null;
			errorMsg = "";
			bool result = false;

			if (m_commType == CommType.SERIAL)
			{
				// Exit
				// Строка запроса Exit по последовательному протоколу
				string requestString = m_finalAddress
						+ ", " + m_boardType
						+ ", " + m_BootloaderNabtoDriver.Exit(m_commType);

				if (m_serialComm.WriteToPort(requestString, out errorMsg))
				{
					string response = m_serialComm.ReadLineFromPort();
					response = response.Replace("ACK ", "ACK, ");
					// One expected parameter means four fields after the ACK normalisation; other
					// counts return false.
					if (CheckValidSerialResponse(response, 1, out errorMsg))
					{
						List<string> resparr = new List<string>(response.Split(','));
						// удаляем не нужные параметры, ACK, source, destination
						resparr.RemoveRange(0, 3);
						ExitResp = new ExitResp(resparr);
						result = true;
					}
				}
			}
			else if (m_commType == CommType.NABTO)
			{
				// Exit
				string url = StartOfURL() + m_BootloaderNabtoDriver.Exit(m_commType);
				DeviceGenericCmdResp ExitDevGenericCmdResp;
				if (m_nabtoComm.SendCommand(url, out ExitDevGenericCmdResp, out errorMsg))
				{
					if (ExitDevGenericCmdResp.response.responseStatus == 1)
					{
						if (ExitDevGenericCmdResp.request.cmdName == "Exit")
						{
							ExitResp = new ExitResp(ExitDevGenericCmdResp.response.responseParameters);
							result = true;
						}
						else
							errorMsg = "CmdName " + ExitDevGenericCmdResp.request.cmdName + "does not match command response type of ExitResp.";
					}
					else
						errorMsg = "CBus: responseStatus " + ExitDevGenericCmdResp.response.responseStatus + ".ErrorCode : " + ExitDevGenericCmdResp.response.errorCode;
				}
			}
			return result;
		}
		/// <summary>
		/// Reads bootloader information. This is one of the two commands whose serial reply must
		/// carry two parameters.
		/// </summary>
		public bool GetBootloaderInfo(
				out GetBootloaderInfoResp GetBootloaderInfoResp,
				out string errorMsg)
		{
			GetBootloaderInfoResp = null;
			errorMsg = "";
			bool result = false;

			if (m_commType == CommType.SERIAL)
			{
				// GetBootloaderInfo
				// Строка запроса GetBootloaderInfo по последовательному протоколу
				string requestString = m_finalAddress
						+ ", " + m_boardType
						+ ", " + m_BootloaderNabtoDriver.GetBootloaderInfo(m_commType);

				if (m_serialComm.WriteToPort(requestString, out errorMsg))
				{
					string response = m_serialComm.ReadLineFromPort();
					response = response.Replace("ACK ", "ACK, ");
					// Two parameters means five comma fields. After the first three are removed,
					// two entries are passed to GetBootloaderInfoResp.
					if (CheckValidSerialResponse(response, 2, out errorMsg))
					{
						List<string> resparr = new List<string>(response.Split(','));
						// удаляем не нужные параметры, ACK, source, destination
						resparr.RemoveRange(0, 3);
						GetBootloaderInfoResp = new GetBootloaderInfoResp(resparr);
						result = true;
					}
				}
			}
			else if (m_commType == CommType.NABTO)
			{
				// GetBootloaderInfo
				string url = StartOfURL() + m_BootloaderNabtoDriver.GetBootloaderInfo(m_commType);
				DeviceGenericCmdResp GetBootloaderInfoDevGenericCmdResp;
				if (m_nabtoComm.SendCommand(url, out GetBootloaderInfoDevGenericCmdResp, out errorMsg))
				{
					if (GetBootloaderInfoDevGenericCmdResp.response.responseStatus == 1)
					{
						if (GetBootloaderInfoDevGenericCmdResp.request.cmdName == "GetBootloaderInfo")
						{
							GetBootloaderInfoResp = new GetBootloaderInfoResp(GetBootloaderInfoDevGenericCmdResp.response.responseParameters);
							result = true;
						}
						else
							errorMsg = "CmdName " + GetBootloaderInfoDevGenericCmdResp.request.cmdName + "does not match command response type of GetBootloaderInfoResp.";
					}
					else
						errorMsg = "CBus: responseStatus " + GetBootloaderInfoDevGenericCmdResp.response.responseStatus + ".ErrorCode : " + GetBootloaderInfoDevGenericCmdResp.response.errorCode;
				}
			}
			return result;
		}
		/// <summary>
		/// Reads the CRC result. The serial reply must carry one parameter, and the Nabto reply
		/// must echo the name "GetCRCResult".
		/// </summary>
		public bool GetCRCResult(
				out GetCRCResultResp GetCRCResultResp,
				out string errorMsg)
		{
			GetCRCResultResp = null;
			errorMsg = "";
			bool result = false;

			if (m_commType == CommType.SERIAL)
			{
				// GetCRCResult
				// Строка запроса GetCRCResult по последовательному протоколу
				string requestString = m_finalAddress
						+ ", " + m_boardType
						+ ", " + m_BootloaderNabtoDriver.GetCRCResult(m_commType);

				if (m_serialComm.WriteToPort(requestString, out errorMsg))
				{
					string response = m_serialComm.ReadLineFromPort();
					response = response.Replace("ACK ", "ACK, ");
					if (CheckValidSerialResponse(response, 1, out errorMsg))
					{
						List<string> resparr = new List<string>(response.Split(','));
						// удаляем не нужные параметры, ACK, source, destination
						resparr.RemoveRange(0, 3);
						GetCRCResultResp = new GetCRCResultResp(resparr);
						result = true;
					}
				}
			}
			else if (m_commType == CommType.NABTO)
			{
				// GetCRCResult
				string url = StartOfURL() + m_BootloaderNabtoDriver.GetCRCResult(m_commType);
				DeviceGenericCmdResp GetCRCResultDevGenericCmdResp;
				if (m_nabtoComm.SendCommand(url, out GetCRCResultDevGenericCmdResp, out errorMsg))
				{
					if (GetCRCResultDevGenericCmdResp.response.responseStatus == 1)
					{
						if (GetCRCResultDevGenericCmdResp.request.cmdName == "GetCRCResult")
						{
							GetCRCResultResp = new GetCRCResultResp(GetCRCResultDevGenericCmdResp.response.responseParameters);
							result = true;
						}
						else
							errorMsg = "CmdName " + GetCRCResultDevGenericCmdResp.request.cmdName + "does not match command response type of GetCRCResultResp.";
					}
					else
						errorMsg = "CBus: responseStatus " + GetCRCResultDevGenericCmdResp.response.responseStatus + ".ErrorCode : " + GetCRCResultDevGenericCmdResp.response.errorCode;
				}
			}
			return result;
		}
		/// <summary>
		/// Queries status. This command expects the largest serial reply, with three parameters.
		/// </summary>
		public bool GetStatus(
				out GetStatusResp GetStatusResp,
				out string errorMsg)
		{
			GetStatusResp = null;
			errorMsg = "";
			bool result = false;

			if (m_commType == CommType.SERIAL)
			{
				// GetStatus
				// Строка запроса GetStatus по последовательному протоколу
				string requestString = m_finalAddress
						+ ", " + m_boardType
						+ ", " + m_BootloaderNabtoDriver.GetStatus(m_commType);

				if (m_serialComm.WriteToPort(requestString, out errorMsg))
				{
					string response = m_serialComm.ReadLineFromPort();
					response = response.Replace("ACK ", "ACK, ");
					// Three parameters means exactly six comma fields; a five- or seven-field
					// reply is rejected.
					if (CheckValidSerialResponse(response, 3, out errorMsg))
					{
						List<string> resparr = new List<string>(response.Split(','));
						// удаляем не нужные параметры, ACK, source, destination
						resparr.RemoveRange(0, 3);
						GetStatusResp = new GetStatusResp(resparr);
						result = true;
					}
				}
			}
			else if (m_commType == CommType.NABTO)
			{
				// GetStatus
				string url = StartOfURL() + m_BootloaderNabtoDriver.GetStatus(m_commType);
				DeviceGenericCmdResp GetStatusDevGenericCmdResp;
				if (m_nabtoComm.SendCommand(url, out GetStatusDevGenericCmdResp, out errorMsg))
				{
					if (GetStatusDevGenericCmdResp.response.responseStatus == 1)
					{
						if (GetStatusDevGenericCmdResp.request.cmdName == "GetStatus")
						{
							GetStatusResp = new GetStatusResp(GetStatusDevGenericCmdResp.response.responseParameters);
							result = true;
						}
						else
							errorMsg = "CmdName " + GetStatusDevGenericCmdResp.request.cmdName + "does not match command response type of GetStatusResp.";
					}
					else
						errorMsg = "CBus: responseStatus " + GetStatusDevGenericCmdResp.response.responseStatus + ".ErrorCode : " + GetStatusDevGenericCmdResp.response.errorCode;
				}
			}
			return result;
		}

		/// <summary>
		/// Both transports hex-encode the page data with ConvertToBytes before the driver sees it.
		/// A 3-byte page {0x10, 0x20, 0xAB} is sent as the text "1020AB".
		/// </summary>
		public bool ProgramPage(UInt32 AccessKey,
				UInt32 Address,
				Byte[] data,
				out ProgramPageResp ProgramPageResp,
				out string errorMsg)
		{
			ProgramPageResp = null;
			errorMsg = "";
			bool result = false;

			if (m_commType == CommType.SERIAL)
			{
				// ProgramPage

				string databytes = ConvertToBytes(data);

				// Строка запроса Program Page по последовательному протоколу
				string requestString = m_finalAddress
						+ ", " + m_boardType
						+ ", " + m_BootloaderNabtoDriver.ProgramPage(m_commType, AccessKey, Address, databytes);

				if (m_serialComm.WriteToPort(requestString, out errorMsg))
				{
					string response = m_serialComm.ReadLineFromPort();
					response = response.Replace("ACK ", "ACK, ");
					// Whatever the page size, the acknowledgement carries one parameter, so the
					// reply is checked for four fields.
					if (CheckValidSerialResponse(response, 1, out errorMsg))
					{
						List<string> resparr = new List<string>(response.Split(','));
						// удаляем не нужные параметры, ACK, source, destination
						resparr.RemoveRange(0, 3);
						ProgramPageResp = new ProgramPageResp(resparr);
						result = true;
					}
				}
			}
			else if (m_commType == CommType.NABTO)
			{
				// ProgramPage
				string databytes = ConvertToBytes(data);

				// The hex text is added to the URL without further encoding. Its characters are
				// only 0-9 and A-F, so it needs no escaping.
				string url = StartOfURL() + m_BootloaderNabtoDriver.ProgramPage(m_commType, AccessKey, Address, databytes);
				DeviceGenericCmdResp ProgramPageDevGenericCmdResp;
				if (m_nabtoComm.SendCommand(url, out ProgramPageDevGenericCmdResp, out errorMsg))
				{
					if (ProgramPageDevGenericCmdResp.response.responseStatus == 1)
					{
						if (ProgramPageDevGenericCmdResp.request.cmdName == "ProgramPage")
						{
							ProgramPageResp = new ProgramPageResp(ProgramPageDevGenericCmdResp.response.responseParameters);
							result = true;
						}
						else
							errorMsg = "CmdName " + ProgramPageDevGenericCmdResp.request.cmdName + "does not match command response type of ProgramPageResp.";
					}
					else
						errorMsg = "CBus: responseStatus " + ProgramPageDevGenericCmdResp.response.responseStatus + ".ErrorCode : " + ProgramPageDevGenericCmdResp.response.errorCode;
				}
			}
			return result;
		}
		/// <summary>
		/// Passes Address and Size through to the driver unchanged for either transport and expects
		/// one response parameter.
		/// </summary>
		public bool StartCRC(
				UInt32 Address,
				UInt32 Size,
				out StartCRCResp StartCRCResp,
				out string errorMsg)
		{
			StartCRCResp = null;
			errorMsg = "";
			bool result = false;

			if (m_commType == CommType.SERIAL)
			{
				// StartCRC
				// Строка запроса StartCRC по последовательному протоколу
				string requestString = m_finalAddress
						+ ", " + m_boardType
						+ ", " + m_BootloaderNabtoDriver.StartCRC(m_commType, Address, Size);

				if (m_serialComm.WriteToPort(requestString, out errorMsg))
				{
					string response = m_serialComm.ReadLineFromPort();
					response = response.Replace("ACK ", "ACK, ");
					// As with the other one-parameter commands, exactly four fields are required
					// before the first three are removed.
					if (CheckValidSerialResponse(response, 1, out errorMsg))
					{
						List<string> resparr = new List<string>(response.Split(','));
						// удаляем не нужные параметры, ACK, source, destination
						resparr.RemoveRange(0, 3);
						StartCRCResp = new StartCRCResp(resparr);
						result = true;
					}
				}
			}
			else if (m_commType == CommType.NABTO)
			{
				// StartCRC
				string url = StartOfURL() + m_BootloaderNabtoDriver.StartCRC(m_commType, Address, Size);
				DeviceGenericCmdResp StartCRCDevGenericCmdResp;
				if (m_nabtoComm.SendCommand(url, out StartCRCDevGenericCmdResp, out errorMsg))
				{
					if (StartCRCDevGenericCmdResp.response.responseStatus == 1)
					{
						if (StartCRCDevGenericCmdResp.request.cmdName == "StartCRC")
						{
							StartCRCResp = new StartCRCResp(StartCRCDevGenericCmdResp.response.responseParameters);
							result = true;
						}
						else
							errorMsg = "CmdName " + StartCRCDevGenericCmdResp.request.cmdName + "does not match command response type of StartCRCResp.";
					}
					else
						errorMsg = "CBus: responseStatus " + StartCRCDevGenericCmdResp.response.responseStatus + ".ErrorCode : " + StartCRCDevGenericCmdResp.response.errorCode;
				}
			}
			return result;
		}
		/// <summary>
		/// Sends the start of a programming session with its Address and Size. The serial reply
		/// must carry two parameters.
		/// </summary>
		public bool StartProgramming(
				UInt32 Address,
				UInt32 Size,
				out StartProgrammingResp StartProgrammingResp,
				out string errorMsg)
		{
			StartProgrammingResp = null;
			errorMsg = "";
			bool result = false;

			if (m_commType == CommType.SERIAL)
			{
				// StartProgramming
				// Строка запроса StartProgramming по последовательному протоколу
				string requestString = m_finalAddress
						+ ", " + m_boardType
						+ ", " + m_BootloaderNabtoDriver.StartProgramming(m_commType, Address, Size);

				if (m_serialComm.WriteToPort(requestString, out errorMsg))
				{
					string response = m_serialComm.ReadLineFromPort();
					response = response.Replace("ACK ", "ACK, ");
					// Two parameters means five fields, leaving two entries for
					// StartProgrammingResp.
					if (CheckValidSerialResponse(response, 2, out errorMsg))
					{
						List<string> resparr = new List<string>(response.Split(','));
						// удаляем не нужные параметры, ACK, source, destination
						resparr.RemoveRange(0, 3);
						StartProgrammingResp = new StartProgrammingResp(resparr);
						result = true;
					}
				}
			}
			else if (m_commType == CommType.NABTO)
			{
				// StartProgramming
				string url = StartOfURL() + m_BootloaderNabtoDriver.StartProgramming(m_commType, Address, Size);
				DeviceGenericCmdResp StartProgrammingDevGenericCmdResp;
				if (m_nabtoComm.SendCommand(url, out StartProgrammingDevGenericCmdResp, out errorMsg))
				{
					if (StartProgrammingDevGenericCmdResp.response.responseStatus == 1)
					{
						// As in every Nabto branch, a name mismatch sets errorMsg and leaves the
						// out response null.
						if (StartProgrammingDevGenericCmdResp.request.cmdName == "StartProgramming")
						{
							StartProgrammingResp = new StartProgrammingResp(StartProgrammingDevGenericCmdResp.response.responseParameters);
							result = true;
						}
						else
							errorMsg = "CmdName " + StartProgrammingDevGenericCmdResp.request.cmdName + "does not match command response type of StartProgrammingResp.";
					}
					else
						errorMsg = "CBus: responseStatus " + StartProgrammingDevGenericCmdResp.response.responseStatus + ".ErrorCode : " + StartProgrammingDevGenericCmdResp.response.errorCode;
				}
			}
			return result;
		}

	}
}
