/*
 * Bootloader replies are held in these classes, and each class can be built in two ways. One
 * constructor scans a list of NabtoCmdParam entries and matches them by exact name, in any order.
 * The other reads a list of strings by fixed position and trims each one. Numbers are parsed with
 * TryParse, and the parse result is ignored, so missing or unreadable text becomes 0. GetNames
 * lists the keys that GetValue accepts, and GetValue returns each value widened to long, with -1
 * for any other key. StatusByteBF is a plain holder for the four flags that GetStatusResp decodes
 * from the low bits of its status value.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Management;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CmdSetApi.Nabto;

namespace CmdSetApi.Bootloader
{
    /// <summary>
    /// Holds the four flags decoded from bits 0 to 3 of the status value. It keeps no link to the
    /// raw number, so any higher bits are lost once this object is built.
    /// </summary>
    public class StatusByteBF
    {
        public StatusByteBF(bool flashunlocked, bool flasherror, bool keepinboot, bool flashinprogress)
        {
            Flashunlocked = flashunlocked;
            Flasherror = flasherror;
            Keepinboot = keepinboot;
            Flashinprogress = flashinprogress;
        }

        public bool Flashunlocked { get; set; }
        public bool Flasherror { get; set; }
        public bool Keepinboot { get; set; }
        public bool Flashinprogress { get; set; }
    }
    public class EndProgrammingResp
    {
        public EndProgrammingResp() { }
        /// <summary>
        /// Scans every entry and keeps only the one named exactly "CommandResult". The match is
        /// case-sensitive, other names are skipped, and if the name appears twice the later value
        /// wins. With no match, CommandResult stays at its default of 0.
        /// </summary>
        public EndProgrammingResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("CommandResult"))
                {
                    int paramValue;
                    // Text that is not a whole number in int range, such as "1.5" or "", leaves
                    // paramValue at 0, and that 0 is stored.
                    int.TryParse(param.Value, out paramValue);
                    CommandResult = paramValue;
                }
            }
        }

        /// <summary>
        /// This form reads only index 0 and trims it, so " 2 " gives 2. An empty list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public EndProgrammingResp(List<string> parameters)
        {
            int paramValue;
            int.TryParse(parameters[0].Trim(), out paramValue);
            CommandResult = paramValue;
        }

        public int CommandResult { get; set; }

        /// <summary>
        /// Returns the property for the single name in GetNames and -1 for any other name.
        /// CommandResult is signed, so a stored -1 returns the same value as an unknown name.
        /// </summary>
        public long GetValue(string type)
        {
            if (type == "CommandResult")
            {
                return this.CommandResult;
            }
            return -1;
        }

        /// <summary>
        /// Builds a new list on each call. It names exactly the keys GetValue accepts, so a caller
        /// can read every value by looping over it.
        /// </summary>
        public List<string> GetNames()
        {
            return new List<string>() { "CommandResult" };
        }
    }
    /// <summary>
    /// Uses the same name matching, positional parsing and lookup rules as EndProgrammingResp, for
    /// a single CommandResult.
    /// </summary>
    public class ExitResp
    {
        public ExitResp() { }
        public ExitResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("CommandResult"))
                {
                    int paramValue;
                    int.TryParse(param.Value, out paramValue);
                    CommandResult = paramValue;
                }
            }
        }

        public ExitResp(List<string> parameters)
        {
            int paramValue;
            int.TryParse(parameters[0].Trim(), out paramValue);
            CommandResult = paramValue;
        }

        public int CommandResult { get; set; }

        public long GetValue(string type)
        {
            if (type == "CommandResult")
            {
                return this.CommandResult;
            }
            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>() { "CommandResult" };
        }
    }
    /// <summary>
    /// Holds two unsigned values. uint.TryParse rejects a negative text such as "-4", so that text
    /// yields 0.
    /// </summary>
    public class GetBootloaderInfoResp
    {
        public GetBootloaderInfoResp() { }
        public GetBootloaderInfoResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("FlashAppStart"))
                {
                    uint paramValue;
                    uint.TryParse(param.Value, out paramValue);
                    FlashAppStart = paramValue;
                }
                if (param.Name.Equals("FlashLen"))
                {
                    uint paramValue;
                    uint.TryParse(param.Value, out paramValue);
                    FlashLen = paramValue;
                }
            }
        }

        /// <summary>
        /// Index 0 is FlashAppStart and index 1 is FlashLen, so the list needs at least two
        /// entries. Example: [" 4096", "8192 "] gives FlashAppStart 4096 and FlashLen 8192.
        /// </summary>
        public GetBootloaderInfoResp(List<string> parameters)
        {
            uint paramValue;
            uint.TryParse(parameters[0].Trim(), out paramValue);
            FlashAppStart = paramValue;

            uint flashLen;
            uint.TryParse(parameters[1].Trim(), out flashLen);
            FlashLen = flashLen;
        }

        public uint FlashAppStart { get; set; }
        public uint FlashLen { get; set; }

        /// <summary>
        /// uint widens to long without loss, so every stored value up to 4294967295 comes back
        /// intact and never equals the -1 used for unknown names.
        /// </summary>
        public long GetValue(string type)
        {
            if (type == "FlashAppStart")
            {
                return this.FlashAppStart;
            }
            if (type == "FlashLen")
            {
                return this.FlashLen;
            }
            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>() { "FlashAppStart", "FlashLen" };
        }
    }
    /// <summary>
    /// Holds one unsigned value. The name matched in the parameter list, the key in GetNames and
    /// the property name are all the same string, "rCRCResult".
    /// </summary>
    public class GetCRCResultResp
    {
        public GetCRCResultResp() { }
        public GetCRCResultResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("rCRCResult"))
                {
                    uint paramValue;
                    uint.TryParse(param.Value, out paramValue);
                    rCRCResult = paramValue;
                }
            }
        }

        /// <summary>
        /// Only index 0 is read. Text that does not parse leaves rCRCResult at 0.
        /// </summary>
        public GetCRCResultResp(List<string> parameters)
        {
            uint paramValue;
            uint.TryParse(parameters[0].Trim(), out paramValue);
            rCRCResult = paramValue;
        }

        public uint rCRCResult { get; set; }

        public long GetValue(string type)
        {
            if (type == "rCRCResult")
            {
                return this.rCRCResult;
            }
            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>() { "rCRCResult" };
        }
    }
    /// <summary>
    /// Decodes the bootloader's status reply into a key, a flag set and a boot type.
    /// </summary>
    public class GetStatusResp
    {
        public GetStatusResp() { }

        public GetStatusResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("SpecialKey"))
                {
                    uint paramValue;
                    uint.TryParse(param.Value, out paramValue);
                    SpecialKey = paramValue;
                }

                // Bit 0 is Flashunlocked, bit 1 Flasherror, bit 2 Keepinboot and bit 3
                // Flashinprogress; higher bits are dropped. Example: "5" is binary 0101, so
                // Flashunlocked and Keepinboot are true and the other two are false.
                if (param.Name.Equals("StatusByte"))
                {
                    int paramValue;
                    int.TryParse(param.Value, out paramValue);

                    bool flashunlocked = ((( paramValue >> 0) & 0x01 ) == 1);
                    bool flasherror = (((paramValue >> 1) & 0x01) == 1);
                    bool keepinboot = (((paramValue >> 2) & 0x01) == 1);
                    bool flashinprogress = (((paramValue >> 3) & 0x01) == 1);

                    StatusByte = new StatusByteBF(flashunlocked, flasherror, keepinboot, flashinprogress);
                }
                if (param.Name.Equals("BootType"))
                {
                    int paramValue;
                    int.TryParse(param.Value, out paramValue);
                    BootType = paramValue;
                }
            }
        }

        /// <summary>
        /// Expects three fields in the order SpecialKey, status byte, BootType. The status byte is
        /// decoded with the same bit layout as the named form, and an unparsable status gives 0, so
        /// all four flags are false.
        /// </summary>
        public GetStatusResp(List<string> parameters)
        {
            uint paramValue;
            uint.TryParse(parameters[0].Trim(), out paramValue);
            SpecialKey = paramValue;

            int paramValue1;
            int.TryParse(parameters[1].Trim(), out paramValue1);

            bool flashunlocked = (((paramValue1 >> 0) & 0x01) == 1);
            bool flasherror = (((paramValue1 >> 1) & 0x01) == 1);
            bool keepinboot = (((paramValue1 >> 2) & 0x01) == 1);
            bool flashinprogress = (((paramValue1 >> 3) & 0x01) == 1);

            StatusByte = new StatusByteBF(flashunlocked, flasherror, keepinboot, flashinprogress);
            
            int bootType;
            int.TryParse(parameters[2].Trim(), out bootType);
            BootType = bootType;
        }

        public uint SpecialKey { get; set; }
        /// <summary>
        /// Stays null if the named list has no "StatusByte" entry or the parameterless constructor
        /// was used. In that case the four StatusByte keys in GetValue throw
        /// NullReferenceException.
        /// </summary>
        public StatusByteBF StatusByte { get; set; }
        public int BootType { get; set; }

        public long GetValue(string type)
        {

            if (type == "SpecialKey")
            {
                return SpecialKey;
            }
            // Each flag comes back as 1 or 0, so flags and numbers share the one long return type.
            if (type == "StatusByte.Flashunlocked")
            {
                return StatusByte.Flashunlocked ? 1 : 0;
            }
            if (type == "StatusByte.Flasherror")
            {
                return StatusByte.Flasherror ? 1 : 0;
            }
            if (type == "StatusByte.Keepinboot")
            {
                return StatusByte.Keepinboot ? 1 : 0;
            }
            if (type == "StatusByte.Flashinprogress")
            {
                return StatusByte.Flashinprogress ? 1 : 0;
            }
            if (type == "BootType")
            {
                return this.BootType;
            }
            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>() { "SpecialKey", "StatusByte.Flashunlocked", "StatusByte.Flasherror", "StatusByte.Keepinboot", "StatusByte.Flashinprogress", "BootType" };
        }
    }
    /// <summary>
    /// Holds the single CommandResult returned after a page is programmed. Parsing and lookup
    /// follow EndProgrammingResp.
    /// </summary>
    public class ProgramPageResp
    {
        public ProgramPageResp() { }
        public ProgramPageResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("CommandResult"))
                {
                    int paramValue;
                    int.TryParse(param.Value, out paramValue);
                    CommandResult = paramValue;
                }
            }
        }

        /// <summary>
        /// Reads and trims index 0 only. Text that does not parse gives 0.
        /// </summary>
        public ProgramPageResp(List<string> parameters)
        {
            int paramValue;
            int.TryParse(parameters[0].Trim(), out paramValue);
            CommandResult = paramValue;
        }

        public int CommandResult { get; set; }

        public long GetValue(string type)
        {
            if (type == "CommandResult")
            {
                return this.CommandResult;
            }
            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>() { "CommandResult" };
        }
    }
    /// <summary>
    /// Holds the single CommandResult that starts a CRC run. Parsing and lookup follow
    /// EndProgrammingResp.
    /// </summary>
    public class StartCRCResp
    {
        public StartCRCResp() { }
        public StartCRCResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("CommandResult"))
                {
                    int paramValue;
                    int.TryParse(param.Value, out paramValue);
                    CommandResult = paramValue;
                }
            }
        }

        public StartCRCResp(List<string> parameters)
        {
            int paramValue;
            int.TryParse(parameters[0].Trim(), out paramValue);
            CommandResult = paramValue;
        }

        public int CommandResult { get; set; }

        public long GetValue(string type)
        {
            if (type == "CommandResult")
            {
                return this.CommandResult;
            }
            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>() { "CommandResult" };
        }
    }
    /// <summary>
    /// Unlike the other CommandResult replies, this one also carries AccessKey. The named form
    /// accepts the two entries in any order; the positional form needs CommandResult at index 0 and
    /// AccessKey at index 1.
    /// </summary>
    public class StartProgrammingResp
    {
        public StartProgrammingResp() { }
        public StartProgrammingResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("CommandResult"))
                {
                    int paramValue;
                    int.TryParse(param.Value, out paramValue);
                    CommandResult = paramValue;
                }
                if (param.Name.Equals("AccessKey"))
                {
                    uint paramValue;
                    uint.TryParse(param.Value, out paramValue);
                    AccessKey = paramValue;
                }
            }
        }

        public StartProgrammingResp(List<string> parameters)
        {
            int paramValue;
            int.TryParse(parameters[0].Trim(), out paramValue);
            CommandResult = paramValue;

            uint accessKey;
            // AccessKey is parsed as uint, so a negative or non-numeric field stores 0.
            uint.TryParse(parameters[1].Trim(), out accessKey);
            AccessKey = accessKey;
        }

        public int CommandResult { get; set; }
        public uint AccessKey { get; set; }

        public long GetValue(string type)
        {
            if (type == "CommandResult")
            {
                return this.CommandResult;
            }
            if (type == "AccessKey")
            {
                return AccessKey;
            }
            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>() { "CommandResult", "AccessKey" };
        }
    }
}
