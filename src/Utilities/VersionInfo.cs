using System;
using System.Collections.Generic;

namespace Alvotor.AppCtrl.Passkey.Utilities
{
    /// <summary>
    /// Contains version info for Passkey from the update file.
    /// </summary>
    public class VersionInfo
    {

        #region Properties

        /// <summary>
        /// Gets and sets the version number.
        /// </summary>
        public String Version
        {
            get { return _version; } 
            set { _version = value; }
        }

        /// <summary>
        /// Gets and sets the URL to download the latest version.
        /// </summary>
        public String Url
        {
            get { return _url; } 
            set { _url = value; }
        }

        #endregion


        #region Private variables

        private String _version = "";
        private String _url = "";

        #endregion


        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public VersionInfo()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="ini">The update file content.</param>
        public VersionInfo(List<String> ini)
        {
            ReadINI(ini);
        }

        #endregion


        #region Methods

        /// <summary>
        /// Reads the update info file.
        /// </summary>
        /// <param name="ini">The update info file content.</param>
        public void ReadINI(List<String> ini)
        {
            // Fields are cleared first, so a rejected or empty file leaves both empty instead of
            // keeping values from an earlier read.
            _version = "";
            _url = "";

            if (ini == null || ini.Count == 0)
                return;

            // The header must be the first line, compared without case; any other file yields
            // empty values.
            if (!ini[0].Equals("[DVDFab Passkey]", StringComparison.OrdinalIgnoreCase))
                return;

            // If a key appears more than once, the last one wins. A null entry in the list would
            // throw.
            foreach (String line in ini)
            {
                if (line.StartsWith("Version=", StringComparison.OrdinalIgnoreCase))
                    _version = line.Substring(8);

                if (line.StartsWith("Download=", StringComparison.OrdinalIgnoreCase))
                    _url = line.Substring(9);
            }
        }

        #endregion
    }
}
