/*
 * Looks up a localized resource string by ID for the current thread's UI culture, returning an
 * empty string instead of null when no entry exists.
 */
using System.Globalization;
using System.Threading;

namespace LiveUpdater
{
    public class MessageManager
    {
        public static string GetMessage(string messageID)
        {
            CultureInfo currentCulture = Thread.CurrentThread.CurrentUICulture;
            string message = Properties.Resources.ResourceManager.GetString(messageID, currentCulture);
            if (message == null)
            {
                message = string.Empty;
            }
            return message;
        }
    }
}
