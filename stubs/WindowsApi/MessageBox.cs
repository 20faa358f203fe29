// Stand-in for System.Windows.Forms.MessageBox, which exists only on Windows: the message is
// written to the standard error stream instead of a dialog.
namespace System.Windows.Forms
{
    public static class MessageBox
    {
        public static void Show(string text)
        {
            Console.Error.WriteLine(text);
        }
    }
}
