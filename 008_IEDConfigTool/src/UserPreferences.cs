/*
 * Keeps per-user settings, namely recent project paths and FTP connection details, in one
 * serializable object that Util saves to and loads from the user data folder.
 */
using System;
using System.Collections.Generic;

namespace IED_Config_Tool
{
    [Serializable]
    class UserPreferences
    {
        string userPassword = "<USER_PASSWORD>";

        public List<string> RecentProjects = new List<string> ();

        /// <summary>
        /// These fields are public and also wrapped by the properties below, so code can write
        /// either way and both reach the same value.
        /// </summary>
        public string ftpAddress = "";
        public string username = "";
        public string password = "";

        /// <summary>
        /// Assigns a fresh list in place of the one from the field initializer, so RecentProjects
        /// starts empty.
        /// </summary>
        public UserPreferences()
        {
            RecentProjects = new List<string> ();
   
        }


        public string FTPAddress
        {
            set { ftpAddress = value; }
            get { return ftpAddress; }

        }

        public string UserName
        {
            set { username = value; }
            get { return username; }

        }

        public string Password
        {
            set { password = value; }
            get { return password; }

        }

        public string UserPassword
        {
            set { userPassword = value; }
            get { return userPassword; }

        }

      
       



    }
}
