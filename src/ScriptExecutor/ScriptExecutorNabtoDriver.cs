/*
 * Builds request strings for script commands in one of two forms: a JSON fragment for the NABTO
 * path, or a comma-separated text line for the SERIAL path. Each public command method creates two
 * fresh lists. One holds NabtoCmdParam inputs, with each argument as decimal text plus a declared
 * wire type. The other holds the return fields the reply should contain. The method then passes
 * both lists and its command number from CurrentCmdEnum to CreateJsonRequestString or
 * CreateSerialRequestString, chosen by the CommType. The class has no fields, so calls share no
 * state and may come in any order. Any CommType other than NABTO or SERIAL yields the literal text
 * "Invalid CommType" in place of a request, and no exception is thrown.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.ScriptExecutor
{
        /// <summary>
        /// Only the NABTO form carries the command name, parameter names, types and the
        /// return-field list. The SERIAL form carries just the command number and the argument
        /// values. So on the serial line, the order in which a method adds its parameters is the
        /// only thing that tells the fields apart. Changing that order changes what the receiver
        /// reads.
        /// </summary>
        public class ScriptExecutorNabtoDriver
        {

            /// <summary>
            /// There is nothing to set up: no member reads or writes instance data, so one instance
            /// can serve any number of calls without them affecting each other.
            /// </summary>
            public ScriptExecutorNabtoDriver()
            {
            }

            /// <summary>
            /// Assembles the JSON by string concatenation, not a serializer. The result is a
            /// fragment: it opens with a comma and ends with "]}}", closing two objects it never
            /// opened. It is therefore well-formed only when appended after text that opens two
            /// objects and already holds at least one member. Example: cmdNum 7, cmdName "x", one
            /// UINT8 param VarNum with value "3" and no return params gives , "cmdNum":7,
            /// "cmdName":"x", "params": [ {"name":"VarNum", "value":"3", "type":U, "isBinary":0}],
            /// "rParams": [ ]}} where U is UINT8's integer value.
            /// </summary>
            public string CreateJsonRequestString(int cmdNum, string cmdName, List<NabtoCmdParam> parameters, List<NabtoCmdParam> rParameters)
            {
                    // The command number is written as a bare JSON number. The name on the next
                    // line is placed between quotes without escaping, and every caller here passes
                    // a plain literal equal to its own method name.
                    string reqString = ", \"cmdNum\":" + cmdNum;
                    reqString += ", \"cmdName\":\"" + cmdName + "\"";
                    // Both lists are read through .Count, so a null list throws
                    // NullReferenceException. The callers here always pass lists, often empty
                    // ones. An empty params list yields "[ " followed by "]", which reads "[ ]".
                    reqString += ", \"params\": [ ";
                    for (int i = 0; i < parameters.Count; ++i)
                    {
                            NabtoCmdParam para = parameters[i];
                            reqString += "{\"name\":\"" + para.Name + "\", \"value\":";
                            // The value is always written as a JSON string, even for numeric
                            // types. The numeric "type" field tells the receiver how to interpret
                            // it. The name is inserted as it is, the value escaped.
                            reqString += Newtonsoft.Json.JsonConvert.ToString(para.Value) + ", \"type\":" + (int) para.Type + ", \"isBinary\":" + (para.IsBinary ? "1" : "0") + "}";
                            // A separator goes only between items. For n items exactly n-1 ", "
                            // are written, so there is never a trailing comma. With a single item
                            // the test 0 < 0 fails and nothing is appended.
                            if (i < (parameters.Count - 1))
                            {
                                    reqString += ", ";
                            }
                    }
                    // Closes the params array and opens rParams. Its matching close is the " ]}}"
                    // written after the loop, so an empty rParameters list gives "[ ]}}".
                    reqString += "], \"rParams\": [";
                    for (int i=0; i<rParameters.Count; ++i)
                    {
                            NabtoCmdParam r = rParameters[i];
                            // Return entries carry name, type and isBinary but no value: they only
                            // announce which fields the reply should hold. Their names must equal,
                            // case included, the names the response classes look for, such as
                            // rLabelText in GetLabelResp or ProgramCounter in GetStatusResp.
                            reqString += "{\"name\":\"" + r.Name + "\", \"type\":" + (int) r.Type + ", \"isBinary\":" + (r.IsBinary ? "1" : "0") + "}";

                            // The same between-items rule as the params loop: no comma after the
                            // last return entry.
                            if (i < (rParameters.Count - 1))
                            {
                                    reqString += ", ";
                            }
                    }

                    // Ends the rParams array and then the two enclosing objects. Nothing after
                    // this line adds text, so the returned value always ends with "]}}".
                    reqString += " ]}}";

                    return reqString;
            }

            /// <summary>
            /// Produces one text line: the command number in decimal, then each parameter's Value
            /// in list order, each preceded by a comma, then a newline. Names, types, isBinary
            /// flags and return fields are not sent. Example: cmdNum 12 with values "3" and "40"
            /// gives "12,3,40" plus a newline. With no parameters it gives "12" plus a newline.
            /// </summary>
            public string CreateSerialRequestString(int cmdNum, List<NabtoCmdParam> parameters)
            {
                    string reqString = cmdNum.ToString();
                    foreach (NabtoCmdParam p in parameters)
                    {
                            // Values are appended unchanged, without quoting or escaping. A null
                            // Value adds only the comma, because string concatenation treats null
                            // as empty.
                            reqString += "," + p.Value;
                    }

                    // The newline is added exactly once, after the last value, and ends the
                    // command line.
                    reqString += "\n";
                    return reqString;
            }


            /// <summary>
            /// Sends two variable numbers, both declared UINT8. byte.ToString gives decimal text
            /// from 0 to 255, so the values always fit the declared type. Serial example: VarNum 3
            /// and VarNum2 5 give CNUM_ADD's integer, then ",3,5", then a newline. JSON example:
            /// two params entries with values "3" and "5".
            /// </summary>
            public string add(CommType commType, byte VarNum, byte VarNum2)
            {
                  // The lists are created on every call and never reused, so one call's parameters
                  // cannot leak into the next.
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  // Left empty for this command, so the JSON rParams array is "[ ]" and the
                  // reply's fields are not named in the request.
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("VarNum", VarNum.ToString(), CmdParamTypes.UINT8, false));
                  cmdParameters.Add(new NabtoCmdParam("VarNum2", VarNum2.ToString(), CmdParamTypes.UINT8, false));

                  // The two checks are independent ifs that each return, so at most one request is
                  // built. The lists above are still created before an unknown CommType is
                  // detected.
                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_ADD, "add", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_ADD, cmdParameters);

                  }
                  // Unknown transports get this literal back as if it were a request. A caller
                  // that needs to detect the case must compare the returned text against it,
                  // because no exception is raised.
                  return "Invalid CommType";
            }
            /// <summary>
            /// Differs from add in its second argument: an INT32 value instead of a second variable
            /// number, written as decimal text. Serial example: VarNum 2 and VarValue 1000 give
            /// CNUM_ADDC's integer, then ",2,1000", then a newline.
            /// </summary>
            public string addc(CommType commType, byte VarNum, int VarValue)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("VarNum", VarNum.ToString(), CmdParamTypes.UINT8, false));
                  cmdParameters.Add(new NabtoCmdParam("VarValue", VarValue.ToString(), CmdParamTypes.INT32, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_ADDC, "addc", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_ADDC, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Same shape as add: two UINT8 variable numbers. Only the command number and the
            /// cmdName differ, and the capitalised name "And" is sent exactly as written.
            /// </summary>
            public string And(CommType commType, byte VarNum, byte VarNum2)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("VarNum", VarNum.ToString(), CmdParamTypes.UINT8, false));
                  cmdParameters.Add(new NabtoCmdParam("VarNum2", VarNum2.ToString(), CmdParamTypes.UINT8, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_AND, "And", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_AND, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Same shape as addc: one UINT8 variable number followed by one INT32 value, in that
            /// order.
            /// </summary>
            public string Andc(CommType commType, byte VarNum, int VarValue)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("VarNum", VarNum.ToString(), CmdParamTypes.UINT8, false));
                  cmdParameters.Add(new NabtoCmdParam("VarValue", VarValue.ToString(), CmdParamTypes.INT32, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_ANDC, "Andc", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_ANDC, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// A single UINT8 LabelIndex with no return fields. Serial example: index 2 gives
            /// CNUM_APPLY_LABEL's integer, then ",2", then a newline.
            /// </summary>
            public string ApplyLabel(CommType commType, byte LabelIndex)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("LabelIndex", LabelIndex.ToString(), CmdParamTypes.UINT8, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_APPLY_LABEL, "ApplyLabel", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_APPLY_LABEL, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Three fields in fixed order: ParamPos (UINT16, so 0 to 65535), paramLength and
            /// VarNum. On the serial line they are told apart only by this order.
            /// </summary>
            public string call(CommType commType, UInt16 ParamPos, paramLengthEnum paramLength, byte VarNum)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("ParamPos", ParamPos.ToString(), CmdParamTypes.UINT16, false));
                  // The enum is cast to int, so its numeric value is sent and not its member name.
                  // The field is declared UINT8.
                  cmdParameters.Add(new NabtoCmdParam("paramLength", ((int) paramLength).ToString(), CmdParamTypes.UINT8, false));
                  cmdParameters.Add(new NabtoCmdParam("VarNum", VarNum.ToString(), CmdParamTypes.UINT8, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_CALL, "call", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_CALL, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Sends two groups of call's three fields, six values in all. Each group's length
            /// argument has its own enum type but is sent the same way, as a number. Serial
            /// example: ParamPos 10, a paramLength whose value is 2, and VarNum 1, then 20, 4 and
            /// 3, give CNUM_CALL2's integer followed by ",10,2,1,20,4,3".
            /// </summary>
            public string call2(CommType commType, UInt16 ParamPos, paramLengthEnum paramLength, byte VarNum, UInt16 ParamPos2, paramLength2Enum paramLength2, byte VarNum2)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("ParamPos", ParamPos.ToString(), CmdParamTypes.UINT16, false));
                  cmdParameters.Add(new NabtoCmdParam("paramLength", ((int) paramLength).ToString(), CmdParamTypes.UINT8, false));
                  cmdParameters.Add(new NabtoCmdParam("VarNum", VarNum.ToString(), CmdParamTypes.UINT8, false));
                  cmdParameters.Add(new NabtoCmdParam("ParamPos2", ParamPos2.ToString(), CmdParamTypes.UINT16, false));
                  cmdParameters.Add(new NabtoCmdParam("paramLength2", ((int) paramLength2).ToString(), CmdParamTypes.UINT8, false));
                  cmdParameters.Add(new NabtoCmdParam("VarNum2", VarNum2.ToString(), CmdParamTypes.UINT8, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_CALL2, "call2", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_CALL2, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Sends three groups, nine values in all. The suffixes 2 and 3 keep the JSON entry
            /// names distinct. The serial receiver sees only the positional order ParamPos,
            /// paramLength, VarNum repeated three times.
            /// </summary>
            public string call3(CommType commType, UInt16 ParamPos, paramLengthEnum paramLength, byte VarNum, UInt16 ParamPos2, paramLength2Enum paramLength2, byte VarNum2, UInt16 ParamPos3, paramLength3Enum paramLength3, byte VarNum3)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("ParamPos", ParamPos.ToString(), CmdParamTypes.UINT16, false));
                  cmdParameters.Add(new NabtoCmdParam("paramLength", ((int) paramLength).ToString(), CmdParamTypes.UINT8, false));
                  cmdParameters.Add(new NabtoCmdParam("VarNum", VarNum.ToString(), CmdParamTypes.UINT8, false));
                  cmdParameters.Add(new NabtoCmdParam("ParamPos2", ParamPos2.ToString(), CmdParamTypes.UINT16, false));
                  cmdParameters.Add(new NabtoCmdParam("paramLength2", ((int) paramLength2).ToString(), CmdParamTypes.UINT8, false));
                  cmdParameters.Add(new NabtoCmdParam("VarNum2", VarNum2.ToString(), CmdParamTypes.UINT8, false));
                  cmdParameters.Add(new NabtoCmdParam("ParamPos3", ParamPos3.ToString(), CmdParamTypes.UINT16, false));
                  cmdParameters.Add(new NabtoCmdParam("paramLength3", ((int) paramLength3).ToString(), CmdParamTypes.UINT8, false));
                  cmdParameters.Add(new NabtoCmdParam("VarNum3", VarNum3.ToString(), CmdParamTypes.UINT8, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_CALL3, "call3", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_CALL3, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// The text goes through unchanged as the value, typed ARRAY_UINT8. In the JSON form
            /// JsonConvert.ToString quotes and escapes it. In the serial form it is appended raw,
            /// so any comma or newline inside it lands on the line as is.
            /// </summary>
            public string Comment(CommType commType, string CommentTxt)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("CommentTxt", CommentTxt, CmdParamTypes.ARRAY_UINT8, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_COMMENT, "Comment", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_COMMENT, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Same shape as add: two UINT8 variable numbers under the eq command number.
            /// </summary>
            public string eq(CommType commType, byte VarNum, byte VarNum2)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("VarNum", VarNum.ToString(), CmdParamTypes.UINT8, false));
                  cmdParameters.Add(new NabtoCmdParam("VarNum2", VarNum2.ToString(), CmdParamTypes.UINT8, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_EQ, "eq", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_EQ, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Same shape as addc: a UINT8 variable number, then an INT32 value.
            /// </summary>
            public string eqc(CommType commType, byte VarNum, int VarValue)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("VarNum", VarNum.ToString(), CmdParamTypes.UINT8, false));
                  cmdParameters.Add(new NabtoCmdParam("VarValue", VarValue.ToString(), CmdParamTypes.INT32, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_EQC, "eqc", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_EQC, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// The only command here with both an argument and a return field. The serial form
            /// drops the return field: LabelIndex 4 gives CNUM_GET_LABEL's integer, then ",4", then
            /// a newline.
            /// </summary>
            public string GetLabel(CommType commType, byte LabelIndex)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("LabelIndex", LabelIndex.ToString(), CmdParamTypes.UINT8, false));
                  // No value is given, because a return entry only names an expected field. The
                  // name rLabelText must match what GetLabelResp reads back.
                  returnParameters.Add(new NabtoCmdParam("rLabelText", CmdParamTypes.ARRAY_UINT8, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GET_LABEL, "GetLabel", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GET_LABEL, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Takes no arguments, so JSON params is "[ ]" and the serial form is just the command
            /// number and a newline. The return name numlabels is the exact, case-sensitive name
            /// GetNumLabelsResp matches.
            /// </summary>
            public string GetNumLabels(CommType commType)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  returnParameters.Add(new NabtoCmdParam("numlabels", CmdParamTypes.UINT8, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GET_NUM_LABELS, "GetNumLabels", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GET_NUM_LABELS, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Declares three return fields: ProgramCounter UINT32, StatusRegister UINT8 and
            /// CurrLabelNum UINT8. This is the same order in which GetStatusResp's string-list
            /// constructor reads indexes 0, 1 and 2, so reordering them here breaks that match.
            /// </summary>
            public string GetStatus(CommType commType)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  returnParameters.Add(new NabtoCmdParam("ProgramCounter", CmdParamTypes.UINT32, false));
                  returnParameters.Add(new NabtoCmdParam("StatusRegister", CmdParamTypes.UINT8, false));
                  returnParameters.Add(new NabtoCmdParam("CurrLabelNum", CmdParamTypes.UINT8, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GETSTATUS, "GetStatus", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GETSTATUS, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// No arguments, and one return field Vars declared ARRAY_UINT8. GetVarsResp keeps that
            /// field as a string and exposes no numeric keys for it.
            /// </summary>
            public string GetVars(CommType commType)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  returnParameters.Add(new NabtoCmdParam("Vars", CmdParamTypes.ARRAY_UINT8, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GETVARS, "GetVars", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GETVARS, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Same shape as add: two UINT8 variable numbers under the gt command number.
            /// </summary>
            public string gt(CommType commType, byte VarNum, byte VarNum2)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("VarNum", VarNum.ToString(), CmdParamTypes.UINT8, false));
                  cmdParameters.Add(new NabtoCmdParam("VarNum2", VarNum2.ToString(), CmdParamTypes.UINT8, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GT, "gt", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GT, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Same shape as addc: a UINT8 variable number, then an INT32 value.
            /// </summary>
            public string gtc(CommType commType, byte VarNum, int VarValue)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("VarNum", VarNum.ToString(), CmdParamTypes.UINT8, false));
                  cmdParameters.Add(new NabtoCmdParam("VarValue", VarValue.ToString(), CmdParamTypes.INT32, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GTC, "gtc", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GTC, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// A single INT32 VarValue. Serial example: VarValue 16 gives CNUM_JMP's integer, then
            /// ",16", then a newline. In JSON the value appears as the string "16" with the INT32
            /// type code beside it.
            /// </summary>
            public string jmp(CommType commType, int VarValue)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("VarValue", VarValue.ToString(), CmdParamTypes.INT32, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_JMP, "jmp", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_JMP, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Same single INT32 field as jmp. Only the command number and cmdName differ.
            /// </summary>
            public string jmpc(CommType commType, int VarValue)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("VarValue", VarValue.ToString(), CmdParamTypes.INT32, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_JMPC, "jmpc", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_JMPC, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Same single INT32 field as jmp, under CNUM_JMPCR and the name "jmpcr".
            /// </summary>
            public string jmpcr(CommType commType, int VarValue)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("VarValue", VarValue.ToString(), CmdParamTypes.INT32, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_JMPCR, "jmpcr", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_JMPCR, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Same single INT32 field as jmp, under CNUM_JMPNC and the name "jmpnc".
            /// </summary>
            public string jmpnc(CommType commType, int VarValue)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("VarValue", VarValue.ToString(), CmdParamTypes.INT32, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_JMPNC, "jmpnc", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_JMPNC, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Same single INT32 field as jmp, under CNUM_JMPNCR and the name "jmpncr".
            /// </summary>
            public string jmpncr(CommType commType, int VarValue)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("VarValue", VarValue.ToString(), CmdParamTypes.INT32, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_JMPNCR, "jmpncr", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_JMPNCR, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Same single INT32 field as jmp, under CNUM_JMPNZR and the name "jmpnzr".
            /// </summary>
            public string jmpnzr(CommType commType, int VarValue)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("VarValue", VarValue.ToString(), CmdParamTypes.INT32, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_JMPNZR, "jmpnzr", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_JMPNZR, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Same single INT32 field as jmp, under CNUM_JMPR and the name "jmpr".
            /// </summary>
            public string jmpr(CommType commType, int VarValue)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("VarValue", VarValue.ToString(), CmdParamTypes.INT32, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_JMPR, "jmpr", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_JMPR, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Same single INT32 field as jmp, under CNUM_JMPZ and the name "jmpz".
            /// </summary>
            public string jmpz(CommType commType, int VarValue)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("VarValue", VarValue.ToString(), CmdParamTypes.INT32, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_JMPZ, "jmpz", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_JMPZ, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Same single INT32 field as jmp, under CNUM_JMPZR and the name "jmpzr".
            /// </summary>
            public string jmpzr(CommType commType, int VarValue)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("VarValue", VarValue.ToString(), CmdParamTypes.INT32, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_JMPZR, "jmpzr", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_JMPZR, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Same single INT32 field as jmp. The name sent is "jumpnz", spelled as the method is.
            /// </summary>
            public string jumpnz(CommType commType, int VarValue)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("VarValue", VarValue.ToString(), CmdParamTypes.INT32, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_JUMPNZ, "jumpnz", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_JUMPNZ, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Same shape as add: two UINT8 variable numbers, VarNum first.
            /// </summary>
            public string load(CommType commType, byte VarNum, byte VarNum2)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("VarNum", VarNum.ToString(), CmdParamTypes.UINT8, false));
                  cmdParameters.Add(new NabtoCmdParam("VarNum2", VarNum2.ToString(), CmdParamTypes.UINT8, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_LOAD, "load", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_LOAD, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Same shape as addc: a UINT8 variable number, then an INT32 value.
            /// </summary>
            public string loadc(CommType commType, byte VarNum, int VarValue)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("VarNum", VarNum.ToString(), CmdParamTypes.UINT8, false));
                  cmdParameters.Add(new NabtoCmdParam("VarValue", VarValue.ToString(), CmdParamTypes.INT32, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_LOADC, "loadc", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_LOADC, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Same shape as add: two UINT8 variable numbers under the lt command number.
            /// </summary>
            public string lt(CommType commType, byte VarNum, byte VarNum2)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("VarNum", VarNum.ToString(), CmdParamTypes.UINT8, false));
                  cmdParameters.Add(new NabtoCmdParam("VarNum2", VarNum2.ToString(), CmdParamTypes.UINT8, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_LT, "lt", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_LT, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Same shape as addc: a UINT8 variable number, then an INT32 value.
            /// </summary>
            public string ltc(CommType commType, byte VarNum, int VarValue)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("VarNum", VarNum.ToString(), CmdParamTypes.UINT8, false));
                  cmdParameters.Add(new NabtoCmdParam("VarValue", VarValue.ToString(), CmdParamTypes.INT32, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_LTC, "ltc", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_LTC, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Same shape as add. The capitalised name "Or" is what the JSON form carries.
            /// </summary>
            public string Or(CommType commType, byte VarNum, byte VarNum2)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("VarNum", VarNum.ToString(), CmdParamTypes.UINT8, false));
                  cmdParameters.Add(new NabtoCmdParam("VarNum2", VarNum2.ToString(), CmdParamTypes.UINT8, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_OR, "Or", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_OR, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Same shape as addc. The lowercase name "orc" is sent, unlike the capitalised Or,
            /// because each cmdName follows its method's spelling.
            /// </summary>
            public string orc(CommType commType, byte VarNum, int VarValue)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("VarNum", VarNum.ToString(), CmdParamTypes.UINT8, false));
                  cmdParameters.Add(new NabtoCmdParam("VarValue", VarValue.ToString(), CmdParamTypes.INT32, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_ORC, "orc", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_ORC, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Same three fields, types and order as call, under the response command number.
            /// </summary>
            public string response(CommType commType, UInt16 ParamPos, paramLengthEnum paramLength, byte VarNum)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("ParamPos", ParamPos.ToString(), CmdParamTypes.UINT16, false));
                  cmdParameters.Add(new NabtoCmdParam("paramLength", ((int) paramLength).ToString(), CmdParamTypes.UINT8, false));
                  cmdParameters.Add(new NabtoCmdParam("VarNum", VarNum.ToString(), CmdParamTypes.UINT8, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_RESPONSE, "response", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_RESPONSE, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// No arguments and no return fields, so both lists stay empty. The JSON form holds
            /// "params": [ ] and "rParams": [ ], and the serial form is just the command number and
            /// a newline.
            /// </summary>
            public string ret(CommType commType)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_RET, "ret", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_RET, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// LabelIndex comes first, then the text typed ARRAY_UINT8. Serial example: index 1
            /// with text abc gives CNUM_SET_LABEL's integer, then ",1,abc", then a newline. The
            /// text is raw there and escaped only in JSON.
            /// </summary>
            public string SetLabel(CommType commType, byte LabelIndex, string LabelText)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("LabelIndex", LabelIndex.ToString(), CmdParamTypes.UINT8, false));
                  cmdParameters.Add(new NabtoCmdParam("LabelText", LabelText, CmdParamTypes.ARRAY_UINT8, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_SET_LABEL, "SetLabel", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_SET_LABEL, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Same shape as add: two UINT8 variable numbers under the sub command number.
            /// </summary>
            public string sub(CommType commType, byte VarNum, byte VarNum2)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("VarNum", VarNum.ToString(), CmdParamTypes.UINT8, false));
                  cmdParameters.Add(new NabtoCmdParam("VarNum2", VarNum2.ToString(), CmdParamTypes.UINT8, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_SUB, "sub", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_SUB, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Same shape as addc: a UINT8 variable number, then an INT32 value.
            /// </summary>
            public string subc(CommType commType, byte VarNum, int VarValue)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("VarNum", VarNum.ToString(), CmdParamTypes.UINT8, false));
                  cmdParameters.Add(new NabtoCmdParam("VarValue", VarValue.ToString(), CmdParamTypes.INT32, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_SUBC, "subc", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_SUBC, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Same single INT32 field as jmp, under CNUM_SUBJMP and the name "subjmp".
            /// </summary>
            public string subjmp(CommType commType, int VarValue)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("VarValue", VarValue.ToString(), CmdParamTypes.INT32, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_SUBJMP, "subjmp", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_SUBJMP, cmdParameters);

                  }
                  return "Invalid CommType";
            }
            /// <summary>
            /// Same single INT32 field as jmp, under CNUM_SUBJMPR and the name "subjmpr". It is the
            /// last command method, and it follows the same NABTO/SERIAL/fallback order as every
            /// other.
            /// </summary>
            public string subjmpr(CommType commType, int VarValue)
            {
                  List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
                  List<NabtoCmdParam> returnParameters = new List<NabtoCmdParam>();
                  cmdParameters.Add(new NabtoCmdParam("VarValue", VarValue.ToString(), CmdParamTypes.INT32, false));

                  if (commType == CommType.NABTO)
                  {
                      return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_SUBJMPR, "subjmpr", cmdParameters, returnParameters);

                  }
                  if (commType == CommType.SERIAL)
                  {
                      return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_SUBJMPR, cmdParameters);

                  }
                  return "Invalid CommType";
            }


        }
}
