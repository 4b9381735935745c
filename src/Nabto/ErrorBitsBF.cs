/*
 * Holds one flag, Cmderror, set at construction and freely changeable afterward.
 */
namespace CmdSetApi.Nabto
{
    public class ErrorBitsBF
    {
        public ErrorBitsBF(bool cmderror)
        {
            this.Cmderror = cmderror;
        }

        public bool Cmderror
        {
            get; set;
        }
    }
}
