/*
 * Holds four integer board fields, BoardType, BoardRev, BoardFWVersion and BoardSN, filled either
 * from named NabtoCmdParam entries or from a positional string list. GetValue and GetNames give
 * name-based access to the same four fields, so a caller can loop over the names and read each
 * value as a long.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.Nabto
{
    public class GetBoardInfoResp
    {
        public GetBoardInfoResp()
        {
        }

        /// <summary>
        /// Each parameter is matched by exact, case-sensitive name. Unknown names are ignored. A
        /// field whose name never appears keeps 0, and a repeated name leaves the last value. A
        /// value that int.TryParse rejects also sets 0, because TryParse writes 0 to its out
        /// argument on failure.
        /// </summary>
        public GetBoardInfoResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam p in parameters)
            {
                if (p.Name.Equals("BoardType"))
                {
                    int t = 0;
                    int.TryParse(p.Value, out t);
                    this.BoardType = t;
                }
                if (p.Name.Equals("BoardRev"))
                {
                    int t = 0;
                    int.TryParse(p.Value, out t);
                    this.BoardRev = t;
                }
                if (p.Name.Equals("BoardFWVersion"))
                {
                    int t = 0;
                    int.TryParse(p.Value, out t);
                    this.BoardFWVersion = t;
                }
                if (p.Name.Equals("BoardSN"))
                {
                    int t = 0;
                    int.TryParse(p.Value, out t);
                    this.BoardSN = t;
                }
            }
        }

        /// <summary>
        /// Reads positions 0 to 3 in that order. Fewer than four entries throws
        /// ArgumentOutOfRangeException, and extra entries are ignored. Reusing t is harmless
        /// because every TryParse overwrites it, for example " 7 " becomes 7 after Trim but "x"
        /// becomes 0.
        /// </summary>
        public GetBoardInfoResp(List<string> parameters)
        {
            int t = 0;
            int.TryParse(parameters[0].Trim(), out t);
            this.BoardType = t;
            int.TryParse(parameters[1].Trim(), out t);
            this.BoardRev = t;
            int.TryParse(parameters[2].Trim(), out t);
            this.BoardFWVersion = t;
            int.TryParse(parameters[3].Trim(), out t);
            this.BoardSN = t;
        }

        public int BoardType
        {
            get; set;
        }
        public int BoardRev
        {
            get; set;
        }
        public int BoardFWVersion
        {
            get; set;
        }
        public int BoardSN
        {
            get; set;
        }

        /// <summary>
        /// Any name other than the four returned by GetNames gives -1, and the comparison is
        /// case-sensitive.
        /// </summary>
        public long GetValue(string type)
        {
            if (type == "BoardType")
            {
                return this.BoardType;
            }
            else if (type == "BoardRev")
            {
                return this.BoardRev;
            }
            else if (type == "BoardFWVersion")
            {
                return this.BoardFWVersion;
            }
            else if (type == "BoardSN")
            {
                return this.BoardSN;
            }

            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>() { "BoardType", "BoardRev", "BoardFWVersion", "BoardSN" };
        }
    }
}
