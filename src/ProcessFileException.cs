/*
 * Wraps an exception raised while processing a file. The original exception is kept as
 * InnerException and the file's name in a settable FileName property, so a handler can report
 * both.
 */
using System;

namespace Norbetor.Dart.Hpd.Calculator
{
    public class ProcessFileException : Exception
    {
        #region Member Variables
        private string mFileName;
        #endregion Member Variables

        #region Properties

        public string FileName
        {
            set
            {
                this.mFileName = value;
            }

            get
            {
                return this.mFileName;
            }
        }
        #endregion Properties

        public ProcessFileException(string message, Exception innerException,
            string fileName) : base(message, innerException)
        {
            this.mFileName = fileName;
        }
    }
}
