using System.IO;

namespace TDFileShredder
{
    /// <summary>
    /// TDFileShredderStatus enumeration has all condition a file or folder.
    /// </summary>
    public enum TDFileShredderStatus
    {
        /// <summary>
        /// File or folder is available.
        /// </summary>
        FileExists = 0,
        /// <summary>
        /// File or folder is changed.
        /// </summary>
        FileWorking = 1,
        /// <summary>
        /// File or folder is being destroyed.
        /// </summary>
        FileShredder = 2,
        /// <summary>
        /// File or folder can not be accessed.
        /// </summary>
        FileError = 3,
        /// <summary>
        /// File or folder does not exist.
        /// </summary>
        FileRemove = 4
    }
}
