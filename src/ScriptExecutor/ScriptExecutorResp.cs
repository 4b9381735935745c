/*
 * Turns replies to the label, status and variable commands into typed objects. Each response class
 * can be filled in one of two ways. The first uses named NabtoCmdParam entries, matched by exact,
 * case-sensitive name. The second uses a positional list of strings, each trimmed and read by
 * index. Numbers are parsed with TryParse, so text that fails to parse becomes 0 and never throws.
 * GetNames lists the keys GetValue accepts. GetValue returns numeric fields as long, flags as 1 or
 * 0, and -1 for any key it does not know.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.ScriptExecutor
{
    /// <summary>
    /// Holds the three flags decoded from the status register value by GetStatusResp. Which bit
    /// feeds which flag is decided there, not here.
    /// </summary>
    public class StatusRegisterBF
    {
        public StatusRegisterBF(bool zero, bool cond, bool error)
        {
            Zero = zero;
            Cond = cond;
            Error = error;
        }
        public bool Zero { get; set; }
        public bool Cond { get; set; }
        public bool Error { get; set; }
    }

    public class GetLabelResp
    {
        public GetLabelResp()
        {

        }
        public GetLabelResp(List<NabtoCmdParam> parameters)
        {

            // Starts as "" so the property is set even when no entry is named rLabelText. If
            // several entries match, the last one wins. The value is not trimmed here, unlike the
            // positional constructor.
            rLabelText = "";
            foreach (NabtoCmdParam p in parameters)
            {
                if(p.Name.Equals("rLabelText"))
                {
                    rLabelText = p.Value;
                }
            }
        }
        public GetLabelResp(List<string> parameters)
        {

            rLabelText = "";
            // Reads only index 0, trimmed. An empty list throws ArgumentOutOfRangeException.
            rLabelText = parameters[0].Trim();
        }
        public string rLabelText { get; set; }

        /// <summary>
        /// Always returns -1, and GetNames is empty: the label text has no numeric key, so callers
        /// read rLabelText directly.
        /// </summary>
        public long GetValue(string type)
        {
            return -1;
        }
        public List<string> GetNames()
        {
            List<string> retVal = new List<string>();
            return retVal;
        }
    }
    public class GetNumLabelsResp
    {
        public GetNumLabelsResp()
        {

        }
        public GetNumLabelsResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam p in parameters)
            {
                if(p.Name.Equals("numlabels"))
                {
                    int out_p;
                    // A failed parse leaves out_p at 0, so numlabels becomes 0 without an
                    // exception. With no numlabels entry at all, the property keeps its default of
                    // 0.
                    int.TryParse(p.Value, out out_p);
                    numlabels = out_p;
                }
            }
        }
        public GetNumLabelsResp(List<string> parameters)
        {
            int numlabels_OutVal;
            int.TryParse(parameters[0].Trim(), out numlabels_OutVal);
            numlabels = numlabels_OutVal;
        }
        public int numlabels { get; set; }

        public long GetValue(string type)
        {
            if (type == "numlabels")
            {
                return this.numlabels;
            }
            return -1;
        }
        public List<string> GetNames()
        {
            List<string> retVal = new List<string>();
            retVal.Add("numlabels");
            return retVal;
        }
    }
    public class GetStatusResp
    {
        public GetStatusResp()
        {

        }
        /// <summary>
        /// StatusRegister is assigned only when an entry of that name is present. Otherwise it
        /// stays null, as it does after the parameterless constructor, and GetValue for any
        /// StatusRegister key then throws NullReferenceException.
        /// </summary>
        public GetStatusResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam p in parameters)
            {
                if(p.Name.Equals("ProgramCounter"))
                {
                    uint out_p;
                    uint.TryParse(p.Value, out out_p);
                    ProgramCounter = out_p;
                }
                if (p.Name.Equals("StatusRegister"))
                {
                    int out_p;
                    int.TryParse(p.Value, out out_p);
                    // Bit 0 gives Zero, bit 1 gives Cond and bit 2 gives Error, and higher bits
                    // are ignored. Example: 5 (binary 101) gives Zero true, Cond false and Error
                    // true, while 0 or an unparseable value clears all three.
                    bool Zero = (out_p & 0x01) == 0x01;
                    bool Cond = (out_p & 0x02) == 0x02;
                    bool Error = (out_p & 0x04) == 0x04;


                    StatusRegister = new StatusRegisterBF(Zero, Cond, Error);
                }
                if (p.Name.Equals("CurrLabelNum"))
                {
                    int out_p;
                    int.TryParse(p.Value, out out_p);
                    CurrLabelNum = out_p;
                }
            }
        }
        /// <summary>
        /// Expects at least three strings, in the order ProgramCounter, StatusRegister,
        /// CurrLabelNum, and a shorter list throws ArgumentOutOfRangeException. A negative or
        /// non-numeric ProgramCounter fails uint.TryParse and becomes 0.
        /// </summary>
        public GetStatusResp(List<string> parameters)
        {
            uint ProgramCounter_OutVal;
            uint.TryParse(parameters[0].Trim(), out ProgramCounter_OutVal);
            ProgramCounter = ProgramCounter_OutVal;

            int StatusRegister_OutVal;
            int.TryParse(parameters[1].Trim(), out StatusRegister_OutVal);
            bool StatusRegister_Zero = (StatusRegister_OutVal & 0x01) == 0x01;
            bool StatusRegister_Cond = (StatusRegister_OutVal & 0x02) == 0x02;
            bool StatusRegister_Error = (StatusRegister_OutVal & 0x04) == 0x04;
            StatusRegister = new StatusRegisterBF(StatusRegister_Zero, StatusRegister_Cond, StatusRegister_Error);

            int CurrLabelNum_OutVal;
            int.TryParse(parameters[2].Trim(), out CurrLabelNum_OutVal);
            CurrLabelNum = CurrLabelNum_OutVal;
        }
        public uint ProgramCounter { get; set; }
        public StatusRegisterBF StatusRegister { get; set; }
        public int CurrLabelNum { get; set; }

        /// <summary>
        /// Keys must equal the GetNames entries exactly, because string == is ordinal and
        /// case-sensitive. The uint ProgramCounter widens to long without loss.
        /// </summary>
        public long GetValue(string type)
        {
            if (type == "ProgramCounter")
            {
                return this.ProgramCounter;
            }
            if (type == "StatusRegister.Zero")
            {
                return this.StatusRegister.Zero ? 1 : 0;
            }
            if (type == "StatusRegister.Cond")
            {
                return this.StatusRegister.Cond ? 1 : 0;
            }
            if (type == "StatusRegister.Error")
            {
                return this.StatusRegister.Error ? 1 : 0;
            }
            if (type == "CurrLabelNum")
            {
                return this.CurrLabelNum;
            }
            return -1;
        }
        public List<string> GetNames()
        {
            List<string> retVal = new List<string>();
            retVal.Add("ProgramCounter");
            retVal.Add("StatusRegister.Zero");
            retVal.Add("StatusRegister.Cond");
            retVal.Add("StatusRegister.Error");
            retVal.Add("CurrLabelNum");
            return retVal;
        }
    }
    public class GetVarsResp
    {
        public GetVarsResp()
        {

        }
        public GetVarsResp(List<NabtoCmdParam> parameters)
        {

            // Stays "" unless an entry named Vars exists, in which case the last match wins and
            // its text is kept untrimmed.
            Vars = "";
            foreach (NabtoCmdParam p in parameters)
            {
                if(p.Name.Equals("Vars"))
                {
                    Vars = p.Value;
                }
            }
        }
        public GetVarsResp(List<string> parameters)
        {

            Vars = "";
            Vars = parameters[0].Trim();
        }
        public string Vars { get; set; }

        /// <summary>
        /// Always returns -1, with an empty GetNames: Vars is text, so no numeric key exists for
        /// it.
        /// </summary>
        public long GetValue(string type)
        {
            return -1;
        }
        public List<string> GetNames()
        {
            List<string> retVal = new List<string>();
            return retVal;
        }
    }
}
