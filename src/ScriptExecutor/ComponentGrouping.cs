using System;

namespace CmdSetApi.ScriptExecutor
{
    /// The primary communication method (just used by grouping client)
    public enum CommType
    {
        /// <summary>NABTO remote communication</summary>
        NABTO = 0,
        /// <summary>Serial port communication</summary>
        SERIAL = 1,
    }

    /// <summary>
    /// Command numbers sent to the script engine. Values are sparse and not in declaration order,
    /// so always pick a member by name and never by position or by counting. The low values run
    /// from 1 to 39, and the label and multi-value call commands sit in a separate block from 1035
    /// to 1039. A new command needs a number that is not already taken in either range, and an
    /// existing number must not change, because it has to match what the instrument decodes.
    /// </summary>
    public enum CurrentCmdEnum
    {
        /// <summary>&lt;Addition&gt;</summary>
        CNUM_ADD = 2,
        /// <summary>&lt;Addition with const&gt;</summary>
        CNUM_ADDC = 3,
        /// <summary>&lt;Logical AND with value&gt;</summary>
        CNUM_AND = 36,
        /// <summary>&lt;Logical AND with constant&gt;</summary>
        CNUM_ANDC = 37,
        /// <summary>Apply existing label to next command in script</summary>
        CNUM_APPLY_LABEL = 1035,
        /// <summary>&lt;Call function with no args, load RET&gt;</summary>
        CNUM_CALL = 16,
        /// <summary>&lt;Call function returns 2 values, top one loads RET&gt;</summary>
        CNUM_CALL2 = 18,
        /// <summary>Call function which may return multiple values &lt;returns values from last to first&gt;</summary>
        CNUM_CALL3 = 1039,
        /// <summary>&lt;Comment string (no op)&gt;</summary>
        CNUM_COMMENT = 34,
        /// <summary>&lt;IF equal&gt;</summary>
        CNUM_EQ = 10,
        /// <summary>&lt;IF equal with constant&gt;</summary>
        CNUM_EQC = 11,
        /// <summary>Get label from command</summary>
        CNUM_GET_LABEL = 1036,
        /// <summary>Get number of labels in script</summary>
        CNUM_GET_NUM_LABELS = 1038,
        /// <summary>&lt;Gets the status of VM - RTR,RTX&gt;</summary>
        CNUM_GETSTATUS = 4,
        /// <summary>&lt;Gets the Configured registers&gt;</summary>
        CNUM_GETVARS = 26,
        /// <summary>&lt;IF greater than&gt;</summary>
        CNUM_GT = 6,
        /// <summary>&lt;IF greater than with constant&gt;</summary>
        CNUM_GTC = 7,
        /// <summary>&lt;Jump to specific command address&gt;</summary>
        CNUM_JMP = 30,
        /// <summary>&lt;Jump if Condition false&gt;</summary>
        CNUM_JMPC = 13,
        /// <summary>&lt;Jump if Condition false to RTR regster address&gt;</summary>
        CNUM_JMPCR = 12,
        /// <summary>&lt;Jump if Condition bit is NOT SET&gt;</summary>
        CNUM_JMPNC = 14,
        /// <summary>&lt;Jump if Condition is not set to given address in register&gt;</summary>
        CNUM_JMPNCR = 15,
        /// <summary>&lt;Jump if true to address specified in given register&gt;</summary>
        CNUM_JMPNZR = 24,
        /// <summary>&lt;Jump to address specified in given register&gt;</summary>
        CNUM_JMPR = 31,
        /// <summary>&lt;Jump to command address if reg is zero&gt;</summary>
        CNUM_JMPZ = 21,
        /// <summary>&lt;Jump to address specified in given register if reg value is zero&gt;</summary>
        CNUM_JMPZR = 23,
        /// <summary>&lt;Jump to command address Non Zero&gt;</summary>
        CNUM_JUMPNZ = 22,
        /// <summary>&lt;Load from testing variable&gt;</summary>
        CNUM_LOAD = 17,
        /// <summary>&lt;Load immediate&gt;</summary>
        CNUM_LOADC = 1,
        /// <summary>&lt;IF less than&gt;</summary>
        CNUM_LT = 8,
        /// <summary>&lt;IF less than with constant&gt;</summary>
        CNUM_LTC = 9,
        /// <summary>&lt;Logical OR with value&gt;</summary>
        CNUM_OR = 38,
        /// <summary>&lt;Logical OR with constant&gt;</summary>
        CNUM_ORC = 39,
        /// <summary>&lt;Used to define a response from the VM (no op)&gt;</summary>
        CNUM_RESPONSE = 32,
        /// <summary>&lt;Return from subroutine with option to send values to instrument&gt;</summary>
        CNUM_RET = 29,
        /// <summary>Set existing label at next command in script</summary>
        CNUM_SET_LABEL = 1037,
        /// <summary>&lt;Subtraction&gt;</summary>
        CNUM_SUB = 20,
        /// <summary>&lt;Subtraction&gt;</summary>
        CNUM_SUBC = 5,
        /// <summary>&lt;Jump to subroutine&gt;</summary>
        CNUM_SUBJMP = 28,
        /// <summary>&lt;Jump to subroutine at RTR address&gt;</summary>
        CNUM_SUBJMPR = 27,
    }
    /// Indicates the qualifier for the Status register bits
    public enum StatusRegisterBFEnum
    {
        /// <summary>
        /// These are bit positions within the status register, not masks. To test a flag, shift 1
        /// left by the value: COND is 1 &lt;&lt; 1 = 2 and ERROR is 1 &lt;&lt; 2 = 4. ZERO at
        /// position 0 is tested with a mask of 1, and a mask of 0 would never match. The
        /// conditional jump commands above are described in terms of the condition bit and zero
        /// tests.
        /// </summary>
        ZERO = 0,
        /// <summary>
        /// This is the bit that the IF compare commands set and that the JMPC and JMPNC families
        /// test.
        /// </summary>
        COND = 1,
        ERROR = 2,
    }
    /// Indicates the qualifier for the Param length2 field
    public enum paramLength2Enum
    {
        /// <summary>Unsigned 8-bit input values</summary>
        PARAMLENGTH2_U8 = 0,
        /// <summary>Signed 8-bit input values</summary>
        PARAMLENGTH2_S8 = 1,
        /// <summary>Unsigned 16-bit input values</summary>
        PARAMLENGTH2_U16 = 2,
        /// <summary>Signed 16-bit input values</summary>
        PARAMLENGTH2_S16 = 3,
        /// <summary>Unsigned 32-bit input values</summary>
        PARAMLENGTH2_U32 = 4,
        /// <summary>Signed 32-bit input values</summary>
        PARAMLENGTH2_S32 = 5,
        /// <summary>Array of varying length input values</summary>
        PARAMLENGTH2_ARRAY = 6,
    }
    /// Indicates the qualifier for the Param length3 field
    public enum paramLength3Enum
    {
        /// <summary>Unsigned 8-bit input values</summary>
        PARAMLENGTH3_U8 = 0,
        /// <summary>Signed 8-bit input values</summary>
        PARAMLENGTH3_S8 = 1,
        /// <summary>Unsigned 16-bit input values</summary>
        PARAMLENGTH3_U16 = 2,
        /// <summary>Signed 16-bit input values</summary>
        PARAMLENGTH3_S16 = 3,
        /// <summary>Unsigned 32-bit input values</summary>
        PARAMLENGTH3_U32 = 4,
        /// <summary>Signed 32-bit input values</summary>
        PARAMLENGTH3_S32 = 5,
        /// <summary>Array of varying length input values</summary>
        PARAMLENGTH3_ARRAY = 6,
    }
    /// Indicates the qualifier for the Param length field
    public enum paramLengthEnum
    {
        /// <summary>Unsigned 8-bit input values</summary>
        PARAMLENGTH_U8 = 0,
        /// <summary>Signed 8-bit input values</summary>
        PARAMLENGTH_S8 = 1,
        /// <summary>Unsigned 16-bit input values</summary>
        PARAMLENGTH_U16 = 2,
        /// <summary>Signed 16-bit input values</summary>
        PARAMLENGTH_S16 = 3,
        /// <summary>Unsigned 32-bit input values</summary>
        PARAMLENGTH_U32 = 4,
        /// <summary>Signed 32-bit input values</summary>
        PARAMLENGTH_S32 = 5,
        /// <summary>Array of varying length input values
        ///which follow this command immediately
        ///Command bytestream will add an extra
        ///byte after to prefix the array bytes
        ///with its element length</summary>
        PARAMLENGTH_ARRAY = 6,
    }
}
