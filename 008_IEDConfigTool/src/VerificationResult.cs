/*
 * Carries one verification error with the line and position where it was found; Util.Result
 * collects these in a shared list.
 */
namespace IED_Config_Tool
{
    class VerificationResult
    {
        string strError="";
        int lineNo;
        int linPos;

        /// <summary>
        /// All three values must be given at construction, since there is no parameterless
        /// constructor.
        /// </summary>
        public VerificationResult(string Err, int Line, int Position)
        {
            Error = Err;
            LineNumber = Line;
            LinePosition = Position;
        }

        public string Error
        {
            set { strError = value; }
            get { return strError; }
        }

        public int LineNumber
        {
            set { lineNo = value; }
            get { return lineNo; }
        }

        public int LinePosition
        {
            set { linPos = value; }
            get { return linPos; }
        }
    }
}
