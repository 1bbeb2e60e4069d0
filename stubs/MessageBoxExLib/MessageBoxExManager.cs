// Stand-in for the external MessageBoxEx library (namespace Utils.MessageBoxExLib), written from the
// way this program calls it; only the members the program uses are here.
namespace Utils.MessageBoxExLib
{
    public static class MessageBoxExManager
    {
        /// <summary>
        /// Makes a new message box. The program always passes null as the name (an unnamed box that
        /// is not kept for later lookup), so the name is not used.
        /// </summary>
        public static MessageBoxEx CreateMessageBox(string name)
        {
            return new MessageBoxEx();
        }
    }
}
