/*
 * Two plain holders of five boolean flags each. Each constructor takes the flags by position in
 * the same order as the matching properties, and every property stays settable afterwards. Nothing
 * in these classes packs the flags into bits or reads them.
 */
namespace CmdSetApi.RubyMaster
{
    /// <summary>
    /// Five independent flags. Because they are passed by position, swapping two bool arguments
    /// still compiles and silently sets the wrong flag.
    /// </summary>
    public class OptionByteBF
    {
        public OptionByteBF(bool forceload, bool forcezero, bool strainStress, bool stoponfail, bool forceclean)
        {
            this.Forceload = forceload;
            this.Forcezero = forcezero;
            this.StrainStress = strainStress;
            this.Stoponfail = stoponfail;
            this.Forceclean = forceclean;
        }
        public bool Forceload { get; set; }
        public bool Forcezero { get; set; }
        public bool StrainStress { get; set; }
        public bool Stoponfail { get; set; }
        public bool Forceclean { get; set; }
    }

    /// <summary>
    /// Same pattern as OptionByteBF: five positional bool arguments copied into settable
    /// properties, with no checks between them.
    /// </summary>
    public class DataRdyBF
    {
        public DataRdyBF(bool tachvelrdy, bool amplrdy, bool currrdy, bool normforcrdy, bool motortemprdy)
        {
            this.Tachvelrdy = tachvelrdy;
            this.Amplrdy = amplrdy;
            this.Currrdy = currrdy;
            this.Normforcrdy = normforcrdy;
            this.Motortemprdy = motortemprdy;
        }
        public bool Tachvelrdy { get; set; }
        public bool Amplrdy { get; set; }
        public bool Currrdy { get; set; }
        public bool Normforcrdy { get; set; }
        public bool Motortemprdy { get; set; }
    }
}
