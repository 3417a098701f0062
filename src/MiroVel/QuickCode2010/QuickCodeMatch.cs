namespace MiroVel.QuickCode2010
{
    /// <summary>A quickcode whose pattern matched a line, with the argument values taken from it</summary>
    public class QuickCodeMatch
    {
        private string[] argumentValues;

        public QuickCodeMatch(QuickCode quickCode, string[] argumentValues)
        {
            QuickCode = quickCode;
            this.argumentValues = argumentValues;
        }

        public QuickCode QuickCode { get; private set; }

        /// <summary>The quickcode expanded with the matched values</summary>
        public string Expand(string language)
        {
            return QuickCode.Expand(language, argumentValues);
        }
    }
}
