namespace MarcEdit
{
    /// <summary>
    /// The task clipboard that cglobal keeps for the whole program. Nothing in the program reads
    /// or writes it yet, so it holds nothing.
    /// </summary>
    internal class clsTaskClipboard
    {
        internal clsTaskClipboard()
        {
        }
    }
}
