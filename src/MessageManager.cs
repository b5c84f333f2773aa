using System.Globalization;
using System.Threading;

namespace LiveUpdater
{
    public class MessageManager
    {
        public static string GetMessage(string messageID)
        {
            CultureInfo currentCultrue = Thread.CurrentThread.CurrentUICulture;
            string message = Properties.Resources.ResourceManager.GetString(messageID, currentCultrue);
            if (message == null)
            {
                message = string.Empty;
            }
            return message;
        }
    }
}
