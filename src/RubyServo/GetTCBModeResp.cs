/*
 * Carries the TcbMode reading, filled from a named parameter list or from the first positional
 * entry, and exposes it by key through GetValue and GetNames.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.RubyServo
{
   public class GetTCBModeResp
   {
      public GetTCBModeResp()
      {
      }

      public GetTCBModeResp( List<NabtoCmdParam> parameters )
      {
         foreach( NabtoCmdParam np in parameters )
         {
            switch( np.Name )
            {
               case "TcbMode":
                  int.TryParse( np.Value, out int v_TcbMode );
                  this.TcbMode = v_TcbMode;
                  break;
            }
         }
      }

      public GetTCBModeResp( List<string> parameters )
      {
         // Needs at least one entry; text that isn't decimal leaves TcbMode at 0.
         int.TryParse( parameters[ 0 ].Trim(), out int v_TempBlock );
         this.TcbMode = v_TempBlock;
      }

      public Int32 TcbMode { get; set; }

      public Int64 GetValue( string type )
      {
         switch( type )
         {
         case "TcbMode":
            return TcbMode;
         default:
            return -1;
         }
      }

      public List<String> GetNames()
      {
         List<String> lst = new List<String>() { "TcbMode" };

         return lst;
      }
   }
}
