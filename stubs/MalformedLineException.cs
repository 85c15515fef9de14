// Microsoft.VisualBasic.FileIO.MalformedLineException の代わり（DebianのMonoにはMicrosoft.VisualBasic.dllが無いため）。
using System;

namespace Microsoft.VisualBasic.FileIO
{
    /// <summary>
    /// Unlike the real class, this stub has only the parameterless constructor.
    /// </summary>
    public class MalformedLineException : Exception
    {
        public long LineNumber { get; set; }
    }
}
