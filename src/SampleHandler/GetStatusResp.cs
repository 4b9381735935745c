/*
 * Decodes a status reply into temperature and stability readings, four axis positions, four sets
 * of axis status flags and a status-bits flag, and exposes them under flat string keys. One
 * constructor takes name/value pairs and reads every number as decimal. The other takes thirteen
 * positional strings and reads the four axis status words as hexadecimal, so the same text can
 * decode differently between the two. Each axis status word splits into seven flags at bits 0, 1,
 * 2, 3, 5, 6 and 7, with bit 4 ignored. GetNames lists exactly the keys GetValue answers, in the
 * same order.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.SampleHandler
{

    public class GetStatusResp
    {

        /// <summary>
        /// Leaves the four axis status objects and StatusBits null and every number 0, so GetValue
        /// on any of their keys throws NullReferenceException until they are assigned.
        /// </summary>
        public GetStatusResp()
        {

        }

        /// <summary>
        /// Matches each parameter by exact, case-sensitive name and moves to the next parameter
        /// after a match. Unknown names are skipped, a later duplicate overwrites an earlier one,
        /// and an absent name leaves that property at 0 or null.
        /// </summary>
        public GetStatusResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam p in parameters)
            {
                if (p.Name.Equals("PreHeatTemp"))
                {
                    int i;
                    // Text that is not a decimal Int32, or is outside its range, leaves i at 0 and
                    // raises no error.
                    Int32.TryParse(p.Value, out i);

                    PreHeatTemp = i;
                    continue;
                }

                if (p.Name.Equals("Stability"))
                {
                    int i;
                    Int32.TryParse(p.Value, out i);

                    Stability = i;
                    continue;
                }

                if (p.Name.Equals("TargetTemp"))
                {
                    int i;
                    Int32.TryParse(p.Value, out i);

                    TargetTemp = i;
                    continue;
                }

                if (p.Name.Equals("PosTrans"))
                {
                    int i;
                    Int32.TryParse(p.Value, out i);

                    PosTrans = i;
                    continue;
                }

                if (p.Name.Equals("StatTrans"))
                {
                    int i;
                    // Parsed as decimal, not hexadecimal. Example: "229" is binary 11100101, so
                    // AxisError, IsInstalled, IsMoving, HasHomed and InHomePosition are true; the
                    // same bits sent as "E5" fail to parse and give all flags false.
                    Int32.TryParse(p.Value, out i);
                    bool axisError = (i & (1 << 0)) == 1; 
                    bool homingError = ((i >> 1) & 1) == 1; 
                    bool isInstalled = ((i >> 2) & 1) == 1; 
                    bool isMotorized = ((i >> 3) & 1) == 1; 
                    bool isMoving = ((i >> 5) & 1) == 1; 
                    bool hasHomed = ((i >> 6) & 1) == 1; 
                    bool inHomePosition = ((i >> 7) & 1) == 1;
                    StatTrans = new StatTransBF(axisError, homingError, isInstalled, isMotorized, isMoving, hasHomed, inHomePosition);
                    continue;
                }

                if (p.Name.Equals("PosHeat"))
                {
                    int i;
                    Int32.TryParse(p.Value, out i);

                    PosHeat = i;
                    continue;
                }

                if (p.Name.Equals("StatHeat"))
                {
                    int i;
                    // Decoded exactly like StatTrans but stored as a StatHeatBF. The four status
                    // types are distinct classes, so a decoded set cannot be assigned to another
                    // axis's property.
                    Int32.TryParse(p.Value, out i);
                    bool axisError = (i & (1 << 0)) == 1; 
                    bool homingError = ((i >> 1) & 1) == 1; 
                    bool isInstalled = ((i >> 2) & 1) == 1; 
                    bool isMotorized = ((i >> 3) & 1) == 1; 
                    bool isMoving = ((i >> 5) & 1) == 1; 
                    bool hasHomed = ((i >> 6) & 1) == 1; 
                    bool inHomePosition = ((i >> 7) & 1) == 1;
                    StatHeat = new StatHeatBF(axisError, homingError, isInstalled, isMotorized, isMoving, hasHomed, inHomePosition);
                    continue;
                }

                if (p.Name.Equals("PosElv"))
                {
                    int i;
                    Int32.TryParse(p.Value, out i);

                    PosElv = i;
                    continue;
                }

                if (p.Name.Equals("StatElv"))
                {
                    int i;
                    Int32.TryParse(p.Value, out i);
                    bool axisError = (i & (1 << 0)) == 1; 
                    bool homingError = ((i >> 1) & 1) == 1; 
                    bool isInstalled = ((i >> 2) & 1) == 1; 
                    bool isMotorized = ((i >> 3) & 1) == 1; 
                    bool isMoving = ((i >> 5) & 1) == 1; 
                    bool hasHomed = ((i >> 6) & 1) == 1; 
                    bool inHomePosition = ((i >> 7) & 1) == 1;
                    StatElv = new StatElvBF(axisError, homingError, isInstalled, isMotorized, isMoving, hasHomed, inHomePosition);
                    continue;
                }

                if (p.Name.Equals("PosRot"))
                {
                    int i;
                    Int32.TryParse(p.Value, out i);

                    PosRot = i;
                    continue;
                }

                if (p.Name.Equals("StatRotate"))
                {
                    int i;
                    // Read as decimal here, while the positional constructor reads rotation status
                    // as hex. Example: text "20" gives 20 here, binary 10100, so IsInstalled is
                    // true and bit 4 is ignored; there it gives 0x20 = 32, so only IsMoving is
                    // true.
                    Int32.TryParse(p.Value, out i);
                    bool axisError = (i & (1 << 0)) == 1; 
                    bool homingError = ((i >> 1) & 1) == 1; 
                    bool isInstalled = ((i >> 2) & 1) == 1; 
                    bool isMotorized = ((i >> 3) & 1) == 1; 
                    bool isMoving = ((i >> 5) & 1) == 1; 
                    bool hasHomed = ((i >> 6) & 1) == 1; 
                    bool inHomePosition = ((i >> 7) & 1) == 1;
                    StatRotate = new StatRotateBF(axisError, homingError, isInstalled, isMotorized, isMoving, hasHomed, inHomePosition);
                    continue;
                }

                if (p.Name.Equals("SamplePres"))
                {
                    int i;
                    Int32.TryParse(p.Value, out i);

                    SamplePres = i;
                    continue;
                }

                if (p.Name.Equals("StatusBits"))
                {
                    int i;
                    Int32.TryParse(p.Value, out i);
                    // Only bit 0 is read; every other bit of the StatusBits value is ignored.
                    bool preheatinstalled = (i & (1 << 0)) == 1;
                    StatusBits = new StatusBitsBF(preheatinstalled);
                    continue;
                }

            }
        }

        /// <summary>
        /// Reads positions 0 to 12 in a fixed order: PreHeatTemp, Stability, TargetTemp, then
        /// position and status for the Trans, Heat, Elv and Rot axes in turn, then SamplePres and
        /// StatusBits. Fewer than thirteen items throws ArgumentOutOfRangeException, a null item
        /// throws on Trim, and extra items are ignored.
        /// </summary>
        public GetStatusResp(List<string> parameters)
        {

            int i;
            // Decimal fields use TryParse, so bad text becomes 0 and construction continues.
            Int32.TryParse(parameters[0].Trim(), out i);
            PreHeatTemp = i;

            int stability;
            Int32.TryParse(parameters[1].Trim(), out stability);
            Stability = stability;

            int targetTemp;
            Int32.TryParse(parameters[2].Trim(), out targetTemp);
            TargetTemp = targetTemp;

            int posTrans;
            Int32.TryParse(parameters[3].Trim(), out posTrans);
            PosTrans = posTrans;

            // Convert.ToInt32 with base 16 throws FormatException on non-hex text, unlike the
            // TryParse fields, so one malformed status word aborts the whole constructor. Example:
            // "E5" is 229, binary 11100101, which sets AxisError, IsInstalled, IsMoving, HasHomed
            // and InHomePosition.
            int temp = Convert.ToInt32(parameters[4].Trim(), 16);
            bool axisError = (temp & (1 << 0)) == 1; 
            bool homingError = ((temp >> 1) & 1) == 1; 
            bool isInstalled = ((temp >> 2) & 1) == 1; 
            bool isMotorized = ((temp >> 3) & 1) == 1; 
            bool isMoving = ((temp >> 5) & 1) == 1; 
            bool hasHomed = ((temp >> 6) & 1) == 1; 
            bool inHomePosition = ((temp >> 7) & 1) == 1;
            StatTrans = new StatTransBF(axisError, homingError, isInstalled, isMotorized, isMoving, hasHomed, inHomePosition);

            int posHeat;
            Int32.TryParse(parameters[5].Trim(), out posHeat);
            PosHeat = posHeat;

            // The Heat, Elv and Rot words repeat the same hex decode with their own locals. A
            // change to the bit layout must be made in all four blocks and in the four matching
            // blocks of the named-parameter constructor.
            int temp2 = Convert.ToInt32(parameters[6].Trim(), 16);
            bool axisError2 = (temp2 & (1 << 0)) == 1; 
            bool homingError2 = ((temp2 >> 1) & 1) == 1; 
            bool isInstalled2 = ((temp2 >> 2) & 1) == 1; 
            bool isMotorized2 = ((temp2 >> 3) & 1) == 1; 
            bool isMoving2 = ((temp2 >> 5) & 1) == 1; 
            bool hasHomed2 = ((temp2 >> 6) & 1) == 1; 
            bool inHomePosition2 = ((temp2 >> 7) & 1) == 1;
            StatHeat = new StatHeatBF(axisError2, homingError2, isInstalled2, isMotorized2, isMoving2, hasHomed2, inHomePosition2);

            int posElv;
            Int32.TryParse(parameters[7].Trim(), out posElv);
            PosElv = posElv;

            int temp3 = Convert.ToInt32(parameters[8].Trim(), 16);
            bool axisError3 = (temp3 & (1 << 0)) == 1; 
            bool homingError3 = ((temp3 >> 1) & 1) == 1; 
            bool isInstalled3 = ((temp3 >> 2) & 1) == 1; 
            bool isMotorized3 = ((temp3 >> 3) & 1) == 1; 
            bool isMoving3 = ((temp3 >> 5) & 1) == 1; 
            bool hasHomed3 = ((temp3 >> 6) & 1) == 1; 
            bool inHomePosition3 = ((temp3 >> 7) & 1) == 1;
            StatElv = new StatElvBF(axisError3, homingError3, isInstalled3, isMotorized3, isMoving3, hasHomed3, inHomePosition3);

            int posRot;
            Int32.TryParse(parameters[9].Trim(), out posRot);
            PosRot = posRot;

            int i8;
            // Rotation status is read as hex too; a malformed value throws.
            i8 = Convert.ToInt32(parameters[10].Trim(), 16);
            bool axisError4 = (i8 & (1 << 0)) == 1; 
            bool homingError4 = ((i8 >> 1) & 1) == 1; 
            bool isInstalled4 = ((i8 >> 2) & 1) == 1; 
            bool isMotorized4 = ((i8 >> 3) & 1) == 1; 
            bool isMoving4 = ((i8 >> 5) & 1) == 1; 
            bool hasHomed4 = ((i8 >> 6) & 1) == 1; 
            bool inHomePosition4 = ((i8 >> 7) & 1) == 1;
            StatRotate = new StatRotateBF(axisError4, homingError4, isInstalled4, isMotorized4, isMoving4, hasHomed4, inHomePosition4);

            int samplePres;
            Int32.TryParse(parameters[11].Trim(), out samplePres);
            SamplePres = samplePres;

            int i10;
            // Status bits are parsed as decimal with TryParse, unlike the four axis status words
            // above, so hex text such as "1F" gives 0 and Preheatinstalled false.
            Int32.TryParse(parameters[12].Trim(), out i10);
            bool preheatinstalled = (i10 & (1 << 0)) == 1;
            StatusBits = new StatusBitsBF(preheatinstalled);
        }

        /// <summary>
        /// Plain decimal readings. Each is 0 when its text failed to parse or, in the
        /// named-parameter constructor, when its name was absent.
        /// </summary>
        public int PreHeatTemp { get; set; }

        public int Stability { get; set; }

        public int TargetTemp { get; set; }

        public int PosTrans { get; set; }

        /// <summary>
        /// Null until a constructor decodes a StatTrans value; the named-parameter constructor
        /// leaves it null if that name is absent.
        /// </summary>
        public StatTransBF StatTrans { get; set; }

        public int PosHeat { get; set; }

        public StatHeatBF StatHeat { get; set; }

        public int PosElv { get; set; }

        public StatElvBF StatElv { get; set; }

        public int PosRot { get; set; }

        public StatRotateBF StatRotate { get; set; }

        public int SamplePres { get; set; }

        /// <summary>
        /// Null until a StatusBits value is decoded, and GetValue on its key needs it set.
        /// </summary>
        public StatusBitsBF StatusBits { get; set; }

        /// <summary>
        /// Returns the numeric field for a key from GetNames, or 1 or 0 for a flag key, read
        /// through the status object named before the dot. A flag key whose status object is still
        /// null throws NullReferenceException.
        /// </summary>
        public long GetValue(string type)
        {
            if (type == "PreHeatTemp")
            {
                return PreHeatTemp;
            }

            if (type == "Stability")
            {
                return Stability;
            }

            if (type == "TargetTemp")
            {
                return TargetTemp;
            }

            if (type == "PosTrans")
            {
                return PosTrans;
            }

            // A flag key is prefixed with its property name, so "StatTrans.IsMoving" reads
            // IsMoving from StatTrans and not from the other axes.
            if (type == "StatTrans.AxisError")
            {
                return StatTrans.AxisError ? 1 : 0;
            }

            if (type == "StatTrans.HomingError")
            {
                return StatTrans.HomingError ? 1 : 0;
            }

            if (type == "StatTrans.IsInstalled")
            {
                return StatTrans.IsInstalled ? 1 : 0;
            }

            if (type == "StatTrans.IsMotorized")
            {
                return StatTrans.IsMotorized ? 1 : 0;
            }

            if (type == "StatTrans.IsMoving")
            {
                return StatTrans.IsMoving ? 1 : 0;
            }

            if (type == "StatTrans.HasHomed")
            {
                return StatTrans.HasHomed ? 1 : 0;
            }

            if (type == "StatTrans.InHomePosition")
            {
                return StatTrans.InHomePosition ? 1 : 0;
            }

            if (type == "PosHeat")
            {
                return PosHeat;
            }

            if (type == "StatHeat.AxisError")
            {
                return StatHeat.AxisError ? 1 : 0;
            }

            if (type == "StatHeat.HomingError")
            {
                return StatHeat.HomingError ? 1 : 0;
            }

            if (type == "StatHeat.IsInstalled")
            {
                return StatHeat.IsInstalled ? 1 : 0;
            }

            if (type == "StatHeat.IsMotorized")
            {
                return StatHeat.IsMotorized ? 1 : 0;
            }

            if (type == "StatHeat.IsMoving")
            {
                return StatHeat.IsMoving ? 1 : 0;
            }

            if (type == "StatHeat.HasHomed")
            {
                return StatHeat.HasHomed ? 1 : 0;
            }

            if (type == "StatHeat.InHomePosition")
            {
                return StatHeat.InHomePosition ? 1 : 0;
            }

            if (type == "PosElv")
            {
                return PosElv;
            }

            if (type == "StatElv.AxisError")
            {
                return StatElv.AxisError ? 1 : 0;
            }

            if (type == "StatElv.HomingError")
            {
                return StatElv.HomingError ? 1 : 0;
            }

            if (type == "StatElv.IsInstalled")
            {
                return StatElv.IsInstalled ? 1 : 0;
            }

            if (type == "StatElv.IsMotorized")
            {
                return StatElv.IsMotorized ? 1 : 0;
            }

            if (type == "StatElv.IsMoving")
            {
                return StatElv.IsMoving ? 1 : 0;
            }

            if (type == "StatElv.HasHomed")
            {
                return StatElv.HasHomed ? 1 : 0;
            }

            if (type == "StatElv.InHomePosition")
            {
                return StatElv.InHomePosition ? 1 : 0;
            }

            if (type == "PosRot")
            {
                return PosRot;
            }

            if (type == "StatRotate.AxisError")
            {
                return StatRotate.AxisError ? 1 : 0;
            }

            if (type == "StatRotate.HomingError")
            {
                return StatRotate.HomingError ? 1 : 0;
            }

            if (type == "StatRotate.IsInstalled")
            {
                return StatRotate.IsInstalled ? 1 : 0;
            }

            if (type == "StatRotate.IsMotorized")
            {
                return StatRotate.IsMotorized ? 1 : 0;
            }

            if (type == "StatRotate.IsMoving")
            {
                return StatRotate.IsMoving ? 1 : 0;
            }

            if (type == "StatRotate.HasHomed")
            {
                return StatRotate.HasHomed ? 1 : 0;
            }

            if (type == "StatRotate.InHomePosition")
            {
                return StatRotate.InHomePosition ? 1 : 0;
            }

            if (type == "SamplePres")
            {
                return SamplePres;
            }

            // The key uses the property's own casing, Preheatinstalled. Because == compares
            // ordinally, "StatusBits.PreHeatInstalled" falls through to -1.
            if (type == "StatusBits.Preheatinstalled")
            {
                return StatusBits.Preheatinstalled ? 1 : 0;
            }

            // An unknown key gives -1. The signed fields can also hold -1, so only GetNames shows
            // whether a key is known.
            return -1;
        }

        /// <summary>
        /// Returns 37 keys in a new list on each call, in the same order GetValue tests them: the
        /// three temperature and stability readings, then for each of the four axes its position
        /// followed by its seven flags, then SamplePres and the status-bits flag.
        /// </summary>
        public List<string> GetNames()
        {
            List<string> names = new List<string>();

            names.Add("PreHeatTemp");
            names.Add("Stability");
            names.Add("TargetTemp");
            names.Add("PosTrans");
            names.Add("StatTrans.AxisError");
            names.Add("StatTrans.HomingError");
            names.Add("StatTrans.IsInstalled");
            names.Add("StatTrans.IsMotorized");
            names.Add("StatTrans.IsMoving");
            names.Add("StatTrans.HasHomed");
            names.Add("StatTrans.InHomePosition");
            names.Add("PosHeat");
            names.Add("StatHeat.AxisError");
            names.Add("StatHeat.HomingError");
            names.Add("StatHeat.IsInstalled");
            names.Add("StatHeat.IsMotorized");
            names.Add("StatHeat.IsMoving");
            names.Add("StatHeat.HasHomed");
            names.Add("StatHeat.InHomePosition");
            names.Add("PosElv");
            names.Add("StatElv.AxisError");
            names.Add("StatElv.HomingError");
            names.Add("StatElv.IsInstalled");
            names.Add("StatElv.IsMotorized");
            names.Add("StatElv.IsMoving");
            names.Add("StatElv.HasHomed");
            names.Add("StatElv.InHomePosition");
            names.Add("PosRot");
            names.Add("StatRotate.AxisError");
            names.Add("StatRotate.HomingError");
            names.Add("StatRotate.IsInstalled");
            names.Add("StatRotate.IsMotorized");
            names.Add("StatRotate.IsMoving");
            names.Add("StatRotate.HasHomed");
            names.Add("StatRotate.InHomePosition");
            names.Add("SamplePres");
            names.Add("StatusBits.Preheatinstalled");

            return names;
        }
    } // class GetStatusResp
} // namespace CmdSetApi.SampleHandler
