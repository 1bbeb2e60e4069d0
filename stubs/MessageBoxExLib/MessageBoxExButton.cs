// Stand-in for the external MessageBoxEx library (namespace Utils.MessageBoxExLib), written from the
// way this program calls it; only the members the program uses are here.
namespace Utils.MessageBoxExLib
{
    /// <summary>
    /// One button of a MessageBoxEx: Text is shown on it, Value is what MessageBoxEx.Show returns
    /// when it is clicked.
    /// </summary>
    public class MessageBoxExButton
    {
        public string Text { get; set; }

        public string Value { get; set; }
    }
}
