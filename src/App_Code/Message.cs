/*
 * Holds the message kinds; each name doubles as a CSS class in MessageBox.
 */
namespace CeaseFireLibrary
{
    public class Message
    {
        public enum MessageType
        {
            Error
        }
    }
}
