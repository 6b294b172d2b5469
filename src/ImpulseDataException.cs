/*
 * Carries a message about bad impulse data together with optional context: the file name, the
 * element name and the channel position. Each constructor chains to the one with one argument
 * fewer and then stores its own extra value, so any context not passed stays null or at its type's
 * default. The public setters let a handler fill in or change that context after construction.
 */
using System;
using Norbetor.Dart.Hpd.ObjectModel;

namespace Norbetor.Dart.Hpd.Calculator
{
    public class ImpulseDataException : Exception
    {
        #region Member Variables
        private string mFileName;

        private ChannelPosition mChannelPosition;

        private string mElementName;
        #endregion Member Variables

        #region Constructors
        /// <summary>
        /// Only the message reaches the base Exception; file, element and channel are kept in the
        /// fields here and do not appear in Message.
        /// </summary>
        public ImpulseDataException(string message) : base(message)
        {

        }

        public ImpulseDataException(string message, string fileName)
            : this(message)
        {
            this.mFileName = fileName;
        }

        public ImpulseDataException(string message, string fileName,
            string elementName)
            : this(message, fileName)
        {
            this.mElementName = elementName;
        }

        public ImpulseDataException(string message, string fileName,
            string elementName, ChannelPosition channelPosition) :
            this(message, fileName, elementName)
        {
            this.mChannelPosition = channelPosition;
        }

        /// <summary>
        /// Skips the element name, which stays null, while still recording the file name and the
        /// channel position.
        /// </summary>
        public ImpulseDataException(string message, string fileName, ChannelPosition channelPosition) :
            this(message, fileName)
        {
            this.mChannelPosition = channelPosition;
        }
        #endregion Constructors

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

        public ChannelPosition ChannelPosition
        {
            set
            {
                this.mChannelPosition = value;
            }

            get
            {
                return this.mChannelPosition;
            }
        }

        public string ElementName
        {
            set
            {
                this.mElementName = value;
            }

            get
            {
                return this.mElementName;
            }
        }
        #endregion Properties
    }
}
