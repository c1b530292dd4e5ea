using System.Collections;
using System.IO;

namespace GenericAdmin
{
    /// <summary>
    /// Orders file paths by their last write time, newest first.
    /// </summary>
    public class CompareFileByDate : IComparer
    {
        public int Compare(object x, object y)
        {
            return File.GetLastWriteTime((string)y).CompareTo(File.GetLastWriteTime((string)x));
        }
    }
}
