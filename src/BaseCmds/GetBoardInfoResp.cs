/*
 * Holds the board details from a board-information reply and fills them either from named
 * parameters or from a positional list of strings. Each numeric field is parsed with int.TryParse,
 * so missing or non-numeric text becomes 0. GetNames and GetValue let a caller walk the numeric
 * fields by name; ProductName is text and is left out of both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static CmdSetApi.BaseCmds.BaseCmdsNabtoDriver;

namespace CmdSetApi.BaseCmds
{
    public class GetBoardInfoResp
    {
        public int BoardType { get; set; }
        public int BoardRev { get; set; }
        public int BoardFWVersion { get; set; }
        public int BoardSN { get; set; }
        public string ProductName { get; set; }

        public GetBoardInfoResp()
        { }

        /// <summary>
        /// Matches each parameter by exact, case-sensitive name, in any order. Unknown names are
        /// skipped, a later duplicate overwrites an earlier one, and a field with no entry keeps
        /// its default: 0, or "" for ProductName.
        /// </summary>
        public GetBoardInfoResp(List<NabtoCmdParam> parameters)
        {
            ProductName = "";
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("BoardType"))
                {
                    int.TryParse(param.Value, out int value);
                    BoardType = value;
                }
                if (param.Name.Equals("BoardRev"))
                {
                    int.TryParse(param.Value, out int value);
                    BoardRev = value;
                }
                if (param.Name.Equals("BoardFWVersion"))
                {
                    int.TryParse(param.Value, out int value);
                    BoardFWVersion = value;
                }
                if (param.Name.Equals("BoardSN"))
                {
                    int.TryParse(param.Value, out int value);
                    BoardSN = value;
                }
                if (param.Name.Equals("ProductName"))
                {
                    ProductName = param.Value;
                }
            } 
        }

        /// <summary>
        /// Reads fixed positions 0 to 4 in the order type, revision, firmware version, serial
        /// number, product text, so a list with fewer than five entries makes the indexer throw.
        /// </summary>
        public GetBoardInfoResp(List<string> parameters)
        {
            ProductName = "";
            int.TryParse(parameters[0].Trim(), out int boardType);
            BoardType = boardType;
            int.TryParse(parameters[1].Trim(), out int boardRev);
            BoardRev = boardRev;
            int.TryParse(parameters[2].Trim(), out int boardFWVersion);
            BoardFWVersion = boardFWVersion;
            int.TryParse(parameters[3].Trim(), out int boardSN);
            BoardSN = boardSN;

            if(parameters[4].Trim().Contains(" ")) //this has more than one word so must be the product name
            {
                string text = parameters[4].Trim();
                // Keeps everything after the first space: "5 Hello" gives "Hello", while a single
                // word such as "Hello" leaves ProductName empty.
                ProductName = text.Substring(text.IndexOf(' ') + 1);
            }
        }

        /// <summary>
        /// Any name other than the four numeric fields returns -1, and that includes ProductName.
        /// </summary>
        public Int64 GetValue(string type)
        {
            if (type.Equals("BoardType"))
            {
                return BoardType;
            }  
            if (type.Equals("BoardRev"))
            {
                return BoardRev;
            }  
            if (type.Equals("BoardFWVersion"))
            {
                return BoardFWVersion;
            }  
            if (type.Equals("BoardSN"))
            {
                return BoardSN;
            }  

            return -1;
        }

        public List<string> GetNames()
        {
            List<string> names = new List<string>();
            names.Add("BoardType");
            names.Add("BoardRev");
            names.Add("BoardFWVersion");
            names.Add("BoardSN");

            return names;
        }
    }
}
