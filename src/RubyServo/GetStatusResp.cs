/*
 * Turns a status reply into typed readings and flag groups, and lets callers read any of them back
 * by a dotted key. The reply arrives either as named NabtoCmdParam pairs or as a positional list
 * of strings. Both constructors fill the same properties: plain integers for temperatures, set
 * points, positions and the current command, and ZAxisStatusBF, SwitchInputsBF, OverTempInputsBF,
 * ErrorFlagsBF and statbitsBF values, each built from single bits of one packed word. GetNames
 * lists the keys that GetValue understands, so a caller can walk every reading by name without
 * knowing the property layout.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.RubyServo
{
   /// <summary>
   /// Only the decoded bits are kept, not the packed words, and every property has a public setter,
   /// so nothing ties the values together after construction.
   /// </summary>
   public class GetStatusResp
   {
      /// <summary>
      /// Leaves every property at its default, 0 for the numbers, for callers that set the
      /// properties themselves.
      /// </summary>
      public GetStatusResp()
      {
      }

      /// <summary>
      /// Matches each parameter by its exact, case-sensitive name and skips names it doesn't know.
      /// A reading missing from the list keeps its default, and a name that appears twice ends with
      /// the later value. Every value here is read as decimal, packed words included, while the
      /// positional constructor reads four of those words as hex.
      /// </summary>
      public GetStatusResp( List<NabtoCmdParam> parameters )
      {
         foreach( NabtoCmdParam np in parameters )
         {
            switch( np.Name )
            {
               case "TempAmbient":
                  // TryParse leaves 0 when the text isn't a decimal integer in range, so a garbled
                  // or empty reading shows up as 0 instead of throwing; the same holds for every
                  // TryParse in both constructors.
                  int.TryParse( np.Value, out int v_TempAmbient );
                  this.TempAmbient = v_TempAmbient;
                  break;
               case "TempBlock":
                  int.TryParse( np.Value, out int v_TempBlock );
                  this.TempBlock = v_TempBlock;
                  break;
               case "TempSample":
                  int.TryParse( np.Value, out int v_TempSample );
                  this.TempSample = v_TempSample;
                  break;
               case "TempClamshell":
                  int.TryParse( np.Value, out int v_TempClamshell );
                  this.TempClamshell = v_TempClamshell;
                  break;
               case "SetPtSample":
                  int.TryParse( np.Value, out int v_SetPtSample );
                  this.SetPtSample = v_SetPtSample;
                  break;
               case "SetPtClamshell":
                  int.TryParse( np.Value, out int v_SetPtClamshell );
                  this.SetPtClamshell = v_SetPtClamshell;
                  break;
               case "LiftPos":
                  int.TryParse( np.Value, out int v_LiftPos );
                  this.LiftPos = v_LiftPos;
                  break;
               case "ZAxisStatus":
                  // Each flag is bit n of the word, tested with (word >> n) & 1. For "194", which
                  // is 128 + 64 + 2, HasHomed (bit 1), GapZeroedAtTemp (bit 6) and GapStable (bit
                  // 7) come out true and the other five false; any bit above 7 is dropped.
                  int.TryParse( np.Value, out int v_ZAxisStatus );
                  bool v_leadscrewCaled = ( ( ( v_ZAxisStatus >> 0 ) & 0x1 ) == 0x1 );
                  bool v_hasHomed = ( ( ( v_ZAxisStatus >> 1 ) & 0x1 ) == 0x1 );
                  // Bits 2 and 3 are decoded and passed on like the others, despite their names.
                  bool v_notUsed2 = ( ( ( v_ZAxisStatus >> 2 ) & 0x1 ) == 0x1 );
                  bool v_notUsed3 = ( ( ( v_ZAxisStatus >> 3 ) & 0x1 ) == 0x1 );
                  bool v_homeError = ( ( ( v_ZAxisStatus >> 4 ) & 0x1 ) == 0x1 );
                  bool v_calError = ( ( ( v_ZAxisStatus >> 5 ) & 0x1 ) == 0x1 );
                  bool v_gapZeroedAtTemp = ( ( ( v_ZAxisStatus >> 6 ) & 0x1 ) == 0x1 );
                  bool v_gapStable = ( ( ( v_ZAxisStatus >> 7 ) & 0x1 ) == 0x1 );

                  // The argument order must match the bit order above; swapping two arguments
                  // would relabel the flags with no error.
                  ZAxisStatus = new ZAxisStatusBF( v_leadscrewCaled, v_hasHomed, v_notUsed2, v_notUsed3,
                     v_homeError, v_calError, v_gapZeroedAtTemp, v_gapStable );
                  break;
               case "ZAxisAbsPos":
                  int.TryParse( np.Value, out int v_ZAxisAbsPos );
                  this.ZAxisAbsPos = v_ZAxisAbsPos;
                  break;
               case "ZAxisRelPos":
                  int.TryParse( np.Value, out int v_ZAxisRelPos );
                  this.ZAxisRelPos = v_ZAxisRelPos;
                  break;
               case "SwitchInputs":
                  // Nine bits, 0 through 8, are decoded, so bit 8 needs a value of at least 256:
                  // "320", which is 256 + 64, sets Extra2 and PressureGood and leaves the rest
                  // false.
                  int.TryParse( np.Value, out int v_SwitchInputs );
                  bool v_liftUpSw = ( ( ( v_SwitchInputs >> 0 ) & 0x1 ) == 0x1 );
                  bool v_liftDownSw = ( ( ( v_SwitchInputs >> 1 ) & 0x1 ) == 0x1 );
                  bool v_liftMidSw = ( ( ( v_SwitchInputs >> 2 ) & 0x1 ) == 0x1 );
                  bool v_ovenFullyClosed = ( ( ( v_SwitchInputs >> 3 ) & 0x1 ) == 0x1 );
                  bool v_ovenOpenRight = ( ( ( v_SwitchInputs >> 4 ) & 0x1 ) == 0x1 );
                  bool v_ovenOpenLeft = ( ( ( v_SwitchInputs >> 5 ) & 0x1 ) == 0x1 );
                  bool v_pressureGood = ( ( ( v_SwitchInputs >> 6 ) & 0x1 ) == 0x1 );
                  bool v_extra1 = ( ( ( v_SwitchInputs >> 7 ) & 0x1 ) == 0x1 );
                  bool v_extra2 = ( ( ( v_SwitchInputs >> 8 ) & 0x1 ) == 0x1 );

                  SwitchInputs = new SwitchInputsBF( v_liftUpSw, v_liftDownSw, v_liftMidSw, v_ovenFullyClosed,
                     v_ovenOpenRight, v_ovenOpenLeft, v_pressureGood, v_extra1, v_extra2 );
                  break;
               case "OverTempInputs":
                  // Only bits 0 to 5 become flags; higher bits are ignored.
                  int.TryParse( np.Value, out int v_OvenTempInputs );
                  bool v_block = ( ( ( v_OvenTempInputs >> 0 ) & 0x1 ) == 0x1 );
                  bool v_heatsink1 = ( ( ( v_OvenTempInputs >> 1 ) & 0x1 ) == 0x1 );
                  bool v_heatsink2 = ( ( ( v_OvenTempInputs >> 2 ) & 0x1 ) == 0x1 );
                  bool v_oven = ( ( ( v_OvenTempInputs >> 3 ) & 0x1 ) == 0x1 );
                  bool v_spare1 = ( ( ( v_OvenTempInputs >> 4 ) & 0x1 ) == 0x1 );
                  bool v_spare2 = ( ( ( v_OvenTempInputs >> 5 ) & 0x1 ) == 0x1 );

                  OverTempInputs = new OverTempInputsBF( v_block, v_heatsink1, v_heatsink2, v_oven, v_spare1, v_spare2 );
                  break;
               case "ErrorFlags":
                  // Parsed as uint so that a word with bit 31 set, above int.MaxValue, still
                  // parses instead of falling back to 0. Bits 0 through 29 become flags, and bits
                  // 30 and 31 are discarded.
                  uint.TryParse( np.Value, out uint v_ErrorFlags );
                  bool v_EepromCrcFail = ( ( ( v_ErrorFlags >> 0 ) & 0x1u ) == 0x1u );
                  bool v_eepromRwFail = ( ( ( v_ErrorFlags >> 1 ) & 0x1u ) == 0x1u );
                  bool v_pumpFailure = ( ( ( v_ErrorFlags >> 2 ) & 0x1u ) == 0x1u );
                  bool v_supplyError12v = ( ( ( v_ErrorFlags >> 3 ) & 0x1u ) == 0x1u );
                  bool v_supplyError24v = ( ( ( v_ErrorFlags >> 4 ) & 0x1u ) == 0x1u );
                  bool v_liftDriverFault = ( ( ( v_ErrorFlags >> 5 ) & 0x1u ) == 0x1u );
                  bool v_liftDriverOvertemp = ( ( ( v_ErrorFlags >> 6 ) & 0x1u ) == 0x1u );
                  bool v_tecDriverFault = ( ( ( v_ErrorFlags >> 7 ) & 0x1u ) == 0x1u );
                  bool v_tecDriverOvertemp = ( ( ( v_ErrorFlags >> 8 ) & 0x1u ) == 0x1u );
                  bool v_adc1Error = ( ( ( v_ErrorFlags >> 9 ) & 0x1u ) == 0x1u );
                  bool v_cj1Error = ( ( ( v_ErrorFlags >> 10 ) & 0x1u ) == 0x1u );
                  bool v_tcSampleUnplugged = ( ( ( v_ErrorFlags >> 11 ) & 0x1u ) == 0x1u );
                  bool v_tcBlockUnplugged = ( ( ( v_ErrorFlags >> 12 ) & 0x1u ) == 0x1u );
                  bool v_tcOvenUnplugged = ( ( ( v_ErrorFlags >> 13 ) & 0x1u ) == 0x1u );
                  bool v_adc2Error = ( ( ( v_ErrorFlags >> 14 ) & 0x1u ) == 0x1u );
                  bool v_cj2Error = ( ( ( v_ErrorFlags >> 15 ) & 0x1u ) == 0x1u );
                  bool v_tcSpare1Unplugged = ( ( ( v_ErrorFlags >> 16 ) & 0x1u ) == 0x1u );
                  bool v_tcSpare2Unplugged = ( ( ( v_ErrorFlags >> 17 ) & 0x1u ) == 0x1u );
                  bool v_tcSpare3Unplugged = ( ( ( v_ErrorFlags >> 18 ) & 0x1u ) == 0x1u );
                  bool v_interpCommFail = ( ( ( v_ErrorFlags >> 19 ) & 0x1u ) == 0x1u );
                  bool v_ovenNotOpen = ( ( ( v_ErrorFlags >> 20 ) & 0x1u ) == 0x1u );
                  bool v_liftSwitchesUnplugged = ( ( ( v_ErrorFlags >> 21 ) & 0x1u ) == 0x1u );
                  bool v_liftPinchError = ( ( ( v_ErrorFlags >> 22 ) & 0x1u ) == 0x1u );
                  bool v_maxNormalExceeded = ( ( ( v_ErrorFlags >> 23 ) & 0x1u ) == 0x1u );
                  bool v_gapNotZeroed = ( ( ( v_ErrorFlags >> 24 ) & 0x1u ) == 0x1u );
                  bool v_gapStateMutex = ( ( ( v_ErrorFlags >> 25 ) & 0x1u ) == 0x1u );
                  bool v_lowAirPressure = ( ( ( v_ErrorFlags >> 26 ) & 0x1u ) == 0x1u );
                  bool v_liftStalled = ( ( ( v_ErrorFlags >> 27 ) & 0x1u ) == 0x1u );
                  bool v_zaxisStalled = ( ( ( v_ErrorFlags >> 28 ) & 0x1u ) == 0x1u );
                  bool v_zaxisOvertravel = ( ( ( v_ErrorFlags >> 29 ) & 0x1u ) == 0x1u );

                  // Arguments follow bit order 0 to 29, the same layout the positional constructor
                  // decodes; the two places must stay in step.
                  ErrorFlags = new ErrorFlagsBF( v_EepromCrcFail, v_eepromRwFail, v_pumpFailure,
                     v_supplyError12v, v_supplyError24v, v_liftDriverFault, v_liftDriverOvertemp,
                     v_tecDriverFault, v_tecDriverOvertemp, v_adc1Error, v_cj1Error,
                     v_tcSampleUnplugged, v_tcBlockUnplugged, v_tcOvenUnplugged, v_adc2Error,
                     v_cj2Error, v_tcSpare1Unplugged, v_tcSpare2Unplugged, v_tcSpare3Unplugged,
                     v_interpCommFail, v_ovenNotOpen, v_liftSwitchesUnplugged, v_liftPinchError,
                     v_maxNormalExceeded, v_gapNotZeroed, v_gapStateMutex, v_lowAirPressure,
                     v_liftStalled, v_zaxisStalled, v_zaxisOvertravel );
                  break;
               case "CurrentCmd":
                  // CurrentCmd is unsigned, so a negative value, like non-numeric text, gives 0.
                  uint.TryParse( np.Value, out uint v_CurrentCmd );
                  this.CurrentCmd = v_CurrentCmd;
                  break;
               case "SetPtSampleStatus":
                  int.TryParse( np.Value, out int v_SetPtSampleStatus );
                  this.SetPtSampleStatus = v_SetPtSampleStatus;
                  break;
               case "statbits":
                  // Seven bits, 0 through 6, are decoded with the same shift-and-mask test as the
                  // other words.
                  uint.TryParse( np.Value, out uint v_statbits );
                  bool v_ovenPidEn = ( ( ( v_statbits >> 0 ) & 0x1u ) == 0x1u );
                  bool v_blockPidEn = ( ( ( v_statbits >> 1 ) & 0x1u ) == 0x1u );
                  bool v_samplePidEn = ( ( ( v_statbits >> 2 ) & 0x1u ) == 0x1u );
                  bool v_atomCaled = ( ( ( v_statbits >> 3 ) & 0x1u ) == 0x1u );
                  bool v_interpCaled = ( ( ( v_statbits >> 4 ) & 0x1u ) == 0x1u );
                  bool v_zaxisCalInProg = ( ( ( v_statbits >> 5 ) & 0x1u ) == 0x1u );
                  bool v_hiRateNforceReq = ( ( ( v_statbits >> 6 ) & 0x1u ) == 0x1u );

                  statbits = new statbitsBF( v_ovenPidEn, v_blockPidEn, v_samplePidEn, v_atomCaled,
                     v_interpCaled, v_zaxisCalInProg, v_hiRateNforceReq );
                  break;
               case "TempETA":
                  int.TryParse( np.Value, out int v_TempETA );
                  this.TempETA = v_TempETA;
                  break;
            }
         }
      }

      /// <summary>
      /// Reads a fixed layout by index: 0 TempAmbient, 1 TempBlock, 2 TempSample, 3 TempClamshell,
      /// 4 SetPtSample, 5 SetPtClamshell, 6 LiftPos, 7 ZAxisStatus, 8 ZAxisAbsPos, 9 ZAxisRelPos,
      /// 10 SwitchInputs, 11 OverTempInputs, 12 ErrorFlags, 13 CurrentCmd, 14 SetPtSampleStatus, 15
      /// statbits, 16 TempETA. The list needs at least 17 entries or indexing throws; a null entry
      /// throws on Trim, and entries past 16 are ignored.
      /// </summary>
      public GetStatusResp( List<string> parameters )
      {
         int.TryParse( parameters[ 0 ].Trim(), out int v_TempAmbient );
         this.TempAmbient = v_TempAmbient;

         int.TryParse( parameters[ 1 ].Trim(), out int v_TempBlock );
         this.TempBlock = v_TempBlock;

         int.TryParse( parameters[ 2 ].Trim(), out int v_TempSample );
         this.TempSample = v_TempSample;

         int.TryParse( parameters[ 3 ].Trim(), out int v_TempClamshell );
         this.TempClamshell = v_TempClamshell;

         int.TryParse( parameters[ 4 ].Trim(), out int v_SetPtSample );
         this.SetPtSample = v_SetPtSample;

         int.TryParse( parameters[ 5 ].Trim(), out int v_SetPtClamshell );
         this.SetPtClamshell = v_SetPtClamshell;

         int.TryParse( parameters[ 6 ].Trim(), out int v_LiftPos );
         this.LiftPos = v_LiftPos;

         // ZAxisStatus is still read as decimal here, unlike the four packed words after it.
         int.TryParse( parameters[ 7 ].Trim(), out int v_ZAxisStatus );
         bool v_ZAxisStatus_LeadscrewCaled = ( ( ( v_ZAxisStatus >> 0 ) & 0x1 ) == 0x1 );
         bool v_ZAxisStatus_hasHomed = ( ( ( v_ZAxisStatus >> 1 ) & 0x1 ) == 0x1 );
         bool v_ZAxisStatus_notUsed2 = ( ( ( v_ZAxisStatus >> 2 ) & 0x1 ) == 0x1 );
         bool v_ZAxisStatus_notUsed3 = ( ( ( v_ZAxisStatus >> 3 ) & 0x1 ) == 0x1 );
         bool v_ZAxisStatus_homeError = ( ( ( v_ZAxisStatus >> 4 ) & 0x1 ) == 0x1 );
         bool v_ZAxisStatus_calError = ( ( ( v_ZAxisStatus >> 5 ) & 0x1 ) == 0x1 );
         bool v_ZAxisStatus_gapZeroedAtTemp = ( ( ( v_ZAxisStatus >> 6 ) & 0x1 ) == 0x1 );
         bool v_ZAxisStatus_gapStable = ( ( ( v_ZAxisStatus >> 7 ) & 0x1 ) == 0x1 );
         ZAxisStatus = new ZAxisStatusBF( v_ZAxisStatus_LeadscrewCaled, v_ZAxisStatus_hasHomed, v_ZAxisStatus_notUsed2,
            v_ZAxisStatus_notUsed3, v_ZAxisStatus_homeError, v_ZAxisStatus_calError, v_ZAxisStatus_gapZeroedAtTemp,
            v_ZAxisStatus_gapStable );

         // Both Z-axis positions are signed decimal, so negative positions parse as given.
         int.TryParse( parameters[ 8 ].Trim(), out int v_ZAxisAbsPos );
         this.ZAxisAbsPos = v_ZAxisAbsPos;

         int.TryParse( parameters[ 9 ].Trim(), out int v_ZAxisRelPos );
         this.ZAxisRelPos = v_ZAxisRelPos;

         // Read as hex: "148" is 0x148 = 328 = 256 + 64 + 8, which sets Extra2, PressureGood and
         // OvenFullyClosed. Unlike the TryParse fields, text that isn't valid hex throws instead
         // of becoming 0, so one bad entry stops the whole constructor.
         int v_SwitchInputs = Convert.ToInt32( parameters[ 10 ].Trim(), 16 );


         bool v_SwitchInputs_liftUpSw = ( ( ( v_SwitchInputs >> 0 ) & 0x1 ) == 0x1 );
         bool v_SwitchInputs_liftDownSw = ( ( ( v_SwitchInputs >> 1 ) & 0x1 ) == 0x1 );
         bool v_SwitchInputs_liftMidSw = ( ( ( v_SwitchInputs >> 2 ) & 0x1 ) == 0x1 );
         bool v_SwitchInputs_ovenFullyClosed = ( ( ( v_SwitchInputs >> 3 ) & 0x1 ) == 0x1 );
         bool v_SwitchInputs_ovenOpenRight = ( ( ( v_SwitchInputs >> 4 ) & 0x1 ) == 0x1 );
         bool v_SwitchInputs_ovenOpenLeft = ( ( ( v_SwitchInputs >> 5 ) & 0x1 ) == 0x1 );
         bool v_SwitchInputs_pressureGood = ( ( ( v_SwitchInputs >> 6 ) & 0x1 ) == 0x1 );
         bool v_SwitchInputs_extra1 = ( ( ( v_SwitchInputs >> 7 ) & 0x1 ) == 0x1 );
         bool v_SwitchInputs_extra2 = ( ( ( v_SwitchInputs >> 8 ) & 0x1 ) == 0x1 );
         SwitchInputs = new SwitchInputsBF( v_SwitchInputs_liftUpSw, v_SwitchInputs_liftDownSw, v_SwitchInputs_liftMidSw,
            v_SwitchInputs_ovenFullyClosed, v_SwitchInputs_ovenOpenRight, v_SwitchInputs_ovenOpenLeft, v_SwitchInputs_pressureGood,
            v_SwitchInputs_extra1, v_SwitchInputs_extra2 );

         // Same hex reading as SwitchInputs, and again only bits 0 to 5 become flags.
         int v_OverTempInputs = Convert.ToInt32( parameters[ 11 ].Trim(), 16 );

         bool v_OverTempInputs_block = ( ( ( v_OverTempInputs >> 0 ) & 0x1 ) == 0x1 );
         bool v_OverTempInputs_heatsink1 = ( ( ( v_OverTempInputs >> 1 ) & 0x1 ) == 0x1 );
         bool v_OverTempInputs_heatsink2 = ( ( ( v_OverTempInputs >> 2 ) & 0x1 ) == 0x1 );
         bool v_OverTempInputs_oven = ( ( ( v_OverTempInputs >> 3 ) & 0x1 ) == 0x1 );
         bool v_OverTempInputs_spare1 = ( ( ( v_OverTempInputs >> 4 ) & 0x1 ) == 0x1 );
         bool v_OverTempInputs_spare2 = ( ( ( v_OverTempInputs >> 5 ) & 0x1 ) == 0x1 );
         OverTempInputs = new OverTempInputsBF( v_OverTempInputs_block, v_OverTempInputs_heatsink1, v_OverTempInputs_heatsink2,
            v_OverTempInputs_oven, v_OverTempInputs_spare1, v_OverTempInputs_spare2 );

         // Unsigned hex, so up to eight hex digits fit: "30000000" sets bits 28 and 29,
         // ZaxisStalled and ZaxisOvertravel. A longer value overflows and throws.
         uint v_ErrorFlags = Convert.ToUInt32( parameters[ 12 ].Trim(), 16 );
         bool v_ErrorFlags_eepromCrcFail = ( ( ( v_ErrorFlags >> 0 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_eepromRwFail = ( ( ( v_ErrorFlags >> 1 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_pumpFailure = ( ( ( v_ErrorFlags >> 2 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_supplyError12v = ( ( ( v_ErrorFlags >> 3 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_supplyError24v = ( ( ( v_ErrorFlags >> 4 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_liftDriverFault = ( ( ( v_ErrorFlags >> 5 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_liftDriverOvertemp = ( ( ( v_ErrorFlags >> 6 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_tecDriverFault = ( ( ( v_ErrorFlags >> 7 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_tecDriverOvertemp = ( ( ( v_ErrorFlags >> 8 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_adc1Error = ( ( ( v_ErrorFlags >> 9 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_cj1Error = ( ( ( v_ErrorFlags >> 10 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_tcSampleUnplugged = ( ( ( v_ErrorFlags >> 11 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_tcBlockUnplugged = ( ( ( v_ErrorFlags >> 12 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_tcOvenUnplugged = ( ( ( v_ErrorFlags >> 13 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_adc2Error = ( ( ( v_ErrorFlags >> 14 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_cj2Error = ( ( ( v_ErrorFlags >> 15 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_tcSpare1Unplugged = ( ( ( v_ErrorFlags >> 16 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_tcSpare2Unplugged = ( ( ( v_ErrorFlags >> 17 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_tcSpare3Unplugged = ( ( ( v_ErrorFlags >> 18 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_interpCommFail = ( ( ( v_ErrorFlags >> 19 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_ovenNotOpen = ( ( ( v_ErrorFlags >> 20 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_liftSwitchesUnplugged = ( ( ( v_ErrorFlags >> 21 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_liftPinchError = ( ( ( v_ErrorFlags >> 22 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_maxNormalExceeded = ( ( ( v_ErrorFlags >> 23 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_gapNotZeroed = ( ( ( v_ErrorFlags >> 24 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_gapStateMutex = ( ( ( v_ErrorFlags >> 25 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_lowAirPressure = ( ( ( v_ErrorFlags >> 26 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_liftStalled = ( ( ( v_ErrorFlags >> 27 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_zaxisStalled = ( ( ( v_ErrorFlags >> 28 ) & 0x1u ) == 0x1u );
         bool v_ErrorFlags_zaxisOvertravel = ( ( ( v_ErrorFlags >> 29 ) & 0x1u ) == 0x1u );

         ErrorFlags = new ErrorFlagsBF( v_ErrorFlags_eepromCrcFail, v_ErrorFlags_eepromRwFail, v_ErrorFlags_pumpFailure,
            v_ErrorFlags_supplyError12v, v_ErrorFlags_supplyError24v, v_ErrorFlags_liftDriverFault, v_ErrorFlags_liftDriverOvertemp,
            v_ErrorFlags_tecDriverFault, v_ErrorFlags_tecDriverOvertemp, v_ErrorFlags_adc1Error, v_ErrorFlags_cj1Error,
            v_ErrorFlags_tcSampleUnplugged, v_ErrorFlags_tcBlockUnplugged, v_ErrorFlags_tcOvenUnplugged, v_ErrorFlags_adc2Error,
            v_ErrorFlags_cj2Error, v_ErrorFlags_tcSpare1Unplugged, v_ErrorFlags_tcSpare2Unplugged, v_ErrorFlags_tcSpare3Unplugged,
            v_ErrorFlags_interpCommFail, v_ErrorFlags_ovenNotOpen, v_ErrorFlags_liftSwitchesUnplugged, v_ErrorFlags_liftPinchError,
            v_ErrorFlags_maxNormalExceeded, v_ErrorFlags_gapNotZeroed, v_ErrorFlags_gapStateMutex, v_ErrorFlags_lowAirPressure,
            v_ErrorFlags_liftStalled, v_ErrorFlags_zaxisStalled, v_ErrorFlags_zaxisOvertravel );

         // CurrentCmd and SetPtSampleStatus go back to decimal TryParse, so bad text here gives 0
         // rather than an exception.
         uint.TryParse( parameters[ 13 ].Trim(), out uint v_CurrentCmd );
         this.CurrentCmd = v_CurrentCmd;

         int.TryParse( parameters[ 14 ].Trim(), out int v_SetPtSampleStatus );
         this.SetPtSampleStatus = v_SetPtSampleStatus;

         // Hex again, with bits 0 to 6 decoded as in the named constructor.
         uint v_statbits = Convert.ToUInt32( parameters[ 15 ].Trim(), 16 );
         bool v_statbits_ovenPidEn = ( ( ( v_statbits >> 0 ) & 0x1u ) == 0x1u );
         bool v_statbits_blockPidEn = ( ( ( v_statbits >> 1 ) & 0x1u ) == 0x1u );
         bool v_statbits_samplePidEn = ( ( ( v_statbits >> 2 ) & 0x1u ) == 0x1u );
         bool v_statbits_atomCaled = ( ( ( v_statbits >> 3 ) & 0x1u ) == 0x1u );
         bool v_statbits_interpCaled = ( ( ( v_statbits >> 4 ) & 0x1u ) == 0x1u );
         bool v_statbits_zaxisCalInProg = ( ( ( v_statbits >> 5 ) & 0x1u ) == 0x1u );
         bool v_statbits_hiRateNforceReq = ( ( ( v_statbits >> 6 ) & 0x1u ) == 0x1u );
         statbits = new statbitsBF( v_statbits_ovenPidEn, v_statbits_blockPidEn, v_statbits_samplePidEn, v_statbits_atomCaled,
            v_statbits_interpCaled, v_statbits_zaxisCalInProg, v_statbits_hiRateNforceReq );

         // Index 16 is the last entry this constructor reads.
         int.TryParse( parameters[ 16 ].Trim(), out int v_TempETA );
         this.TempETA = v_TempETA;
      }

      /// <summary>
      /// Temperatures and set points are stored as the integers received; no scaling or unit
      /// conversion happens in this class.
      /// </summary>
      public Int32 TempAmbient { get; set; }

      public Int32 TempBlock { get; set; }

      public Int32 TempSample { get; set; }

      public Int32 TempClamshell { get; set; }

      public Int32 SetPtSample { get; set; }

      public Int32 SetPtClamshell { get; set; }

      public Int32 LiftPos { get; set; }

      /// <summary>
      /// Each flag group is replaced with a new value on every parse; if the named reply lacked
      /// that word, the property keeps its default.
      /// </summary>
      public ZAxisStatusBF ZAxisStatus { get; set; }

      public Int32 ZAxisAbsPos { get; set; }

      public Int32 ZAxisRelPos { get; set; }

      public SwitchInputsBF SwitchInputs { get; set; }

      public OverTempInputsBF OverTempInputs { get; set; }

      public ErrorFlagsBF ErrorFlags { get; set; }

      /// <summary>
      /// The only unsigned plain reading; GetValue widens it to Int64, so values above int.MaxValue
      /// stay positive.
      /// </summary>
      public UInt32 CurrentCmd { get; set; }

      public Int32 SetPtSampleStatus { get; set; }

      public statbitsBF statbits { get; set; }

      public Int32 TempETA { get; set; }

      /// <summary>
      /// Returns the reading for a key from GetNames: plain fields as their number, flags as 1 or
      /// 0. Int64 holds every Int32 and UInt32 value, so one return type covers all fields. Keys
      /// are matched exactly and case-sensitively. Flag keys read through their group property, so
      /// that group must have been set by a constructor or caller before a flag is asked for.
      /// </summary>
      public Int64 GetValue( string type )
      {
         switch( type )
         {
         case "TempAmbient":
            return TempAmbient;
         case "TempBlock":
            return TempBlock;
         case "TempSample":
            return TempSample;
         case "TempClamshell":
            return TempClamshell;
         case "SetPtSample":
            return SetPtSample;
         case "SetPtClamshell":
            return SetPtClamshell;
         case "LiftPos":
            return LiftPos;
         case "ZAxisStatus.LeadscrewCaled":
            // The conditional turns each flag into 1 or 0 so flags and numbers share one numeric
            // result, for example when they are charted together.
            return ZAxisStatus.LeadscrewCaled ? 1 : 0;
         case "ZAxisStatus.HasHomed":
            return ZAxisStatus.HasHomed ? 1 : 0;
         case "ZAxisStatus.NotUsed2":
            return ZAxisStatus.NotUsed2 ? 1 : 0;
         case "ZAxisStatus.NotUsed3":
            return ZAxisStatus.NotUsed3 ? 1 : 0;
         case "ZAxisStatus.HomeError":
            return ZAxisStatus.HomeError ? 1 : 0;
         case "ZAxisStatus.CalError":
            return ZAxisStatus.CalError ? 1 : 0;
         case "ZAxisStatus.GapZeroedAtTemp":
            return ZAxisStatus.GapZeroedAtTemp ? 1 : 0;
         case "ZAxisStatus.GapStable":
            return ZAxisStatus.GapStable ? 1 : 0;
         case "ZAxisAbsPos":
            return ZAxisAbsPos;
         case "ZAxisRelPos":
            return ZAxisRelPos;
         case "SwitchInputs.LiftUpSw":
            return SwitchInputs.LiftUpSw ? 1 : 0;
         case "SwitchInputs.LiftDownSw":
            return SwitchInputs.LiftDownSw ? 1 : 0;
         case "SwitchInputs.LiftMidSw":
            return SwitchInputs.LiftMidSw ? 1 : 0;
         case "SwitchInputs.OvenFullyClosed":
            return SwitchInputs.OvenFullyClosed ? 1 : 0;
         case "SwitchInputs.OvenOpenRight":
            return SwitchInputs.OvenOpenRight ? 1 : 0;
         case "SwitchInputs.OvenOpenLeft":
            return SwitchInputs.OvenOpenLeft ? 1 : 0;
         case "SwitchInputs.PressureGood":
            return SwitchInputs.PressureGood ? 1 : 0;
         case "SwitchInputs.Extra1":
            return SwitchInputs.Extra1 ? 1 : 0;
         case "SwitchInputs.Extra2":
            return SwitchInputs.Extra2 ? 1 : 0;
         case "OverTempInputs.Block":
            return OverTempInputs.Block ? 1 : 0;
         case "OverTempInputs.Heatsink1":
            return OverTempInputs.Heatsink1 ? 1 : 0;
         case "OverTempInputs.Heatsink2":
            return OverTempInputs.Heatsink2 ? 1 : 0;
         case "OverTempInputs.Oven":
            return OverTempInputs.Oven ? 1 : 0;
         case "OverTempInputs.Spare1":
            return OverTempInputs.Spare1 ? 1 : 0;
         case "OverTempInputs.Spare2":
            return OverTempInputs.Spare2 ? 1 : 0;
         case "ErrorFlags.EepromCrcFail":
            return ErrorFlags.EepromCrcFail ? 1 : 0;
         case "ErrorFlags.EepromRwFail":
            return ErrorFlags.EepromRwFail ? 1 : 0;
         case "ErrorFlags.PumpFailure":
            return ErrorFlags.PumpFailure ? 1 : 0;
         case "ErrorFlags.SupplyError12v":
            return ErrorFlags.SupplyError12v ? 1 : 0;
         case "ErrorFlags.SupplyError24v":
            return ErrorFlags.SupplyError24v ? 1 : 0;
         case "ErrorFlags.LiftDriverFault":
            return ErrorFlags.LiftDriverFault ? 1 : 0;
         case "ErrorFlags.LiftDriverOverTemp":
            return ErrorFlags.LiftDriverOverTemp ? 1 : 0;
         case "ErrorFlags.TecDriverFault":
            return ErrorFlags.TecDriverFault ? 1 : 0;
         case "ErrorFlags.TecDriverOvertemp":
            return ErrorFlags.TecDriverOvertemp ? 1 : 0;
         case "ErrorFlags.Adc1Error":
            return ErrorFlags.Adc1Error ? 1 : 0;
         case "ErrorFlags.Cj1Error":
            return ErrorFlags.Cj1Error ? 1 : 0;
         case "ErrorFlags.TcSampleUnplugged":
            return ErrorFlags.TcSampleUnplugged ? 1 : 0;
         case "ErrorFlags.TcBlockUnplugged":
            return ErrorFlags.TcBlockUnplugged ? 1 : 0;
         case "ErrorFlags.TcOvenUnplugged":
            return ErrorFlags.TcOvenUnplugged ? 1 : 0;
         case "ErrorFlags.Adc2Error":
            return ErrorFlags.Adc2Error ? 1 : 0;
         case "ErrorFlags.Cj2Error":
            return ErrorFlags.Cj2Error ? 1 : 0;
         case "ErrorFlags.TcSpare1Unplugged":
            return ErrorFlags.TcSpare1Unplugged ? 1 : 0;
         case "ErrorFlags.TcSpare2Unplugged":
            return ErrorFlags.TcSpare2Unplugged ? 1 : 0;
         case "ErrorFlags.TcSpare3Unplugged":
            return ErrorFlags.TcSpare3Unplugged ? 1 : 0;
         case "ErrorFlags.InterpCommFail":
            return ErrorFlags.InterpCommFail ? 1 : 0;
         case "ErrorFlags.OvenNotOpen":
            return ErrorFlags.OvenNotOpen ? 1 : 0;
         case "ErrorFlags.LiftSwitchesUnplugged":
            return ErrorFlags.LiftSwitchesUnplugged ? 1 : 0;
         case "ErrorFlags.LiftPinchError":
            return ErrorFlags.LiftPinchError ? 1 : 0;
         case "ErrorFlags.MaxNormalExceeded":
            return ErrorFlags.MaxNormalExceeded ? 1 : 0;
         case "ErrorFlags.GapNotZeroed":
            return ErrorFlags.GapNotZeroed ? 1 : 0;
         case "ErrorFlags.GapStateMutex":
            return ErrorFlags.GapStateMutex ? 1 : 0;
         case "ErrorFlags.LowAirPressure":
            return ErrorFlags.LowAirPressure ? 1 : 0;
         case "ErrorFlags.LiftStalled":
            return ErrorFlags.LiftStalled ? 1 : 0;
         case "ErrorFlags.ZaxisStalled":
            return ErrorFlags.ZaxisStalled ? 1 : 0;
         case "ErrorFlags.ZaxisOvertravel":
            return ErrorFlags.ZaxisOvertravel ? 1 : 0;
         case "CurrentCmd":
            // Widened from UInt32 with no sign change.
            return CurrentCmd;
         case "SetPtSampleStatus":
            return SetPtSampleStatus;
         case "statbits.OvenPidEn":
            return statbits.OvenPidEn ? 1 : 0;
         case "statbits.BlockPidEn":
            return statbits.BlockPidEn ? 1 : 0;
         case "statbits.SamplePidEn":
            return statbits.SamplePidEn ? 1 : 0;
         case "statbits.AtomCaled":
            return statbits.AtomCaled ? 1 : 0;
         case "statbits.InterpCaled":
            return statbits.InterpCaled ? 1 : 0;
         case "statbits.ZaxisCalInProg":
            return statbits.ZaxisCalInProg ? 1 : 0;
         case "statbits.HiRateNforceReq":
            return statbits.HiRateNforceReq ? 1 : 0;
         case "TempETA":
            return TempETA;
         default:
            // An unknown key gives -1; signed readings can also hold -1, so the result alone
            // doesn't tell the two apart.
            return -1;
         }
      }

      /// <summary>
      /// Builds a new list on each call, so callers may change it freely. The keys match the
      /// GetValue case labels exactly, mixed casing included, such as LiftDriverOverTemp next to
      /// TecDriverOvertemp; a reading added to one place must be added to the other, or GetValue
      /// returns -1 for it.
      /// </summary>
      public List<String> GetNames()
      {
         List<String> lst = new List<String>() { "TempAmbient", "TempBlock", "TempSample", "TempClamshell", "SetPtSample", "SetPtClamshell", "LiftPos", "ZAxisStatus.LeadscrewCaled", "ZAxisStatus.HasHomed", "ZAxisStatus.NotUsed2", "ZAxisStatus.NotUsed3", "ZAxisStatus.HomeError", "ZAxisStatus.CalError", "ZAxisStatus.GapZeroedAtTemp", "ZAxisStatus.GapStable", "ZAxisAbsPos", "ZAxisRelPos", "SwitchInputs.LiftUpSw", "SwitchInputs.LiftDownSw", "SwitchInputs.LiftMidSw", "SwitchInputs.OvenFullyClosed", "SwitchInputs.OvenOpenRight", "SwitchInputs.OvenOpenLeft", "SwitchInputs.PressureGood", "SwitchInputs.Extra1", "SwitchInputs.Extra2", "OverTempInputs.Block", "OverTempInputs.Heatsink1", "OverTempInputs.Heatsink2", "OverTempInputs.Oven", "OverTempInputs.Spare1", "OverTempInputs.Spare2", "ErrorFlags.EepromCrcFail", "ErrorFlags.EepromRwFail", "ErrorFlags.PumpFailure", "ErrorFlags.SupplyError12v", "ErrorFlags.SupplyError24v", "ErrorFlags.LiftDriverFault", "ErrorFlags.LiftDriverOverTemp", "ErrorFlags.TecDriverFault", "ErrorFlags.TecDriverOvertemp", "ErrorFlags.Adc1Error", "ErrorFlags.Cj1Error", "ErrorFlags.TcSampleUnplugged", "ErrorFlags.TcBlockUnplugged", "ErrorFlags.TcOvenUnplugged", "ErrorFlags.Adc2Error", "ErrorFlags.Cj2Error", "ErrorFlags.TcSpare1Unplugged", "ErrorFlags.TcSpare2Unplugged", "ErrorFlags.TcSpare3Unplugged", "ErrorFlags.InterpCommFail", "ErrorFlags.OvenNotOpen", "ErrorFlags.LiftSwitchesUnplugged", "ErrorFlags.LiftPinchError", "ErrorFlags.MaxNormalExceeded", "ErrorFlags.GapNotZeroed", "ErrorFlags.GapStateMutex", "ErrorFlags.LowAirPressure", "ErrorFlags.LiftStalled", "ErrorFlags.ZaxisStalled", "ErrorFlags.ZaxisOvertravel", "CurrentCmd", "SetPtSampleStatus", "statbits.OvenPidEn", "statbits.BlockPidEn", "statbits.SamplePidEn", "statbits.AtomCaled", "statbits.InterpCaled", "statbits.ZaxisCalInProg", "statbits.HiRateNforceReq", "TempETA" };

         return lst;
      }
   }
}
