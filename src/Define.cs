/*
 * Holds the shared constants and enumerations for log levels, message kinds, property editor types
 * and framework status codes, on a class deriving from the WPF Application type.
 */
using System;

namespace AlveVan
{
    public class Define : System.Windows.Application
    {
        /// <summary>
        /// Starts empty and is neither const nor readonly, so code in this assembly can reassign it
        /// at run time.
        /// </summary>
        internal static string CULTURE_PARENT = "";
        public const string RUN_GROUP_NAME = "I4_APP_RUN";
        /// <summary>
        /// Members take values from 0 in declaration order, so inserting one shifts every later
        /// value.
        /// </summary>
        public enum LogStatus
        {
            Exception,
            Error,
            Warning,
            Framework,
            Debug,
            Info,
            UnhandledException
        }

        public enum MessageType
        {
            Framework, Component, Command, Message, Alert, Change, Show, Hidden, Close, Property, ID, None
        }

        public enum PropertyType
        {
            DisplayName,
            String,
            Number,
            Boolean,
            Integer,
            Decimal,
            DateTime,
            Date,
            Time,
            Color,
            ComboBox,
            Button,
            File,
            Font
        }

        // 프레임워크 상태 코드
        public enum Status
        {
            CommonComponentsReady,
            ServicesReady,
            ComponentsReady,
            MainWindowReady,
            MainMenuReady,
            SystemReady,
            CustomCommand,
            EventArgs,
            Exception,
            MainWindowShow,
            MainWindowActived,
            PagesLoaded,
            SystemExited
        }
    }
}
