/*
 * Carries the TempNumCalPts count from a reply, parsed from the named parameter or the first
 * positional entry, and exposes it by key to generic readers through GetValue and GetNames.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.RubyServo
{
   public class GetTempCalNumPtsResp
   {
      public GetTempCalNumPtsResp()
      {
      }

      public GetTempCalNumPtsResp( List<NabtoCmdParam> parameters )
      {
         // Only the TempNumCalPts name is read; if it is absent or not decimal, the count stays 0.
         foreach( NabtoCmdParam np in parameters )
         {
            switch( np.Name )
            {
               case "TempNumCalPts":
                  int.TryParse( np.Value, out int v_TempNumCalPts );
                  this.TempNumCalPts = v_TempNumCalPts;
                  break;
            }
         }
      }

      public GetTempCalNumPtsResp( List<string> parameters )
      {
         int.TryParse( parameters[ 0 ].Trim(), out int v_TempNumCalPts );
         this.TempNumCalPts = v_TempNumCalPts;
      }

      public Int32 TempNumCalPts { get; set; }

      public Int64 GetValue( string type )
      {
         switch( type )
         {
         case "TempNumCalPts":
            return TempNumCalPts;
         default:
            // -1 marks a key other than TempNumCalPts.
            return -1;
         }
      }

      public List<String> GetNames()
      {
         List<String> lst = new List<String>() { "TempNumCalPts" };

         return lst;
      }
   }
}
